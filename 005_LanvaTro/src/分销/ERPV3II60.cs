using System;
using System.Text;
using Maticsoft.DBUtility;

namespace LanvaTro.分销
{
        /// <summary>
        // ERP数据库类型官方默认版类
        /// </summary>
    public class ERPV3II60
    {   
        #region 销售基础数据

        /// <summary>
        ///初始化价格类型，并整理往来单位、职员、商品的中间表数据
        /// </summary>       
        public static bool Belrator_PriceType_ERPV3II60()
        {
            // Stays false until every step has succeeded.
            int resultcount = -1;
            bool result = false;
            StringBuilder strsql = new StringBuilder();
            //执行前先删除煲表中的数据
            strsql.Append(" Delete From Belrator_PriceType;");
            // A negative count is treated as failure. Steps already run stay applied, because this
            // method opens no transaction across them.
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }
            //插入默认销售价
            strsql.Length = 0;
            string typeid = "";
            for (int i = 1; i < 5; i++)
            {
                // Gives type IDs 00001 to 00004. The buy type below takes 00005.
                typeid = "0000" + i;
                strsql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                strsql.Append(" Select '" + typeid + "','PreSalePrice" + i + "','Sale','预售售价" + i + "';");
            }
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }
            //再插入默认进价
            strsql.Length = 0;
            strsql.Append("  Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strsql.Append(" Select '00005','PreBuyPrice1','Buy','预售进价';");
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }          
            strsql.Length = 0;
            // PriceTypeID is kept equal to PriceType.
            strsql.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }
            strsql.Length = 0;
            strsql.Append("  Insert Into Belrator_Customer(TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,namepy) ");
            // Not Exists adds only customers missing from staging, so reruns don't duplicate them.
            // The root '00000' and deleted rows are skipped.
            strsql.Append(" Select A.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name From BType A where not exists");
            strsql.Append("(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'  and a.deleted!='1' ;   ");
            strsql.Append("  Insert Into Belrator_Employee(TypeID_,ParID,leveal,sonnum,Soncount,UserCode,FullName,NamePy) ");
            // Only leaf employees (sonnum = '0') are staged.
            strsql.Append(" Select a.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name From Employee a  where  not exists  ");
            strsql.Append("(select b.TypeID_ from Belrator_Employee b where a.TypeID=b.TypeID_) and a.deleted!='1' and a.sonnum='0' and a.typeid<>'00000' and a.deleted!='1'  ;  ");            
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }
            strsql.Length = 0;
            // Unlike customers and staff, product staging is wiped and rebuilt each run. BarCode,
            // Unit1 and the colour and size lists start blank.
            strsql.Append(" Delete From Belrator_PType;");
            //商品
            strsql.Append(" insert into Belrator_PType( TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo, Unit1,ColorIdList,SizeIdList,Comment)  ");
            strsql.Append(" Select A.TypeID,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,name,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment  From PType A   where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_)   and A.TypeID<>'00000' and A.deleted!='1'     ");
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }
            result = true;          
            return result;
        }
        #endregion

        /// <summary>
        /// 基础基本信息转基础数据中的
        /// </summary>
        /// <returns>成功返回True，失败返回False</returns>
        public static bool Belrator_BasicInfoData_ERPV3II60()
        {
            int resultcount = -1;
            bool result = false;
            StringBuilder strsql = new StringBuilder();
            #region 基础计量单位处理
            //先插入基础文件表
            strsql.Append(" Delete From Belrator_Units;");
            strsql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
            strsql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit1)) AS FullName From PType");
            // Names are trimmed before comparing, so " box" and "box" become one unit. Null Unit1
            // values are skipped.
            strsql.Append(" Where Unit1 Is Not Null and LTrim(RTrim(Unit1)) Not In");
            strsql.Append(" (Select Distinct FullName From Belrator_Units)");
            // Group By leaves one row per trimmed name, and NewID() gives each its own key.
            strsql.Append(" Group By LTrim(RTrim(Unit1));");
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }
            strsql.Length = 0;
            strsql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
            strsql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit2)) AS FullName From PType");
            // Not In skips names already added from Unit1, so a name used as both Unit1 and Unit2
            // gets a single unit row.
            strsql.Append(" Where Unit2 Is Not Null and LTrim(RTrim(Unit2)) Not In");
            strsql.Append(" (Select Distinct FullName From Belrator_Units)");
            strsql.Append(" Group By LTrim(RTrim(Unit2));");
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }
            //商品多计量单位表
            strsql.Length = 0;
            strsql.Append(" Delete From Belrator_PTypeUnits;");
            strsql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
            strsql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,1 as UnitNum,B.FullName as UnitName,");
            strsql.Append(" '1' as UnitRate,'0' as RateType,'1' as IsDefault");
            // Unit1 is the default unit with rate 1, numbered 1.
            strsql.Append(" From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit1));");
            strsql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
            strsql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,2 as UnitNum,B.FullName as UnitName,");
            strsql.Append(" A.UnitRate1 as UnitRate,'0' as RateType,'0' as IsDefault");
            // A second unit is added only when UnitRate1 > 1. Products with a rate of 1 or less
            // keep only the base unit.
            strsql.Append(" From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit2)) and UnitRate1>1;");
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }           
            #endregion

            #region 处理启用自动填充价格和批次
            //处理价格表
            strsql.Length = 0;
            strsql.Append(" Delete From Belrator_PTypePrice;");
            strsql.Append(" InSert Into Belrator_PTypePrice(PTypeID_,UnitID_,PriceType,Price)");
            // This is a cross join, so every product unit gets one row per price type, starting at
            // 0. For example, 2 units × 5 types = 10 rows. Belrator_PriceType must already hold
            // its types, or no price rows appear.
            strsql.Append(" Select A.PTypeID_,A.UnitID_,B.PriceType,'0'");
            strsql.Append(" From Belrator_PTypeUnits A,Belrator_PriceType B;");
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }
            strsql.Length = 0;
            // Reads the configured default sale price name, which is used below to mark the base
            // price.
            string PriceType = DbHelperSQL.sqltoname("select TypeValues from Belrator_Sysdata where TypeName='SalePriceType'  ",0);
            for (int k = 1; k < 5; k++)
            {
                strsql.Length = 0;
                // The stored price is the base price scaled by the unit rate. For example,
                // PrePrice1 = 10 and UnitRate = 12 give 120. Only rows whose price type is named
                // PreSalePrice{k} are touched.
                strsql.Append(" Update Belrator_PTypePrice Set Price=A.PrePrice" + k + "*B.UnitRate");
                strsql.Append(" From PType A,Belrator_PTypeUnits B,Belrator_PriceType C");
                strsql.Append(" Where Belrator_PTypePrice.PriceType = C.PriceType and");
                strsql.Append(" Belrator_PTypePrice.PTypeID_=B.PTypeID_ and");
                strsql.Append(" Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PreSalePrice" + k + "'");
                strsql.Append(" and A.TypeID=B.PTypeID_ ;");
                resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
                if (resultcount < 0)
                {
                    return result;
                }
            }
            strsql.Length = 0;
            // PrePrice5, scaled by unit rate, goes to the PreBuyPrice1 type.
            strsql.Append(" Update Belrator_PTypePrice Set Price=A.PrePrice5*B.UnitRate");
            strsql.Append(" From PType A,Belrator_PTypeUnits B,Belrator_PriceType C");
            strsql.Append(" Where Belrator_PTypePrice.PriceType = C.PriceType and");
            strsql.Append(" Belrator_PTypePrice.PTypeID_=B.PTypeID_ and");
            strsql.Append(" Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PreBuyPrice1'");
            strsql.Append(" and A.TypeID=B.PTypeID_ ;");
            //处理基准价
            strsql.Append(" Update Belrator_PriceType Set Type='';");
            strsql.Append(" Update Belrator_PriceType Set Type='DefaultSalePrice'");
            // A null setting becomes '', and quotes are doubled so the value stays one SQL
            // literal.
            strsql.Append(" Where PriceName='" + (PriceType ?? "").Replace("'", "''") + "';");
            strsql.Append(" Update Belrator_PriceType Set Type='DefaultBuyPrice' ");
            strsql.Append(" Where PriceName='PreBuyPrice1';");
            resultcount = DbHelperSQL.ExecuteSql(strsql.ToString());
            if (resultcount < 0)
            {
                return result;
            }
            result = true;    
            #endregion
            return result;
        }

        /// <summary>
        /// 将SqlServer中的数据转换到SQLite中
        /// </summary>
        /// <param name="BasicInfoType">基础数据下载类型</param>
        /// <returns>成功返回True，失败返回False</returns>
        public static bool SQLServerReadToSQLite_ERPV3II60( bool[] BasicInfoType,string connectstr)
        {
            string  sql = "";
            bool result = false;
            #region 类别

            // Only leaf accounts under the 0000100003 and 0000100004 branches are read. This runs
            // whatever the flags say, and its failure stops everything.
            sql = "Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode as NamePy,Comment From AType" +
                  " Where (TypeID like '0000100003%' or TypeID like '0000100004%') and deleted!='1' and SonNum='0';";
            result = SQLiteFill.SQLiteDataFill(sql, "AType", connectstr);
            if (!result) 
            {
                return false; 
            }            
            #endregion

            #region 基础表
            // Customers, staff, warehouses, departments and stock each have their own flag, so
            // they load whatever BasicInfoType[1] says. Indexes 1 to 5 and 8 are read,
            // so the array needs at least nine entries.
            if (BasicInfoType[1])
            {
                // Preprice4 lands as RetailPrice and recprice as BuyPrice, and MinSalePrice is
                // always 0.
                sql = " Select TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,rtrim(ltrim(Entrycode)) as BarCode," +
                      " FullName,Standard, Type,Area,PyCode as NamePy,Unit1,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo," +
                      " '' as ColorIdList,'' as SizeIdList," +
                      " Preprice1,Preprice2,Preprice3, Preprice4 AS RetailPrice,recprice AS BuyPrice,0 AS MinSalePrice,Comment, " +
                      "'' AS Imagestr,'' ROWINDEX " +
                      " From PType  where TypeID<>'00000'  and deleted!='1'";
                result = SQLiteFill.SQLiteDataFill(sql, "PType", connectstr);
                if (!result) { return false; }
                //商品计量单位表
                sql = " Select count(*) From Belrator_PTypeUnits;";
                // The staging row count decides between one query and paging.
                string n = DbHelperSQL.sqltoname(sql,0);
                int count = Convert.ToInt32(n);
                // Below 1000 rows a single query is used. It has no order by, unlike the price
                // query.
                if (count < 1000)
                {
                    sql = "Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits;";
                    result = SQLiteFill.SQLiteDataFill(sql, "PTypeUnit", connectstr);
                    if (!result) { return false; }
                }
                else
                {
                    // Pages of 1000 keyed on num. For example, 2500 rows give (2500+999)/1000 = 3
                    // pages, which skip 0, 1000 and 2000 rows.
                    for (int j = 0; j < (count + 999) / 1000; j++)
                    {
                        int q = j * 1000;
                        // With q = 0, "top 0" returns no rows, so the first page is the first 1000
                        // by num. This relies on num being unique, or rows repeat or drop between
                        // pages.
                        sql = "Select top 1000 PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits where num not in  (Select top "+q+"  num From Belrator_PTypeUnits order by num) order by num";
                        result = SQLiteFill.SQLiteDataFill(sql, "PTypeUnit", connectstr);
                        if (!result) { return false; }
                    }
                }


                //商品价格表
                sql = " Select count(*) From Belrator_PTypePrice;";
                string n2 = DbHelperSQL.sqltoname(sql, 0);
                int count2 = Convert.ToInt32(n2);
                if (count2 < 1000)
                {
                    sql = "Select PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice order by num";
                    result = SQLiteFill.SQLiteDataFill(sql, "PTypePrice", connectstr);
                    if (!result) { return false; }
                }
                else {
                    for (int j = 0; j < (count2 + 999) / 1000; j++)
                    {
                        int q = j * 1000;
                        sql = "Select top 1000 PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice where num not in  (Select top " + q + "  num From Belrator_PTypePrice order by num) order by num";
                        result = SQLiteFill.SQLiteDataFill(sql, "PTypePrice", connectstr);
                        if (!result) { return false; }
                    }
                }

                //商品条码表 采用独立分开玩法
                sql = " Select B.PTypeID_ as PTypeID_,rtrim(ltrim(A.Entrycode))as FullBarCode,'' as ColorID,'' as ColorBar,"+
                      " '' as SizeID,'' as SizeBar,B.UnitID_,Case B.UnitNum When '1' Then '1' Else '0' End AS SysRow,'' as Comment"+
                      " From  PType A,Belrator_PTypeUnits B where A.Entrycode<>'' and A.TypeID=B.PTypeID_ And B.UnitNum='1';";
                result = SQLiteFill.SQLiteDataFill(sql, "PTypeBarCode", connectstr);
                if (!result) { return false; }
            }
            #endregion

            #region 客户表
            //客户资料
            if (BasicInfoType[2])
            {
                sql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,TelAndAddress as Area, " +
                      " Tel1 as Tel,LinkMan1 as Person,LinkMobile1 as MoPhone,PostCode,TaxNumber,BankAndAcount as BankAccount,BankName,Fax,Email, " +
                      " PyCode as NamePy,Price AS PriceType,Comment,'' ROWINDEX,ARTotal as ARTotal,APTotal as APTotal,ARLimitTime AS ArApDate,'0' as IsClient From BType " +
                      " where TypeID<>'00000' and deleted!='1'";
                result = SQLiteFill.SQLiteDataFill(sql, "BType", connectstr);
                if (!result) 
                { 
                    return false; 
                }
            }
            #endregion

            #region 职员表
            //职员
            if (BasicInfoType[3])
            {
                // TypeID '00001' is flagged IsEmployee '0', and every other row '1'.
                sql = " Select '00001' as STypeID_,Case when TypeID='00001' Then '0' Else '1' End as IsEmployee, " +
                      " TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Tel,address as Area,Birthday,PyCode AS NamePy," +
                      " Comment From Employee where TypeID<>'00000' and deleted!='1'";
                result = SQLiteFill.SQLiteDataFill(sql, "Employee", connectstr);
                if (!result) { return false; }
            }
            #endregion

            #region 仓库表
            //仓库
            if (BasicInfoType[4])
            {
                sql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode AS NamePy," +
                      " Comment From Stock Where TypeID<>'00000' and deleted!='1'";
                result = SQLiteFill.SQLiteDataFill(sql, "Stock", connectstr);
                if (!result) { return false; }
            }
            #endregion

            #region 部门表
            //部门表
            if (BasicInfoType[5])
            {
                sql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode AS NamePy," +
                      " Comment From Department Where TypeID<>'00000' and deleted!='1'";
                result = SQLiteFill.SQLiteDataFill(sql, "Department", connectstr);
                if (!result) { return false; }
            }
            #endregion

            //仓库商品表
            if (BasicInfoType[8])
            {
                // Style 120 turns dates into 'yyyy-mm-dd hh:mi:ss' text for SQLite. Null dates
                // stay null.
                sql = " Select KTypeID as KTypeID_,PTypeID as PTypeID_,Qty,Price,Total,'' as ColorID,'' as SizeID, "+
                      " GoodsNumber,convert(varchar(100),ProduceDate,120) as ProduceDate, convert(varchar(100),ValidDate,120) as ValidDate, "+
                      " convert(varchar(100),OutFactoryDate,120) as InOutFactoryDate, GoodsOrder From GoodsStocks;";
                result = SQLiteFill.SQLiteDataFill(sql, "GoodsStocks", connectstr);
                if (!result) { return false; }
            }                        
            
            // Holds the last fill's outcome. When no flag is set, this is the AType
            // result.
            return result;
        }
    }
}

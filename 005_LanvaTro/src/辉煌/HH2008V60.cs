/*
 * Moves base data from a SQL Server accounting schema (PType, BType, Employee, UnitPrice and
 * others) into Belrator_ staging tables, then copies chosen data into a local SQLite database.
 * Belrator_PriceType_HH2008V60 creates the four price types and fills the customer, employee and
 * goods staging tables. Belrator_BasicInfoData_HH2008V60 then builds units, per-good unit rows and
 * a price grid, and that grid depends on those price types, so it must run second.
 * SQLServerReadToSQLite_HH2008V60 reads source and staging tables and passes each result set to
 * SQLiteFill.SQLiteDataFill. In the first two methods every batch goes through
 * DbHelperSQL.ExecuteSql, a negative result ends the method with false, and batches already run
 * are not undone here.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using Maticsoft.DBUtility;//Please add references
namespace LanvaTro.辉煌
{
    /// <summary>
    /// 过渡到辉煌的业务逻辑层
    /// </summary>
    public class HH2008V60
    {
        /// <summary>
        /// 生成价格类型
        /// </summary>
        /// <returns></returns>
        public static bool Belrator_PriceType_HH2008V60()
        {
            // blresult stays false and is what every failure path returns. Only a negative
            // ExecuteSql result counts as failure, so a batch that touches zero rows still passes.
            int iResult=-1;
            bool blresult=false;
            StringBuilder strSql = new StringBuilder();
            // Emptying the table first makes the method rerunnable, because the price types are
            // rebuilt rather than piled up.
            strSql.Append(" Delete From Belrator_PriceType;");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            strSql.Length = 0;
            string strPriceType = "";
            // The loop runs for i = 1, 2 and 3 and appends three inserts that are sent as one
            // batch. For example, i = 2 gives code '00002' named 'PrePrice2'. Building the code as
            // "0000" + i keeps it five characters only while i has one digit.
            for (int i = 1; i < 4; i++)
            {
                strPriceType = "0000" + i;
                strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                strSql.Append(" Select '" + strPriceType + "','PrePrice" + i + "','Sale','预售售价" + i + "';");
            }
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            strSql.Length = 0;
            strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            // The fourth type has code '00004' and name 'RetailPrice'. The price updates in
            // Belrator_BasicInfoData_HH2008V60 find types by the names 'PrePrice'+i and
            // 'RetailPrice', so these names must stay in step with them.
            strSql.Append(" Select '00004','RetailPrice','Sale','零售价';");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            strSql.Length = 0;
            //PriceTypeID设置为编码
            strSql.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            strSql.Length = 0;
            // Customers and employees are not deleted first. The not exists filters add only
            // TypeIDs missing from staging, so a rerun appends new rows and leaves existing ones
            // as they are. Customers skip the root '00000' and deleted rows. Employees also must
            // be leaves (sonnum '0') and not stopped.
            strSql.Append("  Insert Into Belrator_Customer(TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,namepy) ");
            strSql.Append("  Select A.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.NamePy From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'  and a.deleted!='1' ;   ");
            strSql.Append("  Insert Into Belrator_Employee(TypeID_,ParID,leveal,sonnum,Soncount,UserCode,FullName,NamePy) ");
            strSql.Append(" Select a.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.NamePy From Employee a  where  not exists  (select b.TypeID_ from Belrator_Employee b where a.TypeID=b.TypeID_) and a.deleted!='1' and a.sonnum='0' and a.typeid<>'00000' and a.deleted!='1' and a.isstop!='1' ;  ");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            strSql.Length = 0;
            // Goods staging is emptied and refilled. BarCode and Unit1 are stored empty here,
            // while units come from Belrator_PTypeUnits.
            strSql.Append(" Delete From Belrator_PType;");
            strSql.Append(" insert into Belrator_PType( TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo, Unit1,ColorIdList,SizeIdList,Comment)  ");
            // A null UseFulLifeDay becomes 0. The root '00000' and stopped or deleted goods are
            // left out.
            strSql.Append("  Select A.TypeID,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,namepy,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment  From PType A  where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_)  and A.TypeID<>'00000' and A.isstop!='1' and A.deleted!='1'     ");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            // true is returned only after every batch returned a nonnegative result.
            return true;
        }
        //导入HH2008V60本地数据库基本信息数据
        public static bool Belrator_BasicInfoData_HH2008V60()
        {
            int iResult=-1;
            bool blresult=false;
            StringBuilder strSql = new StringBuilder();
            // Each distinct trimmed Unit1 name becomes one unit with a new GUID. Names already in
            // Belrator_Units are skipped, so a rerun adds only new names.
            strSql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
            // Grouping by the trimmed name yields one row per distinct name, so ' box' and 'box'
            // become one unit. NOT IN compares against the units stored before this statement.
            strSql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit1)) AS FullName From PType");
            strSql.Append(" Where Unit1 Is Not Null and LTrim(RTrim(Unit1)) Not In");
            strSql.Append(" (Select Distinct FullName From Belrator_Units)");
            strSql.Append(" Group By LTrim(RTrim(Unit1));");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
               return blresult;
             }
            strSql.Length = 0;
            strSql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
            // A second source of unit names: unitprice rows whose ptypeid matches a PType row,
            // deduplicated against Belrator_Units the same way.
            strSql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(b.uname)) AS FullName From PType a,unitprice b where a.typeid =b.ptypeid");
            strSql.Append(" and b.uname Is Not Null and LTrim(RTrim(b.uname)) Not In");
            strSql.Append(" (Select Distinct FullName From Belrator_Units)");
            strSql.Append(" Group By LTrim(RTrim(b.uname));");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            strSql.Length = 0;
            // The table is rebuilt. Each good whose trimmed Unit1 equals a unit name gets a base
            // row with UnitNum 1, rate 1 and IsDefault '1'. A good with a null or unmatched Unit1
            // gets no base row, so it also gets no prices later.
            strSql.Append(" Delete From Belrator_PTypeUnits;");
            strSql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
            strSql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,1 as UnitNum,B.FullName as UnitName,");
            strSql.Append(" '1' as UnitRate,'0' as RateType,'1' as IsDefault");
            strSql.Append(" From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit1));");
            //计量单位是多单位时
            strSql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault) ");
            // Extra units come only from unitprice rows with urate above 1. UnitNum is taken from
            // UCODE and the rate from urate, and the row is not the default. A row with urate 1 or
            // less adds no unit row.
            strSql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,UCODE as UnitNum,B.FullName as UnitName, ");
            strSql.Append("  c.urate as UnitRate,'0' as RateType,'0' as IsDefault ");
            strSql.Append(" From PType A,Belrator_Units B,unitprice c where a.typeid =c.ptypeid and B.FullName=LTrim(RTrim(c.uname)) and c.urate>1; ");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            strSql.Length = 0;
            // The price grid is every unit row crossed with every price type, all starting at 0.
            // For example, a good with 2 units and 4 price types gets 8 rows. Belrator_PriceType
            // must already hold its four rows, or the grid comes out empty.
            strSql.Append(" Delete From Belrator_PTypePrice;");
            strSql.Append(" InSert Into Belrator_PTypePrice(PTypeID_,UnitID_,PriceType,Price)");
            strSql.Append(" Select A.PTypeID_,A.UnitID_,B.PriceType,'0'");
            strSql.Append(" From Belrator_PTypeUnits A,Belrator_PriceType B;");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            // Each pass i = 1..3 fills the PrePrice+i rows of the grid in two updates sent
            // together. The first copies PType.Preprice+i into base-unit rows (UnitNum '1'). The
            // second copies UnitPrice.Preprice+i into rows whose UnitNum equals UCode for that
            // good. Example: i = 2 writes into rows of price type '00002'.
            for (int i = 1; i < 4; i++)
            {
                strSql.Length = 0;
                strSql.Append(" Update Belrator_PTypePrice Set Price=P.Preprice" + i);
                strSql.Append(" From PType P,Belrator_PTypeUnits B,Belrator_PriceType C");
                strSql.Append(" Where P.TypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
                strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
                strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PrePrice" + i + "' and B.UnitNum='1';");
                //多单位预售价
                strSql.Append(" Update Belrator_PTypePrice Set Price=UP.Preprice"+i);
                strSql.Append(" From UnitPrice UP,Belrator_PTypeUnits B,Belrator_PriceType C");
                strSql.Append(" Where UP.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
                strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
                strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PrePrice" + i + "' and B.UnitNum=UP.UCode;");
                iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
                if (iResult < 0)
                {
                    return blresult;
                }
            }
            //新建一个零售价时，都会把零售价付给预售价4，所以辉煌没有零售价
            strSql.Length = 0;
            // The retail price uses the same two-step pattern, reading Preprice4 for rows of the
            // 'RetailPrice' type.
            strSql.Append(" Update Belrator_PTypePrice Set Price=P.Preprice4");
            strSql.Append(" From PType P,Belrator_PTypeUnits B,Belrator_PriceType C");
            strSql.Append(" Where P.TypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='RetailPrice' and B.UnitNum='1';");
            //多单位零售价
            strSql.Append(" Update Belrator_PTypePrice Set Price=UP.Preprice4");
            strSql.Append(" From UnitPrice UP,Belrator_PTypeUnits B,Belrator_PriceType C");
            strSql.Append(" Where UP.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='RetailPrice' and B.UnitNum=UP.UCode;");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            strSql.Length = 0;
            // The configured sale price type name is read from Belrator_Sysdata. Every Type is
            // cleared, then the row whose PriceName equals that name becomes 'DefaultSalePrice'.
            // Null turns into an empty string and single quotes are doubled so the value stays one
            // SQL literal. If no name matches, no row is marked.
            string strPriceType = Maticsoft.DBUtility.DbHelperSQL.sqltoname("select TypeValues from Belrator_Sysdata where TypeName='SalePriceType'  ", 0);
            strSql.Append(" Update Belrator_PriceType Set Type='';");
            strSql.Append(" Update Belrator_PriceType Set Type='DefaultSalePrice'");
            strSql.Append(" Where PriceName='" + (strPriceType ?? "").Replace("'", "''") + "';");
            iResult = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iResult < 0)
            {
                return blresult;
            }
            strSql.Length = 0;
            return true;
        }

        /// <summary>
        /// Sqlserver到本地SQLite数据库
        /// </summary>
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_HH2008V60(bool[] BasicInfoType, string connectstr)
        {
            // BasicInfoType is read at indexes 1 to 5 and 8 once the first fill succeeds, so it
            // needs at least nine elements. Each true flag adds one group of tables, and the first
            // failed fill returns false at once.
            string strsql = "";
            bool blresult = false;
            //商品类别
            strsql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment From AType " +
                     " Where (TypeID like '0000100003%' or TypeID like '0000100004%') and deleted!='1' " +
                     " and Sonnum='0';";
            blresult = SQLiteFill.SQLiteDataFill(strsql, "AType", connectstr);
            if (blresult == false)
            {
                return false;
            }
            if (BasicInfoType[1])
            {
                //商品档案
                strsql = " Select TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,rtrim(ltrim(BarCode)) as BarCode,FullName,Standard," +
                         "Type, Area,NamePy,Unit1,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,'' as ColorIdList,'' as SizeIdList," +
                         "Preprice1,Preprice2,Preprice3, Preprice4 AS RetailPrice,recprice AS BuyPrice,minprice AS MinSalePrice," +
                         "Comment AS Comment, '' AS Imagestr " +
                         " From PType " +
                         " where TypeID<>'00000' and deleted!='1'";
                blresult = SQLiteFill.SQLiteDataFill(strsql, "PType", connectstr);
                if (blresult == false)
                {
                    return false;
                }
                //商品单位
                strsql = " Select count(*) From Belrator_PTypeUnits;";
                // Convert.ToInt32 throws if the count text is not a number. Under 1000 rows, one
                // query copies everything. Otherwise rows are copied in pages of 1000 ordered by
                // num, each page skipping the first i*1000 nums. Example: 2500 rows give
                // (2500+999)/1000 = 3 pages with topnum 0, 1000 and 2000. Each page goes to
                // SQLiteDataFill under the same table name.
                string typecount = DbHelperSQL.sqltoname(strsql, 0);
                int typecounttop = Convert.ToInt32(typecount);
                if (typecounttop < 1000)
                {
                    strsql = "Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment" +
                             " From Belrator_PTypeUnits;";
                    blresult = SQLiteFill.SQLiteDataFill(strsql, "PTypeUnit", connectstr);
                    if (blresult == false)
                    {
                        return false;
                    }

                }
                else
                {
                    for (int i = 0; i < (typecounttop + 999) / 1000; i++)
                    {
                        int topnum = i * 1000;
                        strsql = "Select top 1000 PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment" +
                                 " From Belrator_PTypeUnits where num not in " +
                                 " (Select top " + topnum + "  num From Belrator_PTypeUnits order by num) order by num";
                        blresult = SQLiteFill.SQLiteDataFill(strsql, "PTypeUnit", connectstr);
                        if (blresult == false)
                        {
                            return false;
                        }
                    }
                }
                //商品价格
                strsql = " Select count(*) From Belrator_PTypePrice;";
                string typecount1 = DbHelperSQL.sqltoname(strsql, 0);
                int typecounttop1 = Convert.ToInt32(typecount1);
                // Prices use the same count-and-page rule as units. Here the single-query branch
                // is also ordered by num.
                if (typecounttop1 < 1000)
                {
                    strsql = "Select PTypeID_,UnitID_,PriceType,Price,Comment" +
                             " From Belrator_PTypePrice order by num";
                    blresult = SQLiteFill.SQLiteDataFill(strsql, "PTypePrice", connectstr);
                    if (blresult == false)
                    {
                        return false;
                    }

                }
                else
                {
                    for (int i = 0; i < (typecounttop1 + 999) / 1000; i++)
                    {
                        int topnum = i * 1000;
                        strsql = "Select top 1000 PTypeID_,UnitID_,PriceType,Price,Comment" +
                                 " From Belrator_PTypePrice where num not in " +
                                 " (Select top " + topnum + "  num From Belrator_PTypePrice order by num) order by num";
                        blresult = SQLiteFill.SQLiteDataFill(strsql, "PTypePrice", connectstr);
                        if (blresult == false)
                        {
                            return false;
                        }
                    }
                }
                //商品条码
                strsql = " Select B.PTypeID_ as PTypeID_,rtrim(ltrim(A.BarCode))as FullBarCode,'' as ColorID,'' as ColorBar, " +
                         "'' as SizeID,'' as SizeBar,B.UnitID_,Case B.UnitNum When '1' Then '1' Else '0' End AS SysRow,'' as Comment From " +
                         " PType A,Belrator_PTypeUnits B where A.BarCode<>'' and A.TypeID=B.PTypeID_ And B.UnitNum='1';";
                blresult = SQLiteFill.SQLiteDataFill(strsql, "PTypeBarCode", connectstr);
                if (blresult == false)
                {
                    return false;
                }
            }
            if (BasicInfoType[2])
            {
                //客户档案
                strsql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Area,Telandaddress as Tel," +
                         " Person,'' as MoPhone,PostCode,TaxNumber,BankandAcount as BankAccount,BankandAcount as BankName,Fax,Email,NamePy," +
                         "PriceType,Comment,ARTotal,APTotal,SKQX AS ArApDate,'0' as IsClient" +
                         " From BType" +
                         " where TypeID<>'00000' and deleted!='1'";
                blresult = SQLiteFill.SQLiteDataFill(strsql, "BType", connectstr);
                if (blresult == false)
                {
                    return false;
                }
            }
            if (BasicInfoType[3])
            {
                //职员档案
                strsql = " Select '00001' as STypeID_,Case when TypeID='00000' Then '0' Else '1' End as IsEmployee, " +
                       "TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Tel,address as Area,Birthday,NamePy,Comment" +
                       " From Employee" +
                       " where deleted!='1'";
                blresult = SQLiteFill.SQLiteDataFill(strsql, "Employee", connectstr);
                if (blresult == false)
                {
                    return false;
                }
            }
            if (BasicInfoType[4])
            {
                //仓库档案
                strsql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment" +
                       " From Stock" +
                       " where deleted!='1'";
                blresult = SQLiteFill.SQLiteDataFill(strsql, "Stock", connectstr);
                if (blresult == false)
                {
                     return false;
                }
             }
             if (BasicInfoType[5])
             {
                 //部门档案
                 strsql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment" +
                        " From Department" +
                        " where deleted!='1'";
                 blresult = SQLiteFill.SQLiteDataFill(strsql, "Department", connectstr);
                 if (blresult == false)
                 {
                        return false;
                 }

            }
            if (BasicInfoType[8])
            {
                //直接库存
                strsql = " Select KTypeID as KTypeID_,PTypeID as PTypeID_,Qty,Price,Total,'' as ColorID,'' as SizeID, " +
                         "JobNumber as GoodsNumber, convert(varchar(100),OutFactoryDate,120) as ProduceDate,'' as ValidDate, " +
                         "convert(varchar(100),OutFactoryDate,120) as InOutFactoryDate, GoodsOrder From GoodsStocks;";
                blresult = SQLiteFill.SQLiteDataFill(strsql, "GoodsStocks", connectstr);
                if (blresult == false)
                {
                    return false;
                }
            }
            // This holds the result of the last fill that ran. With no flag set it is the accounts
            // result, which is true at this point.
            return blresult;
        }
    }
}

/*
 * Builds the Belrator_ staging tables in SQL Server from the source tables (PType, PType_Price,
 * BType, Employee and others), then copies source and staging rows into SQLite through SQLiteFill.
 * The methods are meant to run in order: Belrator_PriceType_ERPV3II815, then
 * Belrator_BasicInfoData_ERPV3II815, then SQLServerReadToSQLite_ERPV3II815. Price types must exist
 * before the price rows are cross-joined, and the unit and price tables must be filled before they
 * are paged into SQLite. Each step sends SQL text through DbHelperSQL and stops with false at the
 * first negative result or failed fill, leaving earlier steps' work in place. The methods share no
 * fields and pass data only through database tables.
 */
using System;
using Maticsoft.DBUtility;
using System.Text;

namespace LanvaTro.分销
{
    public class ERPV3II815
    {
        /// <summary>
        /// Rebuilds the price-type list and copies customers, employees and products into their
        /// Belrator_ tables, returning true only when every batch gave a non-negative result. The
        /// price-type table is emptied first, so a rerun yields the same 19 rows. Customer and
        /// employee inserts skip TypeIDs already present instead of deleting, so a rerun only adds
        /// new ones.
        /// </summary>
        public static bool Belrator_PriceType_ERPV3II815()
        {
            int iret = -1;
            bool bFlag = false;
            StringBuilder strSql = new StringBuilder();

            // This delete must come first, or the fixed PriceType codes below would be inserted a
            // second time on a rerun.
            strSql.Append("delete from Belrator_PriceType;");
            iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            // Only a negative result counts as failure; a result of 0 passes this check.
            if (iret <0)
            {
                return bFlag;
            }

            //预售进价
            strSql.Length = 0;
            for (int I=1;I<6;I++)
            {
                strSql.Append("  Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                strSql.Append(" Select '1000" + I + "','PreBuyPrice" + I + "','Buy','预售进价" + I + "';");
            }
            iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret <0)
            {
                return bFlag;
            }
            //最高进价
            strSql.Length = 0;
            // The builder was cleared just above, so this call holds only the TopBuyPrice row with
            // code '11111'.
            strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strSql.Append(" Select '11111','TopBuyPrice','Buy','最高进价';");
            iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret <0)
            {
                return bFlag;
            }
            //预售售价
            string strpricetype = "";
            // Ten sale price types are sent, each as its own call and marked comment '1'. The code
            // is padded to five characters: I=3 gives '00003' and I=10 gives '00010'.
            for (int I = 1; I < 10+1; I++)
            {
                strSql.Length = 0;
                if (I<10)
                {
                    strpricetype = "0000" + I;
                }else
                {
                    strpricetype = "000" + I;
                }
                strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName,comment)");
                strSql.Append(" Select '" + strpricetype + "','PreSalePrice" + I + "','Sale','预售售价" +I + "','1';");
                iret = DbHelperSQL.ExecuteSql(strSql.ToString());
                if (iret < 0)
                {
                    return bFlag;
                }
            }
            //零售价、最低售价、最高售价
            strSql.Length = 0;
            // Three fixed sale types go in one batch. Their names RetailPrice, LowSalePrice and
            // TopSalePrice are the keys the price updates join on.
            strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strSql.Append(" Select '88888','RetailPrice','Sale','零售价';");
            strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strSql.Append(" Select '88881','LowSalePrice','Sale','最低售价';");
            strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strSql.Append(" Select '88889','TopSalePrice','Sale','最高售价';");
            iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret < 0)
            {
                return bFlag;
            }

            strSql.Length = 0;
            // Copies each code into PriceTypeID, so afterwards both columns hold the same value
            // for all 19 rows (5 + 1 + 10 + 3).
            strSql.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
            iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret < 0)
            {
                return bFlag;
            }
            //客户
            strSql.Length = 0;
            // Customers come from BType at every tree level. The not-exists guard inserts only
            // TypeIDs not yet in Belrator_Customer, and the root '00000' and rows marked deleted
            // are left out; Name is stored as namepy.
            strSql.Append("  Insert Into Belrator_Customer(TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,namepy) ");
			strSql.Append(" Select A.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'  and a.deleted!='1' ;   ");
			//职员
            strSql.Append("  Insert Into Belrator_Employee(TypeID_,ParID,leveal,sonnum,Soncount,UserCode,FullName,NamePy) ");
            // Employees are limited to leaf rows (sonnum '0'), with the same guard and exclusions
            // as customers. Both inserts are sent in one call.
            strSql.Append(" Select a.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name From Employee a  where  not exists  (select b.TypeID_ from Belrator_Employee b where a.TypeID=b.TypeID_) and a.deleted!='1' and a.sonnum='0' and a.typeid<>'00000' and a.deleted!='1'  ;  ");


             iret = DbHelperSQL.ExecuteSql(strSql.ToString());
             if (iret < 0)
             {
                 return bFlag;
             }
            //商品
            strSql.Length = 0;
            // Unlike customers and employees, the product table is emptied first, so the
            // not-exists guard in the insert has nothing to skip and every non-deleted product
            // except the root is copied. BarCode, PerMitNo, Unit1 and the colour and size lists
            // start empty, and UseLifeDay defaults to 0.
            strSql.Append(" Delete From Belrator_PType;");
			strSql.Append(" insert into Belrator_PType( TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo, Unit1,ColorIdList,SizeIdList,Comment)  ");
			strSql.Append(" Select A.TypeID,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,name,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment  From PType A   where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_)   and A.TypeID<>'00000' and A.deleted!='1'     ");
            iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret < 0)
            {
                return bFlag;
            }else		
			return true;
        }

        /// <summary>
        /// Builds units, product units and unit prices from PType and PType_Price. Run it after
        /// Belrator_PriceType_ERPV3II815, because the price rows are the cross join with
        /// Belrator_PriceType. Each step returns false on a negative result without undoing earlier
        /// steps.
        /// </summary>
        public static bool Belrator_BasicInfoData_ERPV3II815()
        {
            int iret = -1;
            bool bFlag = false;
            StringBuilder strSql = new StringBuilder();

			//unit table
			strSql.Append(" Delete From Belrator_Units;");
			strSql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
			// After the delete the Not In list is empty, so Group By on the trimmed name alone
			// removes duplicates. For example, products with Unit1 ' box' and 'box' yield one row
			// with a fresh NewID().
			strSql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit1)) AS FullName From PType");
			strSql.Append(" Where Unit1 Is Not Null and LTrim(RTrim(Unit1)) Not In");
			strSql.Append(" (Select Distinct FullName From Belrator_Units)");
			strSql.Append(" Group By LTrim(RTrim(Unit1));");
			iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret < 0)
            {
                return bFlag;
            }            
			strSql.Length = 0;
			strSql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
			// In the second pass, trimmed Unit2 names already added from Unit1 are excluded. A
			// name used as both a base and an auxiliary unit therefore keeps one UnitID_.
			strSql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit2)) AS FullName From PType");
			strSql.Append(" Where Unit2 Is Not Null and LTrim(RTrim(Unit2)) Not In");
			strSql.Append(" (Select Distinct FullName From Belrator_Units)");
			strSql.Append(" Group By LTrim(RTrim(Unit2));");
			iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret < 0)
            {
                return bFlag;
            }
			//PTypeUnits Table
			strSql.Length = 0;
			// Each product gets its base unit as UnitNum 1, with rate 1 and marked default, joined
			// on the trimmed Unit1 name. A product whose Unit1 is null gets no row here.
			strSql.Append(" Delete From Belrator_PTypeUnits;");
			//基本单位
			strSql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
			strSql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,1 as UnitNum,B.FullName as UnitName,");
			strSql.Append(" '1' as UnitRate,'0' as RateType,'1' as IsDefault");
			strSql.Append(" From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit1));");
			//辅助单位
			strSql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
			// The auxiliary unit is added as UnitNum 2 only when UnitRate1 is above 1, and it
			// carries that rate. With UnitRate1 of 12 and Unit2 'case', one case counts as 12 base
			// units.
			strSql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,2 as UnitNum,B.FullName as UnitName,");
			strSql.Append(" A.UnitRate1 as UnitRate,'0' as RateType,'0' as IsDefault");
			strSql.Append(" From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit2)) and UnitRate1>1;");
            iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret < 0)
            {
                return bFlag;
            }
			//PTypePrice Table
			strSql.Length = 0;
			// This cross join gives every product-unit row one row per price type, at price 0. A
			// product with both units and the 19 price types gets 38 rows; an empty price-type
			// table gives none.
			strSql.Append(" Delete From Belrator_PTypePrice;");
			strSql.Append(" InSert Into Belrator_PTypePrice(PTypeID_,UnitID_,PriceType,Price)");
			strSql.Append(" Select A.PTypeID_,A.UnitID_,B.PriceType,'0'");
			strSql.Append(" From Belrator_PTypeUnits A,Belrator_PriceType B;");
            iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret < 0)
            {
                return bFlag;
            }

			//Update Prices
			//预售进价1-4
			for (int I=1;I<5;I++)
			{
				strSql.Length = 0;
				// Each update fills only the rows whose price type has the given name, matched to
				// the product's unit by PTypeID_ and UnitID_, and scales the source price by
				// UnitRate. With PreBuyPrice1 of 2.5 and UnitRate 12, the UnitNum 2 row gets 30
				// while the base row keeps 2.5.
				strSql.Append(" Update Belrator_PTypePrice Set Price=A.PreBuyPrice" + I + "*B.UnitRate");
				strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
				strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
				strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
				strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PreBuyPrice" + I + "';");
                iret = DbHelperSQL.ExecuteSql(strSql.ToString());
                if (iret < 0)
                {
                    return bFlag;
                }
			}
			//最高进价
			strSql.Length = 0;
			// TopBuyPrice has a single price type, so one update fills it with the same join.
			strSql.Append(" Update Belrator_PTypePrice Set Price=A.TopBuyPrice*B.UnitRate");
			strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
			strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
			strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
			strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TopBuyPrice';");
            iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret < 0)
            {
                return bFlag;
            }
			//零售价、最高与最低售价，预售售价
			//售价 1--9
			for (int I=1;I<10;I++)
			{
				strSql.Length = 0;
				strSql.Append(" Update Belrator_PTypePrice Set Price=A.PreSalePrice" + I + "*B.UnitRate");
				strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
				strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
				strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
				strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PreSalePrice" + I + "';");
                iret = DbHelperSQL.ExecuteSql(strSql.ToString());
                if (iret < 0)
                {
                    return bFlag;
                }
			}
			//零售价
			strSql.Length = 0;
			// The three remaining updates are batched into one call. A negative result from this
			// call skips the default-type marking below.
			strSql.Append(" Update Belrator_PTypePrice Set Price=A.RetailPrice*B.UnitRate");
			strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
			strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
			strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
			strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='RetailPrice';");
			//最高售价
			strSql.Append(" Update Belrator_PTypePrice Set Price=A.TopSalePrice*B.UnitRate");
			strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
			strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
			strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
			strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TopSalePrice';");
			//最低售价
			strSql.Append(" Update Belrator_PTypePrice Set Price=A.LowSalePrice*B.UnitRate");
			strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
			strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
			strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
			strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='LowSalePrice';");
            iret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (iret < 0)
            {
                return bFlag;
            }else
            {
                strSql.Length = 0;
                // Reads the configured default sale price name from Belrator_Sysdata through
                // sqltoname. Type is cleared on all price types before marking, so afterwards only
                // the matching rows carry a default flag.
                string strPriceName = Maticsoft.DBUtility.DbHelperSQL.sqltoname("select TypeValues from Belrator_Sysdata where TypeName='SalePriceType'  ", 0);
                strSql.Append(" Update Belrator_PriceType Set Type='';");
                strSql.Append(" Update Belrator_PriceType Set Type='DefaultSalePrice'");
                // Single quotes are doubled so the name stays one SQL string literal, and a null
                // result becomes an empty name.
                strSql.Append(" Where PriceName='" + (strPriceName ?? "").Replace("'", "''") + "';");
                // The default buy price is always the PreBuyPrice1 type, whatever the system
                // setting says.
                strSql.Append(" Update Belrator_PriceType Set Type='DefaultBuyPrice' ");
                strSql.Append(" Where PriceName='PreBuyPrice1';");
                iret = DbHelperSQL.ExecuteSql(strSql.ToString());
                if (iret < 0)
                {
                    return bFlag;
                }
                else return true;
            }
        }

        /// <summary>
        /// Each query runs against SQL Server, and SQLiteFill.SQLiteDataFill writes its rows into
        /// the named SQLite table through connectstr. AType rows are always copied. Index 1 of
        /// BasicInfoType gates products, units, prices and barcodes. Indexes 2, 3, 4, 5 and 8 are
        /// checked only inside that block, so when index 1 is true the array needs at least nine
        /// entries. The method returns false on the first failed fill.
        /// </summary>
        public static bool SQLServerReadToSQLite_ERPV3II815(bool[] BasicInfoType, string connectstr)
        {
            string strSql = "";
            bool bFlag = false;
            //基本信息-仓库
            strSql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode as NamePy,Comment From AType  Where (TypeID like '0000100003%' or TypeID like '0000100004%') and deleted!='1' and SonNum='0';";
            bFlag = SQLiteFill.SQLiteDataFill(strSql, "AType", connectstr);
            if (!bFlag)
            {
                return false;
            }
            //basicinfodata patice
            if (BasicInfoType[1])
            {
                //商品
                strSql = " Select TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,rtrim(ltrim(Entrycode)) as BarCode,FullName,Standard, Type,Area,PyCode as NamePy,Unit1,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,'' as ColorIdList,'' as SizeIdList,Preprice1,Preprice2,Preprice3, Preprice4 AS RetailPrice,recprice AS BuyPrice,0 AS MinSalePrice,Comment, '' AS Imagestr,'' ROWINDEX  From PType  where TypeID<>'00000'  and deleted!='1'";
                bFlag = SQLiteFill.SQLiteDataFill(strSql, "PType", connectstr);
                if (!bFlag)
                {
                    return false;
                }
                //BasicDataUnits
                //商品-单位
                strSql = " Select count(*) From Belrator_PTypeUnits;";
                string strRowCount = Maticsoft.DBUtility.DbHelperSQL.sqltoname(strSql, 0);
                int rowCount = Convert.ToInt32(strRowCount);
                if (rowCount < 1000)
                {
                    strSql = "Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits;";
                    bFlag = SQLiteFill.SQLiteDataFill(strSql, "PTypeUnit", connectstr);
                    if (!bFlag)
                    {
                        return false;
                    }
                }
                else
                {
                    // The page count rounds up: 2500 rows give (2500 + 999) / 1000 = 3 pages, at
                    // offsets 0, 1000 and 2000. Each page takes the next 1000 rows in num order by
                    // excluding the first pers num values; the first page's Select top 0 excludes
                    // nothing. Each page is written to PTypeUnit by its own fill call.
                    for (int i = 0; i < (rowCount + 999) / 1000; i++)
                    {
                        int pers = i * 1000;
                        strSql = "Select top 1000 PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits where num not in " +
                            " (Select top " + pers + "  num From Belrator_PTypeUnits order by num) order by num";
                        bFlag = SQLiteFill.SQLiteDataFill(strSql, "PTypeUnit", connectstr);
                        if (!bFlag)
                        {
                            return false;
                        }
                    }
                }
                //BasicDataPrices
                //商品-价格
                strSql = " Select count(*) From Belrator_PTypePrice;";
                string strRowCount2 = Maticsoft.DBUtility.DbHelperSQL.sqltoname(strSql, 0);
                int rowCount2 = Convert.ToInt32(strRowCount2);
                // Prices use the same paging scheme, ordered by num in both branches.
                if (rowCount2 < 1000)
                {
                    strSql = "Select PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice order by num";
                    bFlag = SQLiteFill.SQLiteDataFill(strSql, "PTypePrice", connectstr);
                    if (!bFlag)
                    {
                        return false;
                    }
                }
                else
                {
                    for (int i = 0; i < (rowCount2 + 999) / 1000; i++)
                    {
                        int pers = i * 1000;
                        strSql = "Select top 1000 PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice where num not in " +
                            " (Select top " + pers + "  num From Belrator_PTypePrice order by num) order by num";
                        bFlag = SQLiteFill.SQLiteDataFill(strSql, "PTypePrice", connectstr);
                        if (!bFlag)
                        {
                            return false;
                        }
                    }
                }
                //BasicDataBarCodes
                //商品-条码
                strSql = " Select B.PTypeID_ as PTypeID_,rtrim(ltrim(A.Entrycode))as FullBarCode,'' as ColorID,'' as ColorBar, '' as SizeID,'' as SizeBar,B.UnitID_,"
                    + " Case B.UnitNum When '1' Then '1' Else '0' End AS SysRow,'' as Comment From  PType A,Belrator_PTypeUnits B where A.Entrycode<>'' and A.TypeID=B.PTypeID_ And B.UnitNum='1';";
                bFlag = SQLiteFill.SQLiteDataFill(strSql, "PTypeBarCode", connectstr);
                if (!bFlag)
                {
                    return false;
                }
                //客户
                if (BasicInfoType[2])
                {
                    // Receivable and payable totals are summed per customer in a derived table and
                    // left-joined. A customer with no BType_ArApTotal rows still appears, with
                    // both totals '0'. Price is exported as PriceType and ARLimitTime as ArApDate.
                    strSql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,TelAndAddress as Area, Tel1 as Tel,LinkMan1 as Person,LinkMobile1 as MoPhone,PostCode,TaxNumber,BankAndAcount as BankAccount,BankName,Fax,Email, PyCode as NamePy,Price AS PriceType,Comment,'' ROWINDEX,isnull(B.ARTotal,'0') as ARTotal,isnull(B.APTotal,'0') as APTotal,ARLimitTime AS ArApDate,'0' as IsClient From BType left join  (Select BTypeID,Sum(ARTotal) as ARTotal,Sum(APTotal) as APTotal From BType_ArApTotal Group by BTypeID) B  on B.BTypeID=BType.TypeID where TypeID<>'00000' and deleted!='1'";
                    bFlag = SQLiteFill.SQLiteDataFill(strSql, "BType", connectstr);
                    if (!bFlag)
                    {
                        return false;
                    }
                }
                //职员
                if (BasicInfoType[3])
                {
                    // The employee with TypeID '00001' is flagged IsEmployee '0' and every other
                    // one '1'. Unlike the Belrator_Employee staging step, parent rows are included
                    // too.
                    strSql = " Select STypeID as STypeID_,Case when TypeID='00001' Then '0' Else '1' End as IsEmployee, TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Tel,address as Area,Birthday,PyCode AS NamePy,Comment From Employee where TypeID<>'00000' and deleted!='1'";
                    bFlag = SQLiteFill.SQLiteDataFill(strSql, "Employee", connectstr);
                    if (!bFlag)
                    {
                        return false;
                    }
                }
                //仓库
                if (BasicInfoType[4])
                {
                    // Stocks keep their own STypeID, while the departments below are all given
                    // '00001'.
                    strSql = " Select STypeID as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode AS NamePy,Comment From Stock Where TypeID<>'00000' and deleted!='1'";
                    bFlag = SQLiteFill.SQLiteDataFill(strSql, "Stock", connectstr);
                    if (!bFlag)
                    {
                        return false;
                    }
                }
                //部门
                if (BasicInfoType[5])
                {
                    strSql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode AS NamePy,Comment From Department Where TypeID<>'00000' and deleted!='1'";
                    bFlag = SQLiteFill.SQLiteDataFill(strSql, "Department", connectstr);
                    if (!bFlag)
                    {
                        return false;
                    }
                }
                //tablename GoodsStocks  stock date db
                //data pre read
                if (BasicInfoType[8])
                {
                    // GoodsStocks is read without any filter. The dates are converted with style
                    // 120 into yyyy-mm-dd hh:mi:ss text, and OutFactoryDate is renamed
                    // InOutFactoryDate.
                    strSql = " Select KTypeID as KTypeID_,PTypeID as PTypeID_,Qty,Price,Total,'' as ColorID,'' as SizeID, GoodsNumber,convert(varchar(100),ProduceDate,120) as ProduceDate, convert(varchar(100),ValidDate,120) as ValidDate, convert(varchar(100),OutFactoryDate,120) as InOutFactoryDate, GoodsOrder From GoodsStocks;";
                    bFlag = SQLiteFill.SQLiteDataFill(strSql, "GoodsStocks", connectstr);
                    if (!bFlag)
                    {
                        return false;
                    }
                }
            }
            // Reaching this line means no fill failed, so bFlag holds true from the last fill that
            // ran.
            return bFlag;
        }
    }
}

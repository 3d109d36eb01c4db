/*
 * Copies data from a source SQL Server schema (PType, BType, Employee, Stock and related tables)
 * into Belrator_ staging tables, then into a SQLite file. Belrator_PriceType_HH2005J45 rebuilds
 * the four price types and copies customers, employees and items. Belrator_BasicInfoData_HH2005J45
 * then builds unit names, per-item unit rows and per-unit prices. Its price rows join
 * Belrator_PriceType, so it depends on the first method having run.
 * SQLServerReadToSQLite_HH2005J45 reads source and staging tables and hands each result set to
 * SQLiteFill.SQLiteDataFill under a target table name. Every method sends separate SQL calls and
 * returns false at the first failing step, without undoing statements already run.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
using System.Data.OleDb;

namespace LanvaTro.辉煌
{
    /// <summary>
    /// 公众数据导入公共方法
    /// </summary>
    public class HH2005J45
    {
        /// <summary>
        /// 辉煌价格数据导入
        /// </summary>
        public static bool Belrator_PriceType_HH2005J45()
        {
            // Result holds the value returned by each DbHelperSQL.ExecuteSql call, and any
            // negative value ends the method with false.
            int Result = -1;
            bool ReturnValue = false;
            StringBuilder StrSql = new StringBuilder();

            // Price types are wiped and rebuilt on every run, so the codes 00001 to 00004 are the
            // same after each import.
            StrSql.Append(" Delete From Belrator_PriceType;");
            Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
            if (Result < 0)
            {
                return ReturnValue;
            }
            else
            {
                // For i = 1 to 3, "0000" + i gives the codes 00001, 00002 and 00003, named
                // PrePrice1 to PrePrice3. The price loop in Belrator_BasicInfoData_HH2005J45
                // matches these rows by those PriceName values.
                for (int i = 1; i < 4; i++)
                {
                    // Setting Length to 0 empties the builder, so each pass sends only its own
                    // insert.
                    StrSql.Length = 0;
                    String sInnerDetaillevelID = "";
                    sInnerDetaillevelID = "0000" + i;
                    StrSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                    StrSql.Append(" Select '" + sInnerDetaillevelID + "','PrePrice" + i + "','Sale','预售售价" + i + "';");
                    Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
                    if (Result < 0)
                    {
                        return ReturnValue;
                    }

                }
                StrSql.Length = 0;
                StrSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                // RetailPrice takes code 00004, and the retail update in
                // Belrator_BasicInfoData_HH2005J45 fills it from PType.Preprice4.
                StrSql.Append(" Select '00004','RetailPrice','Sale','零售价';");
                Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
                if (Result < 0)
                {
                    return ReturnValue;
                }


                StrSql.Length = 0;
                // PriceTypeID is set to a copy of the text code in PriceType.
                StrSql.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
                Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
                if (Result < 0)
                {
                    return ReturnValue;
                }


                StrSql.Length = 0;
                StrSql.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
                Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
                if (Result < 0)
                {
                    return ReturnValue;
                }
                StrSql.Length = 0;

                // The customer and employee inserts go out as one batch, so the single Result
                // check covers both. Rows whose TypeID already exists in the target are skipped,
                // and the '00000' row and deleted rows are left out, so a repeated run adds only
                // new rows.
                StrSql.Append("  Insert Into Belrator_Customer(TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,namepy) ");
                StrSql.Append("  Select A.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.NamePy From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'  and a.deleted!='1' ;   ");

                StrSql.Append("  Insert Into Belrator_Employee(TypeID_,ParID,leveal,sonnum,Soncount,UserCode,FullName,NamePy) ");
                // Employees are limited to rows with sonnum '0'.
                StrSql.Append(" Select a.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.NamePy From Employee a  where  not exists  (select b.TypeID_ from Belrator_Employee b where a.TypeID=b.TypeID_) and a.deleted!='1' and a.sonnum='0' and a.typeid<>'00000' and a.deleted!='1'  ;  ");
                Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
                if (Result < 0)
                {
                    return ReturnValue;
                }

                StrSql.Length = 0;
                // Belrator_PType is emptied in the same batch as the insert, so it is rebuilt from
                // PType in full. BarCode, PerMitNo, Unit1 and the colour and size lists are
                // written as empty strings, and a null UseFulLifeDay becomes 0.
                StrSql.Append(" Delete From Belrator_PType;");
                StrSql.Append(" insert into Belrator_PType( TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo,");
                StrSql.Append(" Unit1,ColorIdList,SizeIdList,Comment)  ");
                StrSql.Append("  Select A.TypeID,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName,");
                StrSql.Append(" Standard,Type,Area,namepy,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment  From PType A");
                StrSql.Append("  where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_)  and A.TypeID<>'00000'  and A.deleted!='1'     ");

                Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
                if (Result < 0)
                {
                    return ReturnValue;
                }


                // This point is reached only when every statement above returned a non-negative
                // result.
                return true;

            }

        }


        /// <summary>
        /// Builds unit and price staging data from PType: unit names, each item's first and second
        /// unit, and one price row for each unit and price type.
        /// </summary>
        public static bool Belrator_BasicInfoData_HH2005J45()
        {
            int Result = -1;
            bool ReturnValue = false;
            StringBuilder StrSql = new StringBuilder();

            // Adds each distinct trimmed Unit1 name not yet in Belrator_Units under a new GUID.
            // The GROUP BY keeps names repeated across items to one row.
            StrSql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
            StrSql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit1)) AS FullName From PType");
            StrSql.Append(" Where Unit1 Is Not Null and LTrim(RTrim(Unit1)) Not In");
            StrSql.Append(" (Select Distinct FullName From Belrator_Units)");
            StrSql.Append(" Group By LTrim(RTrim(Unit1));");
            Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
            if (Result < 0)
            {
                return ReturnValue;
            }

            StrSql.Length = 0;
            StrSql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
            // Unit2 is processed after Unit1, so its NOT IN check sees the names the first insert
            // just added. A name used both as a Unit1 and as a Unit2 therefore gets a single GUID.
            StrSql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit2)) AS FullName From PType");
            StrSql.Append(" Where Unit2 Is Not Null and LTrim(RTrim(Unit2)) Not In");
            StrSql.Append(" (Select Distinct FullName From Belrator_Units)");
            StrSql.Append(" Group By LTrim(RTrim(Unit2));");
            Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
            if (Result < 0)
            {
                return ReturnValue;
            }
            StrSql.Length = 0;
            // Belrator_PTypeUnits is rebuilt by matching trimmed unit names. Unit1 becomes UnitNum
            // 1 with rate 1 and IsDefault '1'. An item whose Unit1 is null has no match and gets
            // no unit rows.
            StrSql.Append(" Delete From Belrator_PTypeUnits;");
            StrSql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
            StrSql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,1 as UnitNum,B.FullName as UnitName,");
            StrSql.Append(" '1' as UnitRate,'0' as RateType,'1' as IsDefault");
            StrSql.Append(" From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit1));");

            StrSql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
            StrSql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,2 as UnitNum,B.FullName as UnitName,");
            StrSql.Append(" A.UnitRate1 as UnitRate,'0' as RateType,'0' as IsDefault");
            // Unit2 becomes UnitNum 2 only when UnitRate1 > 1, and it carries that rate. For
            // example, Unit1 'bottle', Unit2 'case' and UnitRate1 12 give the rows (1, bottle, 1)
            // and (2, case, 12).
            StrSql.Append(" From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit2)) and UnitRate1>1;");
            Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
            if (Result < 0)
            {
                return ReturnValue;
            }

            StrSql.Length = 0;
            // This cross join pairs every unit row with every price type at price 0. With the four
            // types, an item with two units gets 8 rows. If Belrator_PriceType is empty, no rows
            // are produced.
            StrSql.Append(" Delete From Belrator_PTypePrice;");
            StrSql.Append(" InSert Into Belrator_PTypePrice(PTypeID_,UnitID_,PriceType,Price)");
            StrSql.Append(" Select A.PTypeID_,A.UnitID_,B.PriceType,'0'");
            StrSql.Append(" From Belrator_PTypeUnits A,Belrator_PriceType B;");
            Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
            if (Result < 0)
            {
                return ReturnValue;
            }
            StrSql.Length = 0;
            // The default sale price type is read by name from Belrator_Sysdata and matched
            // against PriceName below.
            String sDefaultPriceName = DbHelperSQL.sqltoname("select TypeValues from Belrator_Sysdata where TypeName='SalePriceType'  ", 0);
            // For i = 1 to 3, the price type named PrePrice i gets PType.PrePrice i times the
            // unit's rate. For example, PrePrice1 5.00 gives 5.00 on the bottle row and 60.00 on a
            // case row with rate 12.
            for (int i = 1; i < 4; i++)
            {
                StrSql.Length = 0;
                StrSql.Append(" Update Belrator_PTypePrice Set Price=A.PrePrice" + i + "*B.UnitRate");
                StrSql.Append(" From PType A,Belrator_PTypeUnits B,Belrator_PriceType C");
                StrSql.Append(" Where Belrator_PTypePrice.PriceType = C.PriceType and");
                StrSql.Append(" Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PrePrice" + i + "'");
                StrSql.Append(" and A.TypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_ ;");
                Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
                if (Result < 0)
                {
                    return ReturnValue;
                }
            }
            StrSql.Length = 0;
            // The retail price is copied from Preprice4 onto UnitNum 1 rows only, so retail rows
            // for the second unit keep price 0.
            StrSql.Append(" Update Belrator_PTypePrice Set Price=P.Preprice4");
            StrSql.Append(" From PType P,Belrator_PTypeUnits B,Belrator_PriceType C");
            StrSql.Append(" Where P.TypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            StrSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            StrSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='RetailPrice' and B.UnitNum='1';");

            // Type is first cleared on all rows, so a default marked by an earlier run is removed
            // before the new one is set.
            StrSql.Append(" Update Belrator_PriceType Set Type='';");
            StrSql.Append(" Update Belrator_PriceType Set Type='DefaultSalePrice'");
            // A null setting is treated as an empty string, and single quotes are doubled before
            // the name is placed inside the SQL literal.
            StrSql.Append(" Where PriceName='" + (sDefaultPriceName ?? "").Replace("'", "''") + "';");
            Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
            if (Result < 0)
            {
                return ReturnValue;
            }
            return true;
        }


        /// <summary>
        /// 辉煌读取Belrator数据到SQLite中
        /// </summary>
        /// <param name="BasicInfoType">基础数据列表</param>
        /// <param name="connectstr">SQLite文件</param>
        /// <returns>返回</returns>
        public static bool SQLServerReadToSQLite_HH2005J45(bool[] BasicInfoType, string connectstr)
        {
            // bResult holds the result of the latest fill. Any false result returns at once, so
            // the final return is only reached after all fills succeed.
            string sqlStr = "";
            bool bResult = false;
            //卡属性
            sqlStr = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment From AType  Where (TypeID like '0000100003%' or TypeID like '0000100004%') and deleted!='1'  and Sonnum='0';";//卡种类别
            bResult = SQLiteFill.SQLiteDataFill(sqlStr, "AType", connectstr);
            if (bResult == false) { return false; }
            #region 基本信息处理
            // BasicInfoType is read at indexes 1 to 5 and 8, and every test below is always
            // evaluated. An array with fewer than nine elements therefore throws
            // IndexOutOfRangeException.
            if (BasicInfoType[1])
            {
                #region 商品数据
                // Items leave out the '00000' row and deleted rows. BarCode is trimmed, and
                // Preprice4, recprice and minprice are renamed to RetailPrice, BuyPrice and
                // MinSalePrice.
                sqlStr = " Select TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,rtrim(ltrim(BarCode)) as BarCode,FullName,Standard,Type, Area,NamePy,"
                       + "Unit1,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,'' as ColorIdList,'' as SizeIdList,"
                       + "Preprice1,Preprice2,Preprice3, Preprice4 AS RetailPrice,recprice AS BuyPrice,minprice AS MinSalePrice,"
                       + "Comment AS Comment, '' AS Imagestr  From PType  where TypeID<>'00000' and deleted!='1'";
                bResult = SQLiteFill.SQLiteDataFill(sqlStr, "PType", connectstr);
                if (bResult == false) { return false; }

                //商品单位
                sqlStr = " Select count(*) From Belrator_PTypeUnits;";
                String resultStr = DbHelperSQL.sqltoname(sqlStr, 0);
                // Convert.ToInt32 turns a null string into 0 and throws FormatException on
                // non-numeric text.
                int TNUM = Convert.ToInt32(resultStr);
                // Fewer than 1000 unit rows are read with one query, and larger tables are read in
                // pages.
                if (TNUM < 1000)
                {
                    sqlStr = "Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits;";
                    bResult = SQLiteFill.SQLiteDataFill(sqlStr, "PTypeUnit", connectstr);
                    if (bResult == false) { return false; }

                }
                else
                {
                    // Page i takes the 1000 lowest num values not among the first i*1000. For
                    // example, 2500 rows run i = 0, 1, 2 with offsets 0, 1000 and 2000, and the
                    // last page has 500 rows. When i = 0 the 'top 0' subquery is empty, so every
                    // row is eligible.
                    for (int i = 0; i * 1000 < TNUM; i++)
                    {
                        int kjh = i * 1000;
                        sqlStr = "Select top 1000 PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits where num not in  "
                                 + "(Select top " + kjh + "  num From Belrator_PTypeUnits order by num) order by num";
                        bResult = SQLiteFill.SQLiteDataFill(sqlStr, "PTypeUnit", connectstr);
                        if (bResult == false) { return false; }
                    }
                }



                //商品单位对应价格
                sqlStr = " Select count(*) From Belrator_PTypePrice;";
                String resultStr1 = DbHelperSQL.sqltoname(sqlStr, 0);
                int TNUM1 = Convert.ToInt32(resultStr1);
                if (TNUM1 < 1000)
                {
                    // The single-query path for prices orders by num, matching the paged path
                    // below.
                    sqlStr = "Select PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice order by num";
                    bResult = SQLiteFill.SQLiteDataFill(sqlStr, "PTypePrice", connectstr);
                    if (bResult == false) { return false; }

                }
                else
                {
                    // Prices are paged the same way as units, with each page sent under the target
                    // name PTypePrice.
                    for (int i = 0; i * 1000 < TNUM1; i++)
                    {
                        int kjh = i * 1000;
                        sqlStr = "Select top 1000 PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice where num not in  "
                                 + "(Select top " + kjh + "  num From Belrator_PTypePrice order by num) order by num";
                        bResult = SQLiteFill.SQLiteDataFill(sqlStr, "PTypePrice", connectstr);
                        if (bResult == false) { return false; }
                    }
                }
                //商品条码
                sqlStr = " Select B.PTypeID_ as PTypeID_,rtrim(ltrim(A.BarCode))as FullBarCode,'' as ColorID,'' as ColorBar, '' as SizeID,'' as SizeBar,B.UnitID_,Case B.UnitNum When '1' Then '1' Else '0' End AS SysRow,'' as Comment From  PType A,Belrator_PTypeUnits B where A.BarCode<>'' and A.TypeID=B.PTypeID_ And B.UnitNum='1';";
                bResult = SQLiteFill.SQLiteDataFill(sqlStr, "PTypeBarCode", connectstr);
                if (bResult == false) { return false; }
                #endregion 
            }
            if (BasicInfoType[2])
            {
                //客户数据
                sqlStr = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Area,Telandaddress as Tel,Person,"
                       + "'' as MoPhone,PostCode,TaxNumber,BankandAcount as BankAccount,BankandAcount as BankName,Fax,Email,NamePy,PriceType,Comment,"
                       + "ARTotal,APTotal,SKQX AS ArApDate,'0' as IsClient From BType where TypeID<>'00000' and deleted!='1'";
                bResult = SQLiteFill.SQLiteDataFill(sqlStr, "BType", connectstr);
                if (bResult == false) { return false; }
            }
            if (BasicInfoType[3])
            {
                //职员数据
                sqlStr = " Select '00001' as STypeID_,Case when TypeID='00000' Then '0' Else '1' End as IsEmployee, TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Tel,address as Area,Birthday,NamePy,Comment From Employee where deleted!='1'";

                bResult = SQLiteFill.SQLiteDataFill(sqlStr, "Employee", connectstr);
                if (bResult == false) { return false; }
            }
            if (BasicInfoType[4])
            {
                //仓库数据
                sqlStr = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment From Stock where deleted!='1'";
                bResult = SQLiteFill.SQLiteDataFill(sqlStr, "Stock", connectstr);
                if (bResult == false) { return false; }
            }
            if (BasicInfoType[5])
            {
                //部门表
                sqlStr = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment From Department where deleted!='1'";
                bResult = SQLiteFill.SQLiteDataFill(sqlStr, "Department", connectstr);
                if (bResult == false) { return false; }
            }

            if (BasicInfoType[8])
            {
                //库存数据
                sqlStr = " Select KTypeID as KTypeID_,PTypeID as PTypeID_,Qty,Price,Total,'' as ColorID,'' as SizeID, "
                       + "JobNumber as GoodsNumber, convert(varchar(100),OutFactoryDate,120) as ProduceDate,'' as ValidDate, "
                       + "convert(varchar(100),OutFactoryDate,120) as InOutFactoryDate, GoodsOrder From GoodsStocks;";
                bResult = SQLiteFill.SQLiteDataFill(sqlStr, "GoodsStocks", connectstr);
                if (bResult == false) { return false; }
            }
            #endregion


            // bResult is true here, because every earlier failure has already returned false.
            return bResult;

        }
    }
}

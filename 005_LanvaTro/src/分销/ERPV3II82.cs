using System;
using System.Text;
using Maticsoft.DBUtility;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace LanvaTro.分销
{
   /// <summary>
   /// Static steps that prepare the ERP database for the distribution tables and copy base data
   /// into SQLite; each step returns false as soon as a statement reports a negative count.
   /// </summary>
   public class ERPV3II82
   {
       /// <summary>
       /// 初始化价格类型，并补充往来单位、员工、货品数据
       /// </summary>
       public static bool Belrator_PriceType_ERPV3II82()
       {
           int num=-1;
           bool bb = false;
           StringBuilder sql = new StringBuilder();
           sql.Append("select count(*) from Belrator_PriceType;");
           num = int.Parse(DbHelperSQL.sqltoname(sql.ToString(), 0));
           // The price types are seeded only when fewer than 10 rows exist; a full seed adds 19
           // rows (5 pre-buy, 1 top buy, 10 pre-sale and 3 retail/low/top).
           if (num < 10)
           {
               sql.Length = 0;
               for (int i = 1; i < 6; i++)
               {
                   sql.Append("  Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                   // Gives the codes '10001' to '10005' for PreBuyPrice1 to PreBuyPrice5.
                   sql.Append(" Select '1000" + i + "','PreBuyPrice" + i + "','Buy','预售进价" + i + "';");
               }
               num = DbHelperSQL.ExecuteSql(sql.ToString());
               // A negative result is taken as failure and skips all later seeding, leaving the
               // rows inserted so far in place.
               if (num < 0)
               {
                   return bb;
               }
               sql.Length = 0;
               sql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
               sql.Append(" Select '11111','TopBuyPrice','Buy','最高进价';");
               num = DbHelperSQL.ExecuteSql(sql.ToString());
               if (num < 0)
               {
                   return bb;
               }
               string ss = "";
               for (int i = 1; i < 11; i++)
               {
                   sql.Length = 0;
                   // The code is zero-padded to five characters, so i=3 gives "00003" and i=10
                   // gives "00010".
                   if (i < 10)
                   {
                       ss = "0000" + i;
                   }
                   else
                   {
                       ss = "000" + i;
                   }
                   sql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName,comment)");
                   sql.Append(" Select '" + ss + "','PreSalePrice" + i + "','Sale','预售售价" + i + "','1';");
                   num = DbHelperSQL.ExecuteSql(sql.ToString());
                   if (num < 0)
                   {
                       return bb;
                   }
               }
               sql.Length = 0;
               sql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
               sql.Append(" Select '88888','RetailPrice','Sale','零售价';");
               sql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
               sql.Append(" Select '88881','LowSalePrice','Sale','最低售价';");
               sql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
               sql.Append(" Select '88889','TopSalePrice','Sale','最高售价';");
               num = DbHelperSQL.ExecuteSql(sql.ToString());
               if (num < 0)
               {
                   return bb;
               }
               sql.Length = 0;
               // PriceTypeID is set from PriceType on every row, not only on the rows just
               // inserted.
               sql.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
               num = DbHelperSQL.ExecuteSql(sql.ToString());
               if (num < 0)
               {
                   return bb;
               }
           }
           sql.Length = 0;
           sql.Append("  Insert Into Belrator_Customer(TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,namepy) ");
           // The not exists test keeps repeated runs from inserting a customer twice; row '00000'
           // and deleted rows are never copied.
           sql.Append(" Select A.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'  and a.deleted!='1' ;   ");
           sql.Append("  Insert Into Belrator_Employee(TypeID_,ParID,leveal,sonnum,Soncount,UserCode,FullName,NamePy) ");
           // Only leaf employees (sonnum='0') are copied.
           sql.Append(" Select a.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name From Employee a  where  not exists  (select b.TypeID_ from Belrator_Employee b where a.TypeID=b.TypeID_) and a.deleted!='1' and a.sonnum='0' and a.typeid<>'00000' and a.deleted!='1'  ;  ");
           num = DbHelperSQL.ExecuteSql(sql.ToString());
           if (num < 0)
           {
               return bb;
           }
           sql.Length = 0;
           // The table is emptied first, so every non-deleted product except '00000' is copied
           // again on each run.
           sql.Append(" Delete From Belrator_PType;");
           sql.Append(" insert into Belrator_PType( TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo, Unit1,ColorIdList,SizeIdList,Comment)  ");
           sql.Append(" Select A.TypeID,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,name,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment  From PType A   where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_)   and A.TypeID<>'00000' and A.deleted!='1'     ");
           num = DbHelperSQL.ExecuteSql(sql.ToString());
           if (num < 0)
           {
               return bb;
           }
           return true;
       }
       /// <summary>
       /// 生成单位、货品单位及货品价格数据
       /// </summary>
       public static bool Belrator_BasicInfoData_ERPV3II82()
       {
           int num = -1;
           bool bb = false;
           StringBuilder sql = new StringBuilder();
           // Units get fresh NewID() keys on every run, so product units and prices must be
           // rebuilt after this, as the later steps do.
           sql.Append(" Delete From Belrator_Units;");
           sql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
           sql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit1)) AS FullName From PType");
           sql.Append(" Where Unit1 Is Not Null and LTrim(RTrim(Unit1)) Not In");
           sql.Append(" (Select Distinct FullName From Belrator_Units)");
           // Grouping on the trimmed name gives one unit per distinct Unit1 text.
           sql.Append(" Group By LTrim(RTrim(Unit1));");
           num = DbHelperSQL.ExecuteSql(sql.ToString());
           if (num < 0)
           {
               return bb;
           }
           sql.Length = 0;
           // The Not In test skips names already added from Unit1, so a name used in both columns
           // yields a single unit.
           sql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
           sql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit2)) AS FullName From PType");
           sql.Append(" Where Unit2 Is Not Null and LTrim(RTrim(Unit2)) Not In");
           sql.Append(" (Select Distinct FullName From Belrator_Units)");
           sql.Append(" Group By LTrim(RTrim(Unit2));");
           num = DbHelperSQL.ExecuteSql(sql.ToString());
           if (num < 0)
           {
               return bb;
           }
           sql.Length = 0;
           sql.Append(" Delete From Belrator_PTypeUnits;");
           // Unit 1 is the base unit with rate 1 and is the default; unit 2 is added only when
           // UnitRate1 is above 1.
           sql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
           sql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,1 as UnitNum,B.FullName as UnitName,");
           sql.Append(" '1' as UnitRate,'0' as RateType,'1' as IsDefault");
           sql.Append(" From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit1));");
           sql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
           sql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,2 as UnitNum,B.FullName as UnitName,");
           // For UnitRate1=12 the second unit is stored with rate 12 against a base rate of 1.
           sql.Append(" A.UnitRate1 as UnitRate,'0' as RateType,'0' as IsDefault");
           sql.Append(" From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit2)) and UnitRate1>1;");
           num = DbHelperSQL.ExecuteSql(sql.ToString());
           if (num < 0)
           {
               return bb;
           }
           sql.Length = 0;
           sql.Append(" Delete From Belrator_PTypePrice;");
           sql.Append(" InSert Into Belrator_PTypePrice(PTypeID_,UnitID_,PriceType,Price)");
           // This cross join gives each product unit one zero-priced row per price type; 2 units
           // and 19 types give 38 rows.
           sql.Append(" Select A.PTypeID_,A.UnitID_,B.PriceType,'0'");
           sql.Append(" From Belrator_PTypeUnits A,Belrator_PriceType B;");
           num = DbHelperSQL.ExecuteSql(sql.ToString());
           if (num < 0)
           {
               return bb;
           }
           for (int i = 1; i < 5; i++)
           {
               sql.Length = 0;
               // The price is scaled by the unit rate, so a PreBuyPrice1 of 2.5 on a unit of rate
               // 12 becomes 30. Rows with no matching PType_Price keep 0.
               sql.Append(" Update Belrator_PTypePrice Set Price=A.PreBuyPrice" + i + "*B.UnitRate");
               sql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
               sql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
               sql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
               sql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PreBuyPrice" + i + "';");
               num = DbHelperSQL.ExecuteSql(sql.ToString());
               if (num < 0)
               {
                   return bb;
               }
           }
           sql.Length = 0;
           sql.Append(" Update Belrator_PTypePrice Set Price=A.TopBuyPrice*B.UnitRate");
           sql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
           sql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
           sql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
           sql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TopBuyPrice';");
           num = DbHelperSQL.ExecuteSql(sql.ToString());
           if (num < 0)
           {
               return bb;
           }
           for (int i = 1; i < 10; i++)
           {
               sql.Length = 0;
               sql.Append(" Update Belrator_PTypePrice Set Price=A.PreSalePrice" + i + "*B.UnitRate");
               sql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
               sql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
               sql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
               sql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PreSalePrice" + i + "';");
               num = DbHelperSQL.ExecuteSql(sql.ToString());
               if (num < 0)
               {
                   return bb;
               }
           }
           sql.Length = 0;
           sql.Append(" Update Belrator_PTypePrice Set Price=A.RetailPrice*B.UnitRate");
           sql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
           sql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
           sql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
           sql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='RetailPrice';");
           sql.Append(" Update Belrator_PTypePrice Set Price=A.TopSalePrice*B.UnitRate");
           sql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
           sql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
           sql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
           sql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TopSalePrice';");
           sql.Append(" Update Belrator_PTypePrice Set Price=A.LowSalePrice*B.UnitRate");
           sql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
           sql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
           sql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
           sql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='LowSalePrice';");
           num = DbHelperSQL.ExecuteSql(sql.ToString());
           if (num < 0)
           {
               return bb;
           }
           sql.Length = 0;
           // This is the stored price name chosen as the default sale price; null becomes an empty
           // string and single quotes are doubled before it is put into the SQL.
           string fasesaa = DbHelperSQL.sqltoname("select TypeValues from Belrator_Sysdata where TypeName='SalePriceType'  ", 0);
           // Type is cleared on every row first, so only the rows named below carry a default
           // marker afterwards.
           sql.Append(" Update Belrator_PriceType Set Type='';");
           sql.Append(" Update Belrator_PriceType Set Type='DefaultSalePrice'");
           sql.Append(" Where PriceName='" + (fasesaa ?? "").Replace("'", "''") + "';");
           sql.Append(" Update Belrator_PriceType Set Type='DefaultBuyPrice' ");
           sql.Append(" Where PriceName='PreBuyPrice1';");
           num = DbHelperSQL.ExecuteSql(sql.ToString());
           if (num < 0)
           {
               return bb;
           }
           return true;
       }
       /// <summary>
       /// 从SQLServer读取基本档数据转移到Sqlite
       /// </summary>
       public static bool SQLServerReadToSQLite_ERPV3II82(bool[] BasicInfoType, string connectstr)
       {
           //typeid  表 列
           //0  商品类型
           //1  商品
           //2  往来单位
           //3  员工
           //4  仓库
           //5  部门
           //6  附加项目
           //7  结算方式
           //8  商品库存
           //9  往来单位年初应收应付
           string sqlstr = "";
           bool bbb = false;
           // Accounts are copied whatever flags are passed: only leaf rows under the two listed
           // TypeID prefixes.
           sqlstr = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode as NamePy,Comment From AType  Where (TypeID like '0000100003%' or TypeID like '0000100004%') and deleted!='1' and SonNum='0';";
           bbb = SQLiteFill.SQLiteDataFill(sqlstr, "AType",connectstr);
           if (!bbb)
           {
               return false;
           }
           #region 储存货品信息

           // The flag indexes follow the table listed above.
           if (BasicInfoType[1])
           {
               sqlstr = " Select TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,rtrim(ltrim(Entrycode)) as BarCode,FullName,Standard,Type, ";
               sqlstr += " Area,PyCode as NamePy,Unit1,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,'' as ColorIdList,'' as SizeIdList,Preprice1,Preprice2,Preprice3, ";
               sqlstr += " Preprice4 AS RetailPrice,recprice AS BuyPrice,0 AS MinSalePrice,Comment , '' AS Imagestr,''  ROWINDEX From PType  where TypeID<>'00000'  and deleted!='1'";
               bbb = SQLiteFill.SQLiteDataFill(sqlstr, "PType",connectstr);
               if (!bbb)
               {
                   return false;
               }
               sqlstr = " Select count(*) From Belrator_PTypeUnits;";
               string sql1 = DbHelperSQL.sqltoname(sqlstr, 0);
               int num1 = Convert.ToInt32(sql1);
               // Below 1000 rows the whole table is read in one query; above that it is read in
               // pages of 1000.
               if (num1 < 1000)
               {
                   sqlstr = "Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits;";
                   bbb = SQLiteFill.SQLiteDataFill(sqlstr, "PTypeUnit",connectstr);
                   if (!bbb)
                   {
                       return false;
                   }
               }
               else
               {
                   int sizee = 0;
                   // (num1 + 999) / 1000 rounds up, so 2500 rows give 3 pages that skip 0, 1000
                   // and 2000 rows.
                   for (int i = 0; i < (num1 + 999) / 1000; i++)
                   {
                       sizee = i * 1000;
                       // Each page skips the first sizee num values; both queries must order by
                       // num so that the pages follow on from each other.
                       sqlstr = "Select top 1000 PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits where num not in " +
                           " (Select top " + sizee + "  num From Belrator_PTypeUnits order by num) order by num";
                       bbb = SQLiteFill.SQLiteDataFill(sqlstr, "PTypeUnit",connectstr);
                       if (!bbb)
                       {
                           return false;
                       }
                   }
               }
               sqlstr = " Select count(*) From Belrator_PTypePrice;";
               string sql2 = DbHelperSQL.sqltoname(sqlstr, 0);
               int num2 = Convert.ToInt32(sql2);
               if (num2 < 1000)
               {
                   sqlstr = "Select PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice order by num";
                   bbb = SQLiteFill.SQLiteDataFill(sqlstr, "PTypePrice",connectstr);
                   if (!bbb)
                   {
                       return false;
                   }
               }
               else
               {
                   int sizee = 0;
                   for (int i = 0; i < (num2 + 999) / 1000; i++)
                   {
                       sizee = i * 1000;
                       sqlstr = "Select top 1000 PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice where num not in " +
                           " (Select top " + sizee + "  num From Belrator_PTypePrice order by num) order by num";
                       bbb = SQLiteFill.SQLiteDataFill(sqlstr, "PTypePrice",connectstr);
                       if (!bbb)
                       {
                           return false;
                       }
                   }
               }
               sqlstr = " Select B.PTypeID_ as PTypeID_,rtrim(ltrim(A.Entrycode))as FullBarCode,'' as ColorID,'' as ColorBar, ";
               sqlstr += " '' as SizeID,'' as SizeBar,B.UnitID_,Case B.UnitNum When '1' Then '1' Else '0' End AS SysRow,'' as Comment ";
               // Barcodes come only from products with a non-empty Entrycode and only for their
               // base unit, so SysRow is always '1' here.
               sqlstr += " From  PType A,Belrator_PTypeUnits B where A.Entrycode<>'' and A.TypeID=B.PTypeID_ And B.UnitNum='1';";
               bbb = SQLiteFill.SQLiteDataFill(sqlstr, "PTypeBarCode",connectstr);
               if (!bbb)
               {
                   return false;
               }
           }
               #region  储存往来单位或供应商
               if (BasicInfoType[2])
               {
                   sqlstr = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,TelAndAddress as Area, ";
                   sqlstr += " Tel1 as Tel,LinkMan1 as Person,LinkMobile1 as MoPhone,PostCode,TaxNumber,BankAndAcount as BankAccount,";
                   sqlstr += "BankName,Fax,Email, PyCode as NamePy,Price AS PriceType,Comment,'' ROWINDEX,";
                   // The left join keeps partners with no ArAp rows, and their totals become 0;
                   // otherwise the totals are summed over all rows for that BTypeID.
                   sqlstr += "isnull(B.ARTotal,'0') as ARTotal,isnull(B.APTotal,'0') as APTotal,ARLimitTime AS ArApDate,'0' as IsClient ";
                   sqlstr += "From BType";
                   sqlstr += " left join ";
                   sqlstr += " (Select BTypeID,Sum(ARTotal) as ARTotal,Sum(APTotal) as APTotal From BType_ArApTotal Group by BTypeID) B ";
                   sqlstr += " on B.BTypeID=BType.TypeID";
                   sqlstr += " where TypeID<>'00000' and deleted!='1'";
                   bbb = SQLiteFill.SQLiteDataFill(sqlstr, "BType",connectstr);
                   if (!bbb)
                   {
                       return false;
                   }
               }
               #endregion

               #region  储存营业员(员工)
               if (BasicInfoType[3])
               {
                   // IsEmployee is '0' only for TypeID '00001'.
                   sqlstr = " Select STypeID as STypeID_,Case when TypeID='00001' Then '0' Else '1' End as IsEmployee, TypeID as TypeID_,";
                   sqlstr += "ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Tel,address as Area,Birthday,PyCode AS NamePy,Comment From Employee";
                   sqlstr += " where TypeID<>'00000' and deleted!='1'";
                   bbb = SQLiteFill.SQLiteDataFill(sqlstr, "Employee",connectstr);
                   if (!bbb)
                   {
                       return false;
                   }
               }
               #endregion
               #region  储存仓库
               if (BasicInfoType[4])
               {
                   sqlstr = " Select STypeID as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode AS NamePy,Comment From Stock";
                   sqlstr += " Where TypeID<>'00000' and deleted!='1'";
                   bbb = SQLiteFill.SQLiteDataFill(sqlstr, "Stock",connectstr);
                   if (!bbb)
                   {
                       return false;
                   }
               }
               #endregion
               #region 储存部门
               if (BasicInfoType[5])
               {
                   sqlstr = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode AS NamePy,Comment From Department";
                   sqlstr += " Where TypeID<>'00000' and deleted!='1'";
                   bbb = SQLiteFill.SQLiteDataFill(sqlstr, "Department",connectstr);
                   if (!bbb)
                   {
                       return false;
                   }
               }
               #endregion
               #region 储存商品库存
               if (BasicInfoType[8])
               {
                   sqlstr = " Select KTypeID as KTypeID_,PTypeID as PTypeID_,Qty,Price,Total,'' as ColorID,'' as SizeID, ";
                   // Style 120 converts the dates to text in yyyy-mm-dd hh:mi:ss form before they
                   // are written to SQLite.
                   sqlstr += "GoodsNumber,convert(varchar(100),ProduceDate,120) as ProduceDate, ";
                   sqlstr += "convert(varchar(100),ValidDate,120) as ValidDate, ";
                   sqlstr += "convert(varchar(100),OutFactoryDate,120) as InOutFactoryDate, GoodsOrder From GoodsStocks";
                   bbb = SQLiteFill.SQLiteDataFill(sqlstr, "GoodsStocks",connectstr);
                   if (!bbb)
                   {
                       return false;
                   }
               }
               #endregion
           #endregion
           // Every failure has already returned false, so reaching this point returns true.
           return bbb;
       }
   }
}

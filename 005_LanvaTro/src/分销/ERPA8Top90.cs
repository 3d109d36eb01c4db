using System;
using System.Data;
using Maticsoft.DBUtility;//Please add references
using System.Text;
using System.Data.SqlClient;
using System.Security.Cryptography;
using LanvaTro;
namespace LanvaTro.分销
{
    /// <summary>
    /// Copies ERP base data into the Belrator_ tables and exports it to the client's SQLite file.
    /// Each step stops at the first statement whose result is negative and returns false.
    /// Statements that already ran are not undone.
    /// </summary>
    public class ERPA8Top90
    {
        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal in the built SQL. For
        /// example, a'b becomes a''b. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 价格类型表
        /// <summary>
        /// 价格类型表
        /// </summary>
        /// <returns></returns>
        public static bool Belrator_PriceType_ERPV3II90()
        {
            // Rebuilds the price types, then adds missing units, rights for new items, products,
            // stock and departments. The price step in Belrator_BasicInfoData_ERPV3II90 relies on
            // the price types written here.
            int result = -1;
            bool flag = false;
            StringBuilder strSql = new StringBuilder();
            // Price types are deleted first, so the fixed codes inserted below are the whole set
            // after this call. Later steps join on these PriceType and PriceName values.
            strSql.Append("delete from Belrator_PriceType;");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }
            strSql.Length = 0;

            // i runs 1..5, giving codes 10001..10005 named PreBuyPrice1..5. The code is built as
            // "1000" + i, which only keeps five characters while i has one digit.
            for (int i = 1; i < 6; i++)
            {
                strSql.Append("  Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                strSql.Append(" Select '1000" + i + "','PreBuyPrice" + i + "','Buy','预售进价" + i + "';");
            }

            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }

            strSql.Length = 0;
            strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strSql.Append(" Select '11111','TopBuyPrice','Buy','最高进价';");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }
            strSql.Length = 0;

            string typestr = "";
            // Sale codes are padded to five characters. i = 1..9 gives 00001..00009, and i = 10
            // gives 00010. The customer export maps ERP price numbers 1..10 onto exactly these
            // codes.
            for (int i = 1; i < 11; i++)
            {
                if (i < 10)
                {
                    typestr = "0000" + i;
                }
                else
                {
                    typestr = "000" + i;
                }

                strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName,IsUsed,comment)");
                strSql.Append(" Select '" + typestr + "','PreSalePrice" + i + "','Sale','预售售价" + i + "','1','';");
            }

            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }

            strSql.Length = 0;
            strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strSql.Append(" Select '88888','RetailPrice','Sale','零售价';");
            strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strSql.Append(" Select '88881','LowSalePrice','Sale','最低售价';");
            strSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strSql.Append(" Select '88889','TopSalePrice','Sale','最高售价';");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }

            strSql.Length = 0;

            // PriceTypeID is set to the same code as PriceType.
            strSql.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }

            strSql.Length = 0;
            // Display names are replaced from PriceNameSet where FiledName equals PriceName. Types
            // without a match keep the names given above.
            strSql.Append(" update Belrator_PriceType set fullname=PriceNameSet.SetName from  PriceNameSet where   PriceNameSet.FiledName= PriceName ; ");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }

            strSql = new StringBuilder();
            // Adds each distinct trimmed unit name used by any product, skipping names already
            // stored, so running this again adds nothing twice. Every new unit gets a NewID() key
            // and a local timestamp in xiwamaxtime.
            strSql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName ,xiwamaxtime) ");
            strSql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(b.FullName)) AS FullName,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' ");
            strSql.Append(" From PType a, PType_Units b, PType_Units_Ext c ");
            strSql.Append(" Where a.typeId=c.PtypeID and c.UnitsId=b.UnitsId and b.FullName Is Not Null and LTrim(RTrim(b.FullName)) Not In ");
            strSql.Append(" (Select Distinct FullName From Belrator_Units) ");
            strSql.Append(" Group By LTrim(RTrim(b.FullName)); ");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }
            Install InstallContent = new Install();

            DataTable BasicTable = new DataTable();
            // GetPtype, GetBtype, GetKtype and GetAtype return only rows not yet copied into their
            // Belrator table. So these right loops cover newly arrived items only. They must stay
            // ahead of the product, stock and department inserts at the end of this method, or
            // those queries would come back without the new rows.
            BasicTable = GetPtype();//获取商品
            if (BasicTable.Rows.Count > 0)
            {
                for (int i = 0; i < BasicTable.Rows.Count; i++)
                {
                    // TypeID_ codes grow by five characters per tree level, so cutting the last
                    // five gives the parent code. For example, 0000100002 gives 00001. Only rows
                    // below the top level are checked. Each of the parent's entries with RState
                    // "2" is copied to the new child when that Etypeid has no entry for the child
                    // yet.
                    if (BasicTable.Rows[i]["TypeID_"].ToString().Length > 5)//自由权限:只作用于本级
                    {
                        // The parent code is the child code minus its last five characters, e.g. a
                        // ten-character code yields its first five.
                        DataTable getshoupt = InstallContent.GetPtypeZT(BasicTable.Rows[i]["TypeID_"].ToString().Substring(0, BasicTable.Rows[i]["TypeID_"].ToString().Length - 5));
                        if (getshoupt.Rows.Count > 0)
                        {
                            for (int h = 0; h < getshoupt.Rows.Count; h++)
                            {
                                if (getshoupt.Rows[h]["RState"].ToString() == "2")
                                {
                                    DataTable IfShouPtype = InstallContent.GetIfWltPtype(getshoupt.Rows[h]["Etypeid"].ToString(), BasicTable.Rows[i]["TypeID_"].ToString());
                                    if (IfShouPtype.Rows.Count > 0)
                                    {
                                        //继续
                                    }
                                    else
                                    {
                                        strSql.Length = 0;
                                        strSql.Append(" insert into Belrator_PRight(Etypeid,RightID,RState) ");
                                        strSql.Append(" VALUES('" + SqlText(getshoupt.Rows[h]["Etypeid"].ToString()) + "','" + SqlText(BasicTable.Rows[i]["TypeID_"].ToString()) + "','2');");
                                        result = DbHelperSQL.ExecuteSql(strSql.ToString());
                                        if (result < 0)
                                        {
                                            return flag;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            DataTable BasicBtable = GetBtype();//获取往来单位
            if (BasicBtable.Rows.Count > 0)
            {
                for (int i = 0; i < BasicBtable.Rows.Count; i++)
                {
                    if (BasicBtable.Rows[i]["TypeID_"].ToString().Length > 5)//自由权限:只作用于本级
                    {
                        DataTable getshoupt = InstallContent.GetBtypeZT(BasicBtable.Rows[i]["TypeID_"].ToString().Substring(0, BasicBtable.Rows[i]["TypeID_"].ToString().Length - 5));
                        if (getshoupt.Rows.Count > 0)
                        {
                            for (int h = 0; h < getshoupt.Rows.Count; h++)
                            {
                                if (getshoupt.Rows[h]["RState"].ToString() == "2")
                                {
                                    DataTable IfShouPtype = InstallContent.GetIfWltBtype(getshoupt.Rows[h]["Etypeid"].ToString(), BasicBtable.Rows[i]["TypeID_"].ToString());
                                    if (IfShouPtype.Rows.Count > 0)
                                    {
                                        //继续
                                    }
                                    else
                                    {
                                        strSql.Length = 0;
                                        strSql.Append(" insert into Belrator_BRight(Etypeid,RightID,RState,xiwamaxtime) ");
                                        strSql.Append(" VALUES('" + SqlText(getshoupt.Rows[h]["Etypeid"].ToString()) + "','" + SqlText(BasicBtable.Rows[i]["TypeID_"].ToString()) + "','2','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');");
                                        result = DbHelperSQL.ExecuteSql(strSql.ToString());
                                        if (result < 0)
                                        {
                                            return flag;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            DataTable BasicKtable = GetKtype();//获取仓库
            if (BasicKtable.Rows.Count > 0)
            {
                for (int i = 0; i < BasicKtable.Rows.Count; i++)
                {
                    if (BasicKtable.Rows[i]["TypeID_"].ToString().Length > 5)//自由权限:只作用于本级
                    {
                        DataTable getshoupt = InstallContent.GetKtypeZT(BasicKtable.Rows[i]["TypeID_"].ToString().Substring(0, BasicKtable.Rows[i]["TypeID_"].ToString().Length - 5));
                        if (getshoupt.Rows.Count > 0)
                        {
                            for (int h = 0; h < getshoupt.Rows.Count; h++)
                            {
                                if (getshoupt.Rows[h]["RState"].ToString() == "2")
                                {
                                    DataTable IfShouPtype = InstallContent.GetIfWltKtype(getshoupt.Rows[h]["Etypeid"].ToString(), BasicKtable.Rows[i]["TypeID_"].ToString());
                                    if (IfShouPtype.Rows.Count > 0)
                                    {
                                        //继续
                                    }
                                    else
                                    {
                                        strSql.Length = 0;
                                        strSql.Append(" insert into Belrator_KRight(Etypeid,RightID,RState) ");
                                        strSql.Append(" VALUES('" + SqlText(getshoupt.Rows[h]["Etypeid"].ToString()) + "','" + SqlText(BasicKtable.Rows[i]["TypeID_"].ToString()) + "','2');");
                                        result = DbHelperSQL.ExecuteSql(strSql.ToString());
                                        if (result < 0)
                                        {
                                            return flag;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            DataTable BasicAtable = GetAtype();//获取部门
            if (BasicAtable.Rows.Count > 0)
            {
                for (int i = 0; i < BasicAtable.Rows.Count; i++)
                {
                    if (BasicAtable.Rows[i]["TypeID_"].ToString().Length > 5)//自由权限:只作用于本级
                    {
                        DataTable getshoupt = InstallContent.GetAtypeZT(BasicAtable.Rows[i]["TypeID_"].ToString().Substring(0, BasicAtable.Rows[i]["TypeID_"].ToString().Length - 5));
                        if (getshoupt.Rows.Count > 0)
                        {
                            for (int h = 0; h < getshoupt.Rows.Count; h++)
                            {
                                if (getshoupt.Rows[h]["RState"].ToString() == "2")
                                {
                                    DataTable IfShouPtype = InstallContent.GetIfWltAtype(getshoupt.Rows[h]["Etypeid"].ToString(), BasicAtable.Rows[i]["TypeID_"].ToString());
                                    if (IfShouPtype.Rows.Count > 0)
                                    {
                                        //继续
                                    }
                                    else
                                    {
                                        strSql.Length = 0;
                                        strSql.Append(" insert into Belrator_ARight(Etypeid,RightID,RState) ");
                                        strSql.Append(" VALUES('" + SqlText(getshoupt.Rows[h]["Etypeid"].ToString()) + "','" + SqlText(BasicAtable.Rows[i]["TypeID_"].ToString()) + "','2');");
                                        result = DbHelperSQL.ExecuteSql(strSql.ToString());
                                        if (result < 0)
                                        {
                                            return flag;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            
            strSql.Length = 0;

            // Adds products not yet in Belrator_PType, leaving out the root code 00000 and deleted
            // rows. This SELECT matches GetPtype. Barcode, permit number, unit and colour and size
            // lists start empty.
            strSql.Append(" insert into Belrator_PType( TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo, Unit1,ColorIdList,SizeIdList,Comment)  ");
            strSql.Append(" Select A.TypeID,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,name,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment  From PType A   where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_)   and A.TypeID<>'00000' and A.deleted!='1'     ");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }
            strSql.Length = 0;

            // Kid is stored as ROWINDEX and STypeID_ is left empty. Only rows with DELETED='0' are
            // copied.
            strSql.Append(" insert into Belrator_Stock( STypeID_,TypeID_,ParID,leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment,DELETED,ROWINDEX)  ");
            strSql.Append("   select '' STypeID_,typeId,ParID,leveal,Sonnum,Soncount,UserCode,FullName,PyCode,Comment,DELETED,Kid  from Stock WHERE DELETED='0' and not exists (select TypeID_ from Belrator_Stock b where b.TypeID_=Stock.typeId)    ");

            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }
            strSql.Length = 0;
            // rowindex is stored empty and STypeID_ is left empty.
            strSql.Append(" insert into Belrator_atype( STypeID_,TypeID_,ParID,leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment,total,total00,DELETED,ROWINDEX)  ");
            strSql.Append("   select '' STypeID_,typeId,ParID,leveal,Sonnum,Soncount,UserCode,FullName,PyCode,Comment,total,total00, deleted,'' rowindex  from atype where deleted='0' and not exists (select TypeID_ from Belrator_atype b where b.TypeID_=atype.typeId)    ");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }
            return true;
        }
        #endregion

        #region Belrator_BasicInfoData-1基本信息表相关信息处理
        /// <summary>
        /// Belrator_BasicInfoData-1基本信息表相关信息处理
        /// </summary>
        /// <returns></returns>
        public static bool Belrator_BasicInfoData_ERPV3II90()
        {
            // Builds units, per-unit prices and default price markers. Belrator_PriceType must
            // already hold the seeded types, because the price rows are a cross join with it.
            int result = -1;
            bool flag = false;
            StringBuilder strSql = new StringBuilder();

            //插入单位信息
            strSql.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName) ");
            // This is the same unit seeding as the price-type step, but without xiwamaxtime. Names
            // already present are skipped, so running both steps still stores each unit once.
            strSql.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(b.FullName)) AS FullName ");
            strSql.Append(" From PType a, PType_Units b, PType_Units_Ext c ");
            strSql.Append(" Where a.typeId=c.PtypeID and c.UnitsId=b.UnitsId and b.FullName Is Not Null and LTrim(RTrim(b.FullName)) Not In ");
            strSql.Append(" (Select Distinct FullName From Belrator_Units) ");
            strSql.Append(" Group By LTrim(RTrim(b.FullName)); ");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }

            strSql.Length = 0;
            // Units per product are rebuilt from scratch on every run. Each ERP unit is linked to
            // Belrator_Units by its trimmed name, so a unit name absent there drops that unit from
            // the product.
            strSql.Append(" Delete From Belrator_PTypeUnits;");
            strSql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault) ");
            strSql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,b.Num  as UnitNum,B.FullName as UnitName, ");
            // RateType is always '0'. UnitRate comes from PType_Units_Ext.Rate and scales every
            // price below.
            strSql.Append(" C.Rate as UnitRate,'0' as RateType,c.IsDefaultUnit as IsDefault ");
            strSql.Append(" From PType A,Belrator_Units B, PType_Units_Ext c,PType_Units d     ");
            strSql.Append(" where a.typeId=c.PtypeID and c.UnitsId=d.UnitsId   ");
            strSql.Append(" and  B.FullName=LTrim(RTrim(d.FullName)); ");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }

            strSql.Length = 0;
            // This is a cross join: one row for every product unit and every price type, each
            // starting at 0. With the 19 seeded types, a product with 3 units gets 57 rows. Any
            // row that no update below matches keeps price 0.
            strSql.Append(" Delete From Belrator_PTypePrice;");
            strSql.Append(" InSert Into Belrator_PTypePrice(PTypeID_,UnitID_,PriceType,Price)");
            strSql.Append(" Select A.PTypeID_,A.UnitID_,B.PriceType,'0'");
            strSql.Append(" From Belrator_PTypeUnits A,Belrator_PriceType B;");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());

            if (result < 0)
            {
                return flag;
            }

            strSql.Length = 0;

            for (int i = 1; i < 5; i++)
            {
                // Each price is the base-unit price from PType_Price times the unit's rate. A
                // price of 12.5 on a unit with rate 12 stores 150. Rows are matched through
                // Belrator_PriceType.PriceName, so these strings must equal the names seeded in
                // the price-type step.
                strSql.Append(" Update Belrator_PTypePrice Set Price=A.PreBuyPrice" + i + "*B.UnitRate");
                strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
                strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
                strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
                strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PreBuyPrice" + i + "';");
            }

            strSql.Append(" Update Belrator_PTypePrice Set Price=A.TopBuyPrice*B.UnitRate");
            strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
            strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TopBuyPrice';");

            result = DbHelperSQL.ExecuteSql(strSql.ToString());

            if (result < 0)
            {
                return flag;
            }
            for (int i = 1; i < 11; i++)
            {
                strSql.Length = 0;
                strSql.Append(" Update Belrator_PTypePrice Set Price=A.PreSalePrice" + i + "*B.UnitRate");
                strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
                strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
                strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
                strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PreSalePrice" + i + "';");

                result = DbHelperSQL.ExecuteSql(strSql.ToString());

                if (result < 0)
                {
                    return flag;
                }

            }

            strSql.Length = 0;
            strSql.Append(" Update Belrator_PTypePrice Set Price=A.RetailPrice*B.UnitRate");
            strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
            strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='RetailPrice';");
            strSql.Append(" Update Belrator_PTypePrice Set Price=A.TopSalePrice*B.UnitRate");
            strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
            strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TopSalePrice';");
            strSql.Append(" Update Belrator_PTypePrice Set Price=A.LowSalePrice*B.UnitRate");
            strSql.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
            strSql.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            strSql.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            strSql.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='LowSalePrice';");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());

            if (result < 0)
            {
                return flag;
            }
            strSql.Length = 0;
            // The stored SalePriceType setting names the PriceName that becomes the default sale
            // price. Type is cleared on all rows first so markers from an earlier run do not
            // remain. If the setting matches no PriceName, no row is marked DefaultSalePrice.
            // PreBuyPrice1 is always the default buy price.
            string defaultSalePriceStr = DbHelperSQL.sqltoname("select TypeValues from Belrator_Sysdata where TypeName='SalePriceType'  ", 0);
            strSql.Append(" Update Belrator_PriceType Set Type='';");
            strSql.Append(" Update Belrator_PriceType Set Type='DefaultSalePrice'");
            strSql.Append(" Where PriceName='" + SqlText(defaultSalePriceStr) + "';");
            strSql.Append(" Update Belrator_PriceType Set Type='DefaultBuyPrice' ");
            strSql.Append(" Where PriceName='PreBuyPrice1';");
            result = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (result < 0)
            {
                return flag;
            }

            return true;
        }

        #endregion
        #region 获取往来单位表
        /// <summary>
        /// 获取往来单位表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetBtype()
        {
            // Returns customers whose code is not yet in Belrator_Customer, leaving out the root
            // 00000 and deleted rows.
            DataTable dt = new DataTable();
            string sql = "  Select A.TypeID TypeID_,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'  and a.deleted!='1' ;   ";
            return DbHelperSQL.Query(sql).Tables[0];
        }
        #endregion
        #region 获取商品表
        /// <summary>
        /// 获取商品表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPtype()
        {
            DataTable dt = new DataTable();
            string sql = "  Select A.TypeID TypeID_,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,name,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment  From PType A   where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_)   and A.TypeID<>'00000' and A.deleted!='1'   ";
            return DbHelperSQL.Query(sql).Tables[0];
        }
        #endregion
        #region 获取仓库表
        /// <summary>
        /// 获取仓库表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetKtype()
        {
            // Returns warehouses not yet in Belrator_Stock, leaving out the root 00000 and rows
            // whose deleted is not '0'.
            DataTable dt = new DataTable();
            string sql = "  Select '' STypeID_, A.typeId TypeID_,ParID,Leveal,a.sonnum,Soncount,a.UserCode,a.FullName, a.Name,a.Comment,a.deleted From Stock A  where  not exists (select TypeID_ from Belrator_Stock  b where a.typeId=b.TypeID_)  and A.typeId<>'00000' and A.deleted='0'  ";
            return DbHelperSQL.Query(sql).Tables[0];
        }
        #endregion
        #region 获取部门表
        /// <summary>
        /// 获取部门表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAtype()
        {
            // Returns departments not yet in Belrator_ATYPE, leaving out the root 00000 and rows
            // whose deleted is not '0'.
            DataTable dt = new DataTable();
            string sql = "  Select '' STypeID_,typeId TypeID_,ParID,leveal,Sonnum,Soncount,UserCode,FullName,A.Name,Comment,total,total00, deleted,'' rowindex From Atype A  where  not exists (select TypeID_ from Belrator_ATYPE  b where a.typeId=b.TypeID_)  and A.typeId<>'00000' and A.deleted='0'  ";
            return DbHelperSQL.Query(sql).Tables[0];
        }
        #endregion

        #region 初始化分销SQLite数据库
        /// <summary>
        ///  初始化分销SQLite数据库
        /// </summary>
        /// <param name="BasicInfoType"></param> 
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_ERPV3II90(bool[] BasicInfoType, string connectstr, string editionname)
        {
            // Fills the SQLite database at connectstr. Flag 1 gates products, and flags 2..8 are
            // only read inside that block: 2 customers, 3 employees, 4 warehouses, 5 departments,
            // 8 stock levels. When flag 1 is true the array needs at least nine entries.
            // editionname chooses where ROWINDEX comes from.
            string sql = "";
            bool flag = false;

            #region 往来单位分类BType
            // Customer classes come from Ac_Items with TypeName B. Class E rows under 0000400003
            // are added too, and that parent is rewritten to 00002 so they sit under it in the
            // client tree. The rows are written to the SQLite table AType.
            sql = "Select AD.STypeID AS STypeID_,A.nTypeId as TypeID_, Case When A.nParId='0000400003' Then '00002' Else A.nParId End as ParID,A.Leveal as Leveal,a.SonNum as Sonnum, A.SonCount as Soncount,A.UserCode,FullName,PyCode as NamePy,Comment From Ac_Items A,Ac_Items_Detail AD Where A.NID=AD.NID And (A.TypeName='B' OR (A.TypeName='E' AND A.nParId LIKE '0000400003%')) ;";
            flag = SQLiteFill.SQLiteDataFill(sql, "AType", connectstr);
            if (!flag)
            {
                return false;
            }

            // Suppliers are always exported, whatever the flags say.
            sql = "Select TypeID as TypeID_,'' AS Type,'' AS TypeName,ParID,Leveal,Sonnum,Soncount,  UserCode,FullName,Address, LinkMan as Person,Tel,'' as MoPhone,PyCode as NamePy,  Comment From SType where  deleted!='1'; ";
            flag = SQLiteFill.SQLiteDataFill(sql, "SType", connectstr);
            if (!flag)
            {
                return false;
            }

            #endregion
            #region  同步商品资料
            if (BasicInfoType[1])
            {
                // Only these four edition names copy SortID into ROWINDEX, and the match is exact
                // and case-sensitive. All other editions send an empty ROWINDEX.
                if (editionname == "ERPV3IITop95" || editionname == "ERPV3IITop96" || editionname == "ERPV3IITop97" || editionname == "ERPV3IITop98")
                {
                    sql = " Select TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,rtrim(ltrim(Entrycode)) as BarCode,FullName,Standard,Type, Area,PyCode as NamePy,Unit1,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,'' as ColorIdList,'' as SizeIdList,Preprice1,Preprice2,Preprice3, Preprice4 AS RetailPrice,recprice AS BuyPrice,0 AS MinSalePrice,Comment, '' AS Imagestr,SortID ROWINDEX  From PType  where TypeID<>'00000'  and deleted!='1'";
                    flag = SQLiteFill.SQLiteDataFill(sql, "PType", connectstr);
                    if (!flag)
                    {
                        return false;
                    }
                }
                else
                {
                    sql = " Select TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,rtrim(ltrim(Entrycode)) as BarCode,FullName,Standard,Type, Area,PyCode as NamePy,Unit1,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,'' as ColorIdList,'' as SizeIdList,Preprice1,Preprice2,Preprice3, Preprice4 AS RetailPrice,recprice AS BuyPrice,0 AS MinSalePrice,Comment, '' AS Imagestr,'' ROWINDEX  From PType  where TypeID<>'00000'  and deleted!='1'";
                    flag = SQLiteFill.SQLiteDataFill(sql, "PType", connectstr);
                    if (!flag)
                    {
                        return false;
                    }
                }

                // Unit rows are sent to SQLite in pages of 1000 ordered by num. Each page skips
                // the first i*1000 nums with NOT IN, so num must be unique. Below 1000 rows a
                // single query is used.
                sql = " Select count(*) From Belrator_PTypeUnits;";
                string count = DbHelperSQL.sqltoname(sql, 0);
                int wptotals = Convert.ToInt32(count);

                if (wptotals < 1000)
                {
                    sql = "Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits;";
                    flag = SQLiteFill.SQLiteDataFill(sql, "PTypeUnit", connectstr);
                    if (!flag)
                    {
                        return false;
                    }
                }
                else
                {
                    // The page count is rounded up. 2500 rows gives f = 2.5, so 3 pages start at
                    // 0, 1000 and 2000. Exactly 2000 rows gives 2 pages.
                    float f = wptotals / 1000f;
                    if ((int)f != wptotals / 1000f)
                    {
                        f = f + 1;
                    }
                    for (int i = 0; i < (int)f; i++)
                    {
                        int start = i * 1000;
                        sql = "Select top 1000 PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits where num not in " + " (Select top " + start + "  num From Belrator_PTypeUnits order by num) order by num";
                        flag = SQLiteFill.SQLiteDataFill(sql, "PTypeUnit", connectstr);
                        if (!flag)
                        {
                            return false;
                        }


                    }
                }

                sql = " Select count(*) From Belrator_PTypePrice;";
                string bptcount = DbHelperSQL.sqltoname(sql, 0);
                int bptotals = Convert.ToInt32(bptcount);

                if (bptotals < 1000)
                {
                    sql = "Select PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice order by num";
                    flag = SQLiteFill.SQLiteDataFill(sql, "PTypePrice", connectstr);
                    if (!flag)
                    {
                        return false;
                    }
                }
                else
                {
                    // Same paging as the unit rows. For example, 19 price types over 600 units
                    // make 11400 rows, which is 12 pages.
                    float f = bptotals / 1000f;
                    if ((int)f != bptotals / 1000f)
                    {
                        f = f + 1;
                    }
                    for (int i = 0; i < (int)f; i++)
                    {
                        int start = i * 1000;
                        sql = "Select top 1000 PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice where num not in " + " (Select top " + start + "  num From Belrator_PTypePrice order by num) order by num";
                        flag = SQLiteFill.SQLiteDataFill(sql, "PTypePrice", connectstr);
                        if (!flag)
                        {
                            return false;
                        }

                    }
                }

                // Barcodes come from two parts. The first is unit barcodes from PType_Units_Ext
                // for the unit with UnitNum 1 whose rate equals the unit rate. The second is the
                // product's own Entrycode with an empty UnitID_. Blank codes are left out in both
                // parts.
                sql = "Select B.PTypeID_ as PTypeID_,rtrim(ltrim(pu.Entrycode))as FullBarCode,'' as ColorID,'' as ColorBar,  '' as SizeID,'' as SizeBar,B.UnitID_,Case B.UnitNum When '1' Then '1' Else '0' End AS SysRow,'' as Comment From   Belrator_PTypeUnits B, PType A LEFT JOIN PType_Units_Ext pu ON a.typeId=pu.PtypeID   where pu.Entrycode<>'' and A.TypeID=B.PTypeID_ And B.UnitNum='1'  AND b.PTypeID_=pu.PtypeID AND a.typeId=pu.PtypeID   AND pu.Rate=b.UnitRate  union ALL  Select a.TypeID as PTypeID_,rtrim(ltrim(A.Entrycode))as FullBarCode,'' as ColorID,'' as ColorBar,  '' as SizeID,'' as SizeBar,'' AS UnitID_, '1'   AS SysRow,'' as Comment From   PType A  where A.Entrycode<>'' ; ";
                flag = SQLiteFill.SQLiteDataFill(sql, "PTypeBarCode", connectstr);
                if (!flag)
                {
                    return false;
                }
            #endregion
                #region 往来单位信息BType
                if (BasicInfoType[2])
                {
                    // The ERP price number becomes a price-type code: 0 gives empty and 1..10 give
                    // 00001..00010. 11, 12 and 13 give 88888, 88889 and 88881. These must stay in
                    // step with the codes seeded in Belrator_PriceType, and any other value yields
                    // NULL. AR and AP totals are summed per customer and default to 0. Every row
                    // gets STypeID_ 00001 and IsClient 0.
                    sql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,TelAndAddress as Area, Tel1 as Tel,LinkMan1 as Person,LinkMobile1 as MoPhone,PostCode,TaxNumber,BankAndAcount as BankAccount,BankName,Fax,Email, PyCode as NamePy,Case Price When '0' Then '' WHEN '1' THEN '00001' WHEN '2' THEN '00002' WHEN '3' THEN '00003' WHEN '4' THEN '00004' WHEN '5' THEN '00005'  WHEN '6' THEN '00006' WHEN '7' THEN '00007' WHEN '8' THEN '00008' WHEN '9' THEN '00009' WHEN '10' THEN '00010' WHEN '12' THEN '88889' WHEN '13' THEN '88881' WHEN '11' THEN '88888'  End  AS PriceType,Comment,'' ROWINDEX,isnull(B.ARTotal,'0') as ARTotal,isnull(B.APTotal,'0') as APTotal,ARLimitTime AS ArApDate,'0' as IsClient From BType left join  (Select BTypeID,Sum(ARTotal) as ARTotal,Sum(APTotal) as APTotal From BType_ArApTotal Group by BTypeID) B  on B.BTypeID=BType.TypeID where TypeID<>'00000' and deleted!='1'";
                    flag = SQLiteFill.SQLiteDataFill(sql, "BType", connectstr);
                    if (!flag)
                    {
                        return false;
                    }
                }


                #endregion
                #region 同步员工信息
                if (BasicInfoType[3])
                {

                    // IsEmployee is '0' only for TypeID 00001 and '1' for every other employee.
                    sql = " Select STypeID as STypeID_,Case when TypeID='00001' Then '0' Else '1' End as IsEmployee, TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Tel,address as Area,Birthday,PyCode AS NamePy,Comment From Employee where TypeID<>'00000' and deleted!='1'";
                    flag = SQLiteFill.SQLiteDataFill(sql, "Employee", connectstr);
                    if (!flag)
                    {
                        return false;
                    }

                }
                #endregion
                #region 同步仓库信息数据
                if (BasicInfoType[4])
                {
                    sql = " Select STypeID as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode AS NamePy,Comment From Stock Where TypeID<>'00000' and deleted!='1'";
                    flag = SQLiteFill.SQLiteDataFill(sql, "Stock", connectstr);
                    if (!flag)
                    {
                        return false;
                    }

                }
                #endregion
                #region 同步部门信息数据
                if (BasicInfoType[5])
                {

                    // Every department row gets STypeID_ 00001.
                    sql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode AS NamePy,Comment From Department Where TypeID<>'00000' and deleted!='1'";
                    flag = SQLiteFill.SQLiteDataFill(sql, "Department", connectstr);
                    if (!flag)
                    {
                        return false;
                    }

                }
                #endregion
                #region 同步库存数据
                if (BasicInfoType[8])
                {

                    // Dates are sent as text in style 120, yyyy-mm-dd hh:mi:ss. OutFactoryDate is
                    // stored under the name InOutFactoryDate.
                    sql = " Select KTypeID as KTypeID_,PTypeID as PTypeID_,Qty,Price,Total,'' as ColorID,'' as SizeID, GoodsNumber,convert(varchar(100),ProduceDate,120) as ProduceDate, convert(varchar(100),ValidDate,120) as ValidDate, convert(varchar(100),OutFactoryDate,120) as InOutFactoryDate, GoodsOrder From GoodsStocks";
                    flag = SQLiteFill.SQLiteDataFill(sql, "GoodsStocks", connectstr);
                    if (!flag)
                    {
                        return false;
                    }

                }
                #endregion
            }
            // Any failed fill has already returned false, so reaching this line means every fill
            // that ran succeeded.
            return flag;
        }

        #endregion
    }
}

/*
 * Rebuilds a set of Belrator_ working tables inside a SQL Server database from the source tables
 * beside them, then copies those tables and several source tables into SQLite. One of the two
 * price-type methods must run before Belrator_BasicInfoData_ERPV3II90, because that method builds
 * one price row per unit for each row in Belrator_PriceType and then fills prices by matching
 * PriceName. Every step is a SQL batch sent through DbHelperSQL.ExecuteSql, and a negative return
 * ends the method with false; this code does not undo steps that already ran. The four Get methods
 * return PType, BType, Stock and Atype rows not yet in their Belrator_ tables.
 * Belrator_PriceType_ERPV3II90 uses those rows to give each new child code the rights its parent
 * code holds. SQLServerReadToSQLite_ERPV3II90 sends each query, with a target table name, to
 * SQLiteFill.SQLiteDataFill, and its BasicInfoType flags choose which groups are copied.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

using System.Windows.Forms;

namespace LanvaTro.分销
{
    /// <summary>
    /// Converts data from the SQL Server accounting database into the Belrator_ tables, then copies
    /// chosen tables into SQLite.
    /// </summary>
    public class ERPV3II90
    {
        #region 金碟V3II9.0 sqlserver数据库
        /// <summary>
        /// 写其他价格类型 
        /// </summary>
        public static bool Belrator_PriceType_ERPV3II90(String editionname)
        {
            // ss is never set to true, so every early return reports false. Only the final return
            // true reports that all statements got a non-negative result.
            int resu = -1; bool ss = false;
            System.Text.StringBuilder strb = new StringBuilder();
            strb.Append("delete  from Belrator_PriceType;");
            // A negative count from ExecuteSql is taken as failure. Zero, as when the table is
            // already empty, lets the method carry on.
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            // Setting Length to 0 empties the builder so it can be reused. Each step below does
            // this before it builds its SQL, so no earlier statement is run twice.
            strb.Length = 0;

            for (Int64 n = 1; n < 6; n++)
            {
                strb.Append("  Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                // '1000' + n gives the codes "10001" to "10005" for the five pre-set buy prices.
                strb.Append(" Select '1000" + n + "','PreBuyPrice" + n + "','Buy','预售进价" + n + "';");
            }
            // The five buy-price inserts go out as one batch, so one check covers all of them.
            // They are sent only after the delete above has succeeded.
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            strb.Length = 0;
            // TopBuyPrice '11111' is always written. For the three listed editions the same batch
            // also carries the LastPrice row.
            strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strb.Append(" Select '11111','TopBuyPrice','Buy','最高进价';");
            // The LastPrice type '22222' exists only for these three editions, so code that reads
            // it must allow for it being absent.
            if (editionname == "ERPV3IITop97" || editionname == "ERPV3IITop96" || editionname == "ERPV3IITop98")
            {
                strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                strb.Append(" Select '22222','LastPrice','Buy','最近进价';");
            }
            // Both inserts, when present, succeed or fail under this single check.
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            string pricetypevalue = "";
            // Unlike the buy prices, each of the ten sale price types is its own call. A failure
            // at n = 7 leaves 00001 to 00006 in the table and returns false.
            for (Int64 n = 1; n < 11; n++)
            {
                strb.Length = 0;
                if (n < 10)
                {
                    // Pads to five characters: n = 3 gives "00003" and n = 10 gives "00010".
                    pricetypevalue = "0000" + n;
                }
                else
                {
                    pricetypevalue = "000" + n;
                }

                strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName,IsUsed,comment)");
                // Each sale type is named 'PrePrice' + n with IsUsed '1'.
                // Belrator_BasicInfoData_ERPV3II90 picks the row for PType_Price.PreSalePrice n by
                // exactly this PriceName, so a name change here must be mirrored there.
                strb.Append(" Select '" + pricetypevalue + "','PrePrice" + n + "','Sale','预售售价" + n + "','1','';");
                resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
                if (resu < 0)
                {
                    return ss;
                }
            }
            strb.Length = 0;
            strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            // The customer copy in SQLServerReadToSQLite_ERPV3II90 maps Price levels 11, 12 and 13
            // to '88888', '88889' and '88881'. Those codes must exist here for the mapping to
            // point at real price types.
            strb.Append(" Select '88888','RetailPrice','Sale','零售价';");          
            strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strb.Append(" Select '88881','LowSalePrice','Sale','最低售价';");
            strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strb.Append(" Select '88889','TopSalePrice','Sale','最高售价';");          
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }

            strb.Length = 0;
            // Keeps PriceTypeID equal to PriceType for every row, so either column can be used as
            // the key.
            strb.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }

            strb.Length = 0;
            // Replaces the default Chinese name with the name set in PriceNameSet, matched on
            // PriceName. Price types with no entry keep their default name.
            strb.Append(" update Belrator_PriceType set fullname=PriceNameSet.SetName from  PriceNameSet where   PriceNameSet.FiledName= PriceName ; ");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }

            strb.Length = 0;
            strb.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName ,xiwamaxtime) ");
            // Each new unit gets a fresh GUID and the local time as text in yyyy-MM-dd HH:mm:ss
            // form.
            strb.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(b.FullName)) AS FullName ,'"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"'  ");

            // The comma joins act as inner joins, so only unit names linked to a product through
            // PType_Units_Ext are taken. Unit names with no product link are not inserted.
            strb.Append(" From PType a, PType_Units b, PType_Units_Ext c ");
            // Not In skips names already in Belrator_Units, and Group By on the trimmed name adds
            // each new name only once, even if many products share it.
            strb.Append(" Where a.typeId=c.PtypeID and c.UnitsId=b.UnitsId and b.FullName Is Not Null and LTrim(RTrim(b.FullName)) Not In ");
            strb.Append(" (Select Distinct FullName From Belrator_Units) ");
            strb.Append(" Group By LTrim(RTrim(b.FullName)); ");

            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            // For the five listed editions nothing more runs here. Every other edition applies the
            // FiledName-to-PriceName rename a second time, after the unit insert.
            if (editionname == "FoodTopV81" || editionname == "FoodTopV82" || editionname == "FoodTopV85"
                     || editionname == "QFBJII74" || editionname == "QFBJII90" )
            {
                
            }
            else
            {
                strb.Length = 0;
                strb.Append(" update Belrator_PriceType set fullname=PriceNameSet.SetName from  PriceNameSet where   PriceNameSet.FiledName= PriceName ; ");
                resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
                if (resu < 0)
                {
                    return ss;
                }
            }
            
            strb.Length = 0;
            // install supplies both lookups used by the four rights blocks below: the rights held
            // for a parent code, and whether a staff member already holds a right on a child code.
            Install install = new Install();

            #region   //商品商品资料权限
            // If every product is already in Belrator_PType this table is empty, the loop is
            // skipped and no product rights are added.
            DataTable ptypeyg = GetPtype();
            if (ptypeyg.Rows.Count > 0)
            {
                for (int i = 0; i < ptypeyg.Rows.Count; i++)
                {
                    // Only IDs longer than five characters are handled. The parent is the ID
                    // without its last five characters, so "0000100002" looks up rights held for
                    // "00001".
                    if (ptypeyg.Rows[i]["TypeID_"].ToString().Length > 5)
                    {
                        DataTable hj = install.GetPtypeZT(ptypeyg.Rows[i]["TypeID_"].ToString().Substring(0, ptypeyg.Rows[i]["TypeID_"].ToString().Length - 5));
                        if (hj.Rows.Count > 0)
                        {
                            for (int n = 0; n < hj.Rows.Count; n++)
                            {
                                // Only parent rights with RState '2' are copied down to the child,
                                // and they are written with the same state.
                                if (hj.Rows[n]["RState"].ToString() == "2")
                                {
                                    DataTable existing = install.GetIfWltPtype(hj.Rows[n]["Etypeid"].ToString(), ptypeyg.Rows[i]["TypeID_"].ToString());
                                    // If the staff member already holds the right, nothing is
                                    // inserted, so rerunning adds no duplicate rows.
                                    if (existing.Rows.Count > 0)
                                    {
                                    }
                                    else
                                    {
                                        strb.Length = 0;
                                        // RightID is the child product's TypeID_ and Etypeid comes
                                        // from the parent's right row, so the staff member who
                                        // holds the parent right gets the same right on the child.
                                        strb.Append(" insert into Belrator_PRight(Etypeid,RightID,RState) ");
                                        strb.Append(" VALUES('" + hj.Rows[n]["Etypeid"].ToString() + "','" + ptypeyg.Rows[i]["TypeID_"].ToString() + "','2');");
                                        resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
                                        if (resu < 0)
                                        {
                                            return ss;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region   //客户商品资料权限
            // Customers not yet in Belrator_Customer. Within this class only
            // Belrator_PriceType_ERPV3II95 inserts into that table, so this set reflects what
            // earlier runs put there.
            DataTable btypeyg = GetBtype();
            if (btypeyg.Rows.Count > 0)
            {
                for (int i = 0; i < btypeyg.Rows.Count; i++)
                {
                    // The same parent rule applies as for products: the parent code is the ID
                    // without its last five characters. IDs of five characters or fewer get no
                    // inherited rights.
                    if (btypeyg.Rows[i]["TypeID_"].ToString().Length > 5)
                    {
                        DataTable hj = install.GetBtypeZT(btypeyg.Rows[i]["TypeID_"].ToString().Substring(0, btypeyg.Rows[i]["TypeID_"].ToString().Length - 5));
                        if (hj.Rows.Count > 0)
                        {
                            for (int n = 0; n < hj.Rows.Count; n++)
                            {
                                if (hj.Rows[n]["RState"].ToString() == "2")
                                {
                                    // If the staff member already has this customer right, the row
                                    // is skipped, so rerunning the method adds no duplicates.
                                    DataTable existing = install.GetIfWltBtype(hj.Rows[n]["Etypeid"].ToString(), btypeyg.Rows[i]["TypeID_"].ToString());
                                    if (existing.Rows.Count > 0)
                                    {
                                    }
                                    else
                                    {
                                        strb.Length = 0;
                                        // Unlike the product, store and Atype rights, customer
                                        // rights also record the current local time in
                                        // xiwamaxtime, in the same yyyy-MM-dd HH:mm:ss form as the
                                        // units insert.
                                        strb.Append(" insert into Belrator_BRight(Etypeid,RightID,RState,xiwamaxtime) ");
                                        strb.Append(" VALUES('" + hj.Rows[n]["Etypeid"].ToString() + "','" + btypeyg.Rows[i]["TypeID_"].ToString() + "','2','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');");
                                        resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
                                        if (resu < 0)
                                        {
                                            return ss;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region   //客户商库别资料权限
            // The store list is taken before Belrator_Stock changes, and this method never writes
            // Belrator_Stock. Stores found missing stay missing on the next run.
            DataTable ktypeyg = GetKtype();
            if (ktypeyg.Rows.Count > 0)
            {
                for (int i = 0; i < ktypeyg.Rows.Count; i++)
                {
                    // Stores use the five-character parent rule too, with rights read through
                    // GetKtypeZT and written to Belrator_KRight with RState '2'.
                    if (ktypeyg.Rows[i]["TypeID_"].ToString().Length > 5)
                    {
                        DataTable hj = install.GetKtypeZT(ktypeyg.Rows[i]["TypeID_"].ToString().Substring(0, ktypeyg.Rows[i]["TypeID_"].ToString().Length - 5));
                        if (hj.Rows.Count > 0)
                        {
                            for (int n = 0; n < hj.Rows.Count; n++)
                            {
                                if (hj.Rows[n]["RState"].ToString() == "2")
                                {
                                    DataTable existing = install.GetIfWltKtype(hj.Rows[n]["Etypeid"].ToString(), ktypeyg.Rows[i]["TypeID_"].ToString());
                                    if (existing.Rows.Count > 0)
                                    {
                                    }
                                    else
                                    {
                                        strb.Length = 0;
                                        strb.Append(" insert into Belrator_KRight(Etypeid,RightID,RState) ");
                                        strb.Append(" VALUES('" + hj.Rows[n]["Etypeid"].ToString() + "','" + ktypeyg.Rows[i]["TypeID_"].ToString() + "','2');");
                                        resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
                                        if (resu < 0)
                                        {
                                            return ss;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            #region   //员工权限
            // Atype rows missing from Belrator_ATYPE. Their inherited rights go to Belrator_ARight
            // under the same RState '2' rule as the other three blocks.
            DataTable atype = GetAtype();
            if (atype.Rows.Count > 0)
            {
                for (int i = 0; i < atype.Rows.Count; i++)
                {
                    if (atype.Rows[i]["TypeID_"].ToString().Length > 5)
                    {
                        DataTable hj = install.GetAtypeZT(atype.Rows[i]["TypeID_"].ToString().Substring(0, atype.Rows[i]["TypeID_"].ToString().Length - 5));
                        if (hj.Rows.Count > 0)
                        {
                            for (int n = 0; n < hj.Rows.Count; n++)
                            {
                                if (hj.Rows[n]["RState"].ToString() == "2")
                                {
                                    // Any existing right for this staff member and code stops the
                                    // insert, whatever its RState.
                                    DataTable existing = install.GetIfWltAtype(hj.Rows[n]["Etypeid"].ToString(), atype.Rows[i]["TypeID_"].ToString());
                                    if (existing.Rows.Count > 0)
                                    {
                                    }
                                    else
                                    {
                                        strb.Length = 0;
                                        strb.Append(" insert into Belrator_ARight(Etypeid,RightID,RState) ");
                                        strb.Append(" VALUES('" + hj.Rows[n]["Etypeid"].ToString() + "','" + atype.Rows[i]["TypeID_"].ToString() + "','2');");
                                        resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
                                        if (resu < 0)
                                        {
                                            return ss;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            // The rights loops above must run before this rebuild. GetPtype returns only products
            // missing from Belrator_PType, and after this insert every non-deleted product other
            // than '00000' is present, so GetPtype would then return nothing.
            strb.Length = 0;
            // The delete and the insert go in one batch. With the table emptied first, the
            // not-exists test matches nothing, so every PType row that passes the '00000' and
            // deleted filters is copied afresh. Any rowindex values set by
            // Belrator_PriceType_ERPV3II95 are lost.
            strb.Append(" Delete From Belrator_PType;");
            strb.Append(" insert into Belrator_PType( TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo, Unit1,ColorIdList,SizeIdList,Comment)  ");
            // Product fields with no source column are filled with empty strings, and a NULL
            // UseFulLifeDay becomes 0.
            strb.Append(" Select A.TypeID,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,name,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment  From PType A   where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_)   and A.TypeID<>'00000' and A.deleted!='1'     ");

            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            // Reaching this point means every ExecuteSql call returned zero or more.
            return true;
        }

        /// <summary>
        /// 获取客户价格体系表中的数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetBtype()
        {
            // Returns the first table of the query result. The ID is aliased to TypeID_ because
            // the rights loop reads the column by that name.
            DataTable dt = new DataTable();
            // Returns only non-deleted customers that are not yet in Belrator_Customer. The
            // '00000' row is always left out.
            string sql0 = "  Select A.TypeID TypeID_,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID) and a.TypeID<>'00000'  and a.deleted!='1' ; ";
            dt = Maticsoft.DBUtility.DbHelperSQL.Query(sql0).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取商品类别表中的数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPtype()
        {
            DataTable dt = new DataTable();
            // The not-exists filter against Belrator_PType means this reflects the table as it is
            // before the method rebuilds it.
            string sql0 = "  Select A.TypeID TypeID_,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,name,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment  From PType A   where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_)   and A.TypeID<>'00000' and A.deleted!='1' ";
            // Several columns mirror the Belrator_PType insert, but the rights loop reads only
            // TypeID_. Since the method is called before the rebuild, it sees only products added
            // to PType since the last rebuild.
            dt = Maticsoft.DBUtility.DbHelperSQL.Query(sql0).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取仓库
        /// </summary>
        /// <returns></returns>
        public static DataTable GetKtype()
        {
            DataTable dt = new DataTable();
            // Stores are kept only when deleted is exactly '0', while products and customers are
            // kept when deleted is not '1'.
            string sql0 = "  Select '' STypeID_, A.typeId TypeID_,ParID,Leveal,a.sonnum,Soncount,a.UserCode,a.FullName, a.Name,a.Comment,a.deleted,'' RowIndex From Stock A  where  not exists (select TypeID_ from Belrator_Stock  b where a.typeId=b.TypeID_)  and A.typeId<>'00000' and A.deleted='0'  ";
            // STypeID_ and RowIndex come back as empty strings. Only TypeID_ is read by the
            // caller.
            dt = Maticsoft.DBUtility.DbHelperSQL.Query(sql0).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取员工
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAtype()
        {
            DataTable dt = new DataTable();
            // The same shape as GetKtype, with total and total00 also read from Atype. Rows are
            // kept only when deleted is exactly '0'.
            string sql0 = "  Select '' STypeID_,typeId TypeID_,ParID,leveal,Sonnum,Soncount,UserCode,FullName,A.Name,Comment,total,total00, deleted,'' rowindex From Atype A  where  not exists (select TypeID_ from Belrator_ATYPE  b where a.typeId=b.TypeID_)  and A.typeId<>'00000' and A.deleted='0'  ";
            dt = Maticsoft.DBUtility.DbHelperSQL.Query(sql0).Tables[0];
            return dt;
        }
        #endregion

        /// <summary>
        /// 金蝶V3II95 写其他价格类型 
        /// </summary>
        public static bool Belrator_PriceType_ERPV3II95(String editionname)
        {
            #region
            // Follows the price-type steps of the ERPV3II90 method, with these differences. Sale
            // types are named 'PreSalePrice' + n and the minimum price 'MinSalePrice'. It also
            // fills Belrator_Customer and Belrator_Employee, rebuilds Belrator_PType with
            // rowindex, and adds unit names from PType.Unit1 and Unit2. It does not copy any
            // rights.
            int resu = -1; bool ss = false;
            System.Text.StringBuilder strb = new StringBuilder();
            strb.Append("delete from Belrator_PriceType;");
            // The delete's return value is not tested, so the inserts run whatever it returns.
            Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            strb.Length = 0;
            for (Int64 n = 1; n < 6; n++)
            {
                strb.Append("  Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                strb.Append(" Select '1000" + n + "','PreBuyPrice" + n + "','Buy','预售进价" + n + "';");
            }
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            strb.Length = 0;
            strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strb.Append(" Select '11111','TopBuyPrice','Buy','最高进价';");
            // The LastPrice type '22222' is added only for these three edition names, which differ
            // from the names the ERPV3II90 method checks.
            if (editionname == "ERPA8Top97" || editionname == "ERPA8Top96" || editionname == "ERPA8Top98")
            {
                strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                strb.Append(" Select '22222','LastPrice','Buy','最近进价';");
            }           
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            string pricetypevalue = "";
            for (Int64 n = 1; n < 11; n++)
            {
                strb.Length = 0;
                if (n < 10)
                {
                    pricetypevalue = "0000" + n;
                }
                else
                {
                    pricetypevalue = "000" + n;
                }
                strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName,IsUsed,comment)");
                // These rows are named 'PreSalePrice' + n. The sale price updates in
                // Belrator_BasicInfoData_ERPV3II90 select by 'PrePrice' + n.
                strb.Append(" Select '" + pricetypevalue + "','PreSalePrice" + n + "','Sale','预售售价" + n + "','1','';");
                resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
                if (resu < 0)
                {
                    return ss;
                }
            }
            strb.Length = 0;
            strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strb.Append(" Select '88888','RetailPrice','Sale','零售价';");
            strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            // Named MinSalePrice here. The low-price update in Belrator_BasicInfoData_ERPV3II90
            // accepts either MinSalePrice or LowSalePrice.
            strb.Append(" Select '88881','MinSalePrice','Sale','最低售价';");
            strb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            strb.Append(" Select '88889','TopSalePrice','Sale','最高售价';");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            strb.Length = 0;
            // The same step as in the ERPV3II90 method: PriceTypeID is set equal to PriceType.
            strb.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            strb.Length = 0;
            // This matches PriceNameSet on its DefaultName against the current FullName. The
            // FiledName-to-PriceName update further down runs afterwards, so its names win where
            // both match.
            strb.Append(" update Belrator_PriceType set fullname=PriceNameSet.SetName from  PriceNameSet where   PriceNameSet.DefaultName=Belrator_PriceType.FullName ;");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            strb.Length = 0;
            strb.Length = 0;
            // The customer insert and the employee insert share one batch and one check, so a
            // failure in either returns false without telling which one failed.
            strb.Append("  Insert Into Belrator_Customer(TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,namepy) ");
            // Existing customers are kept as they are; only IDs missing from Belrator_Customer are
            // inserted.
            strb.Append(" Select A.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'  and a.deleted!='1' ;   ");
            strb.Append("  Insert Into Belrator_Employee(TypeID_,ParID,leveal,sonnum,Soncount,UserCode,FullName,NamePy) ");
            // Only leaf employees (sonnum '0') that are not yet present are added; existing rows
            // are left unchanged.
            strb.Append(" Select a.TypeID,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name From Employee a  where  not exists  (select b.TypeID_ from Belrator_Employee b where a.TypeID=b.TypeID_) and a.deleted!='1' and a.sonnum='0' and a.typeid<>'00000' and a.deleted!='1'  ;  ");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            strb.Length = 0;
            // As in the ERPV3II90 method, emptying the table in the same batch makes the
            // not-exists test match nothing, so all qualifying PType rows are copied again.
            strb.Append(" Delete From Belrator_PType;");
            strb.Append(" insert into Belrator_PType( TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo, Unit1,ColorIdList,SizeIdList,Comment)  ");
            strb.Append(" Select A.TypeID,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,name,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1, '' as ColorIdList,'' as SizeIdList,Comment  From PType A   where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_)   and A.TypeID<>'00000' and A.deleted!='1'     ");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            strb.Length = 0;
            // Copies the source SortID into rowindex, so the product order follows the source
            // ordering.
            strb.Append(" update Belrator_PType  set rowindex =p.SortID   from ptype p where p.typeId=Belrator_PType.TypeID_ ");
            // Products with no matching PType row keep whatever rowindex the insert gave them.
            // Every inserted row came from PType, so each row gets a SortID.
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            strb.Length = 0;
            strb.Append(" update Belrator_PriceType set fullname=PriceNameSet.SetName from  PriceNameSet where   PriceNameSet.FiledName= PriceName ; ");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
           
            // A new builder replaces the old one. It starts empty, just as the Length = 0 resets
            // do.
            strb = new StringBuilder();
            // In this method units come from the PType.Unit1 text column, not from the unit link
            // tables, and no xiwamaxtime is written.
            strb.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
            strb.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit1)) AS FullName From PType");
            strb.Append(" Where Unit1 Is Not Null and LTrim(RTrim(Unit1)) Not In");
            strb.Append(" (Select Distinct FullName From Belrator_Units)");
            strb.Append(" Group By LTrim(RTrim(Unit1));");
            // Group By on the trimmed name inserts each distinct Unit1 text once. For example, '
            // box ' and 'box' become a single 'box' row.
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            
            strb.Length = 0;
            strb.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName)");
            // This runs after the Unit1 insert, so the Not In also skips names that step just
            // added.
            strb.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(Unit2)) AS FullName From PType");
            strb.Append(" Where Unit2 Is Not Null and LTrim(RTrim(Unit2)) Not In");
            strb.Append(" (Select Distinct FullName From Belrator_Units)");
            strb.Append(" Group By LTrim(RTrim(Unit2));");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }

            // Reaching this point means every checked step returned zero or more.
            return true;
            #endregion
        }
        /// <summary>
        /// 金蝶V3基础数据转换
        /// </summary>
        /// <returns></returns>
        public static bool Belrator_BasicInfoData_ERPV3II90()
        {
            // Needs Belrator_PriceType filled first. With no price types, the cross join below
            // makes no price rows and every price update changes nothing.
            int resu = -1; bool ss = false;
            System.Text.StringBuilder strb = new StringBuilder();
            // The same unit insert as in Belrator_PriceType_ERPV3II90, but without xiwamaxtime.
            // The Not In skips names already added there, so running both stores each name once.
            strb.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName) ");
            strb.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(b.FullName)) AS FullName ");

            strb.Append(" From PType a, PType_Units b, PType_Units_Ext c ");
            strb.Append(" Where a.typeId=c.PtypeID and c.UnitsId=b.UnitsId and b.FullName Is Not Null and LTrim(RTrim(b.FullName)) Not In ");
            strb.Append(" (Select Distinct FullName From Belrator_Units) ");
            strb.Append(" Group By LTrim(RTrim(b.FullName)); ");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }

            strb.Length = 0;
            strb.Append(" Delete From Belrator_PTypeUnits;");
            // The table is emptied and rebuilt from PType_Units_Ext. The rate comes from Rate,
            // RateType is always '0', and IsDefault copies IsDefaultUnit.
            strb.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault) ");
            strb.Append(" Select A.TypeID as PTypeID_,B.UnitID_,b.Num  as UnitNum,B.FullName as UnitName, ");
            strb.Append(" C.Rate as UnitRate,'0' as RateType,c.IsDefaultUnit as IsDefault ");
            // The comma joins act as inner joins. A product with no PType_Units_Ext row gets no
            // unit row, and so no price rows from the cross join below.
            strb.Append(" From PType A,Belrator_Units B, PType_Units_Ext c,PType_Units d     ");
            strb.Append(" where a.typeId=c.PtypeID and c.UnitsId=d.UnitsId   ");
            // Units are matched by trimmed name, so Belrator_Units must already hold every name,
            // which the insert above ensures.
            strb.Append(" and  B.FullName=LTrim(RTrim(d.FullName)); ");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            strb.Length = 0;
            strb.Append(" Delete From Belrator_PTypePrice;");
            strb.Append(" InSert Into Belrator_PTypePrice(PTypeID_,UnitID_,PriceType,Price)");
            // Builds one row per unit for every price type, with price 0 to start; 2 units and 20
            // price types give 40 rows. If Belrator_PriceType is empty, no price rows are made, so
            // the price-type method must run first. Rows that no later update matches stay at 0.
            strb.Append(" Select A.PTypeID_,A.UnitID_,B.PriceType,'0'");
            strb.Append(" From Belrator_PTypeUnits A,Belrator_PriceType B;");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            // n runs from 1 to 4, so the PreBuyPrice5 rows built above get no update here and stay
            // at 0.
            for (Int64 n = 1; n < 5; n++)
            {
                strb.Length = 0;
                // The price is scaled to the unit: a base price of 2.50 with UnitRate 12 stores
                // 30.00 for that unit's row. Only rows whose price type has the matching PriceName
                // are touched.
                strb.Append(" Update Belrator_PTypePrice Set Price=A.PreBuyPrice" + n + "*B.UnitRate");
                strb.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
                strb.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
                strb.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
                strb.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PreBuyPrice" + n + "';");
                // When no rows match, for example because the price type is absent, ExecuteSql is
                // still not negative, and the loop continues.
                resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
                if (resu < 0)
                {
                    return ss;
                }
            }

            strb.Length = 0;
            // TopBuyPrice is scaled by UnitRate in the same way as the preset buy prices.
            strb.Append(" Update Belrator_PTypePrice Set Price=A.TopBuyPrice*B.UnitRate");
            strb.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
            strb.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            strb.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            strb.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TopBuyPrice';");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            // PreSalePrice n in PType_Price is written to the price type named 'PrePrice' + n. For
            // n = 10 this updates the rows for type '00010' made by Belrator_PriceType_ERPV3II90.
            for (Int64 n = 1; n < 11; n++)
            {

                strb.Length = 0;
                strb.Append(" Update Belrator_PTypePrice Set Price=A.PreSalePrice" + n + "*B.UnitRate");
                strb.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
                strb.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
                strb.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
                strb.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='PrePrice" + n + "';");
                resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
                if (resu < 0)
                {
                    return ss;
                }
            }
            strb.Length = 0;
            // The retail, top and low sale price updates go out as one batch, so one check covers
            // all three.
            strb.Append(" Update Belrator_PTypePrice Set Price=A.RetailPrice*B.UnitRate");
            strb.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
            strb.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            strb.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            strb.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='RetailPrice';");
            strb.Append(" Update Belrator_PTypePrice Set Price=A.TopSalePrice*B.UnitRate");
            strb.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
            strb.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            strb.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            strb.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TopSalePrice';");
            strb.Append(" Update Belrator_PTypePrice Set Price=A.LowSalePrice*B.UnitRate");
            strb.Append(" From PType_Price A,Belrator_PTypeUnits B,Belrator_PriceType C");
            strb.Append(" Where A.PTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_");
            strb.Append(" and Belrator_PTypePrice.PriceType = C.PriceType");
            strb.Append(" and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName In ('MinSalePrice','LowSalePrice');");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }

            strb.Length = 0;
            // The default sale price comes from the SalePriceType setting, compared with
            // PriceName. If no price type has that name, no row is marked DefaultSalePrice.
            string saletype = Maticsoft.DBUtility.DbHelperSQL.sqltoname("select TypeValues from Belrator_Sysdata where TypeName='SalePriceType'  ");
            // Type is cleared on every row first, so only the rows set below carry a default
            // marker.
            strb.Append(" Update Belrator_PriceType Set Type='';");
            // Only price types whose PriceName equals the stored setting are marked. The setting's
            // text is placed inside quotes in the SQL as it was read.
            strb.Append(" Update Belrator_PriceType Set Type='DefaultSalePrice'");
            strb.Append(" Where PriceName='" + saletype + "';");
            // The default buy price is always PreBuyPrice1, type '10001', which both price-type
            // methods create.
            strb.Append(" Update Belrator_PriceType Set Type='DefaultBuyPrice' ");
            strb.Append(" Where PriceName='PreBuyPrice1';");
            resu = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strb.ToString());
            if (resu < 0)
            {
                return ss;
            }
            return true;
        }
        /// <summary>
        /// 金蝶V3II90 SQLServer数据读到本机的方案
        /// </summary>
        /// <param name="BasicInfoType"></param>
        /// <param name="connectstr"></param>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_ERPV3II90(bool[] BasicInfoType, String connectstr, String editionname)
        {
            // Returns true only when every attempted fill succeeded. A flag that is off only skips
            // its group. It does not change the result.
            string strsql = "";
            bool ss = false;

            // This always runs, whatever the flags. Ac_Items rows of type 'B', and type 'E' rows
            // under the '0000400003' prefix, go to AType, and that exact parent ID is rewritten to
            // '00002'. If this fill fails, nothing else is copied.
            strsql = "Select AD.STypeID AS STypeID_,A.nTypeId as TypeID_, Case When A.nParId='0000400003' Then '00002' Else A.nParId End as ParID,A.Leveal as Leveal,a.SonNum as Sonnum, A.SonCount as Soncount,A.UserCode,FullName,PyCode as NamePy,Comment From Ac_Items A,Ac_Items_Detail AD Where A.NID=AD.NID And (A.TypeName='B' OR (A.TypeName='E' AND A.nParId LIKE '0000400003%')) ;";
            // SQLiteDataFill gets the query, the target table name and connectstr. A false result
            // from it ends the method.
            ss = SQLiteFill.SQLiteDataFill(strsql, "AType", connectstr);
            if (ss == false)
            {
                return false;
            }

            #region
            // Customers, staff, stores, departments and stock levels sit inside this block, so
            // none of them are copied unless BasicInfoType[1] is set. When it is set, the array
            // needs at least nine elements, because index 8 is read.
            if (BasicInfoType[1] == true)
            {
                //剩下的数据插到Sqlite里(商品的基本资料)
                if (editionname == "ERPV3IITop95" || editionname == "ERPV3IITop96" || editionname == "ERPV3IITop97" || editionname == "ERPV3IITop98")
                {
                    // For the four Top editions, ROWINDEX comes from PType.SortID; other editions
                    // send it empty. In both queries Preprice4 becomes RetailPrice, recprice
                    // becomes BuyPrice, MinSalePrice is fixed at 0, and Entrycode is trimmed into
                    // BarCode.
                    strsql = " Select TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,rtrim(ltrim(Entrycode)) as BarCode,FullName,Standard,Type, Area,PyCode as NamePy,Unit1,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,'' as ColorIdList,'' as SizeIdList,Preprice1,Preprice2,Preprice3, Preprice4 AS RetailPrice,recprice AS BuyPrice,0 AS MinSalePrice,Comment, '' AS Imagestr,SortID ROWINDEX  From PType  where TypeID<>'00000'  and deleted!='1'";
                    ss = SQLiteFill.SQLiteDataFill(strsql, "PType", connectstr);
                    if (ss == false)
                    {
                        return false;
                    }
                }
                else
                {
                    strsql = " Select TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,rtrim(ltrim(Entrycode)) as BarCode,FullName,Standard,Type, Area,PyCode as NamePy,Unit1,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,'' as ColorIdList,'' as SizeIdList,Preprice1,Preprice2,Preprice3, Preprice4 AS RetailPrice,recprice AS BuyPrice,0 AS MinSalePrice,Comment, '' AS Imagestr ,'' ROWINDEX From PType  where TypeID<>'00000'  and deleted!='1'";
                    ss = SQLiteFill.SQLiteDataFill(strsql, "PType", connectstr);
                    if (ss == false)
                    {
                        return false;
                    }
                }

                //商品单位
                strsql = " Select count(*) From Belrator_PTypeUnits;";
                // The unit count decides between one query and paging, so
                // Belrator_BasicInfoData_ERPV3II90 should have built this table first.
                string strint = Maticsoft.DBUtility.DbHelperSQL.sqltoname(strsql);
                // Convert.ToInt32 turns a null string into 0 and throws on text that is not a
                // number. An exception here is not turned into a false result.
                Int32 intdb = Convert.ToInt32(strint);
                // Under 1000 rows are copied with a single query; larger tables are read in pages
                // of 1000 ordered by num.
                if (intdb < 1000)
                {
                    strsql = "Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits;";
                    ss = SQLiteFill.SQLiteDataFill(strsql, "PTypeUnit", connectstr);
                    if (ss == false)
                    {
                        return false;
                    }
                }
                else
                {
                    // (intdb + 999) / 1000 rounds the page count up. 2500 rows give 3499 / 1000 =
                    // 3 pages, i = 0, 1 and 2. Exactly 1000 rows gives one page.
                    for (int i = 0; i < (intdb + 999) / 1000; i++)
                    {
                        // For i = 0 the inner query is "top 0", which returns no num values, so
                        // the not-in excludes nothing and the first 1000 rows by num are read.
                        Int32 intdb1 = i * 1000;

                        // Page i takes the next 1000 rows by num after skipping the lowest i*1000,
                        // so i = 2 skips 2000 rows. num must be unique, or pages overlap or skip
                        // rows.
                        strsql = "Select top 1000 PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits where num not in "
                            + " (Select top " + intdb1 + "  num From Belrator_PTypeUnits order by num) order by num";
                        // Each page is sent to PTypeUnit as its own fill, so the target receives
                        // the rows in several calls.
                        ss = SQLiteFill.SQLiteDataFill(strsql, "PTypeUnit", connectstr);
                        if (ss == false)
                        {
                            return false;
                        }
                    }
                }

                //商品价格                            
                strsql = " Select count(*) From Belrator_PTypePrice;";
                string strpriceint = Maticsoft.DBUtility.DbHelperSQL.sqltoname(strsql);
                // The same rule as for units: under 1000 price rows use one query, otherwise pages
                // of 1000 ordered by num.
                Int32 intpricedb = Convert.ToInt32(strpriceint);
                if (intpricedb < 1000)
                {
                    // This single query orders by num, as the paged queries do. The single unit
                    // query above has no order.
                    strsql = "Select PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice order by num";
                    ss = SQLiteFill.SQLiteDataFill(strsql, "PTypePrice", connectstr);
                    if (ss == false)
                    {
                        return false;
                    }
                }
                else
                {
                    for (int i = 0; i < (intpricedb + 999) / 1000; i++)
                    {
                        Int32 intdb2 = i * 1000;

                        // i = 1 skips the lowest 1000 num values and reads the next 1000, so num
                        // must be unique here too.
                        strsql = "Select top 1000 PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice where num not in "
                            + " (Select top " + intdb2 + "  num From Belrator_PTypePrice order by num) order by num";
                        ss = SQLiteFill.SQLiteDataFill(strsql, "PTypePrice", connectstr);
                        if (ss == false)
                        {
                            return false;
                        }
                    }
                }

                //商品条码
                strsql = "Select B.PTypeID_ as PTypeID_,rtrim(ltrim(pu.Entrycode))as FullBarCode,'' as ColorID,'' as ColorBar,  '' as SizeID,'' as SizeBar,B.UnitID_,Case B.UnitNum When '1' Then '1' Else '0' End AS SysRow,'' as Comment From   Belrator_PTypeUnits B, PType A LEFT JOIN PType_Units_Ext pu ON a.typeId=pu.PtypeID   where pu.Entrycode<>'' and A.TypeID=B.PTypeID_ And B.UnitNum='1'  AND b.PTypeID_=pu.PtypeID AND a.typeId=pu.PtypeID   AND pu.Rate=b.UnitRate  union ALL  Select a.TypeID as PTypeID_,rtrim(ltrim(A.Entrycode))as FullBarCode,'' as ColorID,'' as ColorBar,  '' as SizeID,'' as SizeBar,'' AS UnitID_, '1'   AS SysRow,'' as Comment From   PType A  where A.Entrycode<>'' ; ";
                // The first branch takes a barcode from PType_Units_Ext only for UnitNum '1' rows
                // whose rate equals the unit's rate, so its SysRow is always '1'. The second
                // branch adds each product's own Entrycode with an empty UnitID_ and has no
                // deleted or '00000' filter. UNION ALL keeps both when they repeat.
                ss = SQLiteFill.SQLiteDataFill(strsql, "PTypeBarCode", connectstr);
                if (ss == false)
                {
                    return false;
                }

                #region
                // Customers are copied only when flags 1 and 2 are both set.
                if (BasicInfoType[2] == true)
                {
                    // Maps the customer's numeric Price level to a price-type code: 1–10 become
                    // "00001"–"00010", 11 becomes '88888', 12 becomes '88889' and 13 becomes
                    // '88881'. '0' gives an empty string, and any other value gives NULL, since
                    // the CASE has no ELSE.
                    strsql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,TelAndAddress as Area, Tel1 as Tel,LinkMan1 as Person,LinkMobile1 as MoPhone,PostCode,TaxNumber,BankAndAcount as BankAccount,BankName,Fax,Email, PyCode as NamePy,Case Price When '0' Then '' WHEN '1' THEN '00001' WHEN '2' THEN '00002' WHEN '3' THEN '00003' WHEN '4' THEN '00004' WHEN '5' THEN '00005'  WHEN '6' THEN '00006' WHEN '7' THEN '00007' WHEN '8' THEN '00008' WHEN '9' THEN '00009' WHEN '10' THEN '00010' WHEN '12' THEN '88889' WHEN '13' THEN '88881' WHEN '11' THEN '88888'  End  AS PriceType,Comment,'' ROWINDEX,isnull(B.ARTotal,'0') as ARTotal,isnull(B.APTotal,'0') as APTotal,ARLimitTime AS ArApDate,'0' as IsClient From BType left join  (Select BTypeID,Sum(ARTotal) as ARTotal,Sum(APTotal) as APTotal From BType_ArApTotal Group by BTypeID) B  on B.BTypeID=BType.TypeID where TypeID<>'00000' and deleted!='1'";
                    // The query sums ARTotal and APTotal per customer from BType_ArApTotal. The
                    // left join keeps customers with no balance rows, and isnull gives them '0'.
                    ss = SQLiteFill.SQLiteDataFill(strsql, "BType", connectstr);
                    if (ss == false)
                    {
                        return false;
                    }
                }
                #endregion
                #region
                // Employees need flags 1 and 3. The '00000' and deleted filters match the product
                // query.
                if (BasicInfoType[3] == true)
                {
                    // '00001' is flagged with IsEmployee '0', and every other employee with '1'.
                    strsql = " Select STypeID as STypeID_,Case when TypeID='00001' Then '0' Else '1' End as IsEmployee, TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Tel,address as Area,Birthday,PyCode AS NamePy,Comment From Employee where TypeID<>'00000' and deleted!='1'";
                    ss = SQLiteFill.SQLiteDataFill(strsql, "Employee", connectstr);
                    if (ss == false)
                    {
                        return false;
                    }
                }
                #endregion
                #region
                // Stores copied here are kept when deleted is not '1', a wider filter than
                // GetKtype's deleted = '0'.
                if (BasicInfoType[4] == true)
                {
                    strsql = " Select STypeID as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode AS NamePy,Comment From Stock Where TypeID<>'00000' and deleted!='1'";
                    ss = SQLiteFill.SQLiteDataFill(strsql, "Stock", connectstr);
                    if (ss == false)
                    {
                        return false;
                    }
                }
                #endregion
                #region
                // Every department row is sent with STypeID_ '00001', and only departments with
                // flags 1 and 5 set are copied.
                if (BasicInfoType[5] == true)
                {
                    strsql = " Select '00001' as STypeID_,TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,PyCode AS NamePy,Comment From Department Where TypeID<>'00000' and deleted!='1'";

                    ss = SQLiteFill.SQLiteDataFill(strsql, "Department", connectstr);
                    if (ss == false)
                    {
                        return false;
                    }
                }
                #endregion
                #region
                // GoodsStocks is copied whole, with no ID or deleted filter. ColorID and SizeID
                // are empty strings, and OutFactoryDate lands in InOutFactoryDate.
                if (BasicInfoType[8] == true)
                {
                    // Style 120 writes dates as text in yyyy-mm-dd hh:mi:ss form, so the SQLite
                    // side gets strings rather than SQL Server datetimes.
                    strsql = " Select KTypeID as KTypeID_,PTypeID as PTypeID_,Qty,Price,Total,'' as ColorID,'' as SizeID, GoodsNumber,convert(varchar(100),ProduceDate,120) as ProduceDate, convert(varchar(100),ValidDate,120) as ValidDate, convert(varchar(100),OutFactoryDate,120) as InOutFactoryDate, GoodsOrder From GoodsStocks";
                    ss = SQLiteFill.SQLiteDataFill(strsql, "GoodsStocks", connectstr);
                    if (ss == false)
                    {
                        return false;
                    }
                }
                #endregion
            }
            #endregion
            // Every failed fill has already returned false, so this is always true here.
            return ss;
        }
    }


}

/*
 * Copies basic data from a SQL Server source database into intermediate Belrator_ tables, and from
 * there into a SQLite file. Belrator_PriceType_CMBV145 rebuilds the price type list and adds
 * missing units. It then copies per-user rights for new products, business partners and
 * warehouses, and finally adds the new products. Belrator_BasicInfoData_CMBV145 builds product
 * units and one zero-priced row for each unit and price type, then fills in the real prices.
 * SQLServerReadToSQLite_CMBV145 copies accounts, then whichever other types a flag array selects,
 * each into a named SQLite table through SQLiteFill. The Belrator_ methods stop and return false
 * as soon as any ExecuteSql call gives a negative count, and they do not undo the batches that
 * already ran.
 */
using Maticsoft.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using Microsoft.SqlServer.Server;
using System.Text.RegularExpressions;
using System.Management;

namespace LanvaTro.财贸
{
    /// <summary>
    /// Moves basic data for the CMBV145 edition from the source tables into the Belrator_
    /// intermediate tables, and from those into a SQLite file. Call the two Belrator_ methods
    /// before SQLServerReadToSQLite_CMBV145, because it reads the tables they build.
    /// </summary>
    public class CMBV145
    {
        /// <summary>
        /// 記錄Belrator_PriceType
        /// </summary>
        /// <param name="editionname">版本名称</param>
        /// <returns></returns>
        public static bool Belrator_PriceType_CMBV145(string editionname)
        {
            // Holds the count returned by DbHelperSQL.ExecuteSql; every step below treats a
            // negative value as failure.
            int result = -1;
            // Never set to true, so each failure branch returns false through it; only the last
            // success path returns a literal true.
            bool boolResult = false;
            StringBuilder sb = new StringBuilder();
            sb.Clear();
            // The table is emptied first, so the price types are rebuilt from scratch on every
            // call; the delete and the inserts below run together in one ExecuteSql call.
            sb.Append(" Delete From Belrator_PriceType;");
            
            //批发价格名称 记录
            if (editionname == "CMBV151" || editionname == "CMBV155" || editionname == "CMBV158" || editionname == "CMBV160" || editionname == "CMBV165" || editionname == "CMBV170")
            {
                // For these edition names the price types are read from the visible columns of
                // T_Jxc_PtypePriceColumn rather than from the fixed list in the else branch.
                sb.Append("  insert into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName) ");
                sb.Append(" select case when  DataField='RetailPrice' then '88888' when DataField='MinSalePrice'  then  '88881' else ");
                // Removing 'TradePrice' leaves the number, which is padded to five characters:
                // TradePrice3 gives '3', which is not above 9, so '0000' is put in its place and
                // the code is '00003'; TradePrice12 gives '00012'. RetailPrice and MinSalePrice
                // are caught by the outer CASE first and get '88888' and '88881'.
                sb.Append(" case when  REPLACE(DataField,'TradePrice','')>9 then REPLACE(DataField,'TradePrice','000') else REPLACE(DataField,'TradePrice','0000') end  end DataFieldid, ");
                // The column's DataField becomes PriceName and its FieldName becomes FullName;
                // SaleOrBuy is 'Sale' for every row.
                sb.Append(" DataField,'Sale',FieldName from  T_JXC_PtypePriceColumn  where Visible='1' order by  DataFieldid ");
            }
            else
            {
                // Seven fixed price types are written here: five trade prices coded '00001' to
                // '00005', retail '88888' and minimum sale '88881'. Their PriceName values are the
                // ones Belrator_BasicInfoData_CMBV145 matches when it copies prices.
                sb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                sb.Append(" Select '00001','TradePrice1','Sale','批发价1';");

                sb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                sb.Append(" Select '00002','TradePrice2','Sale','批发价2';");

                sb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                sb.Append(" Select '00003','TradePrice3','Sale','批发价3';");

                sb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                sb.Append(" Select '00004','TradePrice4','Sale','批发价4';");

                sb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                sb.Append(" Select '00005','TradePrice5','Sale','批发价5';");
                sb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                sb.Append(" Select '88888','RetailPrice','Sale','参考零售价';");

                //显示最低售价
                sb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                sb.Append(" Select '88881','MinSalePrice','Sale','最低售价';");
            }
            // A negative count from this batch ends the method with false before any unit or
            // rights work starts.
            result = DbHelperSQL.ExecuteSql(sb.ToString());
            if (result < 0)
            {
                return boolResult;
            }
            else
            {
                // Setting Length to 0 empties the builder so the same instance can hold the next
                // statement.
                sb.Length = 0;
                // PriceTypeID is given the same code as PriceType for every row just inserted.
                sb.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
                result = DbHelperSQL.ExecuteSql(sb.ToString());
                if (result < 0)
                {
                    return boolResult;
                }
                else
                {
                    //将计量单位插入计量单位表
                    sb = new StringBuilder();
                    // Each new unit gets a NEWID() key, an empty UserCode, and the current local
                    // time written into the SQL text as yyyy-MM-dd HH:mm:ss for xiwamaxtime.
                    sb.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName,xiwamaxtime) ");
                    sb.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(UnitName)) AS FullName,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' From T_Jxc_PtypeUnit ");
                    // Unit names are trimmed and grouped, so ' box' and 'box ' become one unit.
                    // NULL names are left out, and names already in Belrator_Units are skipped, so
                    // this step can run again without adding duplicates.
                    sb.Append(" Where UnitName Is Not Null and LTrim(RTrim(UnitName)) Not In ");
                    sb.Append(" (Select Distinct FullName From Belrator_Units) ");
                    sb.Append(" Group By LTrim(RTrim(UnitName)) ");
                    result = DbHelperSQL.ExecuteSql(sb.ToString());
                    if (result < 0)
                    {
                        return boolResult;
                    }
                    else
                    {
                        /*将所有商品分类录入系统*/
                        Install inst = new Install();
                        // Products are read before the product insert further down. GetPtype
                        // returns only rows not yet in Belrator_PType, so if the insert ran first
                        // this loop would find nothing and no category rights would be copied.
                        DataTable ptypedt = GetPtype();
                        // The loop runs once for each product that GetPtype found missing from
                        // Belrator_PType. An empty table skips straight to the business partner
                        // step.
                        if (ptypedt.Rows.Count > 0)
                        {
                            for (int i = 0; i < ptypedt.Rows.Count; i++)
                            {
                                #region 少数可能的异常数据处理
                                // Only IDs longer than five characters are handled. Removing the
                                // last five characters gives the parent ID, so '0000100002' gives
                                // '00001', and the rights rows are read for that parent through
                                // Install.
                                if (ptypedt.Rows[i]["TypeID_"].ToString().Length > 5)
                                {
                                    DataTable rightIdsDt = inst.GetPtypeZT(ptypedt.Rows[i]["TypeID_"].ToString().Substring(0, ptypedt.Rows[i]["TypeID_"].ToString().Length - 5));
                                    if (rightIdsDt.Rows.Count > 0)
                                    {
                                        for (int j = 0; j < rightIdsDt.Rows.Count; j++)
                                        {
                                            // Only rows whose RState is '2' are copied. Each
                                            // Etypeid that has this state on the parent gets the
                                            // same state on the new child.
                                            if (rightIdsDt.Rows[j]["RState"].ToString() == "2")/*处理各用户分类填制权限*/
                                            {
                                                //---判断之前是否存在权限
                                                DataTable dshishouquan = inst.GetIfWltPtype(rightIdsDt.Rows[j]["Etypeid"].ToString(), ptypedt.Rows[i]["TypeID_"].ToString());
                                                // If GetIfWltPtype returns any row for this Etypeid
                                                // and product ID, nothing is inserted, so the same
                                                // pair is not added twice when the method runs
                                                // again.
                                                if (dshishouquan.Rows.Count > 0)
                                                {

                                                }
                                                else
                                                {
                                                    sb.Length = 0;
                                                    sb.Append(" insert into Belrator_PRight(Etypeid,RightID,RState) ");
                                                    // Etypeid and RightID are passed as SqlParameters;
                                                    // RState is always '2'.
                                                    sb.Append(" VALUES(@Etypeid,@RightID,'2');");
                                                    result = DbHelperSQL.ExecuteSql(sb.ToString(),
                                                        new SqlParameter("@Etypeid", rightIdsDt.Rows[j]["Etypeid"].ToString()),
                                                        new SqlParameter("@RightID", ptypedt.Rows[i]["TypeID_"].ToString()));
                                                    if (result < 0)
                                                    {
                                                        // A failed insert ends the method with false. This
                                                        // method does not remove the rights it inserted in
                                                        // earlier iterations, and it does not reach the
                                                        // product insert at the end.
                                                        return boolResult;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        // Business partners are picked by whether they are already in
                        // Belrator_Customer. This method does not write that table.
                        DataTable btypedt = GetBtype();
                        // Same steps as for products: each partner ID longer than five characters
                        // is checked against the rights of its parent, and any missing RState '2'
                        // rights are added to Belrator_BRight.
                        if (btypedt.Rows.Count > 0)
                        {
                            for (int i = 0; i < btypedt.Rows.Count; i++)
                            {
                                if (btypedt.Rows[i]["TypeID_"].ToString().Length > 5)
                                {
                                    // The parent ID is the partner ID without its last five
                                    // characters; GetBtypeZT supplies the rights rows, and the
                                    // code reads their Etypeid and RState columns.
                                    DataTable rightIdsDt = inst.GetBtypeZT(btypedt.Rows[i]["TypeID_"].ToString().Substring(0, btypedt.Rows[i]["TypeID_"].ToString().Length - 5));
                                    if (rightIdsDt.Rows.Count > 0)
                                    {
                                        for (int j = 0; j < rightIdsDt.Rows.Count; j++)
                                        {
                                            if (rightIdsDt.Rows[j]["RState"].ToString() == "2")/*处理各用户分类填制权限*/
                                            {
                                                //---判断之前是否存在权限
                                                DataTable dshishouquan = inst.GetIfWltBtype(rightIdsDt.Rows[j]["Etypeid"].ToString(), btypedt.Rows[i]["TypeID_"].ToString());
                                                // Any row from GetIfWltBtype means the pair already
                                                // exists, so the insert is skipped.
                                                if (dshishouquan.Rows.Count > 0)
                                                {

                                                }
                                                else
                                                {
                                                    sb.Length = 0;
                                                    sb.Append(" insert into Belrator_BRight(Etypeid,RightID,RState,xiwamaxtime) ");
                                                    // Unlike the product and warehouse rights inserts,
                                                    // this one also writes the current time into
                                                    // xiwamaxtime, using the same format as the unit
                                                    // insert.
                                                    sb.Append(" VALUES(@Etypeid,@RightID,'2','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');");
                                                    result = DbHelperSQL.ExecuteSql(sb.ToString(),
                                                        new SqlParameter("@Etypeid", rightIdsDt.Rows[j]["Etypeid"].ToString()),
                                                        new SqlParameter("@RightID", btypedt.Rows[i]["TypeID_"].ToString()));
                                                    if (result < 0)
                                                    {
                                                        // Stops with false; partner rights added before this
                                                        // point are not removed.
                                                        return boolResult;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Warehouses are matched against Belrator_Stock, and only rows with
                        // deleted='0' are taken.
                        DataTable stypedt = GetKtype();
                        // Same steps for warehouses, writing into Belrator_KRight.
                        if (stypedt.Rows.Count > 0)
                        {
                            for (int i = 0; i < stypedt.Rows.Count; i++)
                            {
                                if (stypedt.Rows[i]["TypeID_"].ToString().Length > 5)
                                {
                                    // The parent ID is the warehouse ID without its last five
                                    // characters; its rights come from GetKtypeZT.
                                    DataTable rightIdsDt = inst.GetKtypeZT(stypedt.Rows[i]["TypeID_"].ToString().Substring(0, stypedt.Rows[i]["TypeID_"].ToString().Length - 5));
                                    if (rightIdsDt.Rows.Count > 0)
                                    {
                                        for (int j = 0; j < rightIdsDt.Rows.Count; j++)
                                        {
                                            if (rightIdsDt.Rows[j]["RState"].ToString() == "2")/*处理各用户分类填制权限*/
                                            {
                                                //---判断之前是否存在权限
                                                DataTable dshishouquan = inst.GetIfWltKtype(rightIdsDt.Rows[j]["Etypeid"].ToString(), stypedt.Rows[i]["TypeID_"].ToString());
                                                // Any row from GetIfWltKtype means this user already
                                                // has the right on the warehouse, so the insert is
                                                // skipped.
                                                if (dshishouquan.Rows.Count > 0)
                                                {

                                                }
                                                else
                                                {
                                                    sb.Length = 0;
                                                    sb.Append(" insert into Belrator_KRight(Etypeid,RightID,RState) ");
                                                    sb.Append(" VALUES(@Etypeid,@RightID,'2');");
                                                    result = DbHelperSQL.ExecuteSql(sb.ToString(),
                                                        new SqlParameter("@Etypeid", rightIdsDt.Rows[j]["Etypeid"].ToString()),
                                                        new SqlParameter("@RightID", stypedt.Rows[i]["TypeID_"].ToString()));
                                                    if (result < 0)
                                                    {
                                                        // Stops with false; warehouse rights added before
                                                        // this point stay, and products are not inserted.
                                                        return boolResult;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        sb.Length = 0;
                        // Adds every product not yet in Belrator_PType, skipping the root '00000'
                        // and rows marked deleted '1'. BarCode, PerMitNo, Unit1, ColorIdList and
                        // SizeIdList are written empty, and a NULL UseFulLifeDay becomes 0.
                        sb.Append(" insert into Belrator_PType( TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo,");
                        sb.Append(" Unit1,ColorIdList,SizeIdList,Comment)  ");
                        sb.Append("   Select A.TypeID,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,");
                        sb.Append("    namepy,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1,");
                        sb.Append("   '' as ColorIdList,'' as SizeIdList,Comment  From PType A");
                        sb.Append("     where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_) ");
                        sb.Append("   and A.TypeID<>'00000'  and A.deleted!='1';    ");

                        // A second call finds no new products, because the not-exists filter now
                        // matches every copied row.
                        result = DbHelperSQL.ExecuteSql(sb.ToString());
                        if (result < 0)
                        {
                            return boolResult;
                        }
                        else
                        {
                            // Reached only when every batch returned a count of zero or more.
                            return true;
                        }
                    }
                }
            }
        }

        #region  供MSASQLSERVER2000获取相应数据
        /// <summary>
        /// 获取尚未录入的往来单位数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetBtype()
        {
            // This empty table is replaced by the first table of the query result below.
            DataTable result = new DataTable();
            string strSql = "";
            // Returns business partners that are not in Belrator_Customer, leaving out the root
            // '00000' and rows with deleted '1'.
            strSql = "  Select A.TypeID TypeID_,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.NamePy From BType A  where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'   and a.deleted!='1' ; ";
            // The query has one SELECT, so Tables[0] holds all the returned rows.
            result = DbHelperSQL.Query(strSql).Tables[0];
            return result;
        }
        /// <summary>
        /// 获取尚未录入的仓库数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetKtype()
        {
            // This empty table is replaced by the query result below.
            DataTable result = new DataTable();
            string strSql = "";
            // Returns warehouses that are not in Belrator_Stock, leaving out the root and taking
            // only rows with deleted '0'. STypeID_ and RowIndex are returned empty.
            strSql = "  Select '' STypeID_, A.typeId TypeID_,ParID,Leveal,a.sonnum,Soncount,a.UserCode,a.FullName, a.Name,a.Comment,a.deleted, '' RowIndex From Stock A  where  not exists (select TypeID_ from Belrator_Stock  b where a.typeId=b.TypeID_)  and A.typeId<>'00000' and A.deleted='0'  ";
            // Used by Belrator_PriceType_CMBV145, which needs only TypeID_ from these rows.
            result = DbHelperSQL.Query(strSql).Tables[0];
            return result;
        }
        /// <summary>
        /// 获取尚未录入的会计科目数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAtype()
        {
            // This empty table is replaced by the query result below.
            DataTable result = new DataTable();
            string strSql = "";
            // Returns accounts that are not in Belrator_ATYPE, leaving out the root and taking
            // only rows with deleted '0'.
            strSql = "  Select '' STypeID_,typeId TypeID_,ParID,leveal,Sonnum,Soncount,UserCode,FullName,A.Name,Comment,'' total,'' total00, deleted,'' rowindex From Atypecw A  where  not exists (select TypeID_ from Belrator_ATYPE  b where a.typeId=b.TypeID_)  and A.typeId<>'00000' and A.deleted='0'  ";
            // total, total00, STypeID_ and rowindex are returned as empty strings.
            result = DbHelperSQL.Query(strSql).Tables[0];
            return result;
        }
        /// <summary>
        /// 获取尚未录入的商品数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPtype()
        {
            // This empty table is replaced by the query result below.
            DataTable result = new DataTable();
            string strSql = "";
            // Returns the products that are not yet in Belrator_PType. The product insert in
            // Belrator_PriceType_CMBV145 uses the same column list and filter.
            strSql = "  Select A.TypeID TypeID_,ParID,Leveal,sonnum,Soncount,UserCode,'' BarCode,FullName, Standard,Type,Area,"
                    + "    namepy,IsNull(UseFulLifeDay,0) as UseLifeDay,'' as PerMitNo,''as Unit1,"
                   + "   '' as ColorIdList,'' as SizeIdList,Comment  From PType A"
                   + "     where  not exists (select TypeID_ from Belrator_PType  b where a.TypeID=b.TypeID_) "
                   + "  and A.TypeID<>'00000'  and A.deleted!='1';    ";
            // Read by Belrator_PriceType_CMBV145 before its product insert, so it lists the
            // products that are about to be added.
            result = DbHelperSQL.Query(strSql).Tables[0];
            return result;
        }
        /// <summary>
        /// 初始化BelratorDB_Back的基础信息
        /// </summary>
        /// <returns></returns>
        public static bool Belrator_BasicInfoData_CMBV145()
        {
            // Builds units, product units and product prices in the intermediate store.
            // Belrator_PriceType must already be filled, since one price row is made for each unit
            // and each price type.
            int result = -1;
            // Never set to true; it is returned on every failure path.
            bool boolResult = false;
            StringBuilder sb = new StringBuilder();

            //将计量单位插入计量单位表
            sb.Clear();
            // Same unit insert as in Belrator_PriceType_CMBV145 but without xiwamaxtime. Names
            // already present are skipped, so it adds nothing for units the other method has
            // already written.
            sb.Append(" Insert Into Belrator_Units(UnitID_,UserCode,FullName) ");
            sb.Append(" Select NewID() as UnitID_,'' as UserCode,LTrim(RTrim(UnitName)) AS FullName From T_Jxc_PtypeUnit ");
            sb.Append(" Where UnitName Is Not Null and LTrim(RTrim(UnitName)) Not In ");
            sb.Append(" (Select Distinct FullName From Belrator_Units) ");
            sb.Append(" Group By LTrim(RTrim(UnitName)) ");

            // A negative count stops here, before the product unit table is cleared.
            result = DbHelperSQL.ExecuteSql(sb.ToString());
            if (result < 0)
            {
                return boolResult;
            }
            else
            {
                //将商品计量单位插入计量单位表
                sb.Length = 0;
                // Product units are deleted and rebuilt on every call. The first insert takes each
                // product's unit with nUnit '1' as UnitNum 1, with rate '1', and marks it as the
                // default.
                sb.Append(" Delete From Belrator_PTypeUnits;  ");
                sb.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)  ");
                sb.Append(" Select A.pTypeID as PTypeID_,B.UnitID_,1 as UnitNum,B.FullName as UnitName,  ");
                sb.Append(" '1' as UnitRate,'0' as RateType,'1' as IsDefault  ");
                // A source unit whose trimmed name has no match in Belrator_Units is dropped by
                // this join, which is why the units are inserted first.
                sb.Append(" From T_Jxc_PtypeUnit A,Belrator_Units B where B.FullName=LTrim(RTrim(A.UnitName)) AND a.nUnit='1';  ");
                // Every other unit keeps its nUnit as UnitNum and its own UnitRate, and is marked
                // as not the default. For example, a product with piece (nUnit 1) and box (nUnit
                // 2, rate 12) gets two rows, and only piece has IsDefault '1'.
                sb.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)  ");
                sb.Append(" Select A.pTypeID as PTypeID_,B.UnitID_, a.nUnit as UnitNum,B.FullName as UnitName,  ");
                sb.Append(" A.UnitRate as UnitRate,'0' as RateType,'0' as IsDefault  ");
                sb.Append(" From T_Jxc_PtypeUnit A,Belrator_Units B where B.FullName=LTrim(RTrim(A.UnitName)) and nUnit<>'1';  ");
                // Both inserts and the delete run as one batch; a negative count ends the method
                // with false and leaves prices untouched.
                result = DbHelperSQL.ExecuteSql(sb.ToString());
                if (result < 0)
                {
                    return boolResult;
                }
                else
                {
                    //生成商品计量单位的价格，再将商品的价格写进
                    sb.Length = 0;
                    // Prices are rebuilt: the cross join makes one row for each unit row and each
                    // price type, all at price 0. For example, 2 unit rows and 7 price types give
                    // 14 rows.
                    sb.Append(" Delete From Belrator_PTypePrice;");
                    sb.Append(" InSert Into Belrator_PTypePrice(PTypeID_,UnitID_,PriceType,Price)");
                    sb.Append(" Select A.PTypeID_,A.UnitID_,B.PriceType,'0'");
                    sb.Append(" From Belrator_PTypeUnits A,Belrator_PriceType B;");

                    // Each update copies one source price column into the matching rows. The
                    // product must match, a.nUnit = UnitNum picks the source unit row for that
                    // unit, UnitID_ must match, and PriceName chooses the column. For the box row
                    // above, the 'TradePrice1' row gets the box row's TradePrice1.
                    sb.Append("  Update Belrator_PTypePrice Set Price=A.TradePrice1 ");
                    sb.Append("  From T_Jxc_PtypeUnit A,Belrator_PTypeUnits B,Belrator_PriceType C  ");
                    sb.Append("  Where A.pTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_  ");
                    sb.Append("  and Belrator_PTypePrice.PriceType = C.PriceType  AND a.nUnit=b.UnitNum ");
                    sb.Append("  and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TradePrice1';");

                    // Same match for TradePrice2. Price types whose PriceName is not one of the
                    // seven used here keep the price 0 from the cross join.
                    sb.Append("  Update Belrator_PTypePrice Set Price=A.TradePrice2 ");
                    sb.Append("  From T_Jxc_PtypeUnit A,Belrator_PTypeUnits B,Belrator_PriceType C  ");
                    sb.Append("  Where A.pTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_  ");
                    sb.Append("  and Belrator_PTypePrice.PriceType = C.PriceType  AND a.nUnit=b.UnitNum ");
                    sb.Append("  and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TradePrice2';");

                    // Same match for TradePrice3.
                    sb.Append("  Update Belrator_PTypePrice Set Price=A.TradePrice3 ");
                    sb.Append("  From T_Jxc_PtypeUnit A,Belrator_PTypeUnits B,Belrator_PriceType C  ");
                    sb.Append("  Where A.pTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_  ");
                    sb.Append("  and Belrator_PTypePrice.PriceType = C.PriceType  AND a.nUnit=b.UnitNum ");
                    sb.Append("  and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TradePrice3';");

                    // Same match for TradePrice4.
                    sb.Append("  Update Belrator_PTypePrice Set Price=A.TradePrice4 ");
                    sb.Append("  From T_Jxc_PtypeUnit A,Belrator_PTypeUnits B,Belrator_PriceType C  ");
                    sb.Append("  Where A.pTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_  ");
                    sb.Append("  and Belrator_PTypePrice.PriceType = C.PriceType  AND a.nUnit=b.UnitNum ");
                    sb.Append("  and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TradePrice4';");

                    // Same match for TradePrice5.
                    sb.Append("  Update Belrator_PTypePrice Set Price=A.TradePrice5 ");
                    sb.Append("  From T_Jxc_PtypeUnit A,Belrator_PTypeUnits B,Belrator_PriceType C  ");
                    sb.Append("  Where A.pTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_  ");
                    sb.Append("  and Belrator_PTypePrice.PriceType = C.PriceType  AND a.nUnit=b.UnitNum ");
                    sb.Append("  and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='TradePrice5';");

                    // Same match for the retail price type.
                    sb.Append("  Update Belrator_PTypePrice Set Price=A.RetailPrice ");
                    sb.Append("  From T_Jxc_PtypeUnit A,Belrator_PTypeUnits B,Belrator_PriceType C  ");
                    sb.Append("  Where A.pTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_  ");
                    sb.Append("  and Belrator_PTypePrice.PriceType = C.PriceType  AND a.nUnit=b.UnitNum ");
                    sb.Append("  and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='RetailPrice';");

                    // Same match for the minimum sale price type.
                    sb.Append("  Update Belrator_PTypePrice Set Price=A.MinSalePrice ");
                    sb.Append("  From T_Jxc_PtypeUnit A,Belrator_PTypeUnits B,Belrator_PriceType C  ");
                    sb.Append("  Where A.pTypeID=B.PTypeID_ and Belrator_PTypePrice.PTypeID_=B.PTypeID_  ");
                    sb.Append("  and Belrator_PTypePrice.PriceType = C.PriceType  AND a.nUnit=b.UnitNum ");
                    sb.Append("  and Belrator_PTypePrice.UnitID_=B.UnitID_ And C.PriceName='MinSalePrice';");
                    // The delete, the cross-join insert and all seven updates run in this single
                    // call.
                    result = DbHelperSQL.ExecuteSql(sb.ToString());
                    if (result < 0)
                    {
                        return boolResult;
                    }
                    else
                    {
                        // Reached only when the units, product units and prices batches all
                        // succeeded.
                        return true;
                    } 
                }
            }
        }

        #endregion

        #region 供SQLSERVER2005进行基础数据数据转换
        /// <summary>
        /// SQLSERVER转移到SQLite的基础数据
        /// </summary>
        /// <param name="BasicInfoType">基础数据类型</param>
        /// <param name="connectstr">连接特征码</param>
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_CMBV145(bool[] BasicInfoType, string connectstr)
        {
            string strSql = "";
            bool boolResult = false;
            // Accounts are always copied, whatever the flags say. Only leaf rows (sonnum '0')
            // under the listed TypeID prefixes and not marked deleted are taken. ParID '00004' is
            // rewritten to '00002', TypeID '0000200007' gets ParID '00001', and every row gets
            // STypeID_ '00001'.
            strSql = " Select '00001' as STypeID_,"
                    + "TypeID as TypeID_,"
                    + "Case When ParId='00004' Then '00002' When TypeID='0000200007' Then '00001' Else ParId End as ParID,"
                    + "Leveal,"
                    + "Sonnum,"
                    + "Soncount,"
                    + "UserCode,"
                    + "FullName,"
                    + "NamePy,"
                    + "Comment From ATypecw "
                    + "Where (TypeID like '0000100003%' or TypeID like '0000100004%' or TypeID like '00004%' or TypeID like '0000200007')  "
                    + "and deleted!='1' and sonnum='0';";
            // SQLiteDataFill gets the query, the SQLite table name and connectstr. A false result
            // ends the method, so the later types are not copied.
            boolResult = SQLiteFill.SQLiteDataFill(strSql, "AType", connectstr);
            if (!boolResult)
            {
                return false;
            }
            else
            {
                // Flags are read by index: 1 for products, 2 for business partners, 3 for
                // employees, 4 for stock, 5 for departments, and, only inside the department
                // block, 6 for price tracking and 8 for goods stocks. Indexes 0 and 7 are never
                // read. The array needs at least 6 elements, or at least 9 when flag 5 is true.
                if (BasicInfoType[1])
                {
                    // Products are read straight from PType, not from Belrator_PType. Preprice4
                    // becomes RetailPrice, recprice becomes BuyPrice, BarCode is trimmed, and
                    // UseLifeDay is always '0'.
                    strSql = " Select TypeID as TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,rtrim(ltrim(BarCode)) as BarCode,FullName, Standard,Type,Area,NamePy,Unit1,'0' as UseLifeDay,'' as PerMitNo,'' as ColorIdList,'' as SizeIdList,Preprice1,Preprice2,Preprice3, Preprice4 AS RetailPrice,recprice AS BuyPrice,MinSalePrice,Comment,'' ROWINDEX From PType "
                            + " where  TypeID<>'00000' and   deleted!='1'";
                    // Each fill in this block returns false at the first failure, so the unit,
                    // price and barcode copies after a failed step are skipped.
                    boolResult = SQLiteFill.SQLiteDataFill(strSql, "PType", connectstr);
                    if (!boolResult)
                    {
                        return false;
                    }
                    // Product units and prices are read from the intermediate tables built by
                    // Belrator_BasicInfoData_CMBV145, so that method must run first or these
                    // copies are stale or empty.
                    strSql = " Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits;";
                    boolResult = SQLiteFill.SQLiteDataFill(strSql, "PTypeUnit", connectstr);
                    if (!boolResult)
                    {
                        return false;
                    }
                    strSql = " Select PTypeID_,UnitID_,PriceType,Price,Comment From Belrator_PTypePrice;";
                    boolResult = SQLiteFill.SQLiteDataFill(strSql, "PTypePrice", connectstr);
                    if (!boolResult)
                    {
                        return false;
                    }
                    #region 条形码相关的数据
                    // Only units with a non-empty barcode are copied. UnitID_ here holds the unit
                    // number nUnit, not the key in Belrator_Units.
                    strSql = " SELECT PTypeID as PTypeID_, rtrim(ltrim(BarCode))as FullBarCode,'' as ColorID,'' as ColorBar,  '' as SizeID,'' as SizeBar,nUnit as UnitID_,'1' as SysRow,'' as Comment   From T_Jxc_PtypeUnit where BarCode<>'' ;";
                    // A failure here still ends the whole method with false, even though the
                    // products, units and prices before it were already written.
                    boolResult = SQLiteFill.SQLiteDataFill(strSql, "PTypeBarCode", connectstr);
                    if (!boolResult)
                    {
                        return false;
                    }
                    #endregion
                }
                // Business partners are copied from BType itself; the root '00000' and rows marked
                // deleted '1' are left out.
                if (BasicInfoType[2])
                {
                    // Telandaddress is written to Area and Area to Tel. PrePrice codes map to
                    // price type codes: '0' gives an empty string, '2' to '6' give '00001' to
                    // '00005', and '7' gives '88888'; any other value, '1' included, gives NULL
                    // because the CASE has no ELSE. ZT is '1' when isclient is '1' and '2'
                    // otherwise.
                    strSql = "  Select '00001' as STypeID_,"
                        + "TypeID as TypeID_,"
                        + "ParID,"
                        + "Leveal,"
                        + "Sonnum,"
                        + "Soncount,"
                        + "UserCode,"
                        + "FullName,"
                        + "Telandaddress as Area,"
                        + "Area as Tel,"
                        + "Person,"
                        + "'' as MoPhone,"
                        + "PostCode,"
                        + "TaxNumber,"
                        + "BankAcount as BankAccount,"
                        + "BankAndAcount as BankName,"
                        + "Fax,"
                        + "Email,"
                        + "NamePy,"
                        + "Case PrePrice When '0' Then '' "
                        + "WHEN '2' THEN '00001' "
                        + "WHEN '3' THEN '00002' "
                        + "WHEN '4' THEN '00003' "
                        + "WHEN '5' THEN '00004' "
                        + "WHEN '6' THEN '00005' "
                        + "WHEN '7' THEN '88888' " 
                        + " End  AS PriceType,"
                        + "Comment,"
                        + "'' ROWINDEX,ARTotal,APTotal,RDate AS ArApDate,IsClient as IsClient  ,CASE WHEN isclient = '1' THEN '1' else '2' END AS ZT   From BType "
                        + "where TypeID<>'00000' and deleted!='1';";

                    boolResult = SQLiteFill.SQLiteDataFill(strSql, "BType", connectstr);
                    if (!boolResult)
                    {
                        return false;
                    }
                }
                // Employees: every row gets IsEmployee '1' and STypeID_ '00001', and address is
                // written into Area.
                if (BasicInfoType[3])
                {
                    strSql = "Select '00001' as STypeID_,"
                        + "'1' as IsEmployee,"
                        + "TypeID as TypeID_,"
                        + "ParID,"
                        + "Leveal,"
                        + "Sonnum, "
                        + "Soncount,"
                        + "UserCode,"
                        + "FullName,"
                        + "Tel,"
                        + "address as Area,"
                        + "Birthday,"
                        + "NamePy,"
                        + "Comment From Employee "
                        + "where deleted!='1' and TypeID<>'00000';";
                    boolResult = SQLiteFill.SQLiteDataFill(strSql, "Employee", connectstr);
                    if (!boolResult)
                    {
                        return false;
                    }
                }
                // Unlike GetKtype, this query does not leave out TypeID '00000'; it only drops
                // rows marked deleted '1'.
                if (BasicInfoType[4])
                {
                    strSql = "Select '00001' as STypeID_,"
                        + "TypeID as TypeID_,"
                        + "ParID,"
                        + "Leveal,"
                        + "Sonnum,"
                        + "Soncount,"
                        + "UserCode,"
                        + "FullName,"
                        + "NamePy,"
                        + "Comment From Stock where deleted!='1'; ";
                    boolResult = SQLiteFill.SQLiteDataFill(strSql, "Stock", connectstr);
                    if (!boolResult)
                    {
                        return false;
                    }
                }
                // Departments are filtered only on deleted, so the root row is copied too.
                if (BasicInfoType[5])
                {
                    strSql = " Select '00001' as STypeID_,"
                       + "TypeID as TypeID_,"
                       + "ParID,"
                       + "Leveal,"
                       + "Sonnum,"
                       + "Soncount,"
                       + "UserCode,"
                       + "FullName,"
                       + "NamePy,"
                       + "Comment From Department where deleted!='1';";
                    boolResult = SQLiteFill.SQLiteDataFill(strSql, "Department", connectstr);
                    if (!boolResult)
                    {
                        return false;
                    }
                    // Nested inside the department block, so price tracking is copied only when
                    // flags 5 and 6 are both true.
                    if (BasicInfoType[6])
                    {
                        // Every row of Price is copied. CostPrice is '0', BuyDiscount is '1',
                        // Ucode is '1', and Discount becomes SaleDiscount; the dates are empty.
                        strSql = "Select BTypeID as BTypeID_,"
                            + "PTypeID as PTypeID_,"
                            + "'1' as Ucode,"
                            + "'0' as CostPrice,"
                            + "SalePrice,"
                            + "'1' as BuyDiscount,"
                            + "Discount as SaleDiscount,"
                            + "'' as BuyDate,"
                            + "'' as SaleDate From Price;";
                        boolResult = SQLiteFill.SQLiteDataFill(strSql, "PriceTrack", connectstr);
                        if (!boolResult)
                        {
                            return false;
                        }
                    }
                    // Also nested, so goods stocks are copied only when flags 5 and 8 are both
                    // true.
                    if (BasicInfoType[8])
                    {
                        // Stock rows keep their quantity, with Price and Total set to '0'. BlockNo
                        // becomes GoodsNumber, and ProDate is converted with style 120 (yyyy-mm-dd
                        // hh:mi:ss) into ValidDate. The LEFT JOIN keeps stock rows that have no
                        // cost row.
                        strSql = " Select GS.KTypeID as KTypeID_,GS.PTypeID as PTypeID_,GS.Qty, '0' AS Price, "
                                   + " '0' AS Total,'' as ColorID,'' as SizeID,GS.BlockNo as GoodsNumber, "
                                   + "  '' as ProduceDate,Convert(varchar(100),ISNULL(GS.ProDate,''),120) as ValidDate, "
                                   + "  '' as InOutFactoryDate,'0' as GoodsOrder From GoodsStocks GS "
                                   + "  LEFT JOIN GoodsStocksCost GSC ON GS.PtypeId=GSC.PtypeId AND GS.BlockNo=GSC.BlockNo; ";
                        boolResult = SQLiteFill.SQLiteDataFill(strSql, "GoodsStocks", connectstr);
                        if (!boolResult)
                        {
                            return false;
                        }
                    }
                }
                // Reached only after every fill that ran succeeded, so this returns true,
                // including when only the accounts were copied.
                return boolResult;
            }
        }

        #endregion
    }
}

/*
 * Reads and maintains customer rows of an accounting database. Most methods pick an SQL text by
 * edition, splice in caller values after SqlValue doubles their single quotes, run it through
 * DbHelperSQL, and return the DataTable or a bool. The read methods walk the btype tree by parid,
 * by typeid or by a prefix of either, and many of them left join area, customer-type, coordinate
 * or image tables onto each row. GetOneAreaSelectByLode and GetAreaSelectoneByLode append
 * customers to a route in Belrator_BtypeCusLode, numbering them from that route's max(sort), and
 * UpdateSort and UpdateDoenSort shift two route entries by one to reorder them. The class has no
 * fields, so calls share nothing but the database and need no set order.
 */
using System;
using System.Data;

using System.Data.SqlClient;

using Maticsoft.DBUtility;
namespace LanvaTro
{
    /// <summary>
    /// Data access over the customer table btype for several accounting editions, chosen by
    /// editionname in every method. The HHIIOrTop and HHPuJI editions name their columns with a b
    /// prefix (btypeid, bsonnum, busercode, bfullname). The other groups use typeid, sonnum,
    /// usercode and fullname. Each branch aliases back to shared names such as TypeID_, sonnum,
    /// usercode and fullname, so callers read one result shape whatever the edition. A sonnum of
    /// "0" marks a row with no sub-customers, as IfHaveZi reads it. Route rows live in
    /// Belrator_BtypeCusLode and are ordered by sort within one Lodeid. An edition has to be listed
    /// in the case list of every method it is used with, because each switch is separate.
    /// </summary>
    public class Belrator_Customer
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Doubles each single quote so the value stays inside the quoted literal it is spliced
            // into. For example, a'b becomes a''b, which SQL Server reads back as a'b. Only quotes
            // change, so % and _ pass through and act as wildcards wherever a value lands in a
            // LIKE pattern. A null input gives null, and C# string concatenation turns that null
            // into nothing, so the literal in the query becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 获取备品单或仓库是否已经发布过
        /// </summary>
        /// <param name="etypeid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable IfExistDate(string etypeid, string date)
        {
            bool flag = false;
            // Both values go in as quoted text exactly as passed, so the text form of date decides
            // which BillDate values it matches. top 1 keeps the result to zero or one row however
            // many headers match.
            string sql = " select top 1 BillId from Belrator_EmBaiCusPlan where  ETypeid='" + SqlValue(etypeid) + "' and BillDate='" + SqlValue(date) + "'   ";
            // Tables[0] is the only result set this single select produces.
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            // The caller gets the table rather than a flag: an empty table means no header exists
            // for that ETypeid and date, and one row carries the BillId of a matching header.
            return dt;
        }
        /// <summary>
        /// 判断方案内是否存在这条数据
        /// </summary>
        /// <param name="BILLID"></param>
        /// <param name="cUSID"></param>
        /// <returns></returns>
        public bool IfExistCus(string BILLID, string cUSID)
        {
            bool flag = false;
            // Every column of the matching list rows is fetched, but only the row count is used
            // below.
            string sql = " select * from Belrator_EmBaiCusPlan_list where   BillId='" + SqlValue(BILLID) + "' AND Customerid='" + SqlValue(cUSID) + "'  ";
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            // Any count from one upward gives true, so a customer entered twice under one bill
            // still reads as present. An unknown bill or customer gives an empty table and false.
            if (dt.Rows.Count > 0)
            {
                flag = true;
            }
            return flag;

        }
        /// <summary>
        /// 查询合付客户是否有子客户
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public DataTable CusIfSonnum(string typeid)
        {
            // Reads Belrator_Customer rather than btype, so there is no per-edition branch. An
            // unknown TypeID_ gives an empty table, and top 1 keeps one row if TypeID_ repeats.
            string strsql = " select top 1 Sonnum from Belrator_Customer where TypeID_ = '" + SqlValue(typeid) + "'   ";

            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            // Unlike IfHaveZi, the Sonnum value is handed back raw, so the caller makes the "0"
            // comparison itself and also sees an empty table for an unknown id.
            return dt;
        }

        /// <summary>
        /// Finds the customer whose user code equals usercode and returns its id as TypeID_ and its
        /// name as fullname. top 1 without ORDER BY leaves the choice to the server when several
        /// live rows share a code. An empty table tells the caller the code matches no live row.
        /// </summary>
        public DataTable GetCustomerbyusercode(string editionname, string usercode)
        {
            string strsql = "";
            // A C# switch on a string compares with ordinal, case-sensitive equality, so the
            // edition text has to match a case label exactly; "cmbv13" would not reach the CMBV13
            // branch.
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    // This branch also drops stopped customers through isstop=0, which the other
                    // branches of this method leave in; only deleted rows are excluded there.
                    strsql = "   select top 1 btypeid TypeID_,bfullname fullname from btype  where btype.busercode= '" + SqlValue(usercode) + "' and btype.deleted=0 and btype.isstop=0";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    // typeid and fullname come back under the same TypeID_ and fullname names the
                    // branch above produces, so the caller reads one shape.
                    strsql = "   select top 1 btype.typeid TypeID_,btype.fullname fullname from btype  where btype.usercode= '" + SqlValue(usercode) + "'  and btype.deleted=0 ";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // The SQL is the same as in the group above. The groups are still separate
                    // case lists, so a change to this query has to be repeated in each of them.
                    strsql = "   select top 1 btype.typeid TypeID_,btype.fullname fullname from btype  where btype.usercode= '" + SqlValue(usercode) + "'  and btype.deleted=0 ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    strsql = "   select top 1 btype.typeid TypeID_,btype.fullname fullname from btype  where btype.usercode= '" + SqlValue(usercode) + "'  and btype.deleted=0 ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    strsql = "   select top 1 btype.typeid TypeID_,btype.fullname fullname from btype  where btype.usercode= '" + SqlValue(usercode) + "'  and btype.deleted=0 ";
                    break;

                default:
                    break;
            }
            //判断此编号的客户是否存在
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            // Callers test Rows.Count. Zero rows means the code is unknown or deleted, or, in the
            // first group, that the customer is stopped.
            return dt;
        }

        /// <summary>
        /// Lists the group rows that sit directly under parid, with address, phone, area and
        /// comment columns, so a caller can offer the next level of the tree without the leaf
        /// customers beside it. A group row here is one whose sonnum is not '0'. Leaves under parid
        /// are left out; GetCustomer runs the same queries without that condition and returns both
        /// kinds.
        /// </summary>
        public DataTable GetCustomernotsonnum(string editionname, string parid)
        {
            string strsql = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    // In these editions TelAndAddress is returned as address, the area column as
                    // Tel, and AreaType.rfullname, matched on rtypeid, as area. Deleted and
                    // stopped rows are dropped.
                    strsql = "   select btypeid TypeID_,btype.parid,bsonnum sonnum,busercode usercode,bfullname fullname,TelAndAddress address,area Tel,rfullname area,bcomment comment from btype left join AreaType on AreaType.rtypeid=btype.AreaTypeID  where 1=1 and btype.deleted='0' and btype.isstop='0'  and btype.parid= '" + SqlValue(parid) + "' and btype.bsonnum!='0' ";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    // ERP editions join AreaType on btype.AreaTypeID and return Person as an extra
                    // column. Only deleted rows are filtered here; stopped ones stay in.
                    strsql = "   select btype.typeid TypeID_,btype.TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.Person ,btype.usercode usercode,btype.fullname fullname,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId where 1=1 and btype.deleted='0' and btype.parid= '" + SqlValue(parid) + "'  and btype.sonnum!='0' ";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // Same query as the ERP group above, kept as its own case list, so an edit to
                    // one has to be copied to the other.
                    strsql = "   select btype.typeid TypeID_,btype.TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.Person ,btype.usercode usercode,btype.fullname fullname,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId where 1=1 and btype.deleted='0' and btype.parid= '" + SqlValue(parid) + "'  and btype.sonnum!='0' ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    // These editions keep the address in Address and resolve the area through the
                    // area table, whose rec key is stored in btype.Area. Tel comes straight from
                    // btype.
                    strsql = "  select btype.typeid TypeID_,btype.Address,btype.parid,btype.sonnum sonnum,Tel,btype.usercode usercode,btype.fullname fullname,area.Fullname Area ,btype.comment comment from btype left join  area on area.rec=btype.Area where 1=1 and btype.deleted='0' and btype.parid= '" + SqlValue(parid) + "'  and btype.sonnum!='0' ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    // Here btype.Area holds an AreaType.typeid, so the area name is looked up
                    // through it, while the raw value of that same column is returned as tel.
                    strsql = "select btype.typeid TypeID_,btype.TelAndAddress Address,btype.parid,btype.area tel, btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,AreaType.Fullname Area ,btype.comment comment from btype left join  AreaType on AreaType.typeid=btype.Area  where 1=1 and btype.deleted='0' and btype.parid= '" + SqlValue(parid) + "'  and btype.sonnum!='0' ";
                    break;

                default:
                    break;
            }
            //判断此编号的客户是否存在
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            // Columns differ by group. Person appears only in the ERP branches, and address, tel
            // and area come from different sources, so code reading this table has to use the
            // column names its edition produces.
            return dt;

        }
        /// <summary>
        /// 获取该分类下的选框
        /// </summary>
        /// <param name="editionname">版本</param>
        /// <param name="parid">分类ID</param>
        /// <returns></returns>
        public DataTable GetCustomer(string editionname,string parid)
        {
            
            // Returns all children of parid, groups and leaves alike, with the same columns and
            // joins as GetCustomernotsonnum; only the sonnum filter is absent. A parid with no
            // children, or an unknown one, gives an empty table.
            string strsql = "";
            switch ( editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    // These editions still drop stopped rows through isStop=0 as well as deleted
                    // ones.
                    strsql= "   select btypeid TypeID_,btype.parid,bsonnum sonnum,busercode usercode,bfullname fullname,TelAndAddress address,area Tel,rfullname area,bcomment comment from btype left join AreaType on AreaType.rtypeid=btype.AreaTypeID  where 1=1 and btype.deleted='0' and  btype.isStop=0  and btype.parid= '" + SqlValue(parid) + "' ";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    // ERP editions filter out deleted rows only.
                    strsql = "   select btype.typeid TypeID_,btype.TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.Person ,btype.usercode usercode,btype.fullname fullname,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId where 1=1 and btype.deleted='0' and btype.parid= '" + SqlValue(parid) + "' ";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // Identical to the ERP text above; the two case lists stay separate.
                    strsql = "   select btype.typeid TypeID_,btype.TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.Person ,btype.usercode usercode,btype.fullname fullname,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId where 1=1 and btype.deleted='0' and btype.parid= '" + SqlValue(parid) + "' ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    // The area name comes from the area table matched on rec, the key btype.Area
                    // holds in these editions.
                    strsql = "  select btype.typeid TypeID_,btype.Address,btype.parid,btype.sonnum sonnum,Tel,btype.usercode usercode,btype.fullname fullname,area.Fullname Area ,btype.comment comment from btype left join  area on area.rec=btype.Area where 1=1 and btype.deleted='0' and btype.parid= '" + SqlValue(parid) + "' ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    // The join runs on AreaType.typeid=btype.Area, and btype.area itself is
                    // returned as tel.
                    strsql = "select btype.typeid TypeID_,btype.TelAndAddress Address,btype.parid,btype.area tel, btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,AreaType.Fullname Area ,btype.comment comment from btype left join  AreaType on AreaType.typeid=btype.Area  where 1=1 and btype.deleted='0' and btype.parid= '" + SqlValue(parid) + "' ";
                    break;

                default:
                    break;
            }
            // None of these queries has ORDER BY, so the rows come back in whatever order the
            // server produces.
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];

            return dt;
        }
        /// <summary>
        /// 判断是否含有子客户
        /// </summary>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public bool IfHaveZi(string editionname,string typeid)
        {
            // Reads the sonnum of one btype row and reduces it to a flag: true means the row has a
            // non-zero sonnum, that is, customers under it. Deleted rows are not excluded, so a
            // deleted group still reports true.
            string sql = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // bsonnum is aliased to sonnum so the check below can read column 0 whatever
                    // the edition.
                    sql = " select bsonnum sonnum  from btype where btypeid='" + SqlValue(typeid) + "'  ";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":

                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":

                    // The two ERP lists that other methods keep apart share one case list here,
                    // because their query is the same.
                    sql = " select sonnum sonnum from btype where typeid='" + SqlValue(typeid) + "'  ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    // Same query as the ERP branch; these editions also name the columns typeid
                    // and sonnum.
                    sql = " select sonnum sonnum from btype where typeid='" + SqlValue(typeid) + "'  ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    sql = " select sonnum sonnum from btype where typeid='" + SqlValue(typeid) + "'  ";
                    break;

                default:
                    break;
            }
            // Starts false so that an id with no matching row reports no children.
            bool flag = false;

            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            // No row means the id is unknown to btype, and the flag stays false.
            if (dt.Rows.Count > 0)
            {
                // The value is compared as text, so a sonnum of 0 stored as a number or as the
                // string "0" both give false, and any other text, such as "3", gives true. A NULL
                // sonnum arrives as DBNull, whose ToString is an empty string, so it also gives
                // true. Only the first row is read if an id repeats.
                if (dt.Rows[0][0].ToString() == "0")
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            return flag;
        }
        /// <summary>
        /// 获取线路信息
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="parid"></param>
        /// <returns></returns>
        public DataTable GetdiCustomerBYsONYM(string editionname, string parid)
        {
            // Returns one leaf customer (sonnum '0') with its customer type and stored
            // coordinates. An id that belongs to a group returns no rows, and deleted rows are not
            // filtered. All joins are left joins, so a missing area, type or coordinate gives
            // nulls. A customer linked to several types in Belrator_CustomerUnionType comes back
            // once per link.
            string strsql = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // In these editions, Address is taken from c.Area and Tel from
                    // c.TelAndAddress; the coordinates come from Belrator_Latitude matched on
                    // btypeid.
                    strsql = " select c.btypeid  btypeid,c.bfullname bfullname,typee.fullname typefullname,c.Area  Address,c.TelAndAddress Tel,AreaType.rfullname area,Person,la.Latitude,la.Longitude  from btype c left join AreaType on AreaType.rtypeid=c.AreaTypeID left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.btypeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on c.btypeid=la.btypeid   where c.btypeid='" + SqlValue(parid) + "' and c.bsonnum='0'  ";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":

                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    // ERP editions build Tel as LinkTel1, three spaces and Tel1 joined with +. In
                    // SQL Server a NULL on either side of string + makes the whole Tel NULL under
                    // the default concatenation setting. Person comes from LinkMan1 and the area
                    // name from AreaType.name.
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.TelAndAddress Address,AreaType.name area,c.LinkMan1 Person,c.LinkTel1+'   '+c.Tel1  Tel,la.Latitude,la.Longitude  from btype c left join AreaType on  c.AreaTypeID=AreaType.typeId left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID  left join Belrator_Latitude la on c.typeid=la.btypeid where c.typeid='" + SqlValue(parid) + "' and c.sonnum='0'  ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    // These editions return Address, tel and Person as stored, and the area name
                    // from the area table matched on rec.
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.Address Address,area.Fullname area,c.tel,c.Person,la.Latitude,la.Longitude  from btype c left join  area on area.rec=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID  left join Belrator_Latitude la on c.typeid=la.btypeid where c.typeid='" + SqlValue(parid) + "' and c.sonnum='0'  ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    // These editions take Address from TelAndAddress, tel from c.area, and the
                    // area name from AreaType matched on c.Area.
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.TelAndAddress Address,c.Person,c.area tel,AreaType.FullName area,la.Latitude,la.Longitude from btype c left join  AreaType on AreaType.typeid=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on c.typeid=la.btypeid  where c.typeid='" + SqlValue(parid) + "' and c.sonnum='0'  ";
                    break;

                default:
                    break;
            }
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            // The column names match those of GetdiCustomerbyparidnot, which runs the same joins
            // over all children of a parent rather than over one leaf id.
            return dt;
        }
        /// <summary>
        /// 按照搜索条件进入客户维护界面就搜索选框
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="custypeid"></param>
        /// <param name="typeid"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public DataTable GetdiCustomerByid(string editionname,string custypeid, string typeid, string area)
        {
            // Filters are collected as " and ..." fragments in where and appended after the fixed
            // conditions, so any of the three can be left blank. With all three blank, every leaf
            // row that the branch's fixed conditions allow comes back. Each argument is trimmed
            // before use. Calling ToString on a null argument throws NullReferenceException, so
            // callers pass "" to skip a filter.
            string where = "";
            string strsql = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // custypeid narrows the result to one customer id, typeid to one customer type
                    // from Belrator_CustomerSetType, and area to one area key of this edition.
                    if (custypeid.ToString().Trim() != "")
                    {
                        where = where + " and  c.btypeid='" + SqlValue(custypeid.ToString().Trim()) + "' ";
                    }
                    if (typeid.ToString().Trim() != "")
                    {
                        where = where + " and typee.TypeId_='" + SqlValue(typeid.ToString().Trim()) + "' ";
                    }
                    if (area.ToString().Trim() != "")
                    {
                        where = where + " and AreaType.rtypeid='" + SqlValue(area.ToString().Trim()) + "' ";
                    }
                    // A filter on typee.TypeId_ in WHERE also drops customers with no type link,
                    // because their left-joined typee columns are NULL. For example, typeid "T1"
                    // keeps only rows joined to T1, and a customer linked to both T1 and T2 then
                    // shows once instead of twice.
                    strsql = " select la.Longitude,la.Latitude, c.btypeid  btypeid,c.bfullname bfullname,typee.fullname typefullname,c.Area  Address,c.TelAndAddress Tel,AreaType.rfullname area,Person  from btype c left join AreaType on AreaType.rtypeid=c.AreaTypeID left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.btypeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on la.Btypeid=c.btypeid    where  c.bsonnum='0' and c.deleted=0 and c.isstop=0   " + where;
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":

                    // ERP branches match custypeid against c.typeid and area against
                    // AreaType.typeId, the key that btype.AreaTypeID points at.
                    if (custypeid.ToString().Trim() != "")
                    {
                        where = where + " and c.typeid='" + SqlValue(custypeid.ToString().Trim()) + "' ";
                    }
                    if (typeid.ToString().Trim() != "")
                    {
                        where = where + " and typee.TypeId_='" + SqlValue(typeid.ToString().Trim()) + "' ";
                    }
                    if (area.ToString().Trim() != "")
                    {
                        where = where + " and AreaType.typeId='" + SqlValue(area.ToString().Trim()) + "' ";
                    }
                    // Unlike the first branch, this one keeps deleted and stopped rows; the only
                    // fixed condition is sonnum='0'. Tel here is LinkTel1 alone, not joined with
                    // Tel1 as in GetdiCustomer, and Person is LinkMan1.
                    strsql = " select la.Longitude,la.Latitude, c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.TelAndAddress Address,AreaType.name area,c.LinkMan1  Person,c.LinkTel1 Tel  from btype c left join AreaType on  c.AreaTypeID=AreaType.typeId left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on la.Btypeid=c.typeid   where c.sonnum='0'    " + where;
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":

                    // Same filters and query as the ERP group above, in its own case list.
                    if (custypeid.ToString().Trim() != "")
                    {
                        where = where + " and c.typeid='" + SqlValue(custypeid.ToString().Trim()) + "' ";
                    }
                    if (typeid.ToString().Trim() != "")
                    {
                        where = where + " and typee.TypeId_='" + SqlValue(typeid.ToString().Trim()) + "' ";
                    }
                    if (area.ToString().Trim() != "")
                    {
                        where = where + " and AreaType.typeId='" + SqlValue(area.ToString().Trim()) + "' ";
                    }
                    strsql = " select la.Longitude,la.Latitude, c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.TelAndAddress Address,AreaType.name area,c.LinkMan1  Person,c.LinkTel1 Tel  from btype c left join AreaType on  c.AreaTypeID=AreaType.typeId left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on la.Btypeid=c.typeid   where c.sonnum='0'    " + where;
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    // In these editions the area filter compares area.rec, the key stored in
                    // btype.Area.
                    if (custypeid.ToString().Trim() != "")
                    {
                        where = where + " and c.typeid='" + SqlValue(custypeid.ToString().Trim()) + "' ";
                    }
                    if (typeid.ToString().Trim() != "")
                    {
                        where = where + " and typee.TypeId_='" + SqlValue(typeid.ToString().Trim()) + "' ";
                    }
                    if (area.ToString().Trim() != "")
                    {
                        where = where + " and area.rec='" + SqlValue(area.ToString().Trim()) + "' ";
                    }
                    // Address, tel and Person are returned as stored, and the area name comes
                    // through area.rec.
                    strsql = " select la.Longitude,la.Latitude, c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.Address,area.Fullname area,c.tel,c.Person  from btype c left join  area on area.rec=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on la.Btypeid=c.typeid    where   c.sonnum='0'   " + where;
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    if (custypeid.ToString().Trim() != "")
                    {
                        where = where + " and c.typeid='" + SqlValue(custypeid.ToString().Trim()) + "' ";
                    }
                    if (typeid.ToString().Trim() != "")
                    {
                        where = where + " and typee.TypeId_='" + SqlValue(typeid.ToString().Trim()) + "' ";
                    }
                    // The area filter uses AreaType.typeid, the same key the join reads from
                    // c.Area.
                    if (area.ToString().Trim() != "")
                    {
                        where = where + " and AreaType.typeid='" + SqlValue(area.ToString().Trim()) + "' ";
                    }
                    // The raw c.area value is also returned as tel, next to the AreaType name
                    // under area.
                    strsql = " select la.Longitude,la.Latitude, c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.TelAndAddress Address,c.Person,c.area tel,AreaType.FullName area  from btype c left join  AreaType on AreaType.typeid=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID  left join Belrator_Latitude la on la.Btypeid=c.typeid   where  c.sonnum='0'  " + where;
                    break;

                default:
                    break;
            }

            // The table is returned as produced, so duplicates from several type links remain
            // unless a filter narrows them.
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }
        /// <summary>
        /// Returns the leaf customers a tree node stands for, with their type, coordinates and
        /// image1. contion is matched as a parent id and also as a customer id. An id with no
        /// children and no leaf row of its own gives an empty table.
        /// </summary>
        public DataTable GetdiCustomer(string editionname,string contion)
        {
            string strsql = "";
            DataTable dt;
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // Each occurrence of the text typeid inside contion becomes btypeid before the
                    // value is quoted. String.Replace matches case-sensitively, so an id value
                    // without that text goes through unchanged.
                    contion = contion.Replace("typeid", "btypeid");
                    // AND binds tighter than OR, so the bracket matches every child of contion of
                    // any kind, or contion itself only when its bsonnum is '0'. The deleted and
                    // stopped filters outside the bracket apply to both. image1 comes from
                    // Belrator_UpdateCustomer by left join, so a customer with several rows there
                    // appears once per row.
                    strsql = " select c.btypeid  btypeid,c.bfullname bfullname,typee.fullname typefullname,c.Area  Address,c.TelAndAddress Tel,AreaType.rfullname area,c.Person,la.Latitude,la.Longitude,Belrator_UpdateCustomer.image1  from btype c left join AreaType on AreaType.rtypeid=c.AreaTypeID left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.btypeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on c.btypeid=la.btypeid  left join  Belrator_UpdateCustomer on  Belrator_UpdateCustomer.btypeid=c.btypeid  where  (c.parid= '" + SqlValue(contion) + "'or  c.btypeid='" + SqlValue(contion) + "'and c.bsonnum='0')  and c.deleted='0' and c.isstop='0'    ";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":

                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":

                    // ERP rows are filtered on deleted only. QPTopV40 is absent from this list and
                    // handled by its own case below.
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.TelAndAddress Address,AreaType.name area,c.LinkMan1 Person,c.LinkTel1+'   '+c.Tel1  Tel,la.Latitude,la.Longitude,Belrator_UpdateCustomer.image1   from btype c left join AreaType on  c.AreaTypeID=AreaType.typeId left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID  left join Belrator_Latitude la on c.typeid=la.btypeid left join  Belrator_UpdateCustomer on  Belrator_UpdateCustomer.btypeid=c.typeid where  (c.parid= '" + SqlValue(contion) + "'or  c.typeid='" + SqlValue(contion) + "'and c.sonnum='0')   and c.deleted='0'  ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    // The same bracket is applied here on typeid and sonnum, with the area name
                    // taken from the area table on rec and tel and Person read as stored.
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.Address Address,area.Fullname area,c.tel,c.Person,la.Latitude,la.Longitude,Belrator_UpdateCustomer.image1  from btype c left join  area on area.rec=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID  left join Belrator_Latitude la on c.typeid=la.btypeid left join  Belrator_UpdateCustomer on  Belrator_UpdateCustomer.btypeid=c.typeid where  (c.parid= '" + SqlValue(contion) + "'or  c.typeid='" + SqlValue(contion) + "'and c.sonnum='0')    and c.deleted='0' ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    // These editions take Address from TelAndAddress, tel from c.area and the area
                    // name from AreaType on c.Area.
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.TelAndAddress Address,c.Person,c.area tel,AreaType.FullName area,la.Latitude,la.Longitude,Belrator_UpdateCustomer.image1 from btype c left join  AreaType on AreaType.typeid=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on c.typeid=la.btypeid left join  Belrator_UpdateCustomer on  Belrator_UpdateCustomer.btypeid=c.typeid  where  (c.parid= '" + SqlValue(contion) + "'or  c.typeid='" + SqlValue(contion) + "' and c.sonnum='0' )  and c.deleted='0' ";
                    break;
                // Same query as the ERP branch except for the final order by c.usercode, so
                // QPTopV40 callers get rows sorted by user code; the other branches have no ORDER
                // BY.
                case "QPTopV40":
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.TelAndAddress Address,AreaType.name area,c.LinkMan1 Person,c.LinkTel1+'   '+c.Tel1  Tel,la.Latitude,la.Longitude,Belrator_UpdateCustomer.image1   from btype c left join AreaType on  c.AreaTypeID=AreaType.typeId left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID  left join Belrator_Latitude la on c.typeid=la.btypeid left join  Belrator_UpdateCustomer on  Belrator_UpdateCustomer.btypeid=c.typeid where (c.parid= '" + SqlValue(contion) + "'or  c.typeid='" + SqlValue(contion) + "' and c.sonnum='0')  and c.deleted='0' order by c.usercode ";
                    break;

                default:
                    break;
            }
               // The first result set is returned as produced, including one row per image row or
               // type link.
               dt = DbHelperSQL.Query(strsql).Tables[0];

            return dt;
        }
        /// <summary>
        /// 获取该分类下的选框
        /// </summary>
        /// <param name="editionname">版本</param>
        /// <param name="parid">分类ID</param>
        /// <returns></returns>
        public DataTable GetdiCustomerbyparidnot(string editionname, string parid)
        {
            // Returns each direct child of parid, groups and leaves, deleted or not, with its
            // customer type and coordinates. No branch filters on isstop, deleted or sonnum, so
            // callers that want only live leaves have to filter the rows themselves.
            string strsql = "";
            switch ( editionname)
             {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // As in GetdiCustomerBYsONYM for these editions, Address is read from c.Area
                    // and Tel from c.TelAndAddress.
                    strsql = " select c.btypeid  btypeid,c.bfullname bfullname,typee.fullname typefullname,c.Area  Address,c.TelAndAddress Tel,AreaType.rfullname area,Person,la.Latitude,la.Longitude  from btype c left join AreaType on AreaType.rtypeid=c.AreaTypeID left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.btypeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on c.btypeid=la.btypeid   where c.parid='" + SqlValue(parid) + "'  ";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":

                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    // Tel is LinkTel1, three spaces and Tel1, and becomes NULL when either part is
                    // NULL.
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.TelAndAddress Address,AreaType.name area,c.LinkMan1 Person,c.LinkTel1+'   '+c.Tel1  Tel,la.Latitude,la.Longitude  from btype c left join AreaType on  c.AreaTypeID=AreaType.typeId left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID  left join Belrator_Latitude la on c.typeid=la.btypeid where c.parid='" + SqlValue(parid) + "'   ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    // Address, tel and Person are read as stored, with the area name from the area
                    // table on rec.
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.Address Address,area.Fullname area,c.tel,c.Person,la.Latitude,la.Longitude  from btype c left join  area on area.rec=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID  left join Belrator_Latitude la on c.typeid=la.btypeid where c.parid='" + SqlValue(parid) + "'  ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    // Address comes from TelAndAddress, tel from c.area, and the area name from
                    // AreaType on c.Area.
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,typee.fullname typefullname,c.TelAndAddress Address,c.Person,c.area tel,AreaType.FullName area,la.Latitude,la.Longitude from btype c left join  AreaType on AreaType.typeid=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on c.typeid=la.btypeid  where c.parid='" + SqlValue(parid) + "'  ";
                    break;

                default:
                    break;
            }
            // A customer with several type links comes back once per link, because of the left
            // join to Belrator_CustomerUnionType.
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取该分类下的选框
        /// </summary>
        /// <param name="editionname">版本</param>
        /// <param name="parid">分类ID</param>
        /// <returns></returns>
        public DataTable GetCustomers(string editionname, string parid)
        {
            // Keeps a child of parid when it is a group, or a leaf whose soncount is '0'. Leaves
            // with any other soncount are dropped. For example, a leaf with sonnum '0' and
            // soncount '2' is left out, while a group with sonnum '5' stays. Deleted rows are
            // excluded in every branch.
            string strsql = "";
            switch (editionname )
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // The group test reads bsonnum, while soncount and parid are used without a
                    // prefix in these editions.
                    strsql = " select btypeid TypeID_,parid,bsonnum sonnum,busercode usercode,bfullname fullname from btype   where 1=1 and  parid='" + SqlValue(parid) + "' and (bsonnum!='0'  OR (bsonnum ='0' AND  soncount='0')) and btype.deleted='0' ";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    // ERP editions return only id, parent, sonnum, user code and name; no address
                    // or area.
                    strsql = "select btype.typeid TypeID_, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname  from btype   where 1=1   and  parid='" + SqlValue(parid) + "' and (sonnum!='0'  OR (sonnum ='0' AND  soncount='0'))  and btype.deleted='0' ";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    strsql = "select btype.typeid TypeID_,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname  from btype    where 1=1  and  parid='" + SqlValue(parid) + "' and (sonnum!='0'  OR (sonnum ='0' AND  soncount='0'))  and btype.deleted='0'  ";
                    break;
                case "ERPV3IITop815":
                case "ERPA8Top82":
                    // These two editions return address and no usercode column, so a caller
                    // reading usercode has to handle its absence for them.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum, btype.fullname fullname   from btype     where 1=1  and btype.deleted='0' and  parid='" + SqlValue(parid) + "' and (sonnum!='0'  OR (sonnum ='0' AND  soncount='0'))  ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    strsql = "select btype.typeid TypeID_,Address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname  from btype     where 1=1  and  parid='" + SqlValue(parid) + "' and (sonnum!='0'  OR (sonnum ='0' AND  soncount='0'))  and btype.deleted='0'   ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                    // No area table is joined here, so the Area column carries btype.FullName, the
                    // same value as fullname. The repeated deleted condition does not change the
                    // result.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,btype.FullName Area ,btype.comment comment from btype    where 1=1 and btype.deleted='0' and  btype.parid='" + SqlValue(parid) + "' and (sonnum!='0'  OR (sonnum ='0' AND  soncount='0'))  and btype.deleted='0'   ";
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    // These editions join AreaType on btype.Area for the Area name and take
                    // Address directly from btype.
                    strsql = "select btype.typeid TypeID_,Address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,AreaType.Fullname Area ,btype.comment comment from btype left join  AreaType on AreaType.typeid=btype.Area  where 1=1 and btype.deleted='0' and  btype.parid='" + SqlValue(parid) + "' and (sonnum!='0'  OR (sonnum ='0' AND  soncount='0'))  and btype.deleted='0'   ";
                    break;

                default:
                    break;
            }
            // The rows come back unsorted, since no branch has ORDER BY.
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取各种网点
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="lode"></param>
        /// <returns></returns>
        public DataTable GetCustomersd(string editionname, string lode)
        {
            // Lists the customers on route lode with their names and user codes from btype. The
            // left join keeps route entries whose id has no btype row, with FullName and UserCode
            // as NULL. Deleted customers are not filtered. The sort column is not selected and
            // there is no ORDER BY, so the rows come in whatever order the server returns.
            string strsql = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // The join uses btype.btypeId, and bFullName and bUserCode are returned under
                    // the plain names.
                    strsql = " select lode.Lodeid, lode.Btypeid TypeID_,bFullName FullName,bUserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.btypeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' ";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":

                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    // ERP editions join on btype.typeId, the id the route table stores as Btypeid.
                    strsql = " select lode.Lodeid,  lode.Btypeid TypeID_,FullName FullName,UserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.typeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' ";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // This branch and the ones below run the same text as the ERP branch, each in
                    // its own case list.
                    strsql = " select lode.Lodeid, lode.Btypeid TypeID_,FullName FullName,UserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.typeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' ";
                    break;
                case "ERPV3IITop815":
                case "ERPA8Top82":
                    strsql = " select lode.Lodeid, lode.Btypeid TypeID_,FullName FullName,UserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.typeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    strsql = " select lode.Lodeid, lode.Btypeid TypeID_,FullName FullName,UserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.typeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    strsql = " select lode.Lodeid, lode.Btypeid TypeID_,FullName FullName,UserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.typeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' ";
                    break;

                default:
                    break;
            }
            // An unknown or empty lode gives an empty table.
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取各种网点
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="lode"></param>
        /// <returns></returns>
        public DataTable GetCustomersdByloginid(string editionname, string lode,string billid)
        {
            // Same route listing as GetCustomersd without the Lodeid column, minus the customers
            // already listed under plan billid in Belrator_EmBaiCusPlan_list. This leaves the
            // route customers still missing from that plan.
            string strsql = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // Under SQL NOT IN rules, a NULL Customerid in the subquery makes the test
                    // unknown for every row, and the result is then empty. An unknown billid gives
                    // an empty subquery, so the whole route comes back.
                    strsql = " select lode.Btypeid TypeID_,bFullName FullName,bUserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.btypeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' and  lode.Btypeid not in (select Customerid from Belrator_EmBaiCusPlan_list where BillId='"+SqlValue(billid)+"') ";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    // ERP editions join on btype.typeId; the exclusion subquery is the same in
                    // every branch.
                    strsql = " select lode.Btypeid TypeID_,FullName FullName,UserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.typeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' and  lode.Btypeid not in (select Customerid from Belrator_EmBaiCusPlan_list where BillId='" + SqlValue(billid) + "') ";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    strsql = " select lode.Btypeid TypeID_,FullName FullName,UserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.typeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' and  lode.Btypeid not in (select Customerid from Belrator_EmBaiCusPlan_list where BillId='" + SqlValue(billid) + "') ";
                    break;
                case "ERPV3IITop815":
                case "ERPA8Top82":
                    strsql = " select lode.Btypeid TypeID_,FullName FullName,UserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.typeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' and  lode.Btypeid not in (select Customerid from Belrator_EmBaiCusPlan_list where BillId='" + SqlValue(billid) + "') ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    strsql = " select lode.Btypeid TypeID_,FullName FullName,UserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.typeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' and  lode.Btypeid not in (select Customerid from Belrator_EmBaiCusPlan_list where BillId='" + SqlValue(billid) + "') ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    strsql = " select lode.Btypeid TypeID_,FullName FullName,UserCode UserCode from Belrator_BtypeCusLode lode LEFT JOIN btype on btype.typeId=lode.Btypeid where lodeid='" + SqlValue(lode) + "' and  lode.Btypeid not in (select Customerid from Belrator_EmBaiCusPlan_list where BillId='" + SqlValue(billid) + "') ";
                    break;

                default:
                    break;
            }
            // As in GetCustomersd, rows are unsorted and deleted customers are not filtered.
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获跟踪客户
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="typetext"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable GetMOHUAreaSelect(string editionname, string typetext, string type)
        {
            // Searches btype by part of a user code when type is "4", or part of a name when type
            // is "5", and keeps leaves only in those two cases. Any other type leaves where empty,
            // so every non-deleted row, groups included, is returned. The search is not limited to
            // any parent.
            DataTable dt = new DataTable();
            string strsql = "";
            string strsql1 = "";
            switch ( editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // C# scopes where to the whole switch block, so the later sections reuse it
                    // without declaring it again. Each of them assigns "" first, because this
                    // initializer runs only on this path.
                    string where = "";
                    // Example: type "4" with typetext "12" adds usercode like '%12%' and
                    // sonnum='0', which matches codes such as 120 or A12. Since SqlValue leaves %
                    // and _ alone, those characters in typetext act as wildcards. An empty
                    // typetext gives '%%', which matches every non-null code.
                    if (type == "4")
                    {
                        where = " and  busercode like '%" + SqlValue(typetext) + "%'  and bsonnum='0' ";
                    }
                    else if (type == "5")
                    {
                        where = " and  bfullname like '%" + SqlValue(typetext) + "%' and bsonnum='0' ";
                    }
                    // These editions sort by ROWINDEX and return the Area column as address.
                    strsql = strsql + " select btypeid TypeID_,parid,bsonnum sonnum,busercode usercode,bfullname fullname,Area address,bcomment comment from btype  where 1=1 and deleted='0' " + where + " order by ROWINDEX";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":

                case "ERPV1V10":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    where = "";
                    // For ERP editions the same two search modes apply to the unprefixed usercode,
                    // fullname and sonnum columns.
                    if (type == "4")
                    {
                        where = " and  usercode like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    else if (type == "5")
                    {
                        where = " and  fullname like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    // ERP editions sort by bid and return TelAndAddress as address along with the
                    // raw Area.
                    strsql = "select typeid TypeID_,TelAndAddress address, parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1 and deleted='0' " + where + " order by bid";
                    break;
                // QPTopV40 has its own case so that it can sort by usercode instead of bid.
                case "QPTopV40":
                    where = "";
                    if (type == "4")
                    {
                        where = " and  usercode like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    else if (type == "5")
                    {
                        where = " and  fullname like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    strsql = "select typeid TypeID_,TelAndAddress address, parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1 and deleted='0' " + where + " order by usercode";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    where = "";
                    if (type == "4")
                    {
                        where = " and  usercode like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    else if (type == "5")
                    {
                        where = " and  fullname like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    strsql = "select typeid TypeID_,TelAndAddress address,parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1 and deleted='0' " + where + " order by bid ";
                    break;
                case "ERPV3IITop815":
                case "ERPA8Top82":
                    where = "";
                    if (type == "4")
                    {
                        where = " and  usercode like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    else if (type == "5")
                    {
                        where = " and  fullname like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    // These two editions have no ORDER BY, so matches come back unsorted.
                    strsql = "select typeid TypeID_,parid,TelAndAddress address,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1  and deleted='0' " + where;
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    where = "";
                    if (type == "4")
                    {
                        where = " and  usercode like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    else if (type == "5")
                    {
                        where = " and  fullname like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    // These editions return Address as stored and sort by RowIndex.
                    strsql= "select typeid TypeID_,Address,parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1 and deleted='0' " + where + "  order by RowIndex ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    where = "";
                    if (type == "4")
                    {
                        where = " and  usercode like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    else if (type == "5")
                    {
                        where = " and  fullname like '%" + SqlValue(typetext) + "%' and sonnum='0' ";
                    }
                    // No ORDER BY in this branch either.
                    strsql = "select typeid TypeID_,TelAndAddress address,parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1 and deleted='0'  " + where;
                    break;

                default:
                    break;
            }

            // sql_table is given the query text and the empty table created at the top, and its
            // result goes straight back to the caller.
            return DbHelperSQL.sql_table(strsql, dt);
        }

        /// <summary>
        /// 查询此客户是否已经存在于客户流转表
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="strWhere"></param>
        /// <param name="loginid"></param>
        /// <returns></returns>
        public bool GetOneAreaSelectByLode(string editionname, string strWhere, string loginid,string BtypeLode)
        {
            DataTable dt = new DataTable();
            string strsql = "";
            string strsql1 = "";
            // isnull turns the NULL max of an empty route into '0', so the first customer on a new
            // route gets sort 1.
            string SQLsql = "  select isnull(max(sort),'0') sort from Belrator_BtypeCusLode where Lodeid='" + SqlValue(BtypeLode) + "'";
            DataTable dtt = DbHelperSQL.Query(SQLsql).Tables[0];
            // int.Parse needs the max sort to come back as the text of a whole number.
            int PAIXU = int.Parse(dtt.Rows[0][0].ToString());
            // The count is taken for this customer on this route only; the same customer may sit
            // on other routes.
            string SQL = " select count(*) countt from  Belrator_BtypeCusLode where Btypeid='" + SqlValue(strWhere) + "' and  Lodeid='" + SqlValue(BtypeLode) + "'  ";
            DataTable dt1 = DbHelperSQL.Query(SQL).Tables[0];
            // count(*) returns one row even when nothing matches, so this branch is taken and the
            // count below makes the decision.
            if (dt1.Rows.Count > 0)
            {
                // A count above zero means the customer is already on the route, so no INSERT text
                // is built and strsql keeps its initial value.
                if (int.Parse(dt1.Rows[0][0].ToString()) > 0)
                {

                }
                else
                {
                    // Example: a route with sorts 1, 2 and 5 gives max 5, so the new customer goes
                    // in with sort 6, after every existing entry.
                    PAIXU++;
                    // loginid is stored as given. xiwamaxtime takes the local clock of the machine
                    // running this code, in yyyy-MM-dd HH:mm:ss form.
                    strsql = "  INSERT INTO Belrator_BtypeCusLode(sort,Btypeid,Lodeid,loginid,xiwamaxtime) values('" + PAIXU + "','" + SqlValue(strWhere) + "','" + SqlValue(BtypeLode) + "','" + SqlValue(loginid) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')   ";
                }
            }
            else
            {
                // This path runs only if the count query returns no row at all; it builds the same
                // insert.
                PAIXU++;
                strsql = "  INSERT INTO Belrator_BtypeCusLode(sort,Btypeid,Lodeid,loginid,xiwamaxtime) values('" + PAIXU + "','" + SqlValue(strWhere) + "','" + SqlValue(BtypeLode) + "','" + SqlValue(loginid) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')   ";
            }
                
           
            // flag is true when ExecuteSql reports more than zero affected rows.
            bool flag= (DbHelperSQL.ExecuteSql(strsql) > 0 ? true : false);
            return flag;
        }
        /// <summary>
        /// 更改顺序
        /// </summary>
        /// <param name="oldbtypeid"></param>
        /// <param name="newbtypeid"></param>
        /// <param name="lodeid"></param>
        /// <returns></returns>
        public bool UpdateSort(string oldbtypeid,string newbtypeid,string lodeid)
        {
            // Runs two updates in one batch: oldbtypeid moves one place later and newbtypeid one
            // place earlier on route lodeid. Example: old at 3 and new at 4 become old 4 and new
            // 3, a swap. The result is a swap only when new sits exactly one after old; otherwise
            // each entry just shifts by one. An id not on the route leaves its half without
            // effect.
            string strsql = "  update  Belrator_BtypeCusLode set sort=sort+1  where  Btypeid='" + SqlValue(oldbtypeid) + "' and  Lodeid='" + SqlValue(lodeid) + "';update  Belrator_BtypeCusLode set sort=sort-1  where  Btypeid='" + SqlValue(newbtypeid) + "' and  Lodeid='" + SqlValue(lodeid) + "';  ";
            // flag reflects the count ExecuteSql returns for the two-statement batch.
            bool flag = (DbHelperSQL.ExecuteSql(strsql) > 0 ? true : false);
            return flag;
        }
        /// <summary>
        /// 更改顺序
        /// </summary>
        /// <param name="oldbtypeid"></param>
        /// <param name="newbtypeid"></param>
        /// <param name="lodeid"></param>
        /// <returns></returns>
        public bool UpdateDoenSort(string oldbtypeid, string newbtypeid, string lodeid)
        {
            // The mirror of UpdateSort: old moves one place earlier and new one place later.
            // Example: old 4 and new 3 become old 3 and new 4, which swaps them when new sits
            // directly before old.
            string strsql = "  update  Belrator_BtypeCusLode set sort=sort-1  where  Btypeid='" + SqlValue(oldbtypeid) + "' and  Lodeid='" + SqlValue(lodeid) + "';update  Belrator_BtypeCusLode set sort=sort+1  where  Btypeid='" + SqlValue(newbtypeid) + "' and  Lodeid='" + SqlValue(lodeid) + "';  ";
            bool flag = (DbHelperSQL.ExecuteSql(strsql) > 0 ? true : false);
            return flag;
        }
        /// <summary>
        /// 生成客户流转列表
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="strWhere"></param>
        /// <param name="loginid"></param>
        /// <returns></returns>
        public bool GetAreaSelectoneByLode(string editionname, string strWhere, string loginid, string BtypeLode)
        {
            // Adds each leaf customer whose id starts with strWhere to route BtypeLode, skipping
            // those already on it and numbering new entries after the route's current max sort. It
            // returns the result of the last INSERT that ran, and false when nothing was inserted.
            DataTable dt = new DataTable();
            string strsql = "";
            string strsql1 = "";
            switch ( editionname)
             {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // strsql1 is still empty at this point, so only the btypeid prefix and the
                    // leaf test apply. An empty strWhere gives like '%', which takes every
                    // non-deleted leaf.
                    strsql = strsql + " select btypeid TypeID_ from btype   where 1=1   " + strsql1 + " and btype.deleted='0'  and btypeid like '" + SqlValue(strWhere) + "%' and bsonnum='0' ";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    strsql = "";
                    // With a nonblank strWhere, ERP editions also require parid to start with
                    // strWhere, so a leaf qualifies only when both its own id and its parent id
                    // carry the prefix.
                    if (strWhere.ToString().Trim()!="")
                    {
                        strsql1 = " and btype.parid like'" + SqlValue(strWhere) + "%' and btype.sonnum='0' ";
                    }
                    
                    strsql = "select btype.typeid TypeID_ from btype   where 1=1  " + strsql1 + " and btype.deleted='0'  and typeid like '" + SqlValue(strWhere) + "%' and sonnum='0'  ";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // strsql1 is not set in this branch, so only the typeid prefix and the leaf
                    // test apply.
                    strsql = "select btype.typeid TypeID_ from btype    where 1=1  " + strsql1 + " and btype.deleted='0'  and typeid like '" + SqlValue(strWhere) + "%' and sonnum='0'   ";
                    break;
                case "ERPV3IITop815":
                case "ERPA8Top82":
                    // These two editions filter on the typeid prefix and leaf status alone.
                    strsql = "select btype.typeid TypeID_ from btype  where 1=1  and btype.deleted='0'  and typeid like '" + SqlValue(strWhere) + "%' and sonnum='0'  ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    // These editions use the same prefix and leaf test, with the deleted condition
                    // last.
                    strsql= "select btype.typeid TypeID_ from btype    where 1=1 and typeid like '" + SqlValue(strWhere) + "%' and sonnum='0' and btype.deleted='0'   ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                    // The two remaining groups below build the same prefix query in separate case
                    // lists.
                    strsql = "select btype.typeid TypeID_ from btype   where 1=1 and btype.deleted='0' and typeid like '" + SqlValue(strWhere) + "%' and sonnum='0'  ";
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    strsql = "select btype.typeid TypeID_ from btype   where 1=1 and btype.deleted='0' and typeid like '" + SqlValue(strWhere) + "%' and sonnum='0'  ";
                    break;

                default:
                    break;
            }
            bool flag = false;
            // The candidate ids are read first. The route's max sort is read once afterwards, so
            // numbering continues from it for the whole loop.
            dt = DbHelperSQL.Query(strsql).Tables[0];
            string ssss = "  select isnull(max(sort),'0') sort from Belrator_BtypeCusLode where Lodeid='" + SqlValue(BtypeLode) + "'  ";
            DataTable dttt = DbHelperSQL.Query(ssss).Tables[0];
            int PAIXU = int.Parse(dttt.Rows[0][0].ToString());
           // With no candidates the loop is skipped and flag stays false.
           if ( dt.Rows.Count>0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // PAIXU rises before the membership check, so a candidate already on the route
                    // still uses up a number. Example: max 3, candidate A already listed and
                    // candidate B new. A takes 4 and is skipped; B is inserted with 5.
                    PAIXU++;
                    // The id comes from column 0 of the candidate rows and is checked against this
                    // route only.
                    string SQL = " select count(*) countt from  Belrator_BtypeCusLode where Btypeid='" + dt.Rows[i][0].ToString() + "' and  Lodeid='" + SqlValue(BtypeLode) + "'  ";
                    DataTable dt1 = DbHelperSQL.Query(SQL).Tables[0];
                    if (dt1.Rows.Count>0)
                    {
                        // A count above zero means this candidate is already on the route, and
                        // nothing is inserted for it.
                        if (int.Parse(dt1.Rows[0][0].ToString())>0)
                        {
                            
                        }
                        else
                        {
                             strsql = " INSERT INTO Belrator_BtypeCusLode(Sort,Btypeid,Lodeid,loginid,xiwamaxtime) values('" + PAIXU + "','" + dt.Rows[i][0].ToString() + "','" + SqlValue(BtypeLode) + "','" + SqlValue(loginid) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')   ";
                             // Each insert overwrites flag, so the returned value reflects the
                             // last insert that ran. A run where every candidate was already on
                             // the route returns false.
                             flag = (DbHelperSQL.ExecuteSql(strsql) > 0 ? true : false);
                        }
                    }
                    else
                    {
                         strsql = " INSERT INTO Belrator_BtypeCusLode(Sort,Btypeid,Lodeid,loginid,xiwamaxtime) values('" + PAIXU + "','" + dt.Rows[i][0].ToString() + "','" + SqlValue(BtypeLode) + "','" + SqlValue(loginid) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')   ";
                         flag = (DbHelperSQL.ExecuteSql(strsql) > 0 ? true : false);
                    }
                }
              
            }


            // Earlier inserts stay in place even if a later one reports no rows; each runs as its
            // own statement.
            return flag;
        }
        /// <summary>
        /// 获取該分支的信息
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetAreaSelectone(string editionname, string strWhere)
        {
            // With a nonblank strWhere, returns the leaf rows whose parid starts with strWhere;
            // for example, "001" matches parid "001" and "00105". With a blank one the fragment
            // stays empty, and every non-deleted row, groups included, comes back. Each row
            // carries a constant empty PriceType column.
            DataTable dt = new DataTable();
            string strsql = "";
            string strsql1 = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    if (strWhere.ToString().Trim() != "")
                    {
                        // These editions apply no stopped filter here, only deleted.
                        strsql1 = " and btype.parid like'" + SqlValue(strWhere) + "%' and btype.bsonnum='0' ";
                    }
                    // HH rows are sorted by ROWINDEX, with Area returned as address and rfullname
                    // as area.
                    strsql = strsql + " select btypeid TypeID_,btype.parid,bsonnum sonnum,busercode usercode,bfullname fullname,Area address,rfullname area,bcomment comment ,'' PriceType from btype left join AreaType on AreaType.rtypeid=btype.AreaTypeID  where 1=1   " + strsql1 + " and btype.deleted='0' order by btype.ROWINDEX";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    strsql = "";
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid like'" + SqlValue(strWhere) + "%' and btype.sonnum='0' ";
                    }
                    // ERP rows include the raw Area column beside the AreaType name and are sorted
                    // by bid.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,Area ,btype.comment comment,AreaType.FullName area ,'' PriceType from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId   where 1=1  " + strsql1 + " and btype.deleted='0' order by btype.bid";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid like'" + SqlValue(strWhere) + "%' and btype.sonnum='0' ";
                    }
                    // This group drops the raw Area column but otherwise matches the ERP branch,
                    // sorted by bid.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname ,btype.comment comment,AreaType.FullName area ,'' PriceType from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId   where 1=1  " + strsql1 + " and btype.deleted='0' order by btype.bid ";
                    break;
                case "ERPV3IITop815":
                case "ERPA8Top82":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid like'" + SqlValue(strWhere) + "%' and btype.sonnum='0' ";
                    }
                    // These two editions append the prefix filter after the deleted test and have
                    // no ORDER BY.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname ,btype.comment comment,AreaType.FullName area ,'' PriceType from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId   where 1=1  and btype.deleted='0' " + strsql1;
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid like'" + SqlValue(strWhere) + "%' and btype.sonnum='0' ";
                    }
                    // The area name comes through area.rec, and rows are sorted by RowIndex.
                    strsql= "select btype.typeid TypeID_,Address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,area.Fullname Area ,btype.comment comment ,'' PriceType from btype left join  area on area.rec=btype.Area   where 1=1 " + strsql1 + " and btype.deleted='0'  order by btype.RowIndex ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid like'" + SqlValue(strWhere) + "%' and btype.sonnum='0' ";
                    }
                    // The join here uses AreaType.TypeID=Btype.AreaTypeID, a different key from
                    // the btype.Area join GetCustomer uses for these editions.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,AreaType.FullName Area ,btype.comment comment ,'' PriceType from btype left JOIN AreaType on AreaType.TypeID=Btype.AreaTypeID  where 1=1 and btype.deleted='0'  " + strsql1;
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid like'" + SqlValue(strWhere) + "%' and btype.sonnum='0' ";
                    }
                    // These editions join AreaType on btype.Area and return Address as stored; no
                    // ORDER BY.
                    strsql = "select btype.typeid TypeID_,Address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,AreaType.Fullname Area ,btype.comment comment ,'' PriceType from btype left join  AreaType on AreaType.typeid=btype.Area  where 1=1 and btype.deleted='0'  " + strsql1;
                    break;

                default:
                    break;
            }

            // The table returned by sql_table goes to the caller unchanged.
            return DbHelperSQL.sql_table(strsql, dt);
        }
        /// <summary>
        /// 获取該分支的信息
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetAreaSelect(string editionname, string strWhere)
        {
            // Matches parid exactly, so it returns the direct children of strWhere, groups and
            // leaves alike, unlike the prefix match of GetAreaSelectone. A blank strWhere drops
            // the filter, and every non-deleted row comes back.
            DataTable dt = new DataTable();
            string strsql = "";
            string strsql1 = "";
            switch (editionname)
            {
                case "HHPuJI916":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHPuJI120":
                case "HHIIOrTop120":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid='" + SqlValue(strWhere) + "'  ";
                    }
                    // These editions also exclude stopped rows and sort by ROWINDEX.
                    strsql = strsql + " select btypeid TypeID_,btype.parid,bsonnum sonnum,busercode usercode,bfullname fullname,Area address,rfullname area,bcomment comment from btype left join AreaType on AreaType.rtypeid=btype.AreaTypeID  where 1=1   " + strsql1 + " and btype.deleted='0' and btype.isstop='0'  order by btype.ROWINDEX";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid ='" + SqlValue(strWhere) + "'  ";
                    }
                    // ERP editions here sort by typeid rather than bid.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,Area ,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId   where 1=1  " + strsql1 + " and btype.deleted='0' order by btype.typeid";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid ='" + SqlValue(strWhere) + "'  ";
                    }
                    // This group sorts by typeid as well and leaves out the raw Area column.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname ,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId   where 1=1  " + strsql1 + " and btype.deleted='0' order by btype.typeid ";
                    break;
                case "ERPV3IITop815":
                case "ERPA8Top82":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid ='" + SqlValue(strWhere) + "'  ";
                    }
                    // No ORDER BY for these two editions.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname ,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId   where 1=1  and btype.deleted='0' " + strsql1;
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid ='" + SqlValue(strWhere) + "' ";
                    }
                    // The area name comes through area.rec, with RowIndex order.
                    strsql = "select btype.typeid TypeID_,Address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,area.Fullname Area ,btype.comment comment from btype left join  area on area.rec=btype.Area   where 1=1 " + strsql1 + " and btype.deleted='0'  order by btype.RowIndex ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid ='" + SqlValue(strWhere) + "'  ";
                    }
                    // The area name is found through btype.AreaTypeID; rows are unsorted.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,AreaType.FullName Area ,btype.comment comment from btype left JOIN AreaType on AreaType.TypeID=Btype.AreaTypeID  where 1=1 and btype.deleted='0'  " + strsql1;
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid ='" + SqlValue(strWhere) + "'  ";
                    }
                    // These editions join AreaType on btype.Area instead; rows are unsorted.
                    strsql = "select btype.typeid TypeID_,Address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,AreaType.Fullname Area ,btype.comment comment from btype left join  AreaType on AreaType.typeid=btype.Area  where 1=1 and btype.deleted='0'  " + strsql1;
                    break;
                case "QPTopV40":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.parid ='" + SqlValue(strWhere) + "'  ";
                    }
                    // QPTopV40 sits in its own last case so that it can sort by usercode; the
                    // query otherwise matches the first ERP branch.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,Area ,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId   where 1=1  " + strsql1 + " and btype.deleted='0' order by btype.usercode";
                    break;

                default:
                    break;
            }

            // The table returned by sql_table goes to the caller unchanged.
            return DbHelperSQL.sql_table(strsql, dt);
        }
        /// <summary>
        /// 获取客户地址
        /// </summary>
        /// <param name="editiontype"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetSelectAddress(string editiontype, string strWhere)
        {
            // Returns the leaf rows whose own id starts with strWhere, with address and area
            // columns. For example, "0001" matches leaves 0001 and 000105. A blank strWhere adds
            // no filter, so groups come back as well.
            DataTable dt = new DataTable();
            string strsql = "";
            string strsql1 = "";
            switch (editiontype)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHPuJI120":
                case "HHIIOrTop120":
                case "HHPuJI916":
                    if (strWhere.ToString().Trim() != "")
                    {
                        // The prefix test uses btypeid and bsonnum in these editions; deleted rows
                        // are excluded before it.
                        strsql1 = " and btype.btypeid like '" + SqlValue(strWhere) + "%' and btype.bsonnum='0' ";
                    }
                    strsql = strsql + " select btype.btypeid TypeID_,btype.parid,bsonnum sonnum,busercode usercode,bfullname fullname,Area address,rfullname area,bcomment comment from btype left join AreaType on AreaType.rtypeid=btype.AreaTypeID   where 1=1 and btype.deleted='0'  " + strsql1 + " order by btype.ROWINDEX";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.typeid like '" + SqlValue(strWhere) + "%' and btype.sonnum='0'  ";
                    }
                    // ERP rows are sorted by bid.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId  where 1=1 and btype.deleted='0' " + strsql1 + " order by btype.bid";
                    break;
                case "QPTopV40":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.typeid like '" + SqlValue(strWhere) + "%' and btype.sonnum='0'  ";
                    }
                    // QPTopV40 gets the same query sorted by usercode.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId  where 1=1 and btype.deleted='0' " + strsql1 + " order by btype.usercode";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.typeid like '" + SqlValue(strWhere) + "%' and btype.sonnum='0'  ";
                    }
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId  where 1=1 and btype.deleted='0' " + strsql1 + " order by btype.bid ";
                    break;
                case "ERPV3IITop815":
                case "ERPA8Top82":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.typeid like '" + SqlValue(strWhere) + "%' and btype.sonnum='0' ";
                    }
                    // No ORDER BY here.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address, btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,btype.comment comment,AreaType.FullName area from btype left join AreaType on  btype.AreaTypeID=AreaType.typeId  where 1=1 and btype.deleted='0' " + strsql1;
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.typeid like '" + SqlValue(strWhere) + "%' and btype.sonnum='0'  ";
                    }
                    // The area name comes through area.rec, with RowIndex order.
                    strsql = "select btype.typeid TypeID_,Address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,area.Fullname Area ,btype.comment comment from btype left join  area on area.rec=btype.Area   where 1=1 " + strsql1 + " and btype.deleted='0'  order by btype.RowIndex ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.typeid like '" + SqlValue(strWhere) + "%' and btype.sonnum='0' ";
                    }
                    // This branch has no deleted condition, so deleted rows matching the prefix
                    // are returned as well.
                    strsql = "select btype.typeid TypeID_,TelAndAddress address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,AreaType.FullName Area ,btype.comment comment from btype left JOIN AreaType on AreaType.TypeID=Btype.AreaTypeID  where 1=1  " + strsql1;
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btype.typeid like '" + SqlValue(strWhere) + "%' and btype.sonnum='0' ";
                    }
                    // These editions also omit the deleted condition and join AreaType on
                    // btype.Area.
                    strsql = "select btype.typeid TypeID_,Address,btype.parid,btype.sonnum sonnum,btype.usercode usercode,btype.fullname fullname,AreaType.Fullname Area ,btype.comment comment from btype left join  AreaType on AreaType.typeid=btype.Area  where 1=1  " + strsql1;
                    break;

                default:
                    break;
            }

            // The table returned by sql_table goes to the caller unchanged.
            return DbHelperSQL.sql_table(strsql, dt);
        }
        /// <summary>
        /// 获取該分支的信息
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetOneAreaSelect(string editionname, string strWhere)
        {
            // With a nonblank strWhere, matches typeid exactly and requires sonnum '0', so a leaf
            // id returns its row and a group id returns an empty table. A blank strWhere returns
            // every non-deleted row. No area table is joined; the raw Area column is returned.
            DataTable dt = new DataTable();
            string strsql = "";
            string strsql1 = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHPuJI120":
                case "HHIIOrTop120":
                case "HHPuJI916":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and btypeid ='" + SqlValue(strWhere) + "' and bsonnum='0' ";
                    }
                    // These editions return Area as address and sort by ROWINDEX; stopped rows are
                    // not excluded.
                    strsql = strsql + " select btypeid TypeID_,parid,bsonnum sonnum,busercode usercode,bfullname fullname,Area address,bcomment comment from btype  where 1=1   " + strsql1 + " and deleted='0' order by ROWINDEX";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and typeid ='" + SqlValue(strWhere) + "' and sonnum='0'  ";
                    }
                    // ERP rows carry TelAndAddress as address plus the raw Area, sorted by bid.
                    strsql = "select typeid TypeID_,TelAndAddress address, parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1  " + strsql1 + " and deleted='0' order by bid";
                    break;
                case "QPTopV40":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and typeid ='" + SqlValue(strWhere) + "' and sonnum='0'  ";
                    }
                    // QPTopV40 sorts by usercode instead.
                    strsql = "select typeid TypeID_,TelAndAddress address, parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1  " + strsql1 + " and deleted='0' order by usercode";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and typeid ='" + SqlValue(strWhere) + "'  and sonnum='0' ";
                    }
                    strsql = "select typeid TypeID_,TelAndAddress address,parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1  " + strsql1 + " and deleted='0' order by bid ";
                    break;
                case "ERPV3IITop815":
                case "ERPA8Top82":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and typeid ='" + SqlValue(strWhere) + "' and sonnum='0' ";
                    }
                    // No ORDER BY for these two editions.
                    strsql = "select typeid TypeID_,parid,TelAndAddress address,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1  and deleted='0' " + strsql1;
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and typeid ='" + SqlValue(strWhere) + "' and sonnum='0' ";
                    }
                    // Address is returned as stored, with RowIndex order.
                    strsql = "select typeid TypeID_,Address,parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1 " + strsql1 + " and deleted='0'  order by RowIndex ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and typeid ='" + SqlValue(strWhere) + "' and sonnum='0' ";
                    }
                    // The remaining editions share one unsorted query.
                    strsql = "select typeid TypeID_,TelAndAddress address,parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1 and deleted='0'  " + strsql1;
                    break;

                default:
                    break;
            }

            // The table returned by sql_table goes to the caller unchanged.
            return DbHelperSQL.sql_table(strsql, dt);
        }
        /// <summary>
        /// 查询该客户是否以该客户为上级客户
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetAreaSelectByParid(string editionname, string strWhere)
        {
            // Matches parid exactly with no sonnum condition, so the rows are the direct children
            // of strWhere of any kind. Rows.Count above zero tells the caller that strWhere has
            // customers under it. A blank strWhere returns every non-deleted row, so it gives no
            // such answer.
            DataTable dt = new DataTable();
            string strsql = "";
            string strsql1 = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHPuJI120":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and parid ='" + SqlValue(strWhere) + "' ";
                    }
                    // These editions do not exclude stopped rows here, unlike GetAreaSelect, so a
                    // stopped child still counts.
                    strsql = strsql + " select btypeid TypeID_,parid,bsonnum sonnum,busercode usercode,bfullname fullname,Area address,bcomment comment from btype  where 1=1   " + strsql1 + " and deleted='0' order by ROWINDEX";
                    break;
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and parid ='" + SqlValue(strWhere) + "' ";
                    }
                    // QPTopV40 shares this ERP branch here and is sorted by bid like the rest.
                    strsql = "select typeid TypeID_,TelAndAddress address, parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1  " + strsql1 + " and deleted='0' order by bid";
                    break;
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and parid ='" + SqlValue(strWhere) + "' ";
                    }
                    strsql = "select typeid TypeID_,TelAndAddress address,parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1  " + strsql1 + " and deleted='0' order by bid ";
                    break;
                case "ERPV3IITop815":
                case "ERPA8Top82":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and parid ='" + SqlValue(strWhere) + "' ";
                    }
                    // No ORDER BY for these two editions.
                    strsql = "select typeid TypeID_,parid,TelAndAddress address,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1  and deleted='0' " + strsql1;
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and parid ='" + SqlValue(strWhere) + "' ";
                    }
                    // Address is returned as stored, with RowIndex order.
                    strsql = "select typeid TypeID_,Address,parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1 " + strsql1 + " and deleted='0'  order by RowIndex ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    if (strWhere.ToString().Trim() != "")
                    {
                        strsql1 = " and parid ='" + SqlValue(strWhere) + "' ";
                    }
                    // The remaining editions share one unsorted query that returns TelAndAddress
                    // as address.
                    strsql = "select typeid TypeID_,TelAndAddress address,parid,sonnum sonnum,usercode usercode,fullname fullname,Area ,comment comment from btype  where 1=1 and deleted='0'  " + strsql1;
                    break;

                default:
                    break;
            }

            // The table returned by sql_table goes to the caller unchanged.
            return DbHelperSQL.sql_table(strsql, dt);
        }
    }
}

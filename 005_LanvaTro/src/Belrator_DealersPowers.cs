/*
 * Reads and writes per-account rights over three families of base records in SQL Server through
 * the static DbHelperSQL helper: Ptype rows (rights kept in Belrator_DealersPRight), Stype rows
 * (Belrator_DealersSRight), and rows of ATYPE, ac_items or ATypecw (Belrator_DealersARight). Each
 * list method escapes its id arguments and picks table and column names by the edition code
 * string. It then reads the account's right row whose RightId is '00000', which decides whether
 * every listed row gets one fixed state or a left join supplies each row's own RState. The three
 * update methods pass a mode letter, account, record id, state and edition to the one stored
 * procedure Belrator_DealersSetBaseRight. InstallBase rewrites the '00000' right rows for a fixed
 * account chosen by edition group, and two small methods write the TypeImage column of
 * Belrator_DealersSysdata rows picked by TypeName.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace LanvaTro
{
	/// <summary>
	/// 数据访问类:Belrator_DealersPowers
	/// </summary>
    public partial class Belrator_DealersPowers
	{
        /// <summary>
        /// Sets TypeImage to the text '1' on the Belrator_DealersSysdata row whose TypeName is
        /// 'UploadMainImage'. Nothing is read first, so the result is the only sign of whether such
        /// a row existed.
        /// </summary>
        public bool Updatevalues()
        { 
            string strSql = "";
           
            bool returnbool = false;
            // string.Format receives no arguments here, so the text passes through unchanged; any
            // brace added to this SQL would have to be doubled, or Format throws a
            // FormatException.
            strSql = string.Format(@"  update  Belrator_DealersSysdata set TypeImage='1'    where TypeName ='UploadMainImage' ");
           
            // The result is true only when ExecuteSql returns a count above zero, so a database
            // without the 'UploadMainImage' row yields false.
            returnbool = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql) > 0;

            return returnbool; 
        }

        /// <summary>
        /// 将字符串转为SQL字符常量内容（单引号加倍）
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            // Doubles every single quote so that the value can sit between single quotes in SQL
            // text; for example O'Neil becomes O''Neil. Null stays null and an empty string stays
            // empty, which matters because the list methods compare the quoted result with ""
            // right after calling this.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 上传印章
        /// </summary>
        public int UpdateSeal(byte[] imageBytes)
        {
            string strSql = "";
            int returnbool = 0;
            // Unlike the other SQL in this class, the image bytes travel as the @image parameter
            // rather than being pasted into the text; the row is found by TypeName
            // 'UploadMainLog'.
            strSql = string.Format(@"  update  Belrator_DealersSysdata set TypeImage=@image    where TypeName ='UploadMainLog' ");
            // The int that Write returns is passed back to the caller unchanged, without being
            // turned into a bool as Updatevalues does.
            returnbool = Maticsoft.DBUtility.DbHelperSQL.Write(strSql, imageBytes);
            return returnbool;
        }

        /// <summary>
        /// 安装基础资料
        /// </summary>
        /// <param name="EditionName"></param>
        public void InstallBase(string EditionName)
        {
            // Resets the rights of one fixed account for the given edition: its rows in both
            // Belrator_DealersPRight and Belrator_DealersARight are deleted, then one row with
            // RightID '00000' and RState '2' is inserted into each. The list methods read exactly
            // that RightId '00000' row to decide an account's mode, and '2' is the value they
            // treat as full rights.
            string ETypeId = string.Empty ;
            StringBuilder strSql = new StringBuilder();
            // Three case groups build the same four statements and differ only in the account id:
            // the first two groups use "00000" and the third uses "00001". An edition not listed
            // here falls to default and leaves the builder empty.
            switch (EditionName)
            { 
                   // 供销批发服务平台Ⅱ版
                case "HHIIOrTop101":
                // 供销批发服务平台Ⅱ版 试运行
                case "HHIIOrTop125":
                //供销批发服务平台Ⅱ版 定制
                case "HHIIOrTop126":
                //供销批发服务平台Ⅱ版 分公司版
                case "HHIIOrTop102":
                    case "HHIIOrTop103":
                    case "HHIIOrTop105":
                    case "HHIIOrTop106":
                    case "HHIIOrTopOnline103":
                    // 供销批发服务平台Ⅱ版（容器化版 按月）
                    case "HHIIOrTop107":
                    // 供销批发服务平台Ⅱ版（容器化版 按年）
                    case "HHIIOrTop110":
                    //供销批发服务平台Ⅱ版扩展公司账版（容器化版 按年）
                    case "HHIIOrTop120":
                    // 通用版（容器化版 按年）
                    case "HHPuJI120":
                    // 物料销售管理系统
                    case "HHPuJI916":
                    // 供销批发服务平台Ⅱ版（在线用户版）
                    case "HHIIOrTopOnline100":
                        // The deletes come before the inserts in the batch, so running InstallBase
                        // twice for the same edition still leaves one '00000' row per table
                        // instead of a duplicate.
                        ETypeId = "00000";//替换成新帐套ID
                        // Clearing the builder is only a reset; a single switch pass runs one
                        // case, so nothing is appended before this point.
                        strSql.Length = 0;
                        strSql.Append("delete from Belrator_DealersPRight WHERE Etypeid='" + ETypeId + "';  ");
                        strSql.Append("delete from Belrator_DealersARight WHERE Etypeid='" + ETypeId + "';  ");
                        strSql.Append("INSERT INTO Belrator_DealersPRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                        strSql.Append("INSERT INTO Belrator_DealersARight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                        break;

                    // FoodTop64 sits in this "00000" group here, while GetPtypeList and
                    // GetAtypeList handle it in branches that test for account "00001"; keep the
                    // two in mind together when moving an edition between groups.
                    case "FZSIIV54":
                    //发展投资中心II版
                    case "FZPJ55":
                    //发展投资中心II版配件批发
                    case "FZNetII66":
                    //发展投资中心II版网络批发第二版
                    case "FZNetII81":
                    //发展投资中心II版网络批发第二版
                    case "FoodTop64":
                        //食品配送（定制专版）1.0
                        ETypeId = "00000";//替换成新帐套ID
                        strSql.Length = 0;
                        strSql.Append("delete from Belrator_DealersPRight WHERE Etypeid='" + ETypeId + "';  ");
                        strSql.Append("delete from Belrator_DealersARight WHERE Etypeid='" + ETypeId + "';  ");
                        strSql.Append("INSERT INTO Belrator_DealersPRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                        strSql.Append("INSERT INTO Belrator_DealersARight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                        break;
                    //德润II制版（通用版）
                    case "ERPV3IITop91":
                    //德润II试运行版（通用版）
                    case "ERPV3IITop92":
                    //德润II版项目 总部
                    case "ERPV3IITop94":
                    //德润II版项目  营销中心
                    case "ERPV3IITop95":
                    case "ERPV3IITop97":
                    case "ERPV3IITop98":
                    //互联网2000版
                    case "ERPV3IITop981":
                    //德润II设备租赁版（扩展版）
                    case "ERPV1V10":
                    //醇品II版
                    case "QPTopV40":
                    // 公司定制版1
                    case "ERPV3IITop96":
                    case "ERPA8Top94":
                    case "ERPA8Top95":
                    case "ERPA8Top96":
                    case "ERPA8Top97":
                    case "ERPA8Top98":
                    case "ERPA8Top981":
                    case "ERPV3IITop90":
                    case "ERPA8Top90":
                    case "ERPA8Top91":
                    case "ERPA8Top92":
                    //食品饮料行业专版 标准版 “F1”
                    case "FoodTopV81":
                    //食品饮料行业专版 扩展版 “F2” 
                    case "FoodTopV82":
                    //食品饮料行业专版 扩展B版  “BF2”
                    case "FoodTopV85":
                    //食品饮料行业专版 “F4”
                    case "FoodTopV94":
                    case "SYLSV90":
                    case "QFBJII74":
                    case "QFBJII90":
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
                        // The ERP, food, QFBJ, SYLS, CMB and GMB editions use account "00001",
                        // which matches the account that the third group of GetPtypeList and the
                        // ERP branch of GetStypeList check for.
                        ETypeId = "00001";
                        strSql.Length = 0;
                        strSql.Append("delete from Belrator_DealersPRight WHERE Etypeid='" + ETypeId + "';  ");
                        strSql.Append("delete from Belrator_DealersARight WHERE Etypeid='" + ETypeId + "';  ");
                        strSql.Append("INSERT INTO Belrator_DealersPRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                        strSql.Append("INSERT INTO Belrator_DealersARight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                        break;
             
                default:
                        break;
            }
            // The four statements, joined by semicolons, run as one batch. For an unmatched
            // edition the builder is empty, Trim gives length 0, and no call is made; any real
            // batch is far longer than 5 characters.
            if (strSql.ToString().Trim().Length > 5)
            {
                Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            }
        }

        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="EditionName">版本号</param>
        /// <param name="UserId">账套编号</param>
        /// <returns>返回客户列表Datatable</returns>
        public DataTable GetPtypeList(string EditionName, string ParId, string UserId,string ZT)
        {
            // Lists Ptype rows for one account with a state column PZT. ParId chooses the parent
            // to browse: an empty ParId means a top level picked by leveal, and "00000" has its
            // own top-level query for the first two edition groups. The column aliases Psonnum,
            // Pusercode, PCode, pfullname and PZT are the same in every branch, so callers get one
            // layout whatever the edition.
            string StrSql = "";
            string where = "";
            string Ptypeid = "";
            // Both ids are escaped before any concatenation; EditionName is only compared in this
            // method and never placed in SQL. A null ParId becomes "" when concatenated, so it
            // reaches the filter as p.ParId=''.
            ParId = QuoteLiteral(ParId);
            UserId = QuoteLiteral(UserId);
            string PCode = "";
            string PFullName = "";
            string PSonnum = "";
            DataTable returnDT = new DataTable();
            returnDT.Clear();
            // A non-empty ParId filters on the parent column, for example ParId "00012" gives "
            // and p.ParId='00012'".
            if (ParId != "")
            {
                where = " and p.ParId='" + ParId + "'";
            }
            // With no parent the five listed editions start from leveal '1' and all others from
            // leveal '0'; for example FoodTopV81 gives " and p.leveal='1' " and HHIIOrTop101 gives
            // " and p.leveal='0' ".
            if (ParId == "")
            {
                if (EditionName == "FoodTopV81" || EditionName == "FoodTopV82" || EditionName == "FoodTopV85" || EditionName == "QFBJII74" || EditionName == "QFBJII90")
                {
                    where = " and p.leveal='1' ";
                }
                else
                {
                    where = " and p.leveal='0' ";
                }
            }

            // The case groups map editions to column names and filter rules; an edition found in
            // none of them leaves StrSql empty.
            switch (EditionName)
            {
                case "HHIIOrTop101":
                //供销批发服务平台Ⅱ版 试运行
                case "HHIIOrTop125":
                    //供销批发服务平台Ⅱ版 定制
                case "HHIIOrTop126":
            
                case "HHIIOrTop105":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                //供销批发服务平台Ⅱ版分公司版制版
                case "HHIIOrTop106":
                // 供销批发服务平台Ⅱ版（容器化版 按月） 
                case "HHIIOrTopOnline103":
                // 供销批发服务平台Ⅱ版（容器化版 按年）  
                case "HHIIOrTop107":
                // 供销批发服务平台Ⅱ版（容器化版 按年）  
                case "HHIIOrTop110":
                //供销批发服务平台Ⅱ版扩展公司账版（容器化版 按年）  
                case "HHIIOrTop120":
                // 通用版（容器化版 按年） 
                case "HHPuJI120":
                // 物料销售管理系统
                case "HHPuJI916":
                // 供销批发服务平台Ⅱ版（在线用户版）
                case "HHIIOrTopOnline100":
                    // The HH editions read Ptype through the column names ptypeid, psonnum,
                    // pfullname and Pusercode. The trailing spaces in these strings separate each
                    // column from the alias that follows it in the SELECT text.
                    Ptypeid = "P.ptypeid  ";
                    PSonnum = "P.psonnum ";
                    PFullName = "pfullname ";
                    PCode="Pusercode";
                    // UserId has already been escaped, which does not change "00000". This account
                    // gets the constant PZT '2' on every row; its left join keeps all conditions
                    // in ON, so it never removes a Ptype row.
                    if (UserId == "00000")
                    {
                        StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode, " + Ptypeid + " PCode," + PFullName + " pfullname, PZT='2' from Ptype P left join Belrator_DealersPRight T on T.RightID=" + Ptypeid + " and  t.etypeid='" + UserId + "' where p.deleted!='1' and p.isStop!='1' " + where; ;
                    }
                    else
                    {
                        // Any other account first reads its own RightId '00000' row from
                        // Belrator_DealersPRight. The value sqltoname returns chooses the query:
                        // "2" puts PZT '2' on every row, "0" puts an empty PZT on every row, and
                        // any other value falls to the per-row join at the end.
                        string sql1 = "Select RState From Belrator_DealersPRight where etypeid='" + UserId + "' and RightId='00000'";
                        string state = DbHelperSQL.sqltoname(sql1, 0);
                        if (state == "2")//全权限
                        {
                            // ParId "00000" discards the where built above and lists rows with
                            // leveal '1'; without this branch "00000" would have been used as a
                            // parent, giving p.ParId='00000'.
                            if (ParId == "00000")
                            { 
                                StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,PZT='2' from Ptype P where p.deleted!='1' and p.isStop!='1' AND p.leveal='1'";
                            }
                            else 
                            {
                                StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,PZT='2' from Ptype P where p.deleted!='1' and p.isStop!='1'" + where;

                            }
                        }
                        else if (state == "0")//无权限
                        {
                            // The no-rights branch mirrors the full-rights branch above row for
                            // row and only writes an empty PZT instead of '2'.
                            if (ParId == "00000")
                            {
                                StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,PZT='' from Ptype P where p.deleted!='1' and p.isStop!='1' AND p.leveal='1'";
                            }
                            else 
                            {
                                StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,PZT='' from Ptype P where p.deleted!='1' and p.isStop!='1'" + where;

                            }
                        
                        }
                        else 
                        {
                            // Per-row mode: PZT is the RState of this account's right row for each
                            // Ptype id, and NULL for rows with no right row, since the left join
                            // keeps unmatched Ptype rows.
                            StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,T.RState PZT from Ptype P left join Belrator_DealersPRight T on T.RightID=" + Ptypeid + " and  t.etypeid='" + UserId + "' where p.deleted!='1' and p.isStop!='1' " + where;

                        }
                    }
                    break;

                // The FZ editions read the same Ptype table through the column names typeid,
                // sonnum, fullname and usercode, and test p.Stop instead of p.isStop; apart from
                // that, the branch structure copies the HH group.
                case "FZSIIV54":
                //发展投资中心II版
                case "FZPJ55":
                //发展投资中心II版配件批发
                case "FZNetII66":
                //发展投资中心II版网络批发第二版
                case "FZNetII81":
                    //发展投资中心II版网络批发第二版  
                    Ptypeid = "P.typeid  ";
                    PSonnum = "P.sonnum ";
                    PFullName = "fullname ";
                    PCode = "usercode";
                    if (UserId == "00000")
                    {
                        // Among the Ptype queries only this one uses distinct, which folds
                        // together identical rows the left join would repeat if the account held
                        // several right rows for the same typeid.
                        StrSql = "select distinct " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname, PZT='2' from Ptype P left join Belrator_DealersPRight T on T.RightID=" + Ptypeid + " and  t.etypeid='" + UserId + "' where p.deleted!='1' and p.Stop!='1' " + where; ;
                    }
                    else
                    {
                        // The FZ group checks the same RightId '00000' row in
                        // Belrator_DealersPRight as the HH group, and its "2", "0" and other
                        // branches follow the same pattern.
                        string sql1 = "Select RState From Belrator_DealersPRight where etypeid='" + UserId + "' and RightId='00000'";
                        string state = DbHelperSQL.sqltoname(sql1, 0);
                        if (state == "2")//全权限
                        {
                            if (ParId == "00000")
                            {
                                StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,PZT='2' from Ptype P where p.deleted!='1' and p.Stop!='1' AND p.leveal='1'";
                            }
                            else
                            {
                                StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,PZT='2' from Ptype P where p.deleted!='1' and p.Stop!='1' " + where;

                            }
                        }
                        else if (state == "0")//无权限
                        {
                            if (ParId == "00000")
                            {
                                StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,PZT='' from Ptype P where p.deleted!='1' and p.Stop!='1' AND p.leveal='1'";
                            }
                            else
                            {
                                StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,PZT='' from Ptype P where p.deleted!='1' and p.Stop!='1' " + where;

                            }

                        }
                        else
                        {
                            StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,T.RState PZT from Ptype P left join Belrator_DealersPRight T on T.RightID=" + Ptypeid + " and  t.etypeid='" + UserId + "' where p.deleted!='1' and p.Stop!='1'  " + where;

                        }
                    }
                    break;
                case "ERPV3IITop91":
                //德润II制版（通用版）
                case "ERPV3IITop92":
                //德润II试运行版（通用版）
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                //德润II设备租赁版（扩展版）
                case "QPTopV40":
                //醇品II版
                case "ERPV3IITop96":
                // 公司定制版1
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                
                case "ERPV3IITop90":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "FoodTopV81":
                //食品饮料行业专版 标准版 “F1” 
                case "QFBJII74":
                case "QFBJII90":
                case "FoodTopV82":
                //食品饮料行业专版 扩展版 “F2” 
                case "FoodTopV85":
                //食品饮料行业专版 扩展B版  “BF2”
                case "FoodTopV94":
                //食品饮料行业专版 “F4”
                case "SYLSV90":
                case "QFBJII80":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "FoodTop64":
                case "CMBV145":
                case "CMBV148":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV151":
                case "CMBV145J":
                case "CMNET148":
                    // This group tests for account "00001" instead of "00000", has no stop-flag
                    // filter, and gives ParId "00000" no special query, so "00000" is filtered as
                    // p.ParId='00000' like any other parent.
                    Ptypeid = "P.typeid  ";
                    PSonnum = "P.sonnum ";
                    PFullName = "fullname ";
                    PCode="usercode";
                    if (UserId == "00001")
                    {
                        StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname, PZT='2' from Ptype P left join Belrator_DealersPRight T on T.RightID=" + Ptypeid + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + where; ;                        
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_DealersPRight where etypeid='" + UserId + "' and RightId='00000'";
                        string state = DbHelperSQL.sqltoname(sql1, 0);
                        if (state == "2")//全权限
                        {
                            // Full rights here keep the where built above, which is either the
                            // ParId match or the leveal default chosen from the edition.
                            StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,PZT='2' from Ptype P where p.deleted!='1' " + where;

                        }
                        else if (state == "0")//无权限
                        {
                             StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,PZT='' from Ptype P where p.deleted!='1' " + where;
                            
                        }
                        else
                        {
                            // Per-row mode as in the other groups: PZT carries this account's
                            // RState and is NULL where no right row exists.
                            StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Ptypeid + " PCode," + PFullName + " pfullname,T.RState PZT from Ptype P left join Belrator_DealersPRight T on T.RightID=" + Ptypeid + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + where;

                        }                    
                    }			
                    break;
            }
            // For an edition found in no case StrSql is still the empty string, and that empty
            // text goes to sql_table unchanged.
            return DbHelperSQL.sql_table(StrSql, returnDT); 

        }

        /// <summary>
        ///获取供应商列表
        /// </summary>
        /// <param name="EditionName">版本号</param>
        /// <param name="UserId">帐套编号</param>
        /// <returns>返回供应商Datatable</returns>
        public DataTable GetStypeList(string EditionName, string ParId, string UserId,string ZT)
        {
            // Lists Stype rows with the same five column aliases as GetPtypeList, reading rights
            // from Belrator_DealersSRight. Only the ERPV3IITop, ERPV1V10, QPTopV40 and ERPA8Top
            // editions are handled; for every other edition StrSql stays empty.
            string StrSql = "";
            string where = "";
            string Stypeid = "";
            ParId = QuoteLiteral(ParId);
            UserId = QuoteLiteral(UserId);
            string PCode = "";
            string PFullName = "";
            string PSonnum = "";
            DataTable returnDT = new DataTable();
            returnDT.Clear();
            // There is no leveal default here: an empty ParId leaves where empty, so every Stype
            // row not marked deleted is listed.
            if (ParId != "")
            {
                where = " and p.ParId='" + ParId + "'";
            }

            switch (EditionName)
            {
                case "ERPV3IITop91":
                //德润II制版（通用版）
                case "ERPV3IITop92":
                //德润II试运行版（通用版）
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                //德润II设备租赁版（扩展版）
                case "QPTopV40":
                //醇品II版
                case "ERPV3IITop96":
                // 公司定制版1
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                
                case "ERPV3IITop90":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    Stypeid= "P.typeid  ";
                    PSonnum = "P.sonnum ";
                    PFullName = "fullname ";
                    PCode="usercode";
                    // Account "00001" gets PZT '2' on every row; its left join keeps all
                    // conditions in ON, so no Stype row is removed.
                    if (UserId == "00001")
                    {
                        StrSql = " select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Stypeid + " PCode," + PFullName + " pfullname, PZT='2' from Stype P left join Belrator_DealersSRight T on T.RightID=" + Stypeid + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + where; ;
                        
                    }
                    else
                    {
                        // Other accounts read their RightId '00000' row from
                        // Belrator_DealersSRight, and its value picks one of the three queries
                        // below exactly as in GetPtypeList.
                        string sql1 = "Select RState From Belrator_DealersSRight where etypeid='" + UserId + "' and RightId='00000'";
                        string state = DbHelperSQL.sqltoname(sql1, 0);
                        if (state == "2")//全权限
                        {
                            StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Stypeid + " PCode," + PFullName + " pfullname,PZT='2' from Stype P where p.deleted!='1' " + where;
                        }
                        else if (state == "0")//无权限
                        {
                            StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Stypeid + " PCode," + PFullName + " pfullname,PZT='' from Stype P where p.deleted!='1' " + where;

                        }
                        else
                        {
                            // Per-row mode: PZT is this account's RState for each Stype id and
                            // NULL where no right row exists.
                            StrSql = "select " + PSonnum + " Psonnum," + PCode + " Pusercode," + Stypeid + " PCode," + PFullName + " pfullname,T.RState PZT from Stype P left join Belrator_DealersSRight T on T.RightID=" + Stypeid + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + where;

                        }                    
                    }
                    break;
            }
            // The table is filled from whichever StrSql was built, including the empty string for
            // an edition without a case.
            return DbHelperSQL.sql_table(StrSql, returnDT); 
        }

        /// <summary>
        /// 按编号返货供应商列表
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="typeId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable GetAtypeList(string EditionName, string typeId, string UserId,string aparidd)
        {
            // Lists rows from one of three tables chosen by edition: ATYPE for the HH, FZ and food
            // groups, ac_items for the ERP group, and ATypecw for the CMB and GMB group. typeId is
            // the parent to browse: empty or "00000" means a top level, and longer ids select
            // children. The state column is called SZT, and each edition group rewrites or extends
            // the default where built below with its own id-prefix filters.
            string StrSql = "";
            string where = "";
            string Atypeid = "";
            string APCode = "";
            string AFullName = "";
            string ASonnum = "";
            string AUSerCode = "";
            // Both ids are escaped before being pasted into SQL; the parameter aparidd is not read
            // anywhere in this method.
            typeId = QuoteLiteral(typeId);
            UserId = QuoteLiteral(UserId);
            DataTable returnDT = new DataTable();
            returnDT.Clear();
            // The default filter matches the parent column; for example typeId "00002" gives " and
            // A.ParId='00002'".
            if (typeId != "")
            {
                where = " and A.ParId='" + typeId + "'";
            }
            if (typeId == "")
            {
                // With an empty typeId the editions in this list start from leveal '1' and every
                // other edition from leveal '0'. The HH case below assigns where in both of its
                // branches, so for HH codes this default is always overwritten.
                if (EditionName == "FoodTopV81" || EditionName == "FoodTopV82" || EditionName == "QFBJII80" || EditionName == "FoodTopV85" || EditionName == "QFBJII74" || EditionName == "QFBJII90"
                    || EditionName == "HHIIOrTop101" || EditionName == "HHIIOrTop102" || EditionName == "HHIIOrTop103" || EditionName == "HHIIOrTop105" || EditionName == "HHIIOrTop106" || EditionName == "HHIIOrTop107")
                {
                    where = " and A.leveal='1'  ";
                }
                else
                {
                    where = " and A.leveal='0' ";
                }
            }


            // Each case group picks table, column names, an account id that gets every row with
            // state '2', and its own typeId rules.
            switch (EditionName)
            {
                case "HHIIOrTop101":
                //供销批发服务平台Ⅱ版 试运行
                case "HHIIOrTop125":
                    //供销批发服务平台Ⅱ版 定制
                case "HHIIOrTop126":

                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                //供销批发服务平台Ⅱ版（在线用户版） 
                case "HHIIOrTop107":
                // 供销批发服务平台Ⅱ版（容器化版 按年）  
                case "HHIIOrTop110":
                //供销批发服务平台Ⅱ版扩展公司账版（容器化版 按年） 
                case "HHIIOrTopOnline103":
                //供销批发服务平台Ⅱ版（在线用户版）分公司制版
                case "HHIIOrTop120":
                // 通用版（容器化版 按年）  
                case "HHPuJI120":
                // 物料销售管理系统
                case "HHPuJI916":
                    // For a typeId of more than 5 characters only its direct children are listed.
                    // A shorter non-"00000" id, for example "00002", lists children of "00002" or
                    // of '00004' whose id starts with one of four given prefixes. Empty or "00000"
                    // lists leveal '1' rows under '00001' or '0000400003'.
                    if (typeId != "" && typeId != "00000")
                    {
                        if (typeId.Length > 5)
                        {
                            where = " and (A.ParId='" + typeId + "'  ) ";
                        }
                        else
                        {
                            where = " and (A.ParId='" + typeId + "'  or A.ParId='00004') ";
                            where += " and (A.Atypeid like '0000100003%' or A.Atypeid like '0000100004%' or A.Atypeid = '0000100009'  or A.Atypeid = '0000400003')  ";

                        }
                    }
                    else
                    {
                        where = " and A.leveal='1' ";
                        where += " and (A.atypeid like '00001%' OR A.atypeid like '0000400003%' ) ";
                    }

                    // The HH group reads ATYPE through Atypeid, Asonnum, Afullname and ausercode;
                    // the trailing spaces keep each column apart from the alias concatenated after
                    // it.
                    Atypeid = "A.Atypeid  ";
                    ASonnum = "A.Asonnum ";
                    AFullName = "A.Afullname ";
                    AUSerCode = "ausercode";
                    // Account "00000" gets the literal state '2' on every row; its join conditions
                    // sit in ON, so the left join removes no ATYPE row.
                    if (UserId == "00000")
                    {
                        StrSql = "select parid , " + ASonnum + " ASonnum," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + " AfullName, '2' SZT  from ATYPE  A left join Belrator_DealersARight T on T.RightID='" + Atypeid + "' and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + where;
                    }
                    else
                    {
                        // Other accounts read their RightId '00000' row from
                        // Belrator_DealersARight, the same row InstallBase writes with RState '2'.
                        string sql1 = "Select RState From Belrator_DealersARight where etypeid='" + UserId + "' and RightId='00000'";
                        string state = DbHelperSQL.sqltoname(sql1, 0);
                        if (state == "2")//全权限
                        {
                            // With full rights, typeId "00000" ignores the where built above and
                            // lists leveal '1' rows under '00001' only, without the '0000400003'
                            // rows the default top-level filter would add.
                            if (typeId == "00000")
                            {
                                StrSql = "select parid,atypeid," + ASonnum + " ASonnum," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + " AfullName,SZT='2' from ATYPE A where A.deleted!='1'  AND A.leveal='1' and A.Atypeid like '00001%'";

                            }
                            else
                            {
                                StrSql = "select parid,atypeid, " + ASonnum + " ASonnum," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + " AfullName,SZT='2' from ATYPE A where A.deleted!='1'  " + where;

                            }
                        }
                        else if (state == "0")//无权限
                        {
                            // The no-rights branch mirrors the full-rights one and only writes an
                            // empty SZT instead of '2'.
                            if (typeId == "00000")
                            {
                                StrSql = "select parid,atypeid," + ASonnum + " ASonnum," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + " AfullName,SZT='' from ATYPE A where A.deleted!='1'  AND A.leveal='1' and A.Atypeid like '00001%'";

                            }
                            else
                            {
                                StrSql = "select parid,atypeid, " + ASonnum + " ASonnum," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + " AfullName,SZT='' from ATYPE A where A.deleted!='1' " + where;

                            }
                        }
                        else
                        {
                            // Per-row mode: SZT is this account's RState for each ATYPE id and
                            // NULL where no right row exists.
                            StrSql = "select parid,atypeid," + ASonnum + " ASonnum," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + " AfullName,T.RState SZT  from ATYPE A left join Belrator_DealersARight T on T.RightID=" + Atypeid + " and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + where;

                        }                    
                    }
                    break;

                // The FZ group appends to the default where instead of replacing it. An empty
                // typeId leaves leveal '0' alone. "00000" gives " and A.ParId='00000' and A.typeid
                // like '00001%' and rec='2' ". Another id of 5 or more characters adds four prefix
                // tests to the parent match, and 1 to 4 characters keep the parent match only.
                case "FZSIIV54":
                //发展投资中心II版
                case "FZPJ55":
                //发展投资中心II版配件批发
                case "FZNetII66":
                //发展投资中心II版网络批发第二版
                case "FZNetII81":
                    //发展投资中心II版网络批发第二版  
                     if (typeId == "00000")
                    {
                         where += " and A.typeid like '00001%' and rec='2' ";
                    }
                    else if(typeId.Length>=5)
                    {
                         where += " and (A.typeid like '0000100003%' or A.typeid like '0000100004%' or A.typeid like '0000400003%' OR A.typeid like '0000200005')      ";
                    }
                    // FZ reads ATYPE through typeid, sonnum, fullname and usercode, the same names
                    // that the group by clauses below list.
                    Atypeid = "A.typeid  ";
                    ASonnum = "A.sonnum ";
                    AFullName = "fullname ";
                    AUSerCode = "usercode";
                    if (UserId == "00000")
                    {
                        // distinct folds together rows that the left join would repeat if the
                        // account held several right rows for one typeid.
                        StrSql = "select distinct " + ASonnum + "  ASonnum ,parid," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + " Afullname, SZT='2'  from ATYPE A left join Belrator_DealersARight T on T.RightID=" + Atypeid + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + where;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_DealersARight where etypeid='" + UserId + "' and RightId='00000'";
                        string state = DbHelperSQL.sqltoname(sql1, 0);
                        if (state == "2")//全权限
                        {
                            if (typeId == "00000")
                            {
                                // The group by lists exactly the selected columns, so it has the
                                // same effect as distinct in the other FZ queries.
                                StrSql = "select " + ASonnum + " Asonnum,parid," + AUSerCode + "  Ausercode," + Atypeid + " AtypeId," + AFullName + "  Afullname,SZT='2' from ATYPE A where A.deleted!='1' AND A.leveal='1' " + where + "  group by typeid ,parid,usercode,FullName,sonnum";

                            }
                            else
                            {
                                StrSql = "select " + ASonnum + "  Asonnum,parid," + AUSerCode + "  Ausercode," + Atypeid + " AtypeId," + AFullName + " Afullname,SZT='2' from ATYPE A where A.deleted!='1' " + where + " group by typeid ,parid,usercode,FullName,sonnum";

                            }
                        }
                        else if (state == "0")//无权限
                        {
                            if (typeId == "00000")
                            {
                                // With no rights and typeId "00000" this query keeps only the
                                // deleted and leveal tests: the rec and prefix conditions held in
                                // where are not appended, and no group by is applied.
                                StrSql = "select " + ASonnum + "  Asonnum,parid," + AUSerCode + "  Ausercode," + Atypeid + " AtypeId," + AFullName + "  Afullname,SZT='' from ATYPE A where A.deleted!='1' AND A.leveal='1'   ";

                            }
                            else
                            {
                                StrSql = "select " + ASonnum + "  Asonnum,parid," + AUSerCode + "  Ausercode," + Atypeid + " AtypeId," + AFullName + "  Afullname ,SZT='' from ATYPE A where A.deleted!='1'" + where + " group by typeid ,parid,usercode,FullName,sonnum";

                            }
                        }
                        else
                        {
                            // Per-row mode: SZT is this account's RState for each typeid, NULL
                            // where no right row exists, with duplicates removed by distinct.
                            StrSql = "select distinct " + ASonnum + "  Asonnum,parid," + AUSerCode + "  Ausercode," + Atypeid + " AtypeId," + AFullName + "  Afullname,T.RState SZT  from ATYPE A left join Belrator_DealersARight T on T.RightID=" + Atypeid + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + where;

                        }
                    }
                    break;
                // The ERP group reads ac_items, whose parent and id columns are nparid and ntypeid
                // rather than parid and typeid.
                case "ERPV3IITop91":
                //德润II制版（通用版）
                case "ERPV3IITop92":
                //德润II试运行版（通用版）
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                //德润II设备租赁版（扩展版）
                case "QPTopV40":
                //醇品II版
                case "ERPV3IITop96":
                // 公司定制版1
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                
                case "ERPV3IITop90":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // A non-empty typeId replaces the default with a match on nParId; an empty
                    // typeId keeps leveal '0', since none of these codes is in the list above.
                    if (typeId != "")
                    {
                        where = " and A.nParId='" + typeId + "'";
                    }
                    // These column strings also end with spaces, which separate each column from
                    // the alias concatenated after it in the SELECT text.
                    Atypeid = "A.ntypeid  ";
                    ASonnum = "A.sonnum ";
                    AFullName = "A.fullname ";
                    AUSerCode = "usercode";
                    // Every selected column that is not aggregated has to appear in the group by,
                    // which is why t.Rstate is listed: the account "00000" query selects it as
                    // SZT.
                    string groupby = " group by  A.nparid,A.sonnum,A.usercode,A.ntypeid,A.fullname,t.Rstate ";
                    // typeId "00000" keeps the top-level filter and limits it to ids under
                    // '00001'; 5 to 9 characters add one group of four prefixes, any of which may
                    // match; 10 or more build a union below.
                    if (typeId == "00000")
                    {
                        where += " and A.ntypeid like '00001%' ";
                    }
                    else if (typeId.Length >= 5 && typeId.Length < 10)
                    {

                        where += " and ( A.ntypeid like '0000100004%' or A.ntypeid like '0000400003%'       ";
                        where += " or A.ntypeid like '0000100003%'  or A.nTypeId LIKE '0000100007%')   ";

                    }
                    else if (typeId.Length >= 10)
                    {
                        // For typeId "0000100003" the where is rebuilt from scratch and ends with
                        // its own group by, then union all appends a second select over Atype
                        // joined to Ac_Items and AType_Total. That second select returns leaf rows
                        // (SonNum '0') whose typeId starts with typeId.
                        if (typeId=="0000100003")
                        {
                            // groupby is cleared because the grouping is already inside where;
                            // appending it again would place a second group by after the union's
                            // last clause.
                            groupby = "";

                            where = "and A.ParId='00001' and ( A.typeid like '0000100003%' or A.typeid like '0000100004%' ) and sonnum!='1' group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname,t.Rstate union all    Select A.ParID As ParID,A.TypeID AS ATypeID_,A.Sonnum as Sonnum,  A.TypeID, A.FullName as ATypeName,  SZT='2' From Atype A  LEFT JOIN Ac_Items B on A.typeid=B.ntypeid  left join AType_Total AT ON b.nId=AT.ATypeID  WHERE (a.typeId LIKE '" + typeId + "%')   AND A.SonNum='0' group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname  ";
                        }
                        else 
                        {
                            // Other ids of 10 or more characters keep the nParId match set above,
                            // add three prefix tests and the same union tail, so they also list
                            // leaf rows starting with typeId.
                            groupby = "";
                            where = where + " and ( A.typeid like '0000100003%' or A.typeid like '0000100004%' or A.nTypeId like '0000400003%' ) and sonnum!='1' group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname,t.Rstate union all    Select A.ParID As ParID,A.TypeID AS ATypeID_,A.Sonnum as Sonnum,  A.TypeID, A.FullName as ATypeName,   SZT='2' From Atype A  LEFT JOIN Ac_Items B on A.typeid=B.ntypeid  left join AType_Total AT ON b.nId=AT.ATypeID  WHERE (a.typeId LIKE '" + typeId + "%')   AND A.SonNum='0' group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname ";
                        }
                    }

                    if (UserId == "00000")
                    {
                        // Only the account "00000" query appends groupby, and it is the only one
                        // that can carry the union tail; union all needs the same column count on
                        // both sides, and both selects return six columns.
                        StrSql = "select nparid , " + Atypeid + " AtypeId," + ASonnum + " ASonnum," + AUSerCode + " Ausercode," + AFullName + " AfullName, t.Rstate SZT  from ac_items  A  left join Belrator_DealersARight T on T.RightID=" + Atypeid + " and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + where +" " + groupby;
                    }
                    else
                    {
                        // Other accounts read their RightId '00000' row from
                        // Belrator_DealersARight; each of the three states then has its own
                        // sub-cases that depend on typeId.
                        string sql1 = "Select RState From Belrator_DealersARight where etypeid='" + UserId + "' and RightId='00000'";
                        string state = DbHelperSQL.sqltoname(sql1, 0);
                        if (state == "2")//全权限
                        {
                            // Top level with full rights: "00000" or an empty typeId uses the
                            // where built above and marks every row '2'.
                            if (typeId == "00000" || typeId.Length == 0)
                            {
                                StrSql = "select nparid parid,ntypeid typeid," + ASonnum + " ASonnum," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + " AfullName, '2' SZT from ac_items A left join Belrator_DealersARight T on T.RightID='" + Atypeid + "' and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + where;

                            }
                            else if (typeId != "00000" && typeId.Length == 5)
                            {
                                // A 5-character typeId other than "00000" uses a fixed filter in
                                // which typeId appears only as one allowed parent. AND binds
                                // tighter than OR in SQL, so the last parenthesised nParId '00004'
                                // test stands as an alternative to all the conditions before it.
                                StrSql = " select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName,  '2' SZT  from Ac_Items A left join Belrator_DealersARight T   on A.nTypeId=T.RightID  WHERE A.deleted!='1'   and (A.nTypeId LIKE '0000100003%' or A.nTypeId LIKE '0000100004%'  ) AND (A.nParId='" + typeId + "' or A.nParId='00001') or ( A.nParId='00004' and   A.nTypeId LIKE '0000400003%')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState";
                            }
                            else if (typeId == "0000100007")
                            {
                                // LIKE without a wildcard compares the whole value, so this lists
                                // the direct children of "0000100007" together with the children
                                // of '0000400003'.
                                StrSql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '2' SZT from Ac_Items A left join Belrator_DealersARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.nParId LIKE '" + typeId + "' or A.nParId like '0000400003')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";

                            }
                            else
                            {
                                // Any other typeId, that is 1 to 4 characters or 6 or more other
                                // than "0000100007", lists only its direct children, each marked
                                // '2'.
                                StrSql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '2' SZT from Ac_Items A left join Belrator_DealersARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.nParId LIKE '" + typeId + "' )   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState";

                            }
                        }
                        else if (state == "0")//无权限
                        {
                            if (typeId == "00000" || typeId.Length == 0)
                            {
                                // Top level with no rights marks every row '0'; the full-rights
                                // branch above writes '2' and the final branch writes '1' for the
                                // same rows.
                                StrSql = "select nparid parid,ntypeid typeid," + ASonnum + " ASonnum," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + " AfullName,'0' SZT from Ac_Items A left join Belrator_DealersARight T on T.RightID='" + Atypeid + "' and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + where;

                            }
                            else if (typeId != "00000" && typeId.Length == 5)
                            {
                                // Same fixed filter and operator precedence as the 5-character
                                // full-rights query; isnull turns a missing right row into '0'.
                                StrSql = " select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName,  isnull(T.RState,'0') SZT  from Ac_Items A left join Belrator_DealersARight T   on A.nTypeId=T.RightID  WHERE A.deleted!='1'   and (A.nTypeId LIKE '0000100003%' or A.nTypeId LIKE '0000100004%'  ) AND (A.nParId='" + typeId + "' or A.nParId='00001') or ( A.nParId='00004' and   A.nTypeId LIKE '0000400003%')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState";
                            }
                            else if (typeId == "0000400003")
                            {
                                // The special id in this branch is "0000400003", not the
                                // "0000100007" of the full-rights and per-row branches; its filter
                                // matches children of '0000400003'.
                                StrSql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '0' SZT from Ac_Items A left join Belrator_DealersARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.nParId LIKE '" + typeId + "' or A.nParId like '0000400003')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";

                            }
                            else
                            {
                                // Unlike the other branches, the no-rights fallback lists leaf
                                // descendants rather than direct children: for "0000100003" it
                                // returns every row whose nTypeId starts with 0000100003 and whose
                                // SonNum is '0', at any depth.
                                StrSql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '0' SZT from Ac_Items A left join Belrator_DealersARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and A.nTypeId LIKE '" + typeId + "%' AND A.SonNum='0'  group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname ";
                            }
                        }
                        else
                        {
                            if (typeId == "00000" || typeId.Length == 0)
                            {
                                // In per-row mode the top level is given the fixed state '1'
                                // rather than each row's own right.
                                StrSql = "select nparid parid,ntypeid typeid," + ASonnum + " ASonnum," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + " AfullName, '1' SZT from Ac_Items A left join Belrator_DealersARight T on T.RightID=" + Atypeid + " and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + where;

                            }
                            else if (typeId != "00000" && typeId.Length == 5)
                            {
                                // This 5-character query matches the one in the no-rights branch
                                // except that its join also requires this account's etypeid.
                                StrSql = " select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName,  isnull(T.RState,'0') SZT  from Ac_Items A left join Belrator_DealersARight T   on A.nTypeId=T.RightID and t.etypeid='" + UserId + "'  WHERE A.deleted!='1'   and (A.nTypeId LIKE '0000100003%' or A.nTypeId LIKE '0000100004%'  ) AND (A.nParId='" + typeId + "' or A.nParId='00001') or ( A.nParId='00004' and   A.nTypeId LIKE '0000400003%')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState";
                            }
                            else if (typeId == "0000100007")
                            {
                                // For "0000100007" each row shows this account's RState, or '0'
                                // when the account has no right row for it.
                                StrSql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, isnull(T.RState,'0') SZT from Ac_Items A left join Belrator_DealersARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.nParId LIKE '" + typeId + "' or A.nParId like '0000400003')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";

                            }
                            else
                            {
                                // The fallback lists children of typeId or of '0000400003' with
                                // each row's RState, defaulting to '0'.
                                StrSql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, isnull(T.RState,'0') SZT from Ac_Items A left join Belrator_DealersARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.nParId LIKE '" + typeId + "' or A.nParId like '0000400003')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";

                            }
                        }	
                    }
                    break;
                // The food, QFBJ, SYLS and FoodTop64 editions read ATYPE. An empty typeId adds
                // '00001%' to the leveal default: FoodTopV81 gives " and A.leveal='1'  and
                // A.typeid like '00001%' ". More than 5 characters match the parent only. A 1 to 5
                // character id, "00000" included, gets a fixed filter in which typeId itself does
                // not appear.
                case "FoodTopV81":
                //食品饮料行业专版 标准版 “F1” 
                case "QFBJII74":
                case "QFBJII90":
                case "FoodTopV82":
                //食品饮料行业专版 扩展版 “F2” 
                case "FoodTopV85":
                //食品饮料行业专版 扩展B版  “BF2”
                case "FoodTopV94":
                //食品饮料行业专版 “F4”
                case "SYLSV90":
                case "QFBJII80":
                case "FoodTop64":
                //食品配送（定制专版）1.0 
                    if (typeId == "")
                    {
                        where += " and A.typeid like '00001%' ";
                    }
                    else if (typeId.Length > 5)
                    {
                        where = " and A.ParId='" + typeId + "' ";
                    }
                    else
                    {
                        where = " and (A.ParId='00001' OR   A.ParId='00004' or A.ParId='00002') and (A.Typeid like '0000100003%' or  A.Typeid like '0000100004%' or  A.Typeid like '0000400003%' or  A.Typeid like '0000290000%')  ";
                    }
                    Atypeid = "A.typeid  ";
                    ASonnum = "A.sonnum ";
                    AFullName = "fullname ";
                    AUSerCode = "usercode";
                    // This group gives every row state '2' for account "00001"; its left join sits
                    // entirely in ON, so no ATYPE row is removed.
                    if (UserId == "00001")
                    {
                        StrSql = "select  distinct " + ASonnum + "  Asonnum,parid," + AUSerCode + " Ausercode," + Atypeid + " AtypeId," + AFullName + "  Afullname, SZT='2'  from ATYPE A left join Belrator_DealersARight T on T.RightID=" + Atypeid + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + where;
                    }
                    else
                    {
                        // Other accounts read their RightId '00000' row from
                        // Belrator_DealersARight and pick one of the three queries below.
                        string sql1 = "Select RState From Belrator_DealersARight where etypeid='" + UserId + "' and RightId='00000'";
                        string state = DbHelperSQL.sqltoname(sql1, 0);
                        if (state == "2")//全权限
                        {
                            StrSql = "select " + ASonnum + "  Asonnum,parid," + AUSerCode + "  Ausercode," + Atypeid + " AtypeId," + AFullName + "  Afullname,SZT='2' from ATYPE A where A.deleted!='1' " + where;
                        }
                        else if (state == "0")//无权限
                        {
                            StrSql = "select " + ASonnum + "  Asonnum,parid," + AUSerCode + "  Ausercode," + Atypeid + " AtypeId," + AFullName + "   Afullname,SZT='' from ATYPe A where A.deleted!='1' " + where;
                        }
                        else
                        {
                            // Per-row mode: SZT is this account's RState for each typeid and NULL
                            // where no right row exists.
                            StrSql = "select " + ASonnum + "  Asonnum,parid," + AUSerCode + "  as Ausercode," + Atypeid + " AtypeId," + AFullName + "  Afullname,T.RState SZT  from ATYPE A left join Belrator_DealersARight T on T.RightID=" + Atypeid + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + where;
                        }
                    }
                    break;
                // The CMB and GMB editions read ATypecw, and the id prefixes they allow depend on
                // a setting stored in Belrator_Sysdata.
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV151":
                case "CMBV145J":
                case "CMNET148":

                    // The first table of the result holds the TypeValues stored under TypeName
                    // 'SetMeeting'; only the first row is looked at.
                    string aa = " select TypeValues from Belrator_Sysdata where TypeName='SetMeeting' ";
                    DataTable dt=Maticsoft.DBUtility.DbHelperSQL.Query(aa).Tables[0];
                    // With no setting row, the prefix set in the else branch at the end applies.
                    if (dt.Rows.Count > 0)
                    {                   
                        // An empty setting leaves where as built at the top, either the ParId
                        // match or leveal '0', so no prefix filter is added.
                        if (dt.Rows[0][0].ToString() == "")
                        {
                        }
                        else
                        {
                            // In every setting branch typeId "00000" appends '00001%' to the ParId
                            // '00000' default, and an id of 5 or more characters replaces where
                            // with its own parent or '00006' plus five prefixes that depend on the
                            // setting. An id of 1 to 4 characters keeps the plain parent match.
                            if (dt.Rows[0][0].ToString() == "商品流通企业")
                            {
                                if (typeId == "00000")
                                {
                                    where += " and A.typeid like '00001%' ";
                                }
                                else if (typeId.Length >= 5)
                                {
                                    where = " and ( A.ParId='" + typeId + "' or A.parid='00006')  ";
                                    where += " and (A.typeid like '0000100003%' or A.typeid like '0000100004%' or A.typeid like '0000400006%' or A.typeid like '0000400007%' or A.typeid like '0000400008%')    ";
                                }
                            }
                            else if (dt.Rows[0][0].ToString() == "07会计准则")
                            {
                                // The "07会计准则" and "2014会计准则" branches build identical filters.
                                if (typeId == "00000")
                                {
                                    where += " and A.typeid like '00001%' ";
                                }
                                else if (typeId.Length >= 5)
                                {
                                    where = " and ( A.ParId='" + typeId + "' or A.parid='00006')  ";
                                    where += " and  (A.typeid like '0000100001%' or A.typeid like '0000100002%' or A.typeid like '0000700013%' or A.typeid like '0000700014%' or A.typeid like '0000700015%')   ";
                                }
                            }
                            else if(dt.Rows[0][0].ToString() == "2014会计准则")
                            {
                                if (typeId == "00000")
                                {
                                    where += " and A.typeid like '00001%' ";
                                }
                                else if (typeId.Length >= 5)
                                {
                                    where = " and ( A.ParId='" + typeId + "' or A.parid='00006')  ";
                                    where += " and  (A.typeid like '0000100001%' or A.typeid like '0000100002%' or A.typeid like '0000700013%' or A.typeid like '0000700014%' or A.typeid like '0000700015%')   ";
                                }
                            }
                            else
                            {
                                // Any other non-empty setting value uses the prefixes 0000100001,
                                // 0000100002 and 0000600004 to 0000600006.
                                if (typeId == "00000")
                                {
                                    where += " and A.typeid like '00001%' ";
                                }
                                else if (typeId.Length >= 5)
                                {
                                    where = " and ( A.ParId='" + typeId + "' or A.parid='00006')  ";
                                    where += " and  (A.typeid like '0000100001%' or A.typeid like '0000100002%' or A.typeid like '0000600004%' or A.typeid like '0000600005%' or A.typeid like '0000600006%')    ";                                
                                }
                            }
                            
                        }



                    }
                    else 
                    {
                        // Without a setting row the filter allows eight prefixes, a wider set than
                        // any of the named settings uses.
                        if (typeId == "00000")
                        {
                            where += " and A.typeid like '00001%' ";
                        }
                        else if (typeId.Length >= 5)
                        {
                            where = " and ( A.ParId='" + typeId + "' or A.parid='00006')  ";
                            where += " and (A.typeid like '0000100001%' or A.typeid like '0000100002%' or A.typeid like '0000100003%' or A.typeid like '0000600004%'  or A.typeid like '0000600005%'  or A.typeid like '0000600006%'  or A.typeid like '0000600007%'  or A.typeid like '0000600008%')  "; 
                        }
                    }
                    // Same column names as the food group, read here from ATypecw.
                    Atypeid = "A.typeid  ";
                    ASonnum = "A.sonnum ";
                    AFullName = "fullname ";
                    AUSerCode = "usercode";
                    if (UserId == "00001")
                    {
                        // The trailing spaces in Atypeid are what separate it from the alias glued
                        // to it: "A.typeid  " + "Atypeid" becomes "A.typeid  Atypeid". The same
                        // column is returned twice, as Atypeid and as ACode.
                        StrSql = "select  distinct " + ASonnum + "  Asonnum,parid," + AUSerCode + " Ausercode," + Atypeid + "Atypeid," + Atypeid + " ACode," + AFullName + "  Afullname, SZT='2'  from ATypecw A left join Belrator_DealersARight T on T.RightID=" + Atypeid + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + where;

                    }
                    else
                    {
                        // Other accounts read their RightId '00000' row from
                        // Belrator_DealersARight; "2" and "0" give fixed states and any other
                        // value reads per-row rights.
                        string sql1 = "Select RState From Belrator_DealersARight where etypeid='" + UserId + "' and RightId='00000'";
                        string state = DbHelperSQL.sqltoname(sql1, 0);
                        if (state == "2")//全权限
                        {
                            StrSql = "select " + ASonnum + "  Asonnum,parid," + AUSerCode + "  Ausercode," + Atypeid + "Atypeid," + Atypeid + " ACode," + AFullName + "  Afullname,SZT='2' from ATypecw A where A.deleted!='1' " + where;

                        }
                        else if (state == "0")//无权限
                        {
                            StrSql = "select " + ASonnum + "  Asonnum,parid," + AUSerCode + "  Ausercode," + Atypeid + "Atypeid," + Atypeid + " ACode," + AFullName + "   Afullname,SZT='' from ATypecw A where A.deleted!='1' " + where;

                        }
                        else
                        {
                            // Per-row mode here uses isnull, so rows with no right row show '0'
                            // instead of NULL.
                            StrSql = "select " + ASonnum + "  Asonnum,parid," + AUSerCode + "  as Ausercode," + Atypeid + "Atypeid," + Atypeid + " ACode," + AFullName + "  Afullname,isnull(T.RState,'0') SZT  from ATypecw A left join Belrator_DealersARight T on T.RightID=" + Atypeid + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + where;

                        }
                                        
                    }
                    break;

            }


            // For an edition in no case StrSql stays empty and is passed to sql_table unchanged.
            return DbHelperSQL.sql_table(StrSql, returnDT); 
        }

        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <param name="EditionName">版本号</param>
        /// <returns>返回用户Datatable</returns>
        public DataTable GetUser(string EditionName)
        {
            string StrSql = "";
            DataTable returnDT = new DataTable();
            returnDT.Clear();
            // Lists users that are not deleted, not stopped and whose SysType is not '8'; LoginId
            // is returned as ETypeId, the same account id that the list and update methods take as
            // UserId. EditionName does not affect the query.
            StrSql = "select LoginId ETypeId,LoginName EFullName from Belrator_User a where SysType!='8' AND deleted!='1' and isstop!='1' ";
            
            return DbHelperSQL.sql_table(StrSql, returnDT); 
        }


        /// <summary>
        /// 新增或修改客户权限
        /// </summary>
        /// <param name="EditionName">版本号</param>
        /// <param name="PCode">经销商编号</param>
        /// <param name="PZT">权限状态</param>
        /// <param name="UserId">帐套号</param>
        /// <returns></returns>
        public bool UpdatePtype(string EditionName,string PCode,string PZT,string UserId)
        {
            // Mode "P" tells the shared stored procedure to write a Ptype right. Every value, the
            // edition included, goes in as a SqlParameter, so nothing here needs the
            // quote-doubling the list methods use.
            string rightMode = "P";//Ptype
            IDataParameter[] parameters = {
					        new SqlParameter("@RightMode", rightMode),
					        new SqlParameter("@ETypeID", UserId) ,
                            new SqlParameter("@szTypeID", PCode) ,
                            new SqlParameter("@RState", PZT) ,
                            new SqlParameter("@EditionName", EditionName) 
                                          };
            // The if and else only pass on the bool from IsRunProcedure, so the result is exactly
            // what that call reports.
            if (Maticsoft.DBUtility.DbHelperSQL.IsRunProcedure("Belrator_DealersSetBaseRight", parameters))
            {
                return true;
            }
            else
            {
                return false;
                
            }
        }

        /// <summary>
        /// 新增或修改供应商权限
        /// </summary>
        /// <param name="EditionName">版本号</param>
        /// <param name="AtypeId">编号</param>
        /// <param name="PZT">权限状态</param>
        /// <param name="UserId">帐套号</param>
        /// <returns></returns>
        public bool UpdateAType(string EditionName, string AtypeId, string PZT,string UserId)
        {
            // Mode "A" routes the same procedure call to the rights behind GetAtypeList; AtypeId
            // is passed as @szTypeID.
            string rightMode = "A";//Atype
            IDataParameter[] parameters = {
					        new SqlParameter("@RightMode", rightMode),
					        new SqlParameter("@ETypeID", UserId) ,
                            new SqlParameter("@szTypeID", AtypeId) ,
                            new SqlParameter("@RState", PZT) ,
                           new SqlParameter("@EditionName", EditionName) 
                                          };
            // The procedure's outcome is returned as IsRunProcedure reports it.
            if (Maticsoft.DBUtility.DbHelperSQL.IsRunProcedure("Belrator_DealersSetBaseRight", parameters))
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// 新增或修改供应商权限
        /// </summary>
        /// <param name="EditionName">版本号</param>
        /// <param name="AtypeId">编号</param>
        /// <param name="SZT">权限状态</param>
        /// <param name="UserId">帐套号</param>
        /// <returns></returns>
        public bool UpdateStype(string EditionName, string AtypeId, string SZT, string UserId)
        {
            // Mode "S" selects Stype rights; the parameter named AtypeId carries the Stype id and
            // SZT the state, in the same parameter slots as the other two update methods.
            string rightMode = "S";//Stype
            IDataParameter[] parameters = {
					        new SqlParameter("@RightMode", rightMode),
					        new SqlParameter("@ETypeID", UserId) ,
                            new SqlParameter("@szTypeID", AtypeId) ,
                            new SqlParameter("@RState", SZT) ,
                            new SqlParameter("@EditionName", EditionName) 
                                          };
            // The result mirrors IsRunProcedure; all three update methods differ only in the mode
            // letter.
            if (Maticsoft.DBUtility.DbHelperSQL.IsRunProcedure("Belrator_DealersSetBaseRight", parameters))
            {
                return true;
            }
            else
            {
                return false;

            }
        }
	}
}

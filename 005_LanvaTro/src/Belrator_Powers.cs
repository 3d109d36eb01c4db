/*
 * Builds and runs SQL that reads and sets per-user rights over several kinds of records: EMPLOYEE,
 * Ptype, Stype, Btype and Stock rows, and account rows in ATYPE, ac_items, atype or ATypecw. Every
 * Get method follows the same path: escape the caller's ids, build a parent or leveal filter, pick
 * column names and a table shape from the EditionName string, and then decide how to fill the
 * state column (PZT, BZT or SZT). For most users that decision first reads the user's RightId
 * '00000' row from the matching Belrator_*Right table. A value of "2" or "0" stamps a fixed state
 * on every row; any other outcome joins the per-item right rows. The Update methods send a single
 * item change to the Belrator_SetBaseRight stored procedure, tagged with a one-letter RightMode.
 * InstallBase resets the '00000' rows for a fixed default id. The class has no fields, so calls
 * share nothing except the database tables they read and write.
 */
using System;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
using System.Data;


namespace LanvaTro
{
    /// <summary>
    /// Stateless container for the rights queries. Every method builds its own SQL in local
    /// variables and passes it to DbHelperSQL, so calls can be made in any order and on any
    /// instance.
    /// </summary>
    public class Belrator_Powers
    {
        /// <summary>
        /// Doubles every single quote so that a value can sit inside a '...' SQL literal. For
        /// example, ab'c becomes ab''c. A null value comes back as null, and concatenating null
        /// later yields an empty string, so a null id turns into ''. Only the id arguments pass
        /// through here; EditionName is only compared to fixed case labels and is never put into
        /// SQL text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Resets the whole-branch right rows for a default id that depends on the edition. For
        /// each Belrator_*Right table it handles, it deletes every row of that Etypeid and inserts
        /// a single RightID '00000' row with RState '2'. Any edition not listed leaves the builder
        /// empty, and no SQL runs.
        /// </summary>
        public void InstallBase(string EditionName)
        {
            // Stays empty unless a case below assigns it. The empty value matters only for the
            // length check after the switch, because the default case appends nothing.
            string ETypeId = string.Empty;
            StringBuilder sb = new StringBuilder();
            // There are three edition groups. The first group uses id "00000" and resets the B, K,
            // P, A and E tables. The second uses "00000" and resets only B, K, P and A. The third
            // uses "00001", resets all five tables and stamps a time on the BRight row.
            switch (EditionName)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                case "HHIIOrTopOnline100":
                    ETypeId = "00000";
                    // Clears the builder before this case appends, so the batch holds only this
                    // case's statements.
                    sb.Length = 0;
                    // The delete removes all of this Etypeid's rows, per-item rows included. After
                    // the batch, each table holds only the single '00000' row for this id, not a
                    // mix of old item rights and the new blanket state.
                    sb.Append("delete from Belrator_BRight WHERE Etypeid='" + ETypeId + "'; ");
                    sb.Append("delete from Belrator_KRight WHERE Etypeid='" + ETypeId + "';  ");
                    sb.Append("delete from Belrator_PRight WHERE Etypeid='" + ETypeId + "';  ");
                    sb.Append("delete from Belrator_ARight WHERE Etypeid='" + ETypeId + "';  ");
                    // RightID '00000' with RState '2' is the row the Get methods read first. With
                    // "2" they mark every item '2' without consulting per-item rows. The delete
                    // above must run before this insert, or the old rows would remain next to the
                    // new one.
                    sb.Append("INSERT INTO Belrator_BRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    sb.Append("INSERT INTO Belrator_KRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    sb.Append("INSERT INTO Belrator_PRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    sb.Append("INSERT INTO Belrator_ARight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    // Belrator_ERight is reset after the other four tables, using the same
                    // delete-then-insert pair. The Get methods read this table for the employee
                    // list.
                    sb.Append("delete from Belrator_ERight WHERE Etypeid='" + ETypeId + "'; ");
                    sb.Append("INSERT INTO Belrator_ERight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    break;
                // This group resets only B, K, P and A. Any existing Belrator_ERight rows for
                // "00000" stay as they are.
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII81":
                case "FoodTop64":
                    ETypeId = "00000";
                    sb.Length = 0;
                    sb.Append("delete from Belrator_BRight WHERE Etypeid='" + ETypeId + "'; ");
                    sb.Append("delete from Belrator_KRight WHERE Etypeid='" + ETypeId + "';  ");
                    sb.Append("delete from Belrator_PRight WHERE Etypeid='" + ETypeId + "';  ");
                    sb.Append("delete from Belrator_ARight WHERE Etypeid='" + ETypeId + "';  ");
                    sb.Append("INSERT INTO Belrator_BRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    sb.Append("INSERT INTO Belrator_KRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    sb.Append("INSERT INTO Belrator_PRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    sb.Append("INSERT INTO Belrator_ARight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    break;
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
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
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTopV81":
                case "QFBJII74":
                case "QFBJII90":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV145J":
                case "CMNET148":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                    // This group uses "00001" as its default id. That matches the branches in the
                    // Get methods where "00001", not "00000", skips the rights lookup for these
                    // editions.
                    ETypeId = "00001";
                    sb.Length = 0;
                    sb.Append("delete from Belrator_BRight WHERE Etypeid='" + ETypeId + "'; ");
                    sb.Append("delete from Belrator_KRight WHERE Etypeid='" + ETypeId + "';  ");
                    sb.Append("delete from Belrator_PRight WHERE Etypeid='" + ETypeId + "';  ");
                    sb.Append("delete from Belrator_ARight WHERE Etypeid='" + ETypeId + "';  ");
                    // Only the BRight row also writes xiwamaxtime. Its value is the local time
                    // when the batch is built, formatted as yyyy-MM-dd HH:mm:ss and spliced in as
                    // a quoted literal.
                    sb.Append("INSERT INTO Belrator_BRight(Etypeid,RightID,RState,xiwamaxtime) Values('" + ETypeId + "','00000','2','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'); ");
                    sb.Append("INSERT INTO Belrator_KRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    sb.Append("INSERT INTO Belrator_PRight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    sb.Append("INSERT INTO Belrator_ARight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    sb.Append("delete from Belrator_ERight WHERE Etypeid='" + ETypeId + "'; ");
                    sb.Append("INSERT INTO Belrator_ERight(Etypeid,RightID,RState) Values('" + ETypeId + "','00000','2'); ");
                    break;
                // An unlisted edition falls through with an empty builder, so the check below
                // skips the database call.
                default:
                    break;
            }


            // Every matched case appends hundreds of characters, so a threshold of 5 only
            // separates an empty batch from a filled one. Trim also makes a builder holding only
            // spaces count as empty.
            if (sb.ToString().Trim().Length > 5)
            {
                // All deletes and inserts go in one call as a single semicolon-separated batch.
                DbHelperSQL.ExecuteSql(sb.ToString());
            }


        }

        public Boolean UpdateeType(string EditionName, string AtypeId, string PZT, string UserId)
        {

            // The RightMode letter is the only value that differs among the six Update methods.
            // The letters are E, P, B, K, A and S, and the Get methods read from the matching
            // Belrator_ERight, PRight, BRight, KRight, ARight and SRight tables.
            string RightMode = "E";
            // These values are passed as SqlParameter objects, not spliced into SQL text, so
            // unlike the Get methods they are not run through EscapeSql.
            IDataParameter[] parameters = {
					new SqlParameter("@RightMode",RightMode ),
					new SqlParameter("@ETypeID", UserId),
					new SqlParameter("@szTypeID", AtypeId),
					new SqlParameter("@RState", PZT),
                    new SqlParameter("@EditionName",EditionName)
					};

            // The if/else only converts the helper's boolean into the method's return value. A
            // true or false result passes through unchanged.
            if (DbHelperSQL.IsRunProcedure("Belrator_SetBaseRight", parameters))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Lists employees under one parent for a user. Each row has the columns Psonnum,
        /// Pusercode, PCode, pfullname and PZT, whatever physical column names the edition uses. An
        /// edition missing from every case leaves sql empty, and the empty string is still sent to
        /// Query.
        /// </summary>
        public DataTable GetAllEmployee(string EditionName, string ParId, string UserId, string ZT)
        {
            // Escaping happens before any concatenation. From here on, ParId and UserId appear
            // only inside quoted literals.
            ParId = EscapeSql(ParId);
            UserId = EscapeSql(UserId);
            DataTable dt = new DataTable();

            string sql = "";
            string Psonnum = "";
            string Pcode = "";
            string pfullname = "";
            string Puser = "";
            string strZT = " ";
            string parts = "";
            string pev = "";
            // Unlike the other list methods, this filter is always a PARID equality. An empty or
            // null ParId becomes PARID='' rather than switching to a leveal filter.
            string parstr = "  AND PARID='" + ParId + "' ";



            // There are four edition groups. The HH group reads etypeid, esonnum, efullname and
            // Eusercode and also excludes stopped rows. The other three read typeid, sonnum,
            // fullname and usercode. Every branch aliases these to the same output names, so
            // callers read the same columns in every case.
            switch (EditionName)
            {

                case "ERPV3IITop82":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // Each fragment ends in a space so it does not run into the alias text that
                    // follows when concatenated.
                    Pcode = "P.typeid  ";
                    Psonnum = "P.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";

                    // For this group the default id is "00001". That user gets every non-deleted
                    // row with PZT '2', and no rights lookup is made. The left join selects no
                    // column from T and does not filter rows.
                    if (UserId == "00001")//ERPV3IITOP 默认展开全部
                    {
                        sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname, PZT='2' from EMPLOYEE P left join Belrator_ERight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                    }
                    else
                    {
                        // Reads the user's whole-branch state, the RightId '00000' row, from
                        // Belrator_ERight. The string that comes back decides which of the three
                        // query shapes below is used.
                        string sql1 = "Select RState From Belrator_ERight where etypeid='" + UserId + "' and RightId='00000'";
                        // The result is compared only to "2" and "0". Any other value, including
                        // whatever comes back when the user has no '00000' row, falls through to
                        // the per-item join.
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        // With a whole-branch state of "2", every row gets PZT '2' and per-item
                        // rows are not read at all.
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from EMPLOYEE P where p.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            // With "0", every row gets an empty PZT, again without reading
                            // per-item rows.
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from EMPLOYEE P where p.deleted!='1' " + parstr;
                        }
                        else
                        {
                            // Otherwise PZT comes from the user's own right row for each employee.
                            // An employee with no matching row gets NULL, because this is a left
                            // join.
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,T.RState PZT from EMPLOYEE P left join Belrator_ERight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                        }
                    }

                    break;

                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":

                    // HH editions store employee fields under e-prefixed names. These assignments
                    // point the shared query templates at those names.
                    Pcode = "P.etypeid  ";
                    Psonnum = "P.esonnum ";
                    pfullname = "efullname ";
                    Puser = "Eusercode";
                    // For the HH group the default id is "00000", and stopped rows (isStop '1')
                    // are excluded on every path.
                    if (UserId == "00000")//HHTOP 默认全部
                    {
                        sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode, " + Pcode + " PCode," + pfullname + " pfullname, PZT='2' from employee P left join Belrator_ERight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' and p.isStop!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_ERight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            // A ParId of "00000" adds leveal='1' on top of the PARID='00000'
                            // filter already in parstr. Both conditions apply to the same row.
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from employee P where p.deleted!='1' and p.isStop!='1' AND p.leveal='1' " + parstr;
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from employee P where p.deleted!='1' and p.isStop!='1' " + parstr;
                            }

                        }
                        else if (rsutle == "0")
                        {
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from employee P where p.deleted!='1' and p.isStop!='1' AND p.leveal='1' " + parstr;
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from employee P where p.deleted!='1' and p.isStop!='1' " + parstr;
                            }

                        }
                        else
                        {
                            // Same per-item join as the other groups, with this group's isStop
                            // filter kept.
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,T.RState PZT from employee P left join Belrator_eRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' and p.isStop!='1' " + parstr;
                        }

                    }

                    break;






                // This group uses the same column names as the ERP group, but its default id is
                // "00000". FoodTop64 appears here, and the FZ group also uses "00000" as its
                // default id.
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "QFBJII72":
                    Pcode = "P.typeid  ";
                    Psonnum = "P.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    // Default-user path for this group. It uses the same shape as the ERP group's
                    // default query but is reached with "00000".
                    if (UserId == "00000")//默认全部
                    {
                        sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname, PZT='2' from EMPLOYEE P left join Belrator_ERight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_ERight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from EMPLOYEE P where p.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from EMPLOYEE P where p.deleted!='1' " + parstr;
                        }
                        else
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,T.RState PZT from EMPLOYEE P left join Belrator_ERight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                        }
                    }
                    break;
                // FZ editions share this group with the CMB and GMB editions. The default test
                // below separates them by the edition prefix.
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                case "CMBV13":
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV145J":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV151":
                case "CMNET148":

                    Pcode = "P.typeid  ";
                    Psonnum = "P.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    // "00001" takes the default path for every edition in this group. "00000" does
                    // so only when EditionName starts with "FZ". For example, ("FZPJ55", "00000")
                    // returns every row with PZT '2', while ("CMBV13", "00000") goes to the rights
                    // lookup.
                    if (UserId == "00001" || (UserId == "00000" && EditionName.StartsWith("FZ")))//默认全部
                    {
                        sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname, PZT='2' from EMPLOYEE P left join Belrator_ERight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                    }
                    else
                    {
                        // Same three-way split on the '00000' row as the other groups. It differs
                        // only in table columns, not in logic.
                        string sql1 = "Select RState From Belrator_ERight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from EMPLOYEE P where p.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from EMPLOYEE P where p.deleted!='1' " + parstr;
                        }
                        else
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,T.RState PZT from EMPLOYEE P left join Belrator_ERight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                        }
                    }
                    break;
                // An edition missing from every case leaves sql as "", which is still passed to
                // Query below.
                default:
                    break;
            }

            // Only the first table of the result is returned.
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }

        /// <summary>
        /// Lists Ptype rows under a parent for a user. Each row has the columns Psonnum, Pusercode,
        /// PCode, pfullname and PZT, and rights are read from Belrator_PRight. The result is built
        /// by DbHelperSQL.sql_table from the SQL and the empty table passed in.
        /// </summary>
        public DataTable GetPtypeList(string EditionName, string ParId, string UserId, string ZT)
        {
            ParId = EscapeSql(ParId);
            UserId = EscapeSql(UserId);
            string sql = "";
            string parstr = "";
            string Pcode = "";
            string Psonnum = "";
            string pfullname = "";
            string Puser = "";

            DataTable dt = new DataTable();
            dt.Clear();

            // A non-empty ParId filters on p.ParId. A null ParId also lands here, because null is
            // not equal to "", and produces p.ParId=''.
            if (ParId != "")
            {
                parstr = " and p.ParId='" + ParId + "'";
            }
            // An empty ParId chooses a level instead of a parent. For the five editions listed the
            // level is leveal '1'; for all others it is '0'. For example, ("FoodTopV81", "") gives
            // " and p.leveal='1' ", and ("HHIIOrTop101", "") gives " and p.leveal='0' ".
            if (ParId == "")
            {
                if (EditionName == "FoodTopV81" || EditionName == "FoodTopV82" || EditionName == "FoodTopV85" || EditionName == "QFBJII74" || EditionName == "QFBJII90")
                {
                    parstr = " and p.leveal='1' ";
                }
                else
                {
                    parstr = " and p.leveal='0' ";
                }
            }
            // There are four edition groups. HH reads ptypeid, psonnum, pfullname and Pusercode
            // with an isStop filter. FZ uses a Stop column. Food and ERP use no stop filter. The
            // default id is "00000" for HH, FZ and Food and "00001" for the ERP and CMB editions.
            switch (EditionName)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                case "HHIIOrTopOnline100":
                    Pcode = "P.ptypeid  ";
                    Psonnum = "P.psonnum ";
                    pfullname = "pfullname ";
                    Puser = "Pusercode";
                    // The HH default user gets every non-deleted, non-stopped Ptype row under
                    // parstr with PZT '2'. Per-item rows are not read.
                    if (UserId == "00000")//HH 默认全部
                    {
                        sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode, " + Pcode + " PCode," + pfullname + " pfullname, PZT='2' from Ptype P left join Belrator_PRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' and p.isStop!='1' " + parstr;
                    }
                    else
                    {
                        // The user's whole-branch state is read from Belrator_PRight, the same
                        // table UpdatePtype writes through RightMode "P".
                        string sql1 = "Select RState From Belrator_PRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            // For ParId "00000" this query drops parstr entirely and lists the
                            // leveal '1' rows instead. In GetAllEmployee, by contrast, the parent
                            // filter is kept alongside the level filter.
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from Ptype P where p.deleted!='1' and p.isStop!='1' AND p.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from Ptype P where p.deleted!='1' and p.isStop!='1'" + parstr;
                            }

                        }
                        else if (rsutle == "0")
                        {
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from Ptype P where p.deleted!='1' and p.isStop!='1' AND p.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from Ptype P where p.deleted!='1' and p.isStop!='1'" + parstr;
                            }

                        }
                        else
                        {
                            // Per-item state: PZT is the user's RState for each row, or NULL where
                            // the user has no row for that item.
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,T.RState PZT from Ptype P left join Belrator_PRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' and p.isStop!='1' " + parstr;
                        }

                    }
                    break;
                // The FZ editions mark stopped rows with a column named Stop rather than isStop.
                // The default query below uses select distinct.
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII81":
                    Pcode = "P.typeid  ";
                    Psonnum = "P.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    if (UserId == "00000")//FZ 默认全部
                    {
                        // distinct collapses identical result rows that the left join could
                        // otherwise repeat.
                        sql = "select distinct " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname, PZT='2' from Ptype P left join Belrator_PRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' and p.Stop!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_PRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            if (ParId == "00000")
                            {
                                // As in the HH group, ParId "00000" replaces the parent filter
                                // with leveal='1'.
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from Ptype P where p.deleted!='1' and p.Stop!='1' AND p.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from Ptype P where p.deleted!='1' and p.Stop!='1' " + parstr;
                            }
                        }
                        else if (rsutle == "0")
                        {
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from Ptype P where p.deleted!='1' and p.Stop!='1' AND p.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from Ptype P where p.deleted!='1' and p.Stop!='1' " + parstr;
                            }

                        }
                        else
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,T.RState PZT from Ptype P left join Belrator_PRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' and p.Stop!='1'  " + parstr;
                        }
                    }
                    break;
                // In the Food group no stop filter is applied, only deleted!='1'. There is no
                // special handling for ParId "00000".
                case "FoodTopV81":
                case "QFBJII74":
                case "QFBJII90":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "QFBJII80":
                case "FoodTop64":
                    Pcode = "P.typeid  ";
                    Psonnum = "P.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    // "00000" is the default id for the Food editions, matching InstallBase, which
                    // resets "00000" for FoodTop64.
                    if (UserId == "00000")//FOOD 默认全部
                    {
                        sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname, PZT='2' from Ptype P left join Belrator_PRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_PRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from Ptype P where p.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from Ptype P where p.deleted!='1' " + parstr;
                        }
                        else
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,T.RState PZT from Ptype P left join Belrator_PRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                        }
                    }
                    break;
                // The ERP, QPTopV40, CMB and GMB editions share this group. "00001" is the default
                // id here, the same id InstallBase resets for them.
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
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
                    Pcode = "P.typeid  ";
                    Psonnum = "P.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    if (UserId == "00001")//ERP 默认全部
                    {
                        sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname, PZT='2' from Ptype P left join Belrator_PRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                    }
                    else
                    {
                        // Same three-way split: "2" gives all rows PZT '2', "0" gives all rows an
                        // empty PZT, and anything else gives the per-item RState.
                        string sql1 = "Select RState From Belrator_PRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from Ptype P where p.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from Ptype P where p.deleted!='1' " + parstr;
                        }
                        else
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,T.RState PZT from Ptype P left join Belrator_PRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;

                        }
                    }
                    break;
                // Unlisted editions pass an empty sql string to sql_table.
                default:
                    break;
            }

            return DbHelperSQL.sql_table(sql, dt);
        }

        /// <summary>
        /// Lists Stype rows for a user, with rights from Belrator_SRight. Only the ERP editions and
        /// QPTopV40 build a query; every other edition sends an empty sql string. InstallBase never
        /// writes Belrator_SRight, so this table's '00000' row comes only from elsewhere.
        /// </summary>
        public DataTable GetStypeList(string EditionName, string ParId, string UserId, string ZT)
        {
            ParId = EscapeSql(ParId);
            UserId = EscapeSql(UserId);
            string sql = "";
            string parstr = "";
            string Pcode = "";
            string Psonnum = "";
            string pfullname = "";
            string Puser = "";

            DataTable dt = new DataTable();
            dt.Clear();

            // Here an empty ParId adds no filter at all, not even a leveal fallback, so every
            // non-deleted Stype row is listed.
            if (ParId != "")
            {
                parstr = " and p.ParId='" + ParId + "'";
            }
            switch (EditionName)
            {
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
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
                    Pcode = "P.typeid  ";
                    Psonnum = "P.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    // "00001" skips the lookup and returns every row with PZT '2'.
                    if (UserId == "00001")//ERP 默认全部
                    {
                        sql = " select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname, PZT='2' from Stype P left join Belrator_SRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                    }
                    else
                    {
                        // The '00000' row in Belrator_SRight decides the query shape. UpdateStype
                        // writes this table through RightMode "S".
                        string sql1 = "Select RState From Belrator_SRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='2' from Stype P where p.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,PZT='' from Stype P where p.deleted!='1' " + parstr;
                        }
                        else
                        {
                            // Per-item state from T.RState. Items without a row for this user get
                            // NULL.
                            sql = "select " + Psonnum + " Psonnum," + Puser + " Pusercode," + Pcode + " PCode," + pfullname + " pfullname,T.RState PZT from Stype P left join Belrator_SRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where p.deleted!='1' " + parstr;
                        }
                    }
                    break;
                default:
                    break;
            }
            return DbHelperSQL.sql_table(sql, dt);
        }

        /// <summary>
        /// Lists Btype rows under a parent for a user. Each row has the columns Bsonnum, Busercode,
        /// BCode, Bfullname, BZT, Area and Defuser, with rights from Belrator_BRight. Editions
        /// differ in which table supplies Area and Defuser; the FZ editions return both as ''.
        /// </summary>
        public DataTable GetBtypeList(string EditionName, string ParId, string UserId)
        {
            ParId = EscapeSql(ParId);
            UserId = EscapeSql(UserId);
            string sql = "";
            string parstr = "";
            string Pcode = "";
            string Psonnum = "";
            string pfullname = "";
            string Puser = "";

            DataTable dt = new DataTable();
            dt.Clear();

            // The parent filter uses the alias b, which matches the table alias B under SQL
            // Server's usual case-insensitive identifiers.
            if (ParId != "")
            {
                parstr = " and b.ParId='" + ParId + "'";
            }
            if (ParId == "")
            {
                // This list of editions that use leveal '1' for an empty parent includes QFBJII80.
                // The GetPtypeList list does not.
                if (EditionName == "FoodTopV81" || EditionName == "FoodTopV82" || EditionName == "FoodTopV85" || EditionName == "QFBJII74" || EditionName == "QFBJII90" || EditionName == "QFBJII80")
                {
                    parstr = " and b.leveal='1' ";
                }
                else
                {
                    parstr = " and b.leveal='0' ";
                }
            }
            switch (EditionName)
            {
                // HHPuJI916 has its own branch. It is like the HH branch below but has no employee
                // join, so Defuser is always ''.
                case "HHPuJI916":
                    Pcode = "B.Btypeid  ";
                    Psonnum = "B.Bsonnum ";
                    pfullname = "Bfullname ";
                    Puser = "busercode";
                    // The default "00000" user gets every active row with BZT '2'. The area name
                    // comes from AreaType joined on AreaTypeID = rtypeid.
                    if (UserId == "00000")//HHpuji 默认全部
                    {
                        sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',a.rfullname Area,'' Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid   left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' and B.isStop!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_BRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            // ParId "00000" drops parstr and lists the leveal '1' rows, as in the
                            // other HH-style branches.
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',a.rfullname Area,'' Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid   where B.deleted!='1' and B.isStop!='1' AND B.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',a.rfullname Area,'' Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid    where B.deleted!='1' and B.isStop!='1' " + parstr;
                            }

                        }
                        else if (rsutle == "0")
                        {
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='',a.rfullname Area,'' Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid   where B.deleted!='1' and B.isStop!='1' AND B.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='',a.rfullname Area,'' Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid   where B.deleted!='1' and B.isStop!='1' " + parstr;
                            }

                        }
                        else
                        {
                            // Per-item BZT from T.RState. The area join stays a left join, so a
                            // partner without an area still appears, with a NULL Area.
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,T.RState BZT,a.rfullname Area,'' Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid  left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' and B.isStop!='1' " + parstr;
                        }

                    }
                    break;
                // Other HH editions also join employee on DefInput = etypeid, and the employee's
                // efullname becomes Defuser.
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHIIOrTopOnline100":
                    Pcode = "B.Btypeid  ";
                    Psonnum = "B.Bsonnum ";
                    pfullname = "Bfullname ";
                    Puser = "busercode";
                    if (UserId == "00000")//HH 默认全部
                    {
                        // Three left joins. Rows with no area, no default employee or no right row
                        // are kept, with NULLs in the matching columns.
                        sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',a.rfullname Area,E.efullname Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid LEFT JOIN employee E ON B.DefInput=E.etypeid left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' and B.isStop!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_BRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',a.rfullname Area,E.efullname Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid LEFT JOIN employee E ON B.DefInput=E.etypeid where B.deleted!='1' and B.isStop!='1' AND B.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',a.rfullname Area,E.efullname Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid LEFT JOIN employee E ON B.DefInput=E.etypeid  where B.deleted!='1' and B.isStop!='1' " + parstr;
                            }

                        }
                        else if (rsutle == "0")
                        {
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='',a.rfullname Area,E.efullname Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid LEFT JOIN employee E ON B.DefInput=E.etypeid where B.deleted!='1' and B.isStop!='1' AND B.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='',a.rfullname Area,E.efullname Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid LEFT JOIN employee E ON B.DefInput=E.etypeid where B.deleted!='1' and B.isStop!='1' " + parstr;
                            }

                        }
                        else
                        {
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,T.RState BZT,a.rfullname Area,E.efullname Defuser from Btype B  left join AreaType a on b.AreaTypeID=a.rtypeid LEFT JOIN employee E ON B.DefInput=E.etypeid left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' and B.isStop!='1' " + parstr;
                        }

                    }
                    break;
                // The FZ editions have no area or default-employee join. Area and Defuser are
                // empty literals, and the Stop column marks stopped rows.
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII81":
                    Pcode = "B.typeid  ";
                    Psonnum = "B.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    if (UserId == "00000")//FZ 默认全部
                    {
                        sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2','' Area,'' Defuser from Btype B left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' and B.Stop!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_BRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            if (ParId == "00000")
                            {
                                // ParId "00000" again replaces the parent filter with leveal='1'.
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2','' Area,'' Defuser from Btype B where B.deleted!='1' and B.Stop!='1' AND B.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2','' Area,'' Defuser from Btype B where B.deleted!='1' and B.Stop!='1' " + parstr;
                            }

                        }
                        else if (rsutle == "0")
                        {
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='','' Area,'' Defuser from Btype B where B.deleted!='1' and B.Stop!='1' AND B.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='','' Area,'' Defuser from Btype B where B.deleted!='1' and B.Stop!='1' " + parstr;
                            }

                        }
                        else
                        {
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,T.RState BZT,'' Area,'' Defuser from Btype B left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' and B.Stop!='1' " + parstr;
                        }

                    }
                    break;
                // FoodTop64 joins AreaType on TypeID = b.Area. Defuser comes directly from
                // b.Person. The employee join selects no columns.
                case "FoodTop64":
                    Pcode = "B.typeid  ";
                    Psonnum = "B.sonnum ";
                    pfullname = "b.fullname ";
                    Puser = "b.usercode";
                    if (UserId == "00000")//FOOD 默认全部
                    {
                        // The default "00000" user gets BZT '2' for every non-deleted row. No stop
                        // filter is applied.
                        sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',b.Person Defuser,AreaType.Fullname Area from Btype B left join AreaType on AreaType.TypeID=b.Area LEFT JOIN employee E ON B.typeid=E.typeId left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_BRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',b.Person Defuser,AreaType.Fullname Area from Btype B left join AreaType on AreaType.TypeID=b.Area LEFT JOIN employee E ON B.typeid=E.typeId where B.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='',b.Person Defuser,AreaType.Fullname Area from Btype B left join AreaType on AreaType.TypeID=b.Area LEFT JOIN employee E ON B.typeid=E.typeId where B.deleted!='1' " + parstr;
                        }
                        else
                        {
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,T.RState BZT,b.Person Defuser,AreaType.Fullname Area from Btype B left join AreaType on AreaType.TypeID=b.Area LEFT JOIN employee E ON B.typeid=E.typeId left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' " + parstr;
                        }

                    }
                    break;
                // The other Food editions join a table named Area instead of AreaType. Apart from
                // that, the shape matches FoodTop64.
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    Pcode = "B.typeid  ";
                    Psonnum = "B.sonnum ";
                    pfullname = "b.fullname ";
                    Puser = "b.usercode";
                    if (UserId == "00000")//FOOD 默认全部
                    {
                        sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',b.Person Defuser,Area.Fullname Area from Btype B left join Area on area.TypeID=b.Area LEFT JOIN employee E ON B.typeid=E.typeId left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_BRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',b.Person Defuser,Area.Fullname Area from Btype B left join Area on area.TypeID=b.Area LEFT JOIN employee E ON B.typeid=E.typeId where B.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='',b.Person Defuser,Area.Fullname Area from Btype B left join Area on area.TypeID=b.Area LEFT JOIN employee E ON B.typeid=E.typeId where B.deleted!='1' " + parstr;
                        }
                        else
                        {
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,T.RState BZT,b.Person Defuser,Area.Fullname Area from Btype B left join Area on area.TypeID=b.Area LEFT JOIN employee E ON B.typeid=E.typeId left join Belrator_BRight T on T.RightID=" + Pcode + " and  t.etypeid='" + UserId + "' where B.deleted!='1' " + parstr;
                        }

                    }
                    break;
                // In the ERP and CMB editions the area comes from AreaType on AreaTypeID =
                // a.typeid, and Defuser is the employee linked by B.etypeid.
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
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
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV145J":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMNET148":
                    Pcode = "B.typeid  ";
                    Psonnum = "B.sonnum ";
                    pfullname = "b.fullname ";
                    Puser = "b.usercode";
                    // "00001" is the default id for this group.
                    if (UserId == "00001")//ERP 默认全部
                    {
                        sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',a.fullname Area ,E.fullname Defuser from Btype B left join AreaType a on b.AreaTypeID=a.typeid LEFT JOIN employee E ON B.etypeid=E.typeId left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_BRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='2',a.fullname Area ,E.fullname Defuser from Btype B left join AreaType a on b.AreaTypeID=a.typeid LEFT JOIN employee E ON B.etypeid=E.typeId where B.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,BZT='',a.fullname Area ,E.fullname Defuser from Btype B left join AreaType a on b.AreaTypeID=a.typeid LEFT JOIN employee E ON B.etypeid=E.typeId where B.deleted!='1' " + parstr;
                        }
                        else
                        {
                            // Per-item BZT. Partners without a right row for this user get NULL.
                            sql = "select " + Psonnum + " Bsonnum," + Puser + " Busercode," + Pcode + " BCode," + pfullname + " Bfullname,T.RState BZT,a.fullname Area ,E.fullname Defuser from Btype B left join AreaType a on b.AreaTypeID=a.typeid LEFT JOIN employee E ON B.etypeid=E.typeId left join Belrator_BRight T on T.RightID=" + Pcode + "  and  t.etypeid='" + UserId + "' where B.deleted!='1' " + parstr;
                        }

                    }
                    break;
                // Unlisted editions send an empty sql string.
                default:
                    break;
            }

            return DbHelperSQL.sql_table(sql, dt);
        }

        /// <summary>
        /// Lists Stock rows under a parent for a user. Each row has the columns SSonnum, Kusercode,
        /// SCode, SfullName and SZT, with rights from Belrator_KRight, the table UpdateStock writes
        /// through RightMode "K".
        /// </summary>
        public DataTable GetStockList(string EditionName, string ParId, string UserId)
        {
            ParId = EscapeSql(ParId);
            UserId = EscapeSql(UserId);
            string sql = "";
            string parstr = "";
            string Pcode = "";
            string Psonnum = "";
            string pfullname = "";
            string Puser = "";

            DataTable dt = new DataTable();
            dt.Clear();


            // A non-empty ParId filters on k.ParId. An empty one falls to the leveal choice below.
            if (ParId != "")
            {
                parstr = " and k.ParId='" + ParId + "'";
            }

            if (ParId == "")
            {
                // The same six editions as in GetBtypeList use leveal '1' when no parent is given;
                // all others use '0'.
                if (EditionName == "FoodTopV81" || EditionName == "FoodTopV82" || EditionName == "FoodTopV85" || EditionName == "QFBJII74" || EditionName == "QFBJII90" || EditionName == "QFBJII80")
                {
                    parstr = " and k.leveal='1' ";
                }
                else
                {
                    parstr = " and k.leveal='0' ";
                }
            }

            switch (EditionName)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                case "HHIIOrTopOnline100":
                    // HH editions read K-prefixed columns and exclude stopped rows.
                    Pcode = "K.Ktypeid  ";
                    Psonnum = "K.Ksonnum ";
                    pfullname = "K.Kfullname ";
                    Puser = "Kusercode";
                    // The default "00000" user gets every active stock row with SZT '2'.
                    if (UserId == "00000")//HH 默认
                    {
                        sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName, SZT='2'  from Stock K left join Belrator_KRight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where K.deleted!='1' and K.isStop!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_KRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            // ParId "00000" lists leveal '1' rows in place of the parent filter.
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='2' from Stock K where K.deleted!='1' and K.isStop!='1' AND K.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='2' from Stock K where K.deleted!='1' and K.isStop!='1' " + parstr;
                            }

                        }
                        else if (rsutle == "0")
                        {
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='' from Stock K where K.deleted!='1' and K.isStop!='1' AND K.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='' from Stock K where K.deleted!='1' and K.isStop!='1'" + parstr;
                            }

                        }
                        else
                        {
                            // Per-item SZT from the user's KRight rows. Missing rows give NULL.
                            sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,T.RState SZT  from Stock K left join Belrator_KRight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where K.deleted!='1' and K.isStop!='1' " + parstr;
                        }
                    }
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII81":
                    // The FZ stock queries have no stop filter, unlike the FZ branches of
                    // GetPtypeList and GetBtypeList.
                    Pcode = "K.typeid  ";
                    Psonnum = "K.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    if (UserId == "00000")//FZ 默认
                    {
                        sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName, SZT='2'  from Stock K left join Belrator_KRight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where K.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_KRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            if (ParId == "00000")
                            {
                                // ParId "00000" is handled the same way as in the HH branch, but
                                // without a stop condition.
                                sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='2' from Stock K where K.deleted!='1' AND K.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='2' from Stock K where K.deleted!='1' " + parstr;
                            }

                        }
                        else if (rsutle == "0")
                        {
                            if (ParId == "00000")
                            {
                                sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='' from Stock K where K.deleted!='1' AND K.leveal='1'";
                            }
                            else
                            {
                                sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='' from Stock K where K.deleted!='1'" + parstr;
                            }

                        }
                        else
                        {
                            sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,T.RState SZT  from Stock K left join Belrator_KRight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where K.deleted!='1' " + parstr;
                        }

                    }
                    break;
                // The Food editions use the plain column names, with "00000" as the default id.
                case "FoodTopV81":
                case "QFBJII74":
                case "QFBJII90":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "QFBJII80":
                case "FoodTop64":
                    Pcode = "K.typeid  ";
                    Psonnum = "K.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    if (UserId == "00000")//FOOD 默认
                    {
                        sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName, SZT='2'  from Stock K left join Belrator_KRight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where K.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_KRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='2' from Stock K where K.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='' from Stock K where K.deleted!='1' " + parstr;
                        }
                        else
                        {
                            sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,T.RState SZT  from Stock K left join Belrator_KRight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where K.deleted!='1' " + parstr;
                        }
                    }
                    break;
                // The ERP, CMB and GMB editions use "00001" as the default id.
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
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
                    Pcode = "K.typeid  ";
                    Psonnum = "K.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    if (UserId == "00001")//ERP 默认
                    {
                        sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName, SZT='2'  from Stock K left join Belrator_KRight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where K.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_KRight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='2' from Stock K where K.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,SZT='' from Stock K where K.deleted!='1' " + parstr;
                        }
                        else
                        {
                            // Per-item SZT for this group. Rows without a right entry get NULL.
                            sql = "select " + Psonnum + " SSonnum," + Puser + " Kusercode," + Pcode + " SCode," + pfullname + " SfullName,T.RState SZT   from Stock K left join Belrator_KRight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where K.deleted!='1' " + parstr;
                        }
                    }
                    break;
                default:
                    break;
            }


            // Unlisted editions send an empty sql string to sql_table.
            return DbHelperSQL.sql_table(sql, dt);
        }

        /// <summary>
        /// Lists account rows for a user, with rights from Belrator_ARight. typeId plays the parent
        /// role that ParId plays elsewhere. Each edition group reads a different table: ATYPE for
        /// HH, FZ and Food, ac_items for the ERP editions, atype and ac_items for QPTopV40, and
        /// ATypecw for CMB and GMB. Many branches replace the generic parent filter with fixed
        /// id-prefix sets, so the rows returned depend on the exact typeId string.
        /// </summary>
        public DataTable GetAtypeList(string EditionName, string typeId, string UserId, string aparidd, string type)
        {
            typeId = EscapeSql(typeId);
            UserId = EscapeSql(UserId);
            string sql = "";
            string parstr = "";
            string Pcode = "";
            string Psonnum = "";
            string pfullname = "";
            string Puser = "";
            string aparid = "";
            DataTable dt = new DataTable();
            dt.Clear();
            // Generic filter built before the switch. Most groups overwrite or extend it below.
            if (typeId != "")
            {
                parstr = " and A.ParId='" + typeId + "'";
            }
            if (typeId == "")
            {
                // For an empty typeId, these editions, including six of the HH editions, use
                // leveal '1'. Every other edition uses '0'.
                if (EditionName == "FoodTopV81" || EditionName == "FoodTopV82" || EditionName == "QFBJII80" || EditionName == "QFBJII74" || EditionName == "QFBJII90" || EditionName == "FoodTopV85" || EditionName == "HHIIOrTop101" || EditionName == "HHIIOrTop102" || EditionName == "HHIIOrTop103" || EditionName == "HHIIOrTop105" || EditionName == "HHIIOrTop106" || EditionName == "HHIIOrTop107")
                {
                    parstr = " and A.leveal='1'  ";
                }
                else
                {
                    parstr = " and A.leveal='0' ";
                }
            }
            switch (EditionName)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                case "HHIIOrTopOnline103":
                    // In the HH editions an empty typeId and "00000" both select the top level
                    // restricted to fixed account prefixes, and the parstr from above is
                    // discarded.
                    if (typeId == "" || typeId == "00000")
                    {
                        parstr = " and(  A.leveal='1' ";
                        parstr += " and (A.atypeid like '00001%' OR A.atypeid like '0000400003%'  OR A.atypeid like '0000200005' )  ) or (  A.atypeid like '0000200005' OR atypeid like '0000400003'    )  ";
                    }
                    else if (typeId.Length > 5)
                    {
                        parstr = " and (A.ParId='" + typeId + "'  ) ";
                    }
                    else
                    {

                        if (type == "1")
                        {
                            parstr = " and(  A.leveal='1' ";
                            parstr += " and (A.atypeid like '00001%' OR A.atypeid like '0000400003%'  OR A.atypeid like '0000200005' )  ) or (  A.atypeid like '0000200005' OR atypeid like '0000400003'    )  ";
                        }
                        else
                        {
                            parstr = " and (A.ParId='" + typeId + "'   ) ";
                            parstr += " and (A.Atypeid like '0000100003%' or A.Atypeid like '0000100004%' OR A.atypeid like '0000200005' or A.Atypeid = '0000100009'  or A.Atypeid = '0000400003')  ";

                        }
                    }


                    Pcode = "A.Atypeid  ";
                    Psonnum = "A.Asonnum ";
                    pfullname = "A.Afullname ";
                    Puser = "ausercode";
                    // The HH default user "00000" gets SZT '2' on every row chosen by parstr. This
                    // query also returns the parid column first.
                    if (UserId == "00000")//默认全部
                    {
                        sql = "select parid , " + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName, '2' SZT  from ATYPE  A left join Belrator_ARight T on T.RightID='" + Pcode + "' and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr;
                    }
                    else
                    {

                        // The user's whole-branch state is read from Belrator_ARight, which
                        // UpdateAType writes through RightMode "A".
                        string sql1 = "Select RState From Belrator_ARight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            // A typeId of "00000" ignores parstr and lists the leveal '1' rows
                            // whose Atypeid starts with '00001'.
                            if (typeId == "00000")
                            {
                                sql = "select parid,atypeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName,SZT='2' from ATYPE A where A.deleted!='1'  AND A.leveal='1' and A.Atypeid like '00001%'";
                            }
                            else
                            {
                                sql = "select parid,atypeid, " + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName,SZT='2' from ATYPE A where A.deleted!='1'  " + parstr;
                            }

                        }
                        else if (rsutle == "0")
                        {
                            if (typeId == "00000")
                            {
                                sql = "select parid,atypeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName,SZT='' from ATYPE A where A.deleted!='1'  AND A.leveal='1' and A.Atypeid like '00001%'";
                            }
                            else
                            {
                                sql = "select parid,atypeid, " + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName,SZT='' from ATYPE A where A.deleted!='1' " + parstr;
                            }
                        }
                        else
                        {
                            // Per-item SZT, joined on the Atypeid column. Rows without a right
                            // entry give NULL.
                            sql = "select parid,atypeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName,T.RState SZT  from ATYPE A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where   A.deleted!='1'  " + parstr + " ";
                        }
                    }
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII81":
                    // FZ filters are appended to the generic one. "00000" adds the prefix '00001'
                    // and rec='2'. Any other id of 5 or more characters adds four prefix choices.
                    // Shorter ids, including "", keep only the generic filter; for an empty typeId
                    // that is leveal '0'.
                    if (typeId == "00000")
                    {
                        parstr += " and A.typeid like '00001%' and rec='2' ";
                    }
                    else if (!(typeId.Length < 5))
                    {
                        parstr += " and (A.typeid like '0000100003%' or A.typeid like '0000100004%' or A.typeid like '0000400003%' OR A.typeid like '0000200005')      ";
                    }
                    Pcode = "A.typeid  ";
                    Psonnum = "A.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";

                    if (UserId == "00000")//默认全部
                    {
                        // The default user's query uses distinct to collapse the repeated rows the
                        // right join could produce.
                        sql = "select distinct " + Psonnum + "  ASonnum ,parid," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " Afullname, SZT='2'  from ATYPE A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_ARight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            if (typeId == "00000")
                            {
                                // This group by lists exactly the selected columns, so it acts as
                                // a de-duplication.
                                sql = "select " + Psonnum + " Asonnum,parid," + Puser + "  Ausercode," + Pcode + " AtypeId," + pfullname + "  Afullname,SZT='2' from ATYPE A where A.deleted!='1' AND A.leveal='1' " + parstr + "  group by typeid ,parid,usercode,FullName,sonnum";
                            }
                            else
                            {
                                sql = "select " + Psonnum + "  Asonnum,parid," + Puser + "  Ausercode," + Pcode + " AtypeId," + pfullname + " Afullname,SZT='2' from ATYPE A where A.deleted!='1' " + parstr + " group by typeid ,parid,usercode,FullName,sonnum";
                            }

                        }
                        else if (rsutle == "0")
                        {
                            if (typeId == "00000")
                            {
                                // For state "0" with typeId "00000", parstr is not used and there
                                // is no group by.
                                sql = "select " + Psonnum + "  Asonnum,parid," + Puser + "  Ausercode," + Pcode + " AtypeId," + pfullname + "  Afullname,SZT='' from ATYPE A where A.deleted!='1' AND A.leveal='1'   ";
                            }
                            else
                            {
                                sql = "select " + Psonnum + "  Asonnum,parid," + Puser + "  Ausercode," + Pcode + " AtypeId," + pfullname + "  Afullname ,SZT='' from ATYPE A where A.deleted!='1'" + parstr + " group by typeid ,parid,usercode,FullName,sonnum";
                            }

                        }
                        else
                        {
                            // Per-item SZT, with distinct as in the default query.
                            sql = "select distinct " + Psonnum + "  Asonnum,parid," + Puser + "  Ausercode," + Pcode + " AtypeId," + pfullname + "  Afullname,T.RState SZT  from ATYPE A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + parstr;
                        }
                    }
                    break;
                // The ERP editions read ac_items, whose parent and id columns are nParId and
                // ntypeid.
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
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
                    // Replaces the generic ParId filter with nParId, the ac_items parent column.
                    // An empty typeId keeps the leveal filter from above.
                    if (typeId != "")
                    {
                        parstr = " and A.nParId='" + typeId + "'";
                    }
                    Pcode = "A.ntypeid  ";
                    Psonnum = "A.sonnum ";
                    pfullname = "A.fullname ";
                    Puser = "usercode";
                    // This trailing group by is appended only to the default-user query at 1469.
                    // The deeper branches below clear it.
                    string sql2 = " group by  A.nparid,A.sonnum,A.usercode,A.ntypeid,A.fullname,t.Rstate ";
                    // typeId is classified by length. "00000" adds the prefix '00001'. Ids of 5 to
                    // 9 characters add four child prefixes. Ids of 10 or more characters get the
                    // union-building branch. For example, "00001", with length 5, gets the
                    // 0000100004, 0000400003, 0000100003 and 0000100007 prefixes.
                    if (typeId == "00000")
                    {
                        parstr += " and A.ntypeid like '00001%' ";
                    }
                    else if ((typeId.Length >= 5) && (typeId.Length < 10))
                    {
                        parstr += " and ( A.ntypeid like '0000100004%' or A.ntypeid like '0000400003%'       ";
                        parstr += " or A.ntypeid like '0000100003%'  or A.nTypeId LIKE '0000100007%')   ";

                    }
                    else if (!(typeId.Length < 10))
                    {
                        // "0000100003" replaces parstr with a fragment that carries its own group
                        // by and a union all second select over Atype, Ac_Items and AType_Total.
                        // sql2 is emptied so that no second group by follows.
                        if (typeId == "0000100003")
                        {
                            sql2 = "";
                            parstr = "and A.ParId='00001' and ( A.typeid like '0000100003%' or A.typeid like '0000100004%' ) and sonnum!='1' group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname,t.Rstate union all    Select A.ParID As ParID,A.TypeID AS ATypeID_,A.Sonnum as Sonnum,  A.TypeID, A.FullName as ATypeName,  SZT='2' From Atype A  LEFT JOIN Ac_Items B on A.typeid=B.ntypeid  left join AType_Total AT ON b.nId=AT.ATypeID  WHERE (a.typeId LIKE '" + typeId + "%')   AND A.SonNum='0' group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname  ";
                            aparid = " and  A.nParId='00001'";
                        }
                        else
                        {
                            // Any other id of 10 or more characters keeps its nParId filter, adds
                            // the prefix and sonnum conditions and the same union all tail, and
                            // clears sql2 for the same reason.
                            sql2 = "";
                            aparid += parstr;
                            parstr = parstr + " and ( A.typeid like '0000100003%' or A.typeid like '0000100004%' or A.nTypeId like '0000400003%' ) and sonnum!='1' group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname,t.Rstate union all    Select A.ParID As ParID,A.TypeID AS ATypeID_,A.Sonnum as Sonnum,  A.TypeID, A.FullName as ATypeName,   SZT='2' From Atype A  LEFT JOIN Ac_Items B on A.typeid=B.ntypeid  left join AType_Total AT ON b.nId=AT.ATypeID  WHERE (a.typeId LIKE '" + typeId + "%')   AND A.SonNum='0' group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname ";

                        }

                    }

                    // The ERP default user "00001" is the only branch that uses the union
                    // fragments built above. Here SZT is T.Rstate, not a fixed '2', so even the
                    // default user sees stored per-item states.
                    if (UserId == "00001")
                    {
                        sql = "select nparid , " + Pcode + " AtypeId," + Psonnum + " ASonnum," + Puser + " Ausercode," + pfullname + " AfullName, t.Rstate SZT  from ac_items  A  left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr + " " + sql2;
                    }
                    else
                    {
                        // The other users' branches build their own WHERE clauses per typeId
                        // shape. Apart from the empty and "00000" cases, they do not use parstr.
                        string sql1 = "Select RState From Belrator_ARight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            // State "2" has five sub-cases: empty typeId, "00000", any other
                            // 5-character id, "0000100007", and everything else. All of them fix
                            // SZT at '2'.
                            if (typeId.Length == 0)
                            {
                                sql = "select nparid parid,ntypeid typeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName, '2' SZT from ac_items A left join Belrator_ARight T on T.RightID='" + Pcode + "' and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr;
                            }
                            else if (typeId == "00000")
                            {
                                // "00000" adds an OR group that also brings in 0000200006 and the
                                // 0000400003 children of 00004, alongside the parstr rows.
                                sql = "select nparid parid,ntypeid typeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName, '2' SZT from ac_items A left join Belrator_ARight T on T.RightID='" + Pcode + "' and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr + "    or (  (    A.nTypeId LIKE '0000200006') or  ( A.nParId='00004' and   A.nTypeId LIKE '0000400003%')  )    ";
                            }
                            else if (typeId != "00000" && typeId.Length == 5)
                            {
                                // A 5-character id other than "00000" ignores parstr. It lists
                                // items under the 0000100003 and 0000100004 prefixes, or exactly
                                // 0000100009, whose parent is typeId or '00001'.
                                sql = " select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName,  '2' SZT  from Ac_Items A left join Belrator_ARight T   on A.nTypeId=T.RightID  WHERE A.deleted!='1'   and (A.nTypeId LIKE '0000100003%' or A.nTypeId LIKE '0000100004%'  or A.nTypeId LIKE '0000100009'   ) AND (A.nParId='" + typeId + "' or A.nParId='00001')     group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState";
                            }
                            else if (typeId == "0000100007")
                            {
                                // "0000100007" also brings in the children of 0000400003. LIKE
                                // with no wildcard matches the parent id exactly.
                                sql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '2' SZT from Ac_Items A left join Belrator_ARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.nParId LIKE '" + typeId + "' or A.nParId like '0000400003')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";
                            }
                            else
                            {
                                // Any other id lists its direct children by nParId, grouped to one
                                // row per distinct item and state.
                                sql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '2' SZT from Ac_Items A left join Belrator_ARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.nParId LIKE '" + typeId + "' )   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState";

                            }

                        }
                        else if (rsutle == "0")
                        {
                            // State "0" marks rows '0' rather than the empty string the other
                            // groups use. An empty typeId and "00000" share one query here.
                            if (typeId == "00000" || typeId.Length == 0)
                            {
                                sql = "select nparid parid,ntypeid typeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName,'0' SZT from Ac_Items A left join Belrator_ARight T on T.RightID='" + Pcode + "' and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr;
                            }
                            else if (typeId != "00000" && typeId.Length == 5)
                            {
                                // isnull turns a missing right row into '0'. This branch has no
                                // '0000100009' term but adds the 0000400003 children of 00004.
                                sql = " select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName,  isnull(T.RState,'0') SZT  from Ac_Items A left join Belrator_ARight T   on A.nTypeId=T.RightID  WHERE A.deleted!='1'   and (A.nTypeId LIKE '0000100003%' or A.nTypeId LIKE '0000100004%'  ) AND (A.nParId='" + typeId + "' or A.nParId='00001') or ( A.nParId='00004' and   A.nTypeId LIKE '0000400003%')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState";
                            }
                            else if (typeId == "0000400003")
                            {
                                // In this state the special 10-character id is "0000400003", where
                                // the other two states use "0000100007".
                                sql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '0' SZT from Ac_Items A left join Belrator_ARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.nParId LIKE '" + typeId + "' or A.nParId like '0000400003')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";
                            }
                            else
                            {
                                // The fallback matches every descendant by the typeId% prefix and
                                // keeps only rows with SonNum '0'.
                                sql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '0' SZT from Ac_Items A left join Belrator_ARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and A.nTypeId LIKE '" + typeId + "%' AND A.SonNum='0'  group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname ";

                            }

                        }
                        else
                        {
                            // With per-item state and an empty typeId, rows are marked with a
                            // fixed '1' rather than read from T.
                            if (typeId.Length == 0)
                            {
                                sql = "select nparid parid,ntypeid typeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName, '1' SZT from Ac_Items A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr + "   ";
                            }
                            else if (typeId == "00000")
                            {
                                // For "00000" SZT comes directly from t.rstate with no isnull, so
                                // items without a right row give NULL.
                                sql = "select nparid parid,ntypeid typeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName,  t.rstate SZT from Ac_Items A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr + "    or ( A.nTypeId LIKE '0000200006'  or  ( A.nParId='00004' and   A.nTypeId LIKE '0000400003%') ) ";
                            }
                            else if (typeId != "00000" && typeId.Length == 5)
                            {
                                // Deeper levels wrap RState in isnull, so missing rows read as
                                // '0'.
                                sql = " select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName,  isnull(T.RState,'0') SZT  from Ac_Items A left join Belrator_ARight T   on A.nTypeId=T.RightID  WHERE A.deleted!='1'   and (A.nTypeId LIKE '0000100003%' or A.nTypeId LIKE '0000100004%' or A.nTypeId LIKE '0000100009'  ) AND (A.nParId='" + typeId + "' or A.nParId='00001')  group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState";
                            }
                            else if (typeId == "0000100007")
                            {
                                sql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, isnull(T.RState,'0') SZT from Ac_Items A left join Belrator_ARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.nParId LIKE '" + typeId + "' or A.nParId like '0000400003')   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";
                            }
                            else
                            {
                                sql = "select Nparid parid,Ntypeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, isnull(T.RState,'0') SZT from Ac_Items A left join Belrator_ARight T  on A.nTypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.nParId LIKE '" + typeId + "' )   group by Nparid ,Ntypeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";
                            }

                        }
                    }
                    break;
                // QPTopV40 follows the ERP structure, but over ParId and typeid. Its default query
                // reads ac_items, and the per-user queries read atype.
                case "QPTopV40":
                    if (typeId != "")
                    {
                        parstr = " and A.ParId='" + typeId + "'";
                    }
                    Pcode = "A.typeid  ";
                    Psonnum = "A.sonnum ";
                    pfullname = "A.fullname ";
                    Puser = "usercode";
                    // Same role as sql2 in the ERP branch. It is used only by the default query
                    // and emptied for 10-character ids.
                    string sql3 = " group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname,t.Rstate ";
                    if (typeId == "00000")
                    {
                        parstr += " and A.typeid like '00001%' ";
                    }
                    else if ((typeId.Length >= 5) && (typeId.Length < 10))
                    {
                        parstr += " and ( A.typeid like '0000100004%' or A.typeid like '0000400003%'       ";
                        parstr += " or A.typeid like '0000100003%'  or A.TypeId LIKE '0000100007%')   ";

                    }
                    else if (!(typeId.Length < 10))
                    {
                        // "0000100003" replaces parstr with a fixed ParId '00001' filter that
                        // carries its own group by. Unlike the ERP branch, it has no union tail.
                        if (typeId == "0000100003")
                        {
                            sql3 = "";
                            parstr = "and A.ParId='00001' and ( A.typeid like '0000100003%' or A.typeid like '0000100004%' ) and sonnum!='1' group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname,t.Rstate   ";
                            aparid = " and  A.ParId='00001'";
                        }
                        else
                        {
                            sql3 = "";
                            aparid += parstr;
                            // Other 10-character ids keep their ParId filter and append the
                            // prefix, sonnum and group by text.
                            parstr += " and ( A.typeid like '0000100003%' or A.typeid like '0000100004%' or A.nTypeId like '0000400003%' ) and sonnum!='1' group by  A.parid,A.sonnum,A.usercode,A.typeid,A.fullname,t.Rstate  ";


                        }

                    }

                    // As in the ERP branch, the "00001" user's SZT is the stored T.Rstate.
                    if (UserId == "00001")
                    {
                        sql = "select parid , " + Pcode + " AtypeId," + Psonnum + " ASonnum," + Puser + " Ausercode," + pfullname + " AfullName, t.Rstate SZT  from ac_items  A  left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr + " " + sql3;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_ARight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            // The sub-cases mirror the ERP branch, rewritten against atype's ParId
                            // and TypeId columns.
                            if (typeId.Length == 0)
                            {
                                sql = "select parid parid,typeid typeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName, '2' SZT from atype A left join Belrator_ARight T on T.RightID='" + Pcode + "' and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr;
                            }
                            else if (typeId == "00000")
                            {
                                sql = "select parid parid,typeid typeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName, '2' SZT from atype A left join Belrator_ARight T on T.RightID='" + Pcode + "' and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr + "    or (  (    A.nTypeId LIKE '0000200006') or  ( A.nParId='00004' and   A.nTypeId LIKE '0000400003%')  )    ";
                            }
                            else if (typeId != "00000" && typeId.Length == 5)
                            {
                                sql = " select parid parid,typeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName,  '2' SZT  from atype A left join Belrator_ARight T   on A.TypeId=T.RightID  WHERE A.deleted!='1'   and (A.TypeId LIKE '0000100003%' or A.TypeId LIKE '0000100004%'  or A.TypeId LIKE '0000100009'   ) AND (A.ParId='" + typeId + "' or A.ParId='00001')     group by parid ,typeid ,A.sonnum  ,usercode ,A.fullname,T.RState";
                            }
                            else if (typeId == "0000100007")
                            {
                                sql = "select parid parid,typeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '2' SZT from atype A left join Belrator_ARight T  on A.TypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.ParId LIKE '" + typeId + "' or A.ParId like '0000400003')   group by parid ,typeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";
                            }
                            else
                            {
                                sql = "select parid parid,typeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '2' SZT from atype A left join Belrator_ARight T  on A.TypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.ParId LIKE '" + typeId + "' )   group by parid ,typeid ,A.sonnum  ,usercode ,A.fullname,T.RState";

                            }

                        }
                        else if (rsutle == "0")
                        {
                            // State "0": the empty and "00000" typeIds share the generic filter
                            // with a fixed '0' state.
                            if (typeId == "00000" || typeId.Length == 0)
                            {
                                sql = "select parid parid,typeid typeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName,'0' SZT from atype A left join Belrator_ARight T on T.RightID='" + Pcode + "' and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr;
                            }
                            else if (typeId != "00000" && typeId.Length == 5)
                            {
                                sql = " select parid parid,typeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName,  isnull(T.RState,'0') SZT  from atype A left join Belrator_ARight T   on A.TypeId=T.RightID  WHERE A.deleted!='1'   and (A.TypeId LIKE '0000100003%' or A.TypeId LIKE '0000100004%'  ) AND (A.ParId='" + typeId + "' or A.ParId='00001') or ( A.ParId='00004' and   A.TypeId LIKE '0000400003%')   group by parid ,typeid ,A.sonnum  ,usercode ,A.fullname,T.RState";
                            }
                            else if (typeId == "0000400003")
                            {
                                sql = "select parid parid,typeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '0' SZT from atype A left join Belrator_ARight T  on A.TypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.ParId LIKE '" + typeId + "' or A.ParId like '0000400003')   group by parid ,typeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";
                            }
                            else
                            {
                                sql = "select parid parid,typeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, '0' SZT from atype A left join Belrator_ARight T  on A.TypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and A.TypeId LIKE '" + typeId + "%' AND A.SonNum='0'  group by parid ,typeid ,A.sonnum  ,usercode ,A.fullname ";

                            }

                        }
                        else
                        {
                            // Per-item state: an empty typeId gets a fixed '1', "00000" gets the
                            // raw t.rstate, and the other cases use isnull(...,'0').
                            if (typeId.Length == 0)
                            {
                                sql = "select parid parid,typeid typeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName, '1' SZT from atype A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr + "   ";
                            }
                            else if (typeId == "00000")
                            {
                                sql = "select parid parid,typeid typeid," + Psonnum + " ASonnum," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + " AfullName,  t.rstate SZT from atype A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1'  " + parstr + "    or ( A.TypeId LIKE '0000200006'  or  ( A.ParId='00004' and   A.TypeId LIKE '0000400003%') ) ";
                            }
                            else if (typeId != "00000" && typeId.Length == 5)
                            {
                                sql = " select parid parid,typeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName,  isnull(T.RState,'0') SZT  from atype A left join Belrator_ARight T   on A.TypeId=T.RightID  WHERE A.deleted!='1'   and (A.TypeId LIKE '0000100003%' or A.TypeId LIKE '0000100004%' or A.TypeId LIKE '0000100009'  ) AND (A.ParId='" + typeId + "' or A.ParId='00001')  group by parid ,typeid ,A.sonnum  ,usercode ,A.fullname,T.RState";
                            }
                            else if (typeId == "0000100007")
                            {
                                sql = "select parid parid,typeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, isnull(T.RState,'0') SZT from atype A left join Belrator_ARight T  on A.TypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.ParId LIKE '" + typeId + "' or A.ParId like '0000400003')   group by parid ,typeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";
                            }
                            else
                            {
                                sql = "select parid parid,typeid AtypeId,A.sonnum  ASonnum,usercode Ausercode,A.fullname  AfullName, isnull(T.RState,'0') SZT from atype A left join Belrator_ARight T  on A.TypeId=T.RightID and t.etypeid='" + UserId + "' WHERE A.deleted!='1'   and (A.ParId LIKE '" + typeId + "' )   group by parid ,typeid ,A.sonnum  ,usercode ,A.fullname,T.RState  ";
                            }

                        }
                    }
                    break;
                // The Food editions read ATYPE. The filter is rebuilt from typeId, and "00000" is
                // the default id.
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTopV81":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    // An empty typeId and "00000" both add the three top prefixes 00001, 00002 and
                    // 00004 to the generic filter. For "", that filter is leveal '1' in these
                    // editions.
                    if (typeId == "" || typeId == "00000")
                    {
                        parstr += " and (A.typeid like '00001%' or A.typeid like '00002%' or  A.typeid like '00004%' )";
                    }
                    else if (typeId.Length > 5)
                    {
                        parstr = " and A.ParId='" + typeId + "' ";
                    }
                    else
                    {
                        // Only 00001, 00002 and 00004 get fixed child filters. Any other
                        // 5-character id keeps the ParId filter built before the switch.
                        if (typeId == "00001")
                        {
                            parstr = " and (A.ParId='00001' ) and (A.Typeid like '0000100003%' or  A.Typeid like '0000100004%' )  ";
                        }
                        else if (typeId == "00002")
                        {
                            // Under 00002, only the children with the prefix 0000290000 are
                            // listed.
                            parstr = " and ( A.ParId='00002') and  A.Typeid like '0000290000%'";
                        }
                        else if (typeId == "00004")
                        {
                            parstr = " and ( A.ParId='00004' ) and A.Typeid like '0000400003%'  ";
                        }
                    }

                    Pcode = "A.typeid  ";
                    Psonnum = "A.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    if (UserId == "00000")//FOOD 默认全部
                    {
                        // The default user gets distinct rows with SZT '2'.
                        sql = "select  distinct " + Psonnum + "  ASonnum,parid," + Puser + " Ausercode," + Pcode + " AtypeId," + pfullname + "  AfullName, SZT='2'  from ATYPE A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_ARight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + "  ASonnum,parid," + Puser + "  Ausercode," + Pcode + " AtypeId," + pfullname + "  AfullName,SZT='2' from ATYPE A where A.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + "  ASonnum,parid," + Puser + "  Ausercode," + Pcode + " AtypeId," + pfullname + "   AfullName,SZT='' from ATYPe A where A.deleted!='1' " + parstr;
                        }
                        else
                        {
                            // Per-item SZT from the user's ARight rows. Missing rows give NULL.
                            sql = "select " + Psonnum + "  ASonnum,parid," + Puser + "  as Ausercode," + Pcode + " AtypeId," + pfullname + "  AfullName,T.RState SZT  from ATYPE A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + parstr;
                        }
                    }
                    break;
                // The CMB and GMB editions read ATypecw. Which accounts are listed depends on the
                // SetMeeting value stored in Belrator_Sysdata.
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
                    StringBuilder str1 = new StringBuilder();
                    str1.Append(" select TypeValues from Belrator_Sysdata where TypeName='SetMeeting' ");
                    // Runs the lookup separately and keeps only its first table. Only the first
                    // row's first column is used.
                    DataTable dt1 = DbHelperSQL.Query(str1.ToString()).Tables[0];
                    // With no SetMeeting row, the fallback filter further below is used.
                    if (dt1.Rows.Count > 0)
                    {
                        string TypeValues = dt1.Rows[0][0].ToString();
                        // Each recognised SetMeeting value has its own set of account prefixes for
                        // ids of 5 or more characters. "00000" always adds the prefix '00001'.
                        if (TypeValues == "商品流通企业")
                        {
                            if (typeId == "00000")
                            {
                                parstr += " and A.typeid like '00001%' ";
                            }
                            else if (!(typeId.Length < 5))
                            {
                                // The parent filter also admits rows under 00006 before the prefix
                                // restriction is applied.
                                parstr = " and ( A.ParId='" + typeId + "' or A.parid='00006')  ";
                                parstr += " and (A.typeid like '0000100003%' or A.typeid like '0000100004%' or A.typeid like '0000400006%' or A.typeid like '0000400007%' or A.typeid like '0000400008%')    ";
                            }
                        }
                        else if (TypeValues == "07会计准则")
                        {

                            if (typeId == "00000")
                            {
                                parstr += " and A.typeid like '00001%' ";
                            }
                            else if (!(typeId.Length < 5))
                            {
                                parstr = " and ( A.ParId='" + typeId + "' or A.parid='00006')  ";
                                parstr += " and  (A.typeid like '0000100001%' or A.typeid like '0000100002%' or A.typeid like '0000700013%' or A.typeid like '0000700014%' or A.typeid like '0000700015%')   ";
                            }
                        }
                        else if (TypeValues == "2014会计准则")
                        {
                            if (typeId == "00000")
                            {
                                parstr += " and A.typeid like '00001%' ";
                            }
                            else if (typeId == "00001")
                            {
                                parstr = " and ( A.ParId='" + typeId + "' or A.parid='00006' )  ";
                                parstr += " and  (A.typeid like '0000100001' or A.typeid like '0000100002' or A.typeid like '0000600004' or A.typeid like '0000600005' or A.typeid like '0000600006'  or A.typeid='0000700013' or A.typeid='0000700014' or A.typeid='0000700015')   ";
                            }
                            else if (typeId == "00007")
                            {
                                parstr = " and ( A.ParId='" + typeId + "' or A.parid='00001' )  ";
                                parstr += " and  (A.typeid like '0000100001' or A.typeid like '0000100002' or A.typeid like '0000600004' or A.typeid like '0000600005' or A.typeid like '0000600006'  or A.typeid='0000700013' or A.typeid='0000700014' or A.typeid='0000700015')   ";
                            }
                            else if (!(typeId.Length < 5))
                            {
                                parstr = " and ( A.ParId='" + typeId + "' or A.parid='00006')  ";
                                parstr += "    and  A.parid NOT  like '00006' ";

                            }
                        }
                        else if (TypeValues != "")
                        {
                            if (typeId == "00000")
                            {
                                parstr += " and A.typeid like '00001%' ";
                            }
                            else if (typeId == "00001")
                            {
                                parstr = " and ( A.ParId='" + typeId + "' or A.parid='00006')  ";
                                parstr += " and  A.typeid like '0000100001' or A.typeid like '0000100002' or A.typeid like '0000600004' or A.typeid like '0000600005' or A.typeid like '0000600006'    ";
                            }
                            else if (typeId == "00006")
                            {
                                parstr = " and ( A.ParId='" + typeId + "' or A.parid='00001')  ";
                                parstr += " and  A.typeid like '0000100001' or A.typeid like '0000100002' or A.typeid like '0000600004' or A.typeid like '0000600005' or A.typeid like '0000600006'    ";
                            }
                            else if (!(typeId.Length < 5))
                            {
                                parstr = " and ( A.ParId='" + typeId + "'  )  ";
                            }
                        }

                    }
                    else
                    {
                        // Fallback when Belrator_Sysdata has no SetMeeting row: "00000" gives the
                        // prefix '00001', and longer ids get a broad prefix list.
                        if (typeId == "00000")
                        {
                            parstr += " and A.typeid like '00001%' ";
                        }
                        else if (!(typeId.Length < 5))
                        {
                            parstr = " and ( A.ParId='" + typeId + "' or A.parid='00006')  ";
                            parstr += " and (A.typeid like '0000100001%' or A.typeid like '0000100002%' or A.typeid like '0000100003%' or A.typeid like '0000600004%'  or A.typeid like '0000600005%'  or A.typeid like '0000600006%'  or A.typeid like '0000600007%'  or A.typeid like '0000600008%')  ";
                        }
                    }


                    // The same column is selected twice, once as Atypeid and once as ACode. The
                    // trailing spaces in Pcode keep it apart from the alias.
                    Pcode = "A.typeid  ";
                    Psonnum = "A.sonnum ";
                    pfullname = "fullname ";
                    Puser = "usercode";
                    // "00001" is the default id for these editions, as in their other list
                    // methods.
                    if (UserId == "00001")//默认全部
                    {
                        sql = "select  distinct " + Psonnum + "  Asonnum,parid," + Puser + " Ausercode," + Pcode + "Atypeid," + Pcode + " ACode," + pfullname + "  Afullname, SZT='2'  from ATypecw A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + parstr;
                    }
                    else
                    {
                        string sql1 = "Select RState From Belrator_ARight where etypeid='" + UserId + "' and RightId='00000'";
                        string rsutle = DbHelperSQL.sqltoname(sql1, 0);
                        if (rsutle == "2")
                        {
                            sql = "select " + Psonnum + "  Asonnum,parid," + Puser + "  Ausercode," + Pcode + "Atypeid," + Pcode + " ACode," + pfullname + "  Afullname,SZT='2' from ATypecw A where A.deleted!='1' " + parstr;
                        }
                        else if (rsutle == "0")
                        {
                            sql = "select " + Psonnum + "  Asonnum,parid," + Puser + "  Ausercode," + Pcode + "Atypeid," + Pcode + " ACode," + pfullname + "   Afullname,SZT='' from ATypecw A where A.deleted!='1' " + parstr;
                        }
                        else
                        {
                            // isnull makes items without a right row read as '0' rather than NULL.
                            sql = "select " + Psonnum + "  Asonnum,parid," + Puser + "  as Ausercode," + Pcode + "Atypeid," + Pcode + " ACode," + pfullname + "  Afullname,isnull(T.RState,'0') SZT  from ATypecw A left join Belrator_ARight T on T.RightID=" + Pcode + " and   t.etypeid='" + UserId + "' where A.deleted!='1' " + parstr;

                        }
                    }
                    break;

                // Editions missing from every case leave sql empty.
                default:
                    break;
            }



            return DbHelperSQL.sql_table(sql, dt);
        }

        /// <summary>
        /// Lists active users, excluding rows with SysType '8', deleted or stopped. LoginId is
        /// returned as ETypeId and LoginName as EFullName. The query does not depend on
        /// EditionName.
        /// </summary>
        public DataTable GetUser(string EditionName)
        {
            string sql = "";
            DataTable dt = new DataTable();
            dt.Clear();
            sql = "select LoginId ETypeId,LoginName EFullName from Belrator_User a where SysType!='8' AND deleted!='1' and isstop!='1' ";
            return DbHelperSQL.sql_table(sql, dt);
        }

        public Boolean UpdatePtype(string EditionName, string PCode, string PZT, string UserId)
        {

            string RightMode = "P";
            IDataParameter[] parameters = {
					new SqlParameter("@RightMode", RightMode),
					new SqlParameter("@ETypeID", UserId),
					new SqlParameter("@szTypeID", PCode),
					new SqlParameter("@RState", PZT),
                    new SqlParameter("@EditionName",EditionName)
					};

            if (DbHelperSQL.IsRunProcedure("Belrator_SetBaseRight", parameters))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets one Btype right with RightMode "B". The parameters have the same names as in the
        /// other Update methods; only the mode letter differs.
        /// </summary>
        public Boolean UpdateBtype(string EditionName, string BCode, string BZT, string UserId)
        {

            string RightMode = "B";
            IDataParameter[] parameters = {
					new SqlParameter("@RightMode",RightMode ),
					new SqlParameter("@ETypeID", UserId),
					new SqlParameter("@szTypeID", BCode),
					new SqlParameter("@RState", BZT),
                    new SqlParameter("@EditionName",EditionName)
					};

            if (DbHelperSQL.IsRunProcedure("Belrator_SetBaseRight", parameters))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Sets one Stock right with RightMode "K", the mode matching the Belrator_KRight table
        /// that GetStockList reads.
        /// </summary>
        public Boolean UpdateStock(string EditionName, string SCode, string SZT, string UserId)
        {

            string RightMode = "K";
            IDataParameter[] parameters = {
					new SqlParameter("@RightMode",RightMode ),
					new SqlParameter("@ETypeID", UserId),
					new SqlParameter("@szTypeID", SCode),
					new SqlParameter("@RState", SZT),
                    new SqlParameter("@EditionName",EditionName)
					};

            if (DbHelperSQL.IsRunProcedure("Belrator_SetBaseRight", parameters))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Sets one account right with RightMode "A". The value passes through unchanged, so the
        /// same id format that GetAtypeList returns in its AtypeId column must be supplied.
        /// </summary>
        public Boolean UpdateAType(string EditionName, string AtypeId, string PZT, string UserId)
        {

            string RightMode = "A";
            IDataParameter[] parameters = {
					new SqlParameter("@RightMode",RightMode ),
					new SqlParameter("@ETypeID", UserId),
					new SqlParameter("@szTypeID", AtypeId),
					new SqlParameter("@RState", PZT),
                    new SqlParameter("@EditionName",EditionName)
					};

            if (DbHelperSQL.IsRunProcedure("Belrator_SetBaseRight", parameters))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets one Stype right with RightMode "S", matching the Belrator_SRight table read by
        /// GetStypeList.
        /// </summary>
        public Boolean UpdateStype(string EditionName, string AtypeId, string SZT, string UserId)
        {

            string RightMode = "S";
            IDataParameter[] parameters = {
					new SqlParameter("@RightMode",RightMode ),
					new SqlParameter("@ETypeID", UserId),
					new SqlParameter("@szTypeID", AtypeId),
					new SqlParameter("@RState", SZT),
                    new SqlParameter("@EditionName",EditionName)
					};

            if (DbHelperSQL.IsRunProcedure("Belrator_SetBaseRight", parameters))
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

/*
 * Stores and applies customer change requests kept in the Belrator_UpdateCustomer table. Each row
 * carries two flags: Checkzt, which updateshehe, updateoneshehe and updateonenoshehe move between
 * '0' and '1', and Uploadzt, which UpdateBtype sets to '1' once a row has been copied into btype.
 * The class has no fields, so all shared state lives in the database. The two GetData overloads
 * list requests joined with customer, user and area names. UpdateBtype writes the approved,
 * unwritten rows into btype and related tables, and DeleteUserData removes a customer's requests.
 * In every query the editionname string picks which btype column names and joins are used.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Maticsoft.DBUtility;
using System.Collections.Generic;

namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:Belrator_UpdateCustomer
    /// </summary>
    public class Belrator_UpdateCustomer 
    {
        #region  BasicMethod
        /// <summary>
        /// Marks every pending row (Checkzt='0') as checked in one statement, and stamps both
        /// CheckDate and date with today's date. The method returns false only when ExecuteSql
        /// gives a negative result. If no row is pending, the result is zero and the method still
        /// returns true, unlike updateoneshehe.
        /// </summary>
        public bool updateshehe(string checkid)
        {
            bool a = false;
            // Formats the local clock as yyyy-MM-dd. The text is spliced into the SQL as a quoted
            // literal, while the caller's values go through parameters.
            string date = System.DateTime.Now.ToString("yyyy-MM-dd");
            string sql = " update Belrator_UpdateCustomer set Checkzt='1',CheckDate='" + date + "',Checkid=@checkid,date='" + date + "'  where Checkzt='0' ";
            // A null checkid is sent as an empty string.
            if (DbHelperSQL.ExecuteSql(sql, new SqlParameter("@checkid", checkid ?? "")) < 0)
            {
                a = false;
            }
            else
            {
                a = true;
            }
            return a;
        }

        /// <summary>
        /// Same as updateshehe but limited to one customer's pending rows. It returns true only
        /// when ExecuteSql reports more than zero, so a customer with no row at Checkzt='0' gives
        /// false.
        /// </summary>
        public bool updateoneshehe(string checkid, string btypeid)
        {
            bool a = false;
            string date = System.DateTime.Now.ToString("yyyy-MM-dd");
            // Both caller values are parameters; only the generated date is concatenated.
            string sql = " update Belrator_UpdateCustomer set Checkzt='1',CheckDate='" + date + "',Checkid=@checkid,date='" + date + "' where Checkzt='0' and Btypeid=@btypeid ";
            if (DbHelperSQL.ExecuteSql(sql, new SqlParameter("@checkid", checkid ?? ""), new SqlParameter("@btypeid", btypeid ?? "")) > 0)
            {
                a = true;
            }
            else
            {
                a = false;
            }

            return a;
        }

        /// <summary>
        /// Reverses a check for one customer. Rows at Checkzt='1' go back to '0', and CheckDate and
        /// Checkid are cleared, while date is still stamped with today. The filter does not test
        /// Uploadzt. A row that UpdateBtype has already written keeps Uploadzt='1' after this, so a
        /// later UpdateBtype call still skips it, because that method selects only Uploadzt='0'.
        /// </summary>
        public bool updateonenoshehe(string checkid, string btypeid)
        {
            bool a = false;
            string date = System.DateTime.Now.ToString("yyyy-MM-dd");
            string sql = " update Belrator_UpdateCustomer set Checkzt='0',CheckDate='',Checkid='',date='" + date + "' where Checkzt='1' and Btypeid=@btypeid ";
            // The method returns true only if at least one checked row for this Btypeid was reset.
            if (DbHelperSQL.ExecuteSql(sql, new SqlParameter("@btypeid", btypeid ?? "")) > 0)
            {
                a = true;
            }
            else
            {
                a = false;
            }
            return a;
        }

        /// <summary>
        /// Returns all request rows with no filter. Left joins pull in the customer (btype), the
        /// uploading user, the checking user and the area name. editionname chooses one of five
        /// query shapes. An editionname matching no case leaves strSql empty, and that empty text
        /// is what reaches DbHelperSQL.Query.
        /// </summary>
        public DataTable GetData(string editionname)
        {
            DataTable a = new DataTable();

            // Appended after 'where 1=1'. It is never assigned here, so the query returns every
            // request row, including rows whose btype match is missing, because all joins are left
            // joins.
            string sql2 = "";
            StringBuilder strSql = new StringBuilder();
            switch (editionname)
            {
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
                    // HH editions key btype by btypeid and read busercode and bfullname directly.
                    // The area name comes from AreaType.rfullname via rtypeid. The other branches
                    // alias their own columns to the same names (btypeid, busercode, bfullname,
                    // OldAddress), so callers can read one set of column names.
                    strSql.Append("  SELECT checkname.LoginID shenheid,checkname.LoginName checkname,c.CheckDate,c.Checkzt, btype.btypeid,btype.busercode,btype.bfullname ");
                    // When the request's OldAddress is null or empty, the customer's current btype
                    // address column is shown in its place. For example, OldAddress '' with
                    // btype.Area 'X' yields 'X'. Each branch uses its own btype column here: Area,
                    // TelAndAddress or Address.
                    strSql.Append(" ,case when isnull(c.OldAddress,'')='' then  btype.Area  else c.OldAddress end OldAddress,c.NewAddress ");
                    strSql.Append(" ,c.UpdateReason,c.date uploaddate,upload.LoginName uploadname,  c.loginid ,AreaType.rfullname area from Belrator_UpdateCustomer   c  ");
                    strSql.Append("   left join btype on btype.btypeid=c.Btypeid left join belrator_user upload ");
                    strSql.Append("    on upload.LoginID=c.loginid" + " left join Belrator_User checkname on c.Checkid=checkname.LoginID left join AreaType on AreaType.rtypeid=btype.AreaTypeID where 1=1 " + sql2);
                    break;

                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // ERP and QPTopV40 editions key btype by typeId and alias it to btypeid. The
                    // fallback address is TelAndAddress, and AreaType is joined by typeId to
                    // btype.AreaTypeID.
                    strSql.Append(" SELECT checkname.LoginID shenheid,checkname.LoginName checkname,c.CheckDate,c.Checkzt, btype.typeId btypeid,btype.UserCode busercode,btype.FullName bfullname ");
                    strSql.Append(" ,case when isnull(c.OldAddress,'')='' then  btype.TelAndAddress  else c.OldAddress end OldAddress,c.NewAddress ");
                    strSql.Append(" ,c.UpdateReason,c.date uploaddate,upload.LoginName uploadname,  c.loginid,AreaType.FullName area from Belrator_UpdateCustomer   c  ");
                    strSql.Append(" left join btype on btype.typeid=c.Btypeid left join belrator_user upload ");
                    strSql.Append(" on upload.LoginID=c.loginid" + " left join Belrator_User checkname on c.Checkid=checkname.LoginID left join AreaType on  btype.AreaTypeID=AreaType.typeId where 1=1 " + sql2);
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
                    // Food, SYLS and QFBJ editions take the fallback address from btype.Address.
                    // The area name comes from the separate area table, matched on area.rec =
                    // btype.Area.
                    strSql.Append(" SELECT checkname.LoginID shenheid,checkname.LoginName checkname,c.CheckDate,c.Checkzt, btype.typeId btypeid,btype.UserCode busercode,btype.FullName bfullname ");
                    strSql.Append(" ,case when isnull(c.OldAddress,'')='' then  btype.Address  else c.OldAddress end OldAddress,c.NewAddress ");
                    strSql.Append(" ,c.UpdateReason,c.date uploaddate,upload.LoginName uploadname,  c.loginid,area.Fullname Area from Belrator_UpdateCustomer   c  ");
                    strSql.Append(" left join btype on btype.typeid=c.Btypeid left join belrator_user upload ");
                    strSql.Append(" on upload.LoginID=c.loginid" + " left join Belrator_User checkname on c.Checkid=checkname.LoginID left join  area on area.rec=btype.Area  where 1=1 " + sql2);
                    break;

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
                    // CMB and GMB editions use the same columns as the ERP branch and join
                    // AreaType on TypeID = btype.AreaTypeID.
                    strSql.Append(" SELECT checkname.LoginID shenheid,checkname.LoginName checkname,c.CheckDate,c.Checkzt, btype.typeId btypeid,btype.UserCode busercode,btype.FullName bfullname ");
                    strSql.Append(" ,case when isnull(c.OldAddress,'')='' then  btype.TelAndAddress  else c.OldAddress end OldAddress,c.NewAddress ");
                    strSql.Append(" ,c.UpdateReason,c.date uploaddate,upload.LoginName uploadname,  c.loginid,AreaType.FullName Area  from Belrator_UpdateCustomer   c  ");
                    strSql.Append(" left join btype on btype.typeid=c.Btypeid left join belrator_user upload ");
                    strSql.Append(" on upload.LoginID=c.loginid" + " left join Belrator_User checkname on c.Checkid=checkname.LoginID left JOIN AreaType on AreaType.TypeID=Btype.AreaTypeID where 1=1 " + sql2);
                    break;

                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    // FZ editions match AreaType.typeid against btype.Area rather than AreaTypeID,
                    // and take the fallback address from btype.Address.
                    strSql.Append(" SELECT checkname.LoginID shenheid,checkname.LoginName checkname,c.CheckDate,c.Checkzt, btype.typeId btypeid,btype.UserCode busercode,btype.FullName bfullname ");
                    strSql.Append(" ,case when isnull(c.OldAddress,'')='' then  btype.Address  else c.OldAddress end OldAddress,c.NewAddress ");
                    strSql.Append(" ,c.UpdateReason,c.date uploaddate,upload.LoginName uploadname,  c.loginid,AreaType.Fullname Area from Belrator_UpdateCustomer   c  ");
                    strSql.Append(" left join btype on btype.typeid=c.Btypeid left join belrator_user upload ");
                    strSql.Append(" on upload.LoginID=c.loginid" + " left join Belrator_User checkname on c.Checkid=checkname.LoginID left join  AreaType on AreaType.typeid=btype.Area where 1=1 " + sql2);
                    break;
            }

            // Only the first table of the returned DataSet is used.
            a = DbHelperSQL.Query(strSql.ToString()).Tables[0];

            return a;
        }

        /// <summary>
        /// Filtered listing with extra contact, coordinate, route and image columns. Each of
        /// uploadliginid, shnehezt and uploadzt adds one condition when it is not blank after
        /// trimming, and is ignored when blank. All three are trimmed without a null check, so a
        /// null argument throws NullReferenceException.
        /// </summary>
        public DataTable GetData(string editionname, string uploadliginid, string shnehezt, string uploadzt)
        {
            DataTable a = new DataTable();
            string sql = "";
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The uploader filter goes through @uploadloginid. It tests upload.loginid, the joined
            // user row, rather than c.loginid. That join drops stopped or deleted users, so
            // requests from such a user do not match this filter.
            if (uploadliginid.Trim() != "")
            {
                sql += " and upload.loginid=@uploadloginid ";
                parameters.Add(new SqlParameter("@uploadloginid", uploadliginid));

            }
            if (shnehezt.Trim() != "")
            {
                // Any non-blank value other than "1" selects pending rows. For example, "0" and
                // "2" both add Checkzt='0'.
                if (shnehezt.Trim() == "1")
                {
                    sql += " and Checkzt='1' ";
                }
                else
                {
                    sql += " and Checkzt='0' ";
                }
            }
            if (uploadzt.Trim() != "")
            {
                // Uses the same rule as the check filter: "1" selects written rows, and any other
                // non-blank value selects Uploadzt='0'.
                if (uploadzt.Trim() == "1")
                {
                    sql += " and Uploadzt='1' ";

                }
                else
                {
                    sql += " and Uploadzt='0' ";

                }
            }
            // Tracing uploadliginid "u1", shnehezt "1", uploadzt "" gives sql " and
            // upload.loginid=@uploadloginid  and Checkzt='1' ", which is appended after the
            // edition's base WHERE clause.
            StringBuilder strSql = new StringBuilder();
            switch (editionname)
            {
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
                    // Unlike the first overload, the user joins add IsStop='0' and Deleted='0'.
                    // Names of stopped or deleted users therefore come back null. The WHERE clause
                    // also requires a non-null btype key, which drops requests whose customer is
                    // not found in btype.
                    strSql.Append("  SELECT  c.phone,Uploadzt,c.image1,c. Person, c.Mobile, c.Longitude, c.Latitude,c. Distance, c.LineID,c.LineName  lodefullname,  checkname.LoginID shenheid,checkname.LoginName checkname,c.CheckDate,c.Checkzt, btype.btypeid,btype.busercode,btype. bfullname,c.BtypeName ");
                    strSql.Append(" ,case when isnull(c.OldAddress,'')='' then  btype.Area  else c.OldAddress end OldAddress,c.NewAddress ");
                    strSql.Append(" ,c.UpdateReason,c.date uploaddate,upload.LoginName uploadname,  c.loginid ,AreaType.rfullname area from Belrator_UpdateCustomer   c  ");
                    strSql.Append("   left join btype on btype.btypeid=c.Btypeid left join belrator_user upload ");
                    strSql.Append("    on upload.LoginID=c.loginid and upload.IsStop='0' and upload.Deleted='0' left join Belrator_User checkname on c.Checkid=checkname.LoginID and checkname.IsStop='0' and checkname.Deleted='0' left join AreaType on AreaType.rtypeid=btype.AreaTypeID where btype.btypeId is not null " + sql);
                    break;

                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top94":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // The column list matches the HH branch. Only the btype key, code, name,
                    // fallback address column and area join differ per edition, as in the first
                    // overload.
                    strSql.Append(" SELECT  c.phone,Uploadzt,c.image1,c.BtypeName,c. Person, c.Mobile, c.Longitude, c.Latitude,c. Distance, c.LineID,c.LineName  lodefullname, checkname.LoginID shenheid,checkname.LoginName checkname,c.CheckDate,c.Checkzt, btype.typeId btypeid,btype.UserCode busercode,btype.FullName bfullname ");
                    strSql.Append(" ,case when isnull(c.OldAddress,'')='' then  btype.TelAndAddress  else c.OldAddress end OldAddress,c.NewAddress ");
                    strSql.Append(" ,c.UpdateReason,c.date uploaddate,upload.LoginName uploadname,  c.loginid,AreaType.FullName area from Belrator_UpdateCustomer   c  ");
                    strSql.Append(" left join btype on btype.typeid=c.Btypeid left join belrator_user upload ");
                    strSql.Append(" on upload.LoginID=c.loginid  and upload.IsStop='0' and upload.Deleted='0'  left join Belrator_User checkname on c.Checkid=checkname.LoginID  and checkname.IsStop='0' and checkname.Deleted='0'  left join AreaType on  btype.AreaTypeID=AreaType.typeId where btype.typeId is not null " + sql);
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
                    strSql.Append(" SELECT  c.phone,Uploadzt,c.image1,c.BtypeName,c. Person, c.Mobile, c.Longitude, c.Latitude,c. Distance, c.LineID,c.LineName  lodefullname, checkname.LoginID shenheid,checkname.LoginName checkname,c.CheckDate,c.Checkzt, btype.typeId btypeid,btype.UserCode busercode,btype.FullName bfullname ");
                    strSql.Append(" ,case when isnull(c.OldAddress,'')='' then  btype.Address  else c.OldAddress end OldAddress,c.NewAddress ");
                    strSql.Append(" ,c.UpdateReason,c.date uploaddate,upload.LoginName uploadname,  c.loginid,area.Fullname Area from Belrator_UpdateCustomer   c  ");
                    strSql.Append(" left join btype on btype.typeid=c.Btypeid left join belrator_user upload ");
                    strSql.Append(" on upload.LoginID=c.loginid and upload.IsStop='0' and upload.Deleted='0'  left join Belrator_User checkname on c.Checkid=checkname.LoginID and checkname.IsStop='0' and checkname.Deleted='0' left join  area on area.rec=btype.Area  where btype.typeId is not null " + sql);
                    break;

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
                    strSql.Append(" SELECT  c.phone,Uploadzt,c.image1,c.BtypeName,c. Person, c.Mobile, c.Longitude, c.Latitude,c. Distance, c.LineID,c.LineName  lodefullname, checkname.LoginID shenheid,checkname.LoginName checkname,c.CheckDate,c.Checkzt, btype.typeId btypeid,btype.UserCode busercode,btype.FullName bfullname ");
                    strSql.Append(" ,case when isnull(c.OldAddress,'')='' then  btype.TelAndAddress  else c.OldAddress end OldAddress,c.NewAddress ");
                    strSql.Append(" ,c.UpdateReason,c.date uploaddate,upload.LoginName uploadname,  c.loginid,AreaType.FullName Area  from Belrator_UpdateCustomer   c  ");
                    strSql.Append(" left join btype on btype.typeid=c.Btypeid left join belrator_user upload ");
                    strSql.Append(" on upload.LoginID=c.loginid and upload.IsStop='0' and upload.Deleted='0'  left join Belrator_User checkname on c.Checkid=checkname.LoginID and checkname.IsStop='0' and checkname.Deleted='0' left JOIN AreaType on AreaType.TypeID=Btype.AreaTypeID where btype.typeId is not null " + sql);
                    break;

                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    strSql.Append(" SELECT  c.phone,Uploadzt,c.image1,c.BtypeName,c. Person, c.Mobile, c.Longitude, c.Latitude,c. Distance, c.LineID,c.LineName  lodefullname, checkname.LoginID shenheid,checkname.LoginName checkname,c.CheckDate,c.Checkzt, btype.typeId btypeid,btype.UserCode busercode,btype.FullName bfullname ");
                    strSql.Append(" ,case when isnull(c.OldAddress,'')='' then  btype.Address  else c.OldAddress end OldAddress,c.NewAddress ");
                    strSql.Append(" ,c.UpdateReason,c.date uploaddate,upload.LoginName uploadname,  c.loginid,AreaType.Fullname Area from Belrator_UpdateCustomer   c  ");
                    strSql.Append(" left join btype on btype.typeid=c.Btypeid left join belrator_user upload ");
                    strSql.Append(" on upload.LoginID=c.loginid and upload.IsStop='0' and upload.Deleted='0'  left join Belrator_User checkname on c.Checkid=checkname.LoginID and checkname.IsStop='0' and checkname.Deleted='0' left join  AreaType on AreaType.typeid=btype.Area where btype.typeId is not null " + sql);
                    break;
            }

            // The parameter array is empty unless the uploader filter was added; the state filters
            // are literal text.
            a = DbHelperSQL.Query(strSql.ToString(), parameters.ToArray()).Tables[0];

            return a;
        }

        /// <summary>
        /// Copies approved, unwritten requests (Checkzt='1', Uploadzt='0', non-empty BtypeName)
        /// into the edition's btype columns. For each row it first sends one batch that updates
        /// btype and sets Uploadzt='1' on that customer's checked requests. It then updates
        /// Belrator_Customer and Belrator_Latitude, and in some editions the route table. It
        /// returns true when nothing qualifies and false on any exception. There is no transaction
        /// in this method, so rows handled before an exception stay written.
        /// </summary>
        public bool UpdateBtype(string editionname, string LOGINID)
        {
            Dictionary<string, object> str = new Dictionary<string, object>();
            bool b = false;
            try
            {
                string sql;
                DataTable dtb;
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
                        // The comma join keeps only requests whose btypeid exists in btype. Rows
                        // with a null or empty BtypeName are never selected, so they stay at
                        // Uploadzt='0' indefinitely.
                        sql = " select c.loginid,c.phone,btype.btypeid,c.newaddress,c.Person,c.Mobile,c.Longitude,c.Latitude,c.LineID,c.BtypeName ,c.ETypeID ETypeID1,c.ARCredit,c.UpdateReason comment  from btype,Belrator_UpdateCustomer c where btype.btypeid=c.btypeid and c.Uploadzt='0' and c.Checkzt='1' and (c.BtypeName!='' and  c.BtypeName is not null)";
                        dtb = DbHelperSQL.Query(sql).Tables[0];
                        if (dtb.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtb.Rows.Count; i++)
                            {
                                // HH column mapping: BtypeName goes to both bfullname and bname,
                                // phone to mophone, Mobile to Telandaddress, newaddress to Area,
                                // ARCredit to R_WARNUP, ETypeID1 to DefInput and comment to
                                // bcomment. Every @name in this text needs a matching column name
                                // in the RowParameters call below.
                                sql = " update btype set bfullname=@BtypeName,bname=@BtypeName,mophone=@phone,  person=@Person,Telandaddress=@Mobile, Area=@newaddress,R_WARNUP=@ARCredit,DefInput=@ETypeID1,bcomment=@comment  where  btypeid=@btypeid ";

                                // Marks the approved request rows of this customer as written,
                                // leaving pending ones for a later call. The same
                                // statement follows the btype update in every branch below.
                                sql += " update Belrator_UpdateCustomer set Uploadzt='1',date='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' where btypeid=@btypeid and Checkzt='1' ";
                                // b is overwritten on every row, so the method's result reflects
                                // only the last row's batch. The Belrator_Customer,
                                // Belrator_Latitude and route writes below are not checked and
                                // never change b.
                                b = DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "BtypeName", "phone", "Person", "Mobile", "newaddress", "ARCredit", "ETypeID1", "comment", "btypeid")) > 0 ? true : false;
                                // Only the HH branch copies Mobile and Person into
                                // Belrator_Customer as well as the address. The other branches
                                // copy the address alone.
                                sql = " update Belrator_Customer set tel=@Mobile,person=@Person, Address=@newaddress where  TypeID_=@btypeid  ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "Mobile", "Person", "newaddress", "btypeid"));
                                // count(*) always returns exactly one row, so the Rows.Count test
                                // passes. The count value then decides between updating and
                                // inserting coordinates.
                                DataTable tb = DbHelperSQL.Query(" select count(*) from Belrator_Latitude where btypeid=@btypeid   ", RowParameters(dtb.Rows[i], "btypeid")).Tables[0];
                                string sql1 = "";
                                if (tb.Rows.Count > 0)
                                {
                                    // For example, a count of 0 leads to an insert of (longitude,
                                    // latitude, btypeid), and a count of 2 leads to an update of
                                    // all matching rows.
                                    if (int.Parse(tb.Rows[0][0].ToString()) > 0)
                                    {
                                        sql1 = " update Belrator_Latitude set longitude=@Longitude,latitude=@Latitude where btypeid=@btypeid ";

                                    }
                                    else
                                    {
                                        sql1 = "  insert into Belrator_Latitude (longitude,latitude,btypeid) values(@Longitude,@Latitude,@btypeid) ";
                                    }
                                    // Coordinates are passed as strings through RowParameters, so
                                    // a null Longitude or Latitude becomes an empty-string
                                    // parameter.
                                    DbHelperSQL.ExecuteSql(sql1, RowParameters(dtb.Rows[i], "Longitude", "Latitude", "btypeid"));

                                }
                            }
                        }
                        else
                        {
                            b = true;
                        }
                        break;

                    case "ERPA8Top90":
                    case "ERPA8Top91":
                    case "ERPA8Top92":
                    case "ERPA8Top94":
                    case "ERPA8Top95":
                    case "ERPA8Top96":
                    case "ERPA8Top97":
                    case "ERPA8Top98":
                    case "ERPA8Top981":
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
                        // etypeid comes from the route row in belrator_btypelode matched by
                        // LineID, while ETypeID1 is the salesperson carried on the request. When
                        // no route matches, etypeid is DBNull and reaches SQL as an empty string.
                        sql = " select  c.loginid,c.phone,c.BtypeName,btype.typeid btypeid,c.newaddress,c.Person,c.Mobile,c.Longitude,c.Latitude,c.LineID ,belrator_btypelode.etypeid ,c.ETypeID ETypeID1,c.ARCredit,c.UpdateReason comment  from btype,Belrator_UpdateCustomer c left join belrator_btypelode on belrator_btypelode.num=c.LineID where btype.typeid=c.btypeid and c.Checkzt='1' and c.Uploadzt='0' and (c.BtypeName!='' and  c.BtypeName is not null)";
                        dtb = DbHelperSQL.Query(sql).Tables[0];
                        if (dtb.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtb.Rows.Count; i++)
                            {
                                // ERP mapping: phone goes to Tel1, BtypeName to fullname, Person
                                // to linkman1, Mobile to LinkMobile1, newaddress to TelAndAddress,
                                // ETypeID1 to etypeid, comment to comment and ARCredit to ARLimit.
                                sql = " update btype set  Tel1=@phone, fullname=@BtypeName,  linkman1=@Person,LinkMobile1=@Mobile, TelAndAddress=@newaddress, etypeid=@etypeid1, comment=@comment, ARLimit=@ARCredit where  typeid=@btypeid ";

                                sql += " update Belrator_UpdateCustomer set Uploadzt='1',date='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' where btypeid=@btypeid and Checkzt='1' ";
                                // The credit row for StypeId '00001' is deleted and then
                                // re-inserted with ARCredit, which keeps one such row per
                                // customer. The INSERT lists no columns, so its values depend on
                                // btype_credit's column order.
                                sql += " DELETE FROM btype_credit WHERE BtypeId=@btypeid AND StypeId='00001' ; ";
                                sql += " INSERT INTO btype_credit values(@btypeid,'00001',@ARCredit); ";
                                // All four statements go in one batch, and b comes from that
                                // batch's ExecuteSql result.
                                b = DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "phone", "BtypeName", "Person", "Mobile", "newaddress", "etypeid1", "comment", "ARCredit", "btypeid")) > 0 ? true : false;
                                sql = " update Belrator_Customer set Address=@newaddress where  TypeID_=@btypeid  ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "newaddress", "btypeid"));
                                // This branch only updates, so a customer with no
                                // Belrator_Latitude row gets no coordinates here. The HH branch
                                // inserts a row in that case.
                                sql = " update Belrator_Latitude set longitude=@Longitude,latitude=@Latitude where btypeid=@btypeid ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "Longitude", "Latitude", "btypeid"));

                                #region 客户路线

                                // Looks for a route assignment by customer and uploading loginid.
                                sql = " select * from  Belrator_BtypeCusLode where     btypeid=@btypeid and loginid=@loginid ";
                                DataTable xztb = DbHelperSQL.Query(sql, RowParameters(dtb.Rows[i], "btypeid", "loginid")).Tables[0];
                                string sql1 = "";
                                if (xztb.Rows.Count > 0)
                                {
                                    // The update rewrites loginid to the route's etypeid while the
                                    // lookup matches on the uploader's loginid. For example,
                                    // uploader 'A' with route etypeid 'B' leaves the row with
                                    // loginid 'B'. A later request by 'A' then finds no row and
                                    // takes the insert path.
                                    sql1 = " update Belrator_BtypeCusLode set lodeid=@LineID,loginid=@etypeid where btypeid=@btypeid and loginid=@loginid ";
                                    DbHelperSQL.ExecuteSql(sql1, RowParameters(dtb.Rows[i], "LineID", "etypeid", "btypeid", "loginid"));

                                }
                                else
                                {
                                    // With no existing row and an empty or null LineID, no route
                                    // row is created.
                                    if (dtb.Rows[i]["LineID"].ToString() != "")
                                    {
                                        // New route rows store the uploader's loginid, not the
                                        // route's etypeid.
                                        sql1 = " insert into Belrator_BtypeCusLode( Btypeid,Lodeid,loginid) values(@btypeid,@LineID,@loginid) ";
                                        DbHelperSQL.ExecuteSql(sql1, RowParameters(dtb.Rows[i], "btypeid", "LineID", "loginid"));
                                    }
                                }


                                #endregion
                            }
                        }
                        else
                        {
                            b = true;
                        }
                        break;

                    case "CMBV13":
                        // Adds pricetype to the ERP-style selection. The value is translated to a
                        // preprice code before it is written.
                        sql = " select c.loginid,c.phone,c.BtypeName,btype.typeid btypeid,c.newaddress,c.Person,c.Mobile,c.Longitude,c.Latitude,c.LineID,belrator_btypelode.etypeid ,c.ETypeID ETypeID1,c.ARCredit,c.UpdateReason comment,pricetype   from btype, Belrator_UpdateCustomer c  left join belrator_btypelode on belrator_btypelode.num=c.LineID where btype.typeid=c.btypeid  and c.Checkzt='1' and c.Uploadzt='0' and (c.BtypeName!='' and  c.BtypeName is not null)";
                        dtb = DbHelperSQL.Query(sql).Tables[0];
                        if (dtb.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtb.Rows.Count; i++)
                            {
                                // Translates the pricetype code. "00001" to "00005" become "2" to
                                // "6", "88888" becomes "7", and "88881" becomes an empty string.
                                // Any other value, including an empty one, passes through
                                // unchanged; for example, "00003" gives "4".
                                string pricemodel = dtb.Rows[i]["pricetype"].ToString();
                                switch (pricemodel)
                                {
                                    case "00001":
                                        pricemodel = "2";
                                        break;
                                    case "00002":
                                        pricemodel = "3";
                                        break;
                                    case "00003":
                                        pricemodel = "4";
                                        break;
                                    case "00004":
                                        pricemodel = "5";
                                        break;
                                    case "00005":
                                        pricemodel = "6";
                                        break;
                                    case "88881":
                                        pricemodel = "";
                                        break;
                                    case "88888":
                                        pricemodel = "7";
                                        break;
                                }
                                string preprice = "";
                                // The preprice assignment is added to the SQL only for a non-empty
                                // code. A row whose pricetype is "88881" or blank therefore leaves
                                // btype.preprice as it was.
                                if (!string.IsNullOrEmpty(pricemodel))
                                {

                                    preprice = ",preprice=@preprice";
                                }
                                // CMBV13 mapping: Mobile goes into btype.Area, no phone column is
                                // written, and ETypeID1 sets etypeid.
                                sql = " update btype set fullname=@BtypeName, person=@Person,Area=@Mobile, TelAndAddress=@newaddress, etypeid=@etypeid1, comment=@comment, ARLimit=@ARCredit" + preprice + " where  typeid=@btypeid ";

                                sql += " update Belrator_UpdateCustomer set Uploadzt='1',date='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' where btypeid=@btypeid and Checkzt='1' ";
                                // @preprice is appended after the row-based parameters because its
                                // value comes from the translated code, not from a row column.
                                List<SqlParameter> parameters = new List<SqlParameter>(RowParameters(dtb.Rows[i], "BtypeName", "Person", "Mobile", "newaddress", "etypeid1", "comment", "ARCredit", "btypeid"));
                                parameters.Add(new SqlParameter("@preprice", pricemodel));
                                b = DbHelperSQL.ExecuteSql(sql, parameters.ToArray()) > 0 ? true : false;
                                sql = " update Belrator_Customer set Address=@newaddress where  TypeID_=@btypeid  ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "newaddress", "btypeid"));
                                sql = " update Belrator_Latitude set longitude=@Longitude,latitude=@Latitude where btypeid=@btypeid ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "Longitude", "Latitude", "btypeid"));
                            }
                        }
                        else
                        {
                            b = true;
                        }

                        break;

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
                        sql = " select c.loginid,c.phone,c.BtypeName,btype.typeid btypeid,c.newaddress,c.Person,c.Mobile,c.Longitude,c.Latitude,c.LineID,belrator_btypelode.etypeid ,c.ETypeID ETypeID1,c.ARCredit,c.UpdateReason comment,pricetype   from btype, Belrator_UpdateCustomer c  left join belrator_btypelode on belrator_btypelode.num=c.LineID where btype.typeid=c.btypeid  and c.Checkzt='1' and c.Uploadzt='0' and (c.BtypeName!='' and  c.BtypeName is not null)";
                        dtb = DbHelperSQL.Query(sql).Tables[0];
                        if (dtb.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtb.Rows.Count; i++)
                            {
                                string pricemodel = dtb.Rows[i]["pricetype"].ToString();
                                switch (pricemodel)
                                {
                                    case "00001":
                                        pricemodel = "2";
                                        break;
                                    case "00002":
                                        pricemodel = "3";
                                        break;
                                    case "00003":
                                        pricemodel = "4";
                                        break;
                                    case "00004":
                                        pricemodel = "5";
                                        break;
                                    case "00005":
                                        pricemodel = "6";
                                        break;
                                    case "88881":
                                        pricemodel = "";
                                        break;
                                    case "88888":
                                        pricemodel = "7";
                                        break;
                                }
                                // The other CMB and GMB editions always set preprice, so "88881"
                                // writes an empty string. They also write phone into btype.mobile,
                                // which CMBV13 does not.
                                sql = " update btype set mobile=@phone, fullname=@BtypeName, person=@Person,Area=@Mobile, TelAndAddress=@newaddress, etypeid=@etypeid1, comment=@comment, ARLimit=@ARCredit,preprice=@preprice where  typeid=@btypeid ";

                                sql += " update Belrator_UpdateCustomer set Uploadzt='1',date='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' where btypeid=@btypeid and Checkzt='1' ";
                                List<SqlParameter> parameters = new List<SqlParameter>(RowParameters(dtb.Rows[i], "phone", "BtypeName", "Person", "Mobile", "newaddress", "etypeid1", "comment", "ARCredit", "btypeid"));
                                parameters.Add(new SqlParameter("@preprice", pricemodel));
                                b = DbHelperSQL.ExecuteSql(sql, parameters.ToArray()) > 0 ? true : false;
                                sql = " update Belrator_Customer set Address=@newaddress where  TypeID_=@btypeid  ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "newaddress", "btypeid"));
                                sql = " update Belrator_Latitude set longitude=@Longitude,latitude=@Latitude where btypeid=@btypeid ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "Longitude", "Latitude", "btypeid"));
                            }
                        }
                        else
                        {
                            b = true;
                        }

                        break;

                    case "FoodTopV81":
                    case "FoodTopV82":
                    case "FoodTopV85":
                    case "FoodTopV94":
                    case "SYLSV90":
                    case "QFBJII74":
                    case "QFBJII90":
                    case "QFBJII80":
                    case "FoodTop64":
                        sql = " select c.loginid,c.phone,c.BtypeName,btype.typeid btypeid,c.newaddress,c.Person,c.Mobile,c.Longitude,c.Latitude,c.LineID,belrator_btypelode.etypeid ,c.ETypeID ETypeID1,c.ARCredit,c.UpdateReason comment  from btype,Belrator_UpdateCustomer c left join belrator_btypelode on belrator_btypelode.num=c.LineID where btype.typeid=c.btypeid and c.Checkzt='1' and c.Uploadzt='0' and (c.BtypeName!='' and  c.BtypeName is not null)";
                        dtb = DbHelperSQL.Query(sql).Tables[0];
                        if (dtb.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtb.Rows.Count; i++)
                            {
                                // Food editions first obtain a new value into @TG from procedure
                                // Gp_XW_BaseUpdateTag with 'B' and store it in Updatetag, all in
                                // the same batch. Mobile is written to both LinkPhone and Tel.
                                // ARCredit, ETypeID1 and comment are not written in this branch.
                                sql = " declare @TG  INT  exec Gp_XW_BaseUpdateTag 'B',@TG OUT;update btype set  Updatetag=@TG, fullname=@BtypeName,  person=@Person, LinkPhone=@Mobile,Tel=@Mobile,  Address=@newaddress where  typeid=@btypeid ";

                                sql += " update Belrator_UpdateCustomer set Uploadzt='1',date='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' where btypeid=@btypeid and Checkzt='1' ";
                                b = DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "BtypeName", "Person", "Mobile", "newaddress", "btypeid")) > 0 ? true : false;
                                sql = " update Belrator_Customer set Address=@newaddress where  TypeID_=@btypeid  ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "newaddress", "btypeid"));
                                sql = " update Belrator_Latitude set longitude=@Longitude,latitude=@Latitude where btypeid=@btypeid ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "Longitude", "Latitude", "btypeid"));
                            }
                        }
                        else
                        {
                            b = true;
                        }
                        break;

                    case "FZSIIV54":
                    case "FZPJ55":
                    case "FZNetII66":
                    case "FZNetII64":
                    case "FZNetII81":
                        // The FZ selection has no ETypeID1, ARCredit or comment columns. Only
                        // phone, name, person and address reach btype.
                        sql = " select c.loginid,c.phone,c.BtypeName,btype.typeid btypeid,c.newaddress,c.Person,c.Mobile,c.Longitude,c.Latitude,c.LineID,belrator_btypelode.etypeid    from btype, Belrator_UpdateCustomer c left join belrator_btypelode on belrator_btypelode.num=c.LineID where btype.typeid=c.btypeid and c.Checkzt='1' and c.Uploadzt='0' and (c.BtypeName!='' and  c.BtypeName is not null)";
                        dtb = DbHelperSQL.Query(sql).Tables[0];
                        if (dtb.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtb.Rows.Count; i++)
                            {
                                // phone goes to tel1 and newaddress to Address.
                                sql = " update btype set  tel1=@phone,fullname=@BtypeName,person=@Person,  Address=@newaddress where  typeid=@btypeid ";

                                sql += " update Belrator_UpdateCustomer set Uploadzt='1',date='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' where btypeid=@btypeid and Checkzt='1' ";
                                b = DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "phone", "BtypeName", "Person", "Mobile", "newaddress", "btypeid")) > 0 ? true : false;
                                sql = " update Belrator_Customer set Address=@newaddress where  TypeID_=@btypeid  ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "newaddress", "btypeid"));
                                sql = " update Belrator_Latitude set longitude=@Longitude,latitude=@Latitude where btypeid=@btypeid ";
                                DbHelperSQL.ExecuteSql(sql, RowParameters(dtb.Rows[i], "Longitude", "Latitude", "btypeid"));

                                #region 客户路线

                                // The lookup requires loginid to equal both @etypeid and @loginid.
                                // It finds a row only when the route's etypeid is the uploader's
                                // own loginid and the row already has this LineID; for example,
                                // etypeid 'B' with uploader 'A' never matches. Any other case
                                // takes the insert path.
                                sql = " select * from  Belrator_BtypeCusLode where lodeid=@LineID and loginid=@etypeid and btypeid=@btypeid  and loginid=@loginid";
                                DataTable xztb = DbHelperSQL.Query(sql, RowParameters(dtb.Rows[i], "LineID", "etypeid", "btypeid", "loginid")).Tables[0];
                                string sql1 = "";
                                if (xztb.Rows.Count > 0)
                                {
                                    // When the row was found, lodeid and loginid already equal
                                    // LineID and etypeid, so this update leaves the values as they
                                    // are.
                                    sql1 = " update Belrator_BtypeCusLode set lodeid=@LineID,loginid=@etypeid where btypeid=@btypeid  and loginid=@loginid";
                                    DbHelperSQL.ExecuteSql(sql1, RowParameters(dtb.Rows[i], "LineID", "etypeid", "btypeid", "loginid"));

                                }
                                else
                                {
                                    // As in the ERP branch, a row is inserted only when LineID is
                                    // non-empty, and it stores the uploader's loginid.
                                    if (dtb.Rows[i]["LineID"].ToString() != "")
                                    {
                                        sql1 = " insert into Belrator_BtypeCusLode( Btypeid,Lodeid,loginid) values(@btypeid,@LineID,@loginid) ";
                                        DbHelperSQL.ExecuteSql(sql1, RowParameters(dtb.Rows[i], "btypeid", "LineID", "loginid"));
                                    }
                                }

                                #endregion
                            }
                        }
                        else
                        {
                            b = true;
                        }

                        break;
                }
            }
            catch
            {
                // Any exception from any branch is turned into false; statements that ran before
                // it keep their effect.
                b = false;
            }


            return b;
        }

        /// <summary>
        /// 删除客户修改库
        /// </summary>
        public bool DeleteUserData(string id)
        {
            // Deletes every request row for one customer, whatever its Checkzt or Uploadzt. A null
            // id is sent as an empty string. The method returns true unless ExecuteSql gives a
            // negative result, so deleting nothing still yields true.
            bool a = false;
            string date = System.DateTime.Now.ToString("yyyy-MM-dd");
            string strSql = " delete from Belrator_UpdateCustomer where  btypeid = @btypeid";
            if (DbHelperSQL.ExecuteSql(strSql, new SqlParameter("@btypeid", id ?? "")) < 0)
            {
                a = false;
            }
            else
            {
                a = true;
            }
            return a;
        }

        private static SqlParameter[] RowParameters(DataRow row, params string[] columns)
        {
            SqlParameter[] parameters = new SqlParameter[columns.Length];
            for (int k = 0; k < columns.Length; k++)
            {
                // Every value is sent as a string, so SQL Server converts it to the target
                // column's type when the statement runs.
                parameters[k] = new SqlParameter("@" + columns[k], row[columns[k]].ToString());
            }
            return parameters;
        }
        #endregion  BasicMethod
    }
}

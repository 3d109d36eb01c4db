/*
 * Stores and reads product pictures in the Belrator_PtypeImage table, where each row joins a
 * product id (PtypeID_) to a slot number (NubCount), the image bytes and a save time. Most public
 * methods take an edition name and switch on it to pick column names. The HH editions use ptypeid,
 * pusercode, pfullname and psonnum, and the rest use typeid, usercode, fullname and sonnum. Caller
 * values are spliced into SQL text after SqlText doubles their quotes, while image bytes go to
 * DbHelperSQL.Write alongside a statement that names @image. InsertPtypeImg bulk-copies pictures
 * from each edition's own picture tables, and getptypedata and getreturndata walk the ptype tree
 * through parid. The class has no fields, so calls share nothing but the database.
 */
using Maticsoft.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:PtypeImage
    /// </summary>
    public partial class Belrator_Ptypeimage
    {
        public Belrator_Ptypeimage()
        { }

        /// <summary>
        /// Doubles every single quote so the value stays inside the surrounding '...' literal, so
        /// a'b becomes a''b. Null passes through as null, and C# string concatenation then adds
        /// nothing for it.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 返回图片
        /// </summary>
        /// <returns></returns>
        public DataTable GetPtypeImg(string ptypeid)
        {
            // The empty table is replaced by whatever the query returns, so callers get Tables[0]
            // of the result set, with zero rows when the product has no pictures.
            DataTable dt = new DataTable();
            // Returns every slot row for the product, image bytes included, in no set order
            // because the query has no ORDER BY.
            string strSql = "select * from Belrator_PtypeImage where PtypeID_='" + SqlText(ptypeid) + "' ";
            dt = DbHelperSQL.Query(strSql).Tables[0];
            return dt;
        }
        public bool IfExists(string ptypeid, string NubCount)
        {
            // True only when at least one row matches the product id and slot number together.
            // Only the Image column is fetched, because only the row count is used.
            bool flag = false;
            string str = "select Image from Belrator_PtypeImage where PtypeID_='" + SqlText(ptypeid) + "' and NubCount='" + SqlText(NubCount) + "'";
            DataTable dt = DbHelperSQL.Query(str).Tables[0];
            if (dt.Rows.Count > 0)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Maps a user code to the internal product id for the edition. It returns "" when no ptype
        /// row has that code, and the first row SQL Server hands back when several do.
        /// </summary>
        public string PtypeidByUsercode(string editionname, string usercode)
        {
            string typeid = "";
            string str = "";
            // The two groups differ only in column family. HH editions keep the id in ptypeid and
            // the code in pusercode, and every other listed edition uses typeid and usercode. Both
            // queries alias the id as typeid.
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
                    // TOP 1 without ORDER BY means duplicate user codes give an unspecified one of
                    // the matching ids.
                    str = "select top 1 ptypeid typeid from ptype where   ptype.pusercode='" + SqlText(usercode) + "' ";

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
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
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
                    str = "select top 1 typeid typeid from ptype where   ptype.usercode='" + SqlText(usercode) + "' ";

                    break;
                default:

                    break;
            }
            // Column 0 is the aliased id. ToString turns a DBNull id into "", the same as the
            // no-row result.
            DataTable dt = DbHelperSQL.Query(str).Tables[0];
            if (dt.Rows.Count > 0)
            {
                typeid = dt.Rows[0][0].ToString();
            }
            return typeid;
        }

        /// <summary>
        /// Reports whether any ptype row carries the user code. It fetches whole rows although only
        /// the count decides the answer.
        /// </summary>
        public bool PtypeIf(string editionname, string usercode)
        {

            bool flag = false;
            string str = "";
            // All four non-HH groups build the same usercode query and are kept apart only by case
            // list. An edition added here still needs its case in the other methods, because each
            // method keeps its own list.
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
                    str = "select * from ptype where   ptype.pusercode='" + SqlText(usercode) + "' ";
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
                    str = "select * from ptype where   ptype.usercode='" + SqlText(usercode) + "' ";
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
                    str = "select * from ptype where   ptype.usercode='" + SqlText(usercode) + "' ";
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
                    str = "select * from ptype where  ptype.usercode='" + SqlText(usercode) + "' ";
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    str = "select * from ptype where   ptype.usercode='" + SqlText(usercode) + "' ";
                    break;
                default:
                    break;
            }


            // Rows.Count > 0 is the whole test, so duplicate codes still give true.
            DataTable dt = DbHelperSQL.Query(str).Tables[0];
            if (dt.Rows.Count > 0)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// True when the product found by user code already has a picture in the given slot. This
        /// is the by-code form of IfExists, with the join standing in for the id lookup.
        /// </summary>
        public bool PtypeIfExists(string editionname, string usercode, string NubCount)
        {
            bool FLAG = false;
            DataTable dt;
            string str = "";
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
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    // HH form: the picture table joins ptype on ptypeid and filters on pusercode.
                    // For code A01 and slot 2, it finds rows whose PtypeID_ equals the ptypeid of
                    // the ptype row with pusercode A01 and whose NubCount is '2'.
                    str = "select wp.Image from Belrator_PtypeImage wp,ptype where wp.PtypeID_=ptype.ptypeid  and  ptype.pusercode='" + SqlText(usercode) + "' and wp.NubCount='" + SqlText(NubCount) + "'";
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
                    // Non-HH form: the same join through typeid and usercode. Several user-code
                    // rows with one id would each join to the same picture rows, but only the
                    // count matters here.
                    str = "select wp.Image from Belrator_PtypeImage wp,ptype where wp.PtypeID_=ptype.typeid  and  ptype.usercode='" + SqlText(usercode) + "' and wp.NubCount='" + SqlText(NubCount) + "'";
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
                    str = "select wp.Image from Belrator_PtypeImage wp,ptype where wp.PtypeID_=ptype.typeid  and  ptype.usercode='" + SqlText(usercode) + "' and wp.NubCount='" + SqlText(NubCount) + "'";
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
                    str = "select wp.Image from Belrator_PtypeImage wp,ptype where wp.PtypeID_=ptype.typeid  and  ptype.usercode='" + SqlText(usercode) + "' and wp.NubCount='" + SqlText(NubCount) + "'";

                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    str = "select wp.Image from Belrator_PtypeImage wp,ptype where wp.PtypeID_=ptype.typeid  and  ptype.usercode='" + SqlText(usercode) + "' and wp.NubCount='" + SqlText(NubCount) + "'";

                    break;
                default:
                    break;
            }
            dt = DbHelperSQL.Query(str).Tables[0];
            if (dt.Rows.Count > 0)
            {
                FLAG = true;
            }
            else
            {
                FLAG = false;
            }
            return FLAG;
        }

        /// <summary>
        /// Replaces the image in an existing slot, found by user code and slot number, and stamps
        /// xiwamaxtime with the local time. It returns whatever DbHelperSQL.Write reports, and
        /// callers compare that number rather than a bool.
        /// </summary>
        public int UpdatePtypeImagel(string editionname, string Usercode, string nub, Byte[] imageBytes)
        {
            string Sql = "";
            int i = 0;
            string Sql2 = "";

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
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    // UPDATE ... FROM ptype joins inside the update, so no separate id lookup is
                    // needed. The time goes in as text in yyyy-MM-dd HH:mm:ss form on the 24-hour
                    // clock, taken from the application machine's clock and not the database
                    // server's.
                    Sql2 = "update  Belrator_PtypeImage set Image=@image,xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from ptype where Belrator_PtypeImage.PtypeID_=ptype.ptypeid  and  ptype.pusercode='" + SqlText(Usercode) + "' and Belrator_PtypeImage.NubCount='" + SqlText(nub) + "'";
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
                    // The remaining groups build the same statement through typeid and usercode.
                    // The HH group alone uses ptypeid and pusercode.
                    Sql2 = "update  Belrator_PtypeImage set Image=@image,xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from ptype where Belrator_PtypeImage.PtypeID_=ptype.typeid  and  ptype.usercode='" + SqlText(Usercode) + "' and Belrator_PtypeImage.NubCount='" + SqlText(nub) + "'";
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
                    Sql2 = "update  Belrator_PtypeImage set Image=@image,xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from ptype where Belrator_PtypeImage.PtypeID_=ptype.typeid  and  ptype.usercode='" + SqlText(Usercode) + "' and Belrator_PtypeImage.NubCount='" + SqlText(nub) + "'";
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
                    Sql2 = "update  Belrator_PtypeImage set Image=@image,xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from ptype where Belrator_PtypeImage.PtypeID_=ptype.typeid  and  ptype.usercode='" + SqlText(Usercode) + "' and Belrator_PtypeImage.NubCount='" + SqlText(nub) + "'";
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    Sql2 = "update  Belrator_PtypeImage set Image=@image,xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from ptype where Belrator_PtypeImage.PtypeID_=ptype.typeid  and  ptype.usercode='" + SqlText(Usercode) + "' and Belrator_PtypeImage.NubCount='" + SqlText(nub) + "'";
                    break;
                default:
                    break;
            }


            // The bytes travel separately from the SQL text and are handed to Write with the
            // statement that names @image.
            i = DbHelperSQL.Write(Sql2, imageBytes);
            return i;
        }

        /// <summary>
        /// Adds a new slot row for a product found by user code, in two round trips: it looks up
        /// the id, then inserts. It does not check for an existing row with the same slot; IfExists
        /// and PtypeIfExists answer that.
        /// </summary>
        public int AddPtypeImagel(string editionname, string Usercode, string nub, Byte[] imageBytes)
        {

            string Sql = "";
            int i = 0;
            string Sql2 = "";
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
                case "HHPuJI120":
                case "HHPuJI916":
                    // TOP 1 without ORDER BY means duplicate user codes pick an unspecified id.
                    // The lookup runs as its own query before the insert, so the two steps are not
                    // one statement.
                    Sql = " select top 1 ptypeid from ptype where pusercode='" + SqlText(Usercode) + "'";
                    DataTable dt1 = DbHelperSQL.Query(Sql).Tables[0];
                    string ptypeid = "";
                    if (dt1.Rows.Count > 0)
                    {
                        ptypeid = dt1.Rows[0][0].ToString();
                    }
                    // The found id and slot go in as quoted text and the image as @image, with the
                    // same text timestamp format as the updates.
                    Sql2 = "insert into Belrator_PtypeImage (PtypeID_,NubCount,Image,xiwamaxtime)  values ('" + SqlText(ptypeid) + "','" + SqlText(nub) + "',@image,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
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

                    // Each non-HH group repeats the lookup through typeid and usercode with its
                    // own local names, because case sections in one switch share a scope and
                    // cannot redeclare a name.
                    Sql = " select top 1 typeid from ptype where usercode='" + SqlText(Usercode) + "'";
                    DataTable dt2 = DbHelperSQL.Query(Sql).Tables[0];
                    string ptypeid1 = "";
                    if (dt2.Rows.Count > 0)
                    {
                        ptypeid1 = dt2.Rows[0][0].ToString();
                    }
                    Sql2 = "insert into Belrator_PtypeImage (PtypeID_,NubCount,Image,xiwamaxtime)  values ('" + SqlText(ptypeid1) + "','" + SqlText(nub) + "',@image,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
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
                    Sql = " select top 1 typeid from ptype where usercode='" + SqlText(Usercode) + "'";
                    DataTable dt3 = DbHelperSQL.Query(Sql).Tables[0];
                    string ptypeid3 = "";
                    if (dt3.Rows.Count > 0)
                    {
                        ptypeid3 = dt3.Rows[0][0].ToString();
                    }
                    Sql2 = "insert into Belrator_PtypeImage (PtypeID_,NubCount,Image,xiwamaxtime)  values ('" + SqlText(ptypeid3) + "','" + SqlText(nub) + "',@image,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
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
                    Sql = " select top 1 typeid from ptype where usercode='" + SqlText(Usercode) + "'";
                    DataTable dt4 = DbHelperSQL.Query(Sql).Tables[0];
                    string ptypeid4 = "";
                    if (dt4.Rows.Count > 0)
                    {
                        ptypeid4 = dt4.Rows[0][0].ToString();
                    }
                    Sql2 = "insert into Belrator_PtypeImage (PtypeID_,NubCount,Image,xiwamaxtime)  values ('" + SqlText(ptypeid4) + "','" + SqlText(nub) + "',@image,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    Sql = " select top 1 typeid from ptype where usercode='" + SqlText(Usercode) + "'";
                    DataTable dt5 = DbHelperSQL.Query(Sql).Tables[0];
                    string ptypeid5 = "";
                    if (dt5.Rows.Count > 0)
                    {
                        ptypeid5 = dt5.Rows[0][0].ToString();
                    }
                    Sql2 = "insert into Belrator_PtypeImage (PtypeID_,NubCount,Image,xiwamaxtime)  values ('" + SqlText(ptypeid5) + "','" + SqlText(nub) + "',@image,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    break;
                default:
                    break;
            }

            // All five branches end here. The insert that runs is the one the matched case built.
            i = DbHelperSQL.Write(Sql2, imageBytes);
            return i;
        }

        /// <summary>
        /// Inserts a slot row when the product id is already known, which skips the user-code
        /// lookup that AddPtypeImagel does.
        /// </summary>
        public int AddSeal(string ptypeid, string nub, Byte[] imageBytes)
        {
            string Sql = "";
            int i = 0;
            string Sql2 = "";
            // The verbatim prefix only allows the literal to span lines. The id and slot still
            // pass through SqlText before concatenation.
            Sql2 = @"  insert into Belrator_PtypeImage (PtypeID_,NubCount,Image,xiwamaxtime) values ('" + SqlText(ptypeid) + "','" + SqlText(nub) + "',@image,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            Sql = Sql2;
            i = DbHelperSQL.Write(Sql, imageBytes);
            return i;
        }
        /// <summary>
        /// Replaces the image and time of the row matching the id and slot. If no row matches,
        /// nothing changes, and the count returned by Write is how a caller can tell.
        /// </summary>
        public int UpdateSeal(string ptypeid, string nub, Byte[] imageBytes)
        {
            string Sql = "";
            int i = 0;
            string Sql2 = "";
            // No space separates the closing quote from and. SQL Server still parses '...'and as a
            // literal followed by a keyword.
            Sql2 = @"  update  Belrator_PtypeImage set Image=@image,xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where PtypeID_='" + SqlText(ptypeid) + "'and NubCount='" + SqlText(nub) + "'";
            Sql = Sql2;
            i = DbHelperSQL.Write(Sql, imageBytes);
            return i;
        }
        /// <summary>
        /// Moves a picture from slot nub to slot nubcount. For example, nub "3" and nubcount "1"
        /// relabel slot 3 as slot 1. Nothing here checks the target, so an existing slot 1 ends up
        /// sharing that number.
        /// </summary>
        public int UpdateSealnub(string ptypeid, string nubcount, string nub)
        {
            string Sql = "";
            int i = 0;
            string Sql2 = "";
            // Only NubCount is rewritten. The image and xiwamaxtime stay as they were, unlike the
            // image updates.
            Sql2 = @"  update  Belrator_PtypeImage set NubCount='" + SqlText(nubcount) + "'  where PtypeID_='" + SqlText(ptypeid) + "'and NubCount='" + SqlText(nub) + "'";
            Sql = Sql2;
            i = DbHelperSQL.ExecuteSql(Sql);
            return i;
        }

        /// <summary>
        /// Deletes the row for the product whose NubCount equals the value passed as image, so the
        /// second argument is a slot number, not picture data.
        /// </summary>
        public int Delte(string ptypeid, string image)
        {
            int i = 0;
            string str = "";
            // With duplicate rows for the same id and slot, all of them go in one statement, and
            // the returned count shows how many.
            str = " delete from Belrator_PtypeImage where PtypeID_='" + SqlText(ptypeid) + "' and NubCount='" + SqlText(image) + "';";
            i = DbHelperSQL.ExecuteSql(str);

            return i;
        }

        ///添加在产品资料中没的图片，只选上料中有的，按混乱和最顶级取数据
        public bool InsertPtypeImg(string Editionname, string typeid)
        {
            // Fills Belrator_PtypeImage from each edition's own picture store for every product
            // whose id starts with typeid. It returns true whenever it finishes, whatever was
            // inserted.
            string Str = "";

            // The edition lists here differ from those in the lookup and write methods. Some
            // editions appear only here, so a new edition has to be added to each switch it should
            // reach.
            switch (Editionname)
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
                case "HHPuJI120":
                case "HHPuJI916":
                case "HHIIOrTopOnline100":

                    // HH editions copy PTypeGraph.Graph into slot '1' for every product under the
                    // prefix that has no slot 1 row yet. The NOT IN check reads the whole table,
                    // not just the prefix.
                    Str = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime) select Ptypeid,'1',Graph,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from PTypeGraph where ptypeid like '" + SqlText(typeid) + "%' and   Ptypeid not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='1')";
                    int number = DbHelperSQL.ExecuteSql(Str);
                    // Each call fills at most one slot number. Only when the slot 1 insert reports
                    // no rows does it try slot 2, and then slot 3. Three calls on a fresh tree
                    // would put the same Graph rows into slots 1, 2 and 3 in turn.
                    if (number <= 0)
                    {
                        Str = "";
                        Str = @"insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime) select Ptypeid,'2',Graph,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from PTypeGraph where ptypeid like '" + SqlText(typeid) + "%' and Ptypeid not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='2')";
                        if (DbHelperSQL.ExecuteSql(Str) <= 0)
                        {
                            Str = "";
                            Str = @"insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime) select Ptypeid,'3',Graph,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from PTypeGraph where ptypeid like '" + SqlText(typeid) + "%' and Ptypeid not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='3')";
                            DbHelperSQL.ExecuteSql(Str);
                        }
                    }
                    break;
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPV3IITop815":
                case "ERPV3IITop82":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":

                    // Keeps, for each product under the prefix, the pictures with fewer than three
                    // higher orderid values, which is the three highest per product; equal orderid
                    // values can let more than three through. Products that already have any row
                    // in Belrator_PtypeImage are left out entirely, so a product holding even one
                    // picture is not topped up here.
                    Str = @" SELECT  orderid,pic,PTypeID into #taball FROM PType_Picture a  WHERE (SELECT count(*) FROM PType_Picture b WHERE b.PTypeID=a.PTypeID AND b.orderid>a.orderid  )<3 and NOT exists (SELECT * FROM Belrator_PtypeImage c WHERE a.ptypeid=c.ptypeid_)  and ptypeid like'" + SqlText(typeid) + "%' ORDER BY PTypeID asc,orderid asc; select PTypeID,count(*) from #taball group by PTypeID;";
                    // SELECT INTO returns no result set, so Tables[0] is the grouped list of
                    // product ids that qualified. Only the ptypeid column is read from it.
                    DataTable dtptype = DbHelperSQL.Query(Str).Tables[0];
                    if (dtptype.Rows.Count > 0)
                    {
                        int i = 0;
                        int Nub = 0;
                        // Each product's pictures are fetched again one product at a time, because
                        // the temp table's rows are not read back.
                        for (; i < dtptype.Rows.Count; i++)
                        {
                            string ptypeid = dtptype.Rows[i]["ptypeid"].ToString();
                            // This per-product query drops the NOT EXISTS filter, which the
                            // product already passed in the grouped list. Ascending orderid makes
                            // slot 1 the lowest of the kept three. For orderids 1, 4, 6 and 9, it
                            // keeps 4, 6 and 9 as slots 1, 2 and 3.
                            Str = @" SELECT  orderid,pic,PTypeID,a.pic as Graph FROM PType_Picture a WHERE (SELECT count(*) FROM PType_Picture b WHERE b.PTypeID=a.PTypeID AND b.orderid>a.orderid  )<3 and ptypeid='" + SqlText(ptypeid) + "' ORDER BY PTypeID asc,orderid asc;";
                            DataTable dtptypeimg = DbHelperSQL.Query(Str).Tables[0];
                            if (dtptypeimg != null && dtptypeimg.Rows.Count != 0)
                            {
                                for (int jj = 0; jj < dtptypeimg.Rows.Count; jj++)
                                {
                                    object image = (dtptypeimg.Rows[jj]["Graph"]);
                                    Byte[] _image = image as Byte[];
                                    // A row whose picture is not a byte array, such as DBNull, is
                                    // skipped without an insert.
                                    if (_image == null) { continue; }
                                    // The slot is the row index plus one, so a skipped row leaves
                                    // a gap. With a null first picture, the next picture goes into
                                    // slot 2 and slot 1 stays empty.
                                    Nub = jj;
                                    Nub++;
                                    MemoryStream ms = new MemoryStream(_image, 0, _image.Length, true);
                                    // One insert per picture, each with its own timestamp text. A
                                    // failure partway leaves the earlier rows inserted.
                                    Str = @"insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime)values('" + SqlText(dtptypeimg.Rows[jj]["ptypeid"].ToString()) + "','" + Nub + "',@image,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
                                    DbHelperSQL.Write(Str, _image);
                                }
                            }
                        }
                    }
                    break;
                case "CMBV111PLUSPLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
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
                case "GMBV148":
                    // Lists PTypeGraph ids that start with typeid. The position of each row in
                    // this list, not the product, decides which slot it tries to fill.
                    Str = @" SELECT ptypeid FROM dbo.PTypeGraph  WHERE ( Ptypeid LIKE '" + SqlText(typeid) + "%' OR Ptypeid='" + SqlText(typeid) + "')  ";
                    DataTable dtxwTon = DbHelperSQL.Query(Str).Tables[0];
                    if (dtxwTon.Rows.Count > 0)
                    {
                        // Only list positions 0, 1 and 2 insert anything; later rows pass through
                        // the loop untouched.
                        for (int ii = 0; ii < dtxwTon.Rows.Count; ii++)
                        {
                            // A failing insert for one row is swallowed by the empty catch, and
                            // the loop goes on to the next row.
                            try
                            {
                                if (ii == 0)
                                {
                                    // Position 0 takes the xw_image picture with the lowest
                                    // xwImageOrder linked through ord and puts it in slot '1',
                                    // unless that product already has a slot 1 row.
                                    Str = @"insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime) select TOP 1 Ptypeid,'1',Img,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from xw_image,PtypeGraph where xwImageOrder=ord and ptypeid='" + SqlText(dtxwTon.Rows[ii][0].ToString()) + "'  and   PTypeID not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='1' ) ORDER BY xwImageOrder";
                                    DbHelperSQL.ExecuteSql(Str);
                                }
                                else if (ii == 1)
                                {
                                    // The inner query takes the two lowest xwImageOrder values and
                                    // the outer one keeps the higher of them, which is the second
                                    // picture. With orders 3, 5 and 8, the inner query keeps 3 and
                                    // 5, and 5 goes into slot '2'. With a single picture, that one
                                    // is used.
                                    Str = @"insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime) SELECT TOP 1 Ptypeid, jj,Img,  hh FROM (select top 2 Ptypeid,'2' jj,Img,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' hh,xwImageOrder from xw_image,PtypeGraph where xwImageOrder=ord  and ptypeid='" + SqlText(dtxwTon.Rows[ii][0].ToString()) + "' and   PTypeID not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='2') ORDER BY xwImageOrder   )hh  ORDER BY xwImageOrder desc";
                                    DbHelperSQL.ExecuteSql(Str);
                                }
                                else if (ii == 2)
                                {
                                    // Descending order with TOP 1 picks the highest xwImageOrder,
                                    // so with orders 3, 5 and 8, the picture with 8 goes into slot
                                    // '3'.
                                    Str = @"insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime) select top 1 Ptypeid,'3',Img,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from xw_image,PtypeGraph where xwImageOrder=ord   and ptypeid='" + SqlText(dtxwTon.Rows[ii][0].ToString()) + "' and   PTypeID not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='3') ORDER BY xwImageOrder desc";//取最后一个
                                    DbHelperSQL.ExecuteSql(Str);
                                }
                            }
                            catch
                            {

                            }
                        }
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
                    // Same shape as the A8 and V3 import, reading MultImage and xw_Image instead.
                    // Only products with linked images and no row yet in Belrator_PtypeImage are
                    // listed, and again Tables[0] is the grouped result.
                    Str = @"  select c.ord as orderid,c.img as pic ,a.typeid into #taball from ptype a  join MultImage b on a.rec=b.typerec  join xw_Image c on b.ord=c.ord  where NOT exists (SELECT * FROM Belrator_PtypeImage c WHERE a.typeid=c.ptypeid_)  and a.typeid like '" + SqlText(typeid) + "%'; select TypeID,count(*) from #taball group by TypeID;";
                    // Products are found through ptype.rec to MultImage.typerec to xw_Image.ord. A
                    // product qualifies only when it has a linked image and no picture row at all.
                    DataTable dtptype1 = DbHelperSQL.Query(Str).Tables[0];
                    if (dtptype1.Rows.Count > 0)
                    {
                        int i = 0;
                        int Nub = 0;
                        for (; i < dtptype1.Rows.Count; i++)
                        {
                            string ptypeid = dtptype1.Rows[i]["typeid"].ToString();

                            // Unlike the A8 and V3 query, this one has no top-three limit. A
                            // product with five linked images gets slots 1 to 5, in the order SQL
                            // Server returns them, since there is no ORDER BY.
                            Str = @"  select c.ord as orderid,c.img as pic ,a.typeid from ptype a  join MultImage b on a.rec=b.typerec  join xw_Image c on b.ord=c.ord  where a.typeid = '" + SqlText(ptypeid) + "';";
                            DataTable dtptypeimg = DbHelperSQL.Query(Str).Tables[0];
                            if (dtptypeimg != null && dtptypeimg.Rows.Count != 0)
                            {
                                for (int jj = 0; jj < dtptypeimg.Rows.Count; jj++)
                                {
                                    object image = (dtptypeimg.Rows[jj]["pic"]);
                                    Byte[] _image = image as Byte[];
                                    if (_image == null) { continue; }
                                    // The slot again comes from the row index plus one, so a null
                                    // image leaves that slot number unused.
                                    Nub = jj;
                                    Nub++;
                                    MemoryStream ms = new MemoryStream(_image, 0, _image.Length, true);
                                    Str = @"insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime)values('" + SqlText(dtptypeimg.Rows[jj]["typeid"].ToString()) + "','" + Nub + "',@image,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
                                    DbHelperSQL.Write(Str, _image);
                                }
                            }
                        }
                    }
                    break;
                case "FZSIIV30":
                case "FZSIIV80":
                case "FZBANV30":
                case "FZNetII64":
                case "FZNetII66":
                case "FZNetII81":
                case "FZNetII90":
                case "FZPJ55":
                case "FZSIIV54":
                    // FZ editions repeat the HH cascade on PTypeGraph through the ptypeId column.
                    // Slot 1 is filled where missing, and slots 2 and then 3 are tried only when
                    // the previous insert reports no rows.
                    Str = @"insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime) SELECT ptypeId,'1', Graph,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' FROM PTypeGraph WHERE ptypeid like '" + SqlText(typeid) + "%' and ptypeId   not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='1')";
                    if (DbHelperSQL.ExecuteSql(Str) <= 0)
                    {
                        Str = "";
                        Str = @"insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime) SELECT ptypeId,'2', Graph,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' FROM PTypeGraph WHERE ptypeid like '" + SqlText(typeid) + "%' and ptypeId   not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='2')";
                        if (DbHelperSQL.ExecuteSql(Str) <= 0)
                        {
                            Str = "";
                            Str = @"insert into Belrator_PtypeImage(PtypeID_,NubCount,Image,xiwamaxtime) SELECT ptypeId,'3', Graph,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' FROM PTypeGraph WHERE ptypeid like '" + SqlText(typeid) + "%' and ptypeId   not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='3')";
                            DbHelperSQL.ExecuteSql(Str);
                        }
                    }
                    break;
                default:
                    break;
            }
            // Exceptions from statements outside the CMB try block still propagate, so reaching
            // here only means no statement threw.
            return true;
        }

        /// <summary>
        /// Returns the non-deleted direct children of the node typeid under one set of column
        /// names: typeid, parid, sonnum, fullname and usercode. Callers can read every edition the
        /// same way.
        /// </summary>
        public DataTable getptypedata(string Editionname, string typeid)
        {
            StringBuilder strSql = new StringBuilder();
            string str = "";

            switch (Editionname)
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
                case "HHPuJI120":
                case "HHPuJI916":
                case "HHIIOrTopOnline100":
                    // HH columns carry a p prefix and are aliased to the shared names. For
                    // example, pfullname comes back as fullname.
                    strSql.Append("select ptypeid as typeid,parid as parid,psonnum as sonnum,pfullname as fullname,pusercode as usercode from ptype where deleted=0 and parid='" + SqlText(typeid) + "'");
                    break;
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPV3IITop815":
                case "ERPV3IITop82":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV3IITop96":
                case "CMBV111PLUSPLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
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
                case "GMBV148":
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "FZNetII64":
                case "FZNetII66":
                case "FZNetII81":
                case "FZNetII90":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZSIIV30":
                case "FZSIIV80":
                case "FZBANV30":
                    // Most non-HH editions share this plain query, which has no ORDER BY, so child
                    // order is up to the database.
                    strSql.Append("select typeid as typeid,parid as parid,sonnum as sonnum,fullname as fullname,usercode as usercode from ptype where deleted=0 and parid='" + SqlText(typeid) + "'");
                    break;
                case "QPTopV40":
                    // QPTopV40 alone sorts children by usercode.
                    strSql.Append("select typeid as typeid,parid as parid,sonnum as sonnum,fullname as fullname,usercode as usercode from ptype where deleted=0 and parid='" + SqlText(typeid) + "' order by usercode");
                    break;
                default:
                    break;
            }
            // An edition missing from every case leaves the builder empty, and that text is what
            // reaches Query.
            return DbHelperSQL.Query(strSql.ToString()).Tables[0];
        }

        ///添加产品资料的上级产品名称
        public DataTable getreturndata(string Editionname, string parid)
        {
            // Returns the level that holds the given node: every non-deleted row whose ParId
            // equals that node's ParId, the node itself included. This lets a tree view step back
            // up one level.
            StringBuilder strSql = new StringBuilder();

            switch (Editionname)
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
                case "HHPuJI120":
                case "HHPuJI916":
                case "HHIIOrTopOnline100":
                    // In the HH query, the inner lookup does not filter on deleted. A deleted node
                    // still yields its non-deleted siblings.
                    strSql.Append("select ptypeid as typeid,parid,pfullname as fullname,pusercode as usercode from ptype where deleted=0 and parid in(select ParId from ptype where ptypeid='" + SqlText(parid) + "') and deleted=0");
                    break;
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPV3IITop815":
                case "ERPV3IITop82":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV3IITop96":
                case "CMBV111PLUSPLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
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
                case "GMBV148":
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "FZNetII64":
                case "FZNetII66":
                case "FZNetII81":
                case "FZNetII90":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZSIIV30":
                case "FZSIIV80":
                case "FZBANV30":
                    // Here the inner lookup requires deleted=0, so a deleted node gives an empty
                    // table instead of its siblings.
                    strSql.Append("select typeid,parid,fullname,usercode from ptype where ParId in(select ParId from ptype where deleted=0 and typeid='" + SqlText(parid) + "') and deleted=0");
                    break;
                case "QPTopV40":
                    // QPTopV40 gets the same sibling query sorted by usercode, matching its
                    // ordering in getptypedata.
                    strSql.Append("select typeid,parid,fullname,usercode from ptype where ParId in(select ParId from ptype where deleted=0 and typeid='" + SqlText(parid) + "') and deleted=0 order by usercode");
                    break;
                default:
                    break;
            }
            // Unlike the other readers, this one goes through DbHelperSQL.sql_table with a fresh
            // DataTable. The column names match getptypedata apart from sonnum, which is not
            // selected here.
            return DbHelperSQL.sql_table(strSql.ToString(), new DataTable());

        }
    }
}

/*
 * Reads and writes customer categories in Belrator_CustomerSetType and each customer's link to a
 * category in Belrator_CustomerUnionType. Every method builds one SQL text by joining strings,
 * after SafeSql has doubled the quotes in each string argument, and runs it through DbHelperSQL.
 * Inserts and updates stamp xiwamaxtime with the local time as yyyy-MM-dd HH:mm:ss. Seal images go
 * to DbHelperSQL.Write as a separate @image value, while the variants without an image use
 * ExecuteSql and leave TypeImage untouched.
 */
using System;
using System.Data;
using Maticsoft.DBUtility;
using System.Data.SqlClient;

namespace LanvaTro
{
    /// <summary>
    /// Customer categories in Belrator_CustomerSetType, each with an optional seal image. Also the
    /// link from a customer to a category in Belrator_CustomerUnionType.
    /// </summary>
    public class Belrator_CustomerSetType
    {
        /// <summary>
        /// Doubles every single quote so the value fits inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null comes back as null, which string concatenation then treats as
        /// empty.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public DataTable GetData()
        {
            DataTable dt = new DataTable();
            string strsql = " select * from Belrator_CustomerSetType  ";
            dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }

        public bool updatedata(string btypeid, string typeid)
        {
            btypeid = SafeSql(btypeid);
            typeid = SafeSql(typeid);
            bool kkkw = false;
            // Delete and insert go as one batch, so afterwards this btypeid is linked only to
            // typeid, whether or not it had a link before.
            string stringsql = "delete from Belrator_CustomerUnionType where BTypeid='" + btypeid + "';" +
                "insert into  Belrator_CustomerUnionType(BTypeid,TypeID,xiwamaxtime " +
                ") values('" + btypeid + "','" + typeid + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "') ";
            // True when ExecuteSql reports a count above zero, false otherwise.
            kkkw = DbHelperSQL.ExecuteSql(stringsql) > 0 ? true : false;
            return kkkw;
        }
        public bool deldata(string btypeid)
        {
            btypeid = SafeSql(btypeid);
            bool kkkw = false;
            // Unlinks the customer from its category; false when no link row matched.
            string stringsql = "delete from Belrator_CustomerUnionType where BTypeid='" + btypeid + "' " ;
            kkkw = DbHelperSQL.ExecuteSql(stringsql) > 0 ? true : false;
            return kkkw;
        }
        public DataTable GetoneData(string id)
        {
            id = SafeSql(id);
            DataTable dt = new DataTable();
            // Looks the category up by TypeId_; an unknown id gives an empty table.
            string strsql = " select * from Belrator_CustomerSetType where  TypeId_='" + id + "' ";
            dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }

        public bool Ifexists(string name)
        {
            name = SafeSql(name);
            bool ff = false;
            DataTable dt = new DataTable();
            // Exact match on fullname as stored, with no trimming, so callers can test a name
            // before AddSeal or AddnoSeal.
            string strsql = " select * from Belrator_CustomerSetType where  fullname='" + name + "' ";
            dt = DbHelperSQL.Query(strsql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                ff = true;
            }
            return ff;
        }

        /// <summary>
        /// 更新印章
        /// </summary>
        public int UpdateSeal(string fullname,string comment,string ptypeid, byte[] imageBytes)
        {
            fullname = SafeSql(fullname);
            comment = SafeSql(comment);
            ptypeid = SafeSql(ptypeid);
            string strSql = "";
            int flag = 0;
            // The image is the only parameter; the text fields are spliced into the SQL after
            // quote doubling.
            strSql = "  update  Belrator_CustomerSetType set TypeImage=@image,fullname='" + fullname + "',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',comment='" + comment + "' where TypeId_='" + ptypeid + "' ";

            // Write receives the image bytes for @image, and its result is returned unchanged.
            flag = DbHelperSQL.Write(strSql, imageBytes);
            return flag;
        }
        public int UpdateSeal2(string fullname, string comment, string ptypeid)
        {
            fullname = SafeSql(fullname);
            comment = SafeSql(comment);
            ptypeid = SafeSql(ptypeid);
            string strSql = "";
            int flag = 0;
            // Same update as UpdateSeal without TypeImage, so an existing seal image is kept when
            // only name or comment change.
            strSql = "  update  Belrator_CustomerSetType set xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', fullname='" + fullname + "',comment='" + comment + "' where TypeId_='" + ptypeid + "' ";

            flag = DbHelperSQL.ExecuteSql(strSql);
            return flag;
        }
        /// <summary>
        /// 增加印章
        /// </summary>
        public int AddSeal(string TypeId_,string fullname,byte[] imageBytes, string comment)
        {
            TypeId_ = SafeSql(TypeId_);
            fullname = SafeSql(fullname);
            comment = SafeSql(comment);
            string strSql = "";
            int flag = 0;
            // TypeId_ comes from the caller, not generated here, and a new category starts with
            // deleted '0'.
            strSql = "  insert into Belrator_CustomerSetType (TypeId_,fullname,TypeImage,comment,deleted,xiwamaxtime) values ('" + TypeId_ + "','" + fullname + "',@image,'" + comment + "','0','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            flag = DbHelperSQL.Write(strSql, imageBytes);
            return flag;
        }
        public int AddnoSeal(string TypeId_, string fullname, string comment)
        {
            TypeId_ = SafeSql(TypeId_);
            fullname = SafeSql(fullname);
            comment = SafeSql(comment);
            string strSql = "";
            int flag = 0;
            // TypeImage is left out of the column list, so the new row gets that column's default.
            strSql = "  insert into Belrator_CustomerSetType (TypeId_,fullname,comment,deleted,xiwamaxtime) values ('" + TypeId_ + "','" + fullname + "','" + comment + "','0','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            flag = DbHelperSQL.ExecuteSql(strSql);
            return flag;
        }
        /// <summary>
        /// 删除印章
        /// </summary>
        public bool DelData(string TypeId_)
        {
            TypeId_ = SafeSql(TypeId_);
            string strsql = "";
            // Removes only the category row. Belrator_CustomerUnionType rows that point at it are
            // not touched here.
            strsql = "  DELETE FROM  Belrator_CustomerSetType  WHERE TypeId_='" + TypeId_ + "'";
            bool jg = DbHelperSQL.ExecuteSql(strsql) > 0 ? true : false;
            return jg;
        }
    }
}

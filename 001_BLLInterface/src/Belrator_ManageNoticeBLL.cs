/*
 * Stores a notice and records who it is pushed to, then reads those recipients back. Add builds an
 * insert from only the non-null model fields, escaping each value through SqlEscape. If a row
 * count comes back, it writes rows into Belrator_ManageNotice_Pigeon under the same NoticeID.
 * GetPigeonLoginId later reads the PigeonLoginID values stored for that NoticeID. Both methods
 * pick their database helper from DbName through SQLDBManger.getDbHelper.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using DBUtility;
using DBUtility.DBManager;
namespace BLL.Interface
{
	/// <summary>
	///业务说明: 公告管理
	/// </summary>
	public class Belrator_ManageNoticeBLL
	{
        /// <summary>
        /// 公告添加
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(string DbName, Belrator_ManageNotice model,string NoticeID,string LoginIDs)
        { 
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // An empty ReciveID is replaced by the TipContent defaults before any column is built,
            // so both the ReciveID column and the recipient branch below see the default.
            if(DBValidate.isEmpty(model.ReciveID)==true)
            {
                model.ReciveName = TipContent.BuildingPigeon;
                model.ReciveID = TipContent.GD01001;
            }
            // ID always goes in first, so neither list is ever empty. Each field adds a trailing
            // comma, which the Substring calls below cut off.
            strSql1.Append("ID,");
            strSql2.Append(string.Format("'{0}',", SqlEscape(NoticeID)));

            // A null field is left out of both lists rather than written as NULL, while an empty
            // string is still inserted as ''.
            if (model.NoticeTitle != null)
            {
                strSql1.Append("NoticeTitle,");
                strSql2.Append("'" + SqlEscape(model.NoticeTitle) + "',");
            }
            if (model.Content != null)
            {
                strSql1.Append("Content,");
                strSql2.Append("'" + SqlEscape(model.Content) + "',");
            }
            if (model.ReciveID != null)
            {
                strSql1.Append("ReciveID,");
                strSql2.Append("'" + SqlEscape(model.ReciveID) + "',");
            }
            if (model.ReciveName != null)
            {
                strSql1.Append("ReciveName,");
                strSql2.Append("'" + SqlEscape(model.ReciveName) + "',");
            }
            if (model.Time != null)
            {
                strSql1.Append("Time,");
                strSql2.Append("'" + SqlEscape(model.Time) + "',");
            }
            if (model.EmployeeID != null)
            {
                strSql1.Append("EmployeeID,");
                strSql2.Append("'" + SqlEscape(model.EmployeeID) + "',");
            }
            if (model.EmployeeName != null)
            {
                strSql1.Append("EmployeeName,");
                strSql2.Append("'" + SqlEscape(model.EmployeeName) + "',");
            }

            // Columns and values were appended in pairs in the same order, so each value lines up
            // with its column.
            strSql.Append("insert into Belrator_ManageNotice" + " (");
            strSql.Append(strSql1.ToString().Substring(0, strSql1.Length - 1));
            strSql.Append(" )");
            strSql.Append("values (");
            strSql.Append(strSql2.ToString().Substring(0, strSql2.Length - 1));
            strSql.Append(" )");
            // Sent in the same batch so that GetSingle returns the insert's affected-row count,
            // since the ID is given explicitly and not generated.
            strSql.Append(";select @@ROWCOUNT;");

            //添加公告并推送给接收人
            object insertedRows = SQLDBManger.getDbHelper(DbName).GetSingle(strSql.ToString());

            // A null scalar means no count was read, so no recipient rows are written and 0 is
            // returned.
            if (insertedRows == null)
            {
                return 0;
            }
            else
            {
                string PigeonSQL = string.Empty;
                // When ReciveID matches GD01001, including the default set above, a single row is
                // written with the whole LoginIDs string as PigeonLoginID, without splitting it.
                if (DBValidate.isStrMatch(model.ReciveID, TipContent.GD01001))
                {
                    PigeonSQL = string.Format("insert into Belrator_ManageNotice_Pigeon  " +
                        "(ID,NoticeID,PigeonLoginID,IsDeleted)values(UUID_SHORT()," +
                        "'{0}','{1}',0)", SqlEscape(NoticeID), SqlEscape(LoginIDs));
                }
                else 
                {
                    // Otherwise ReciveID is a comma list with blank entries skipped. Rows are made
                    // only for IDs found in Belrator_Pigeoner, once per matching row, so listing
                    // an ID twice adds nothing.
                    string[] LoginIDSS = model.ReciveID.Split(',');
                    string loginstr="";
                    foreach (string str in LoginIDSS)
                    {
                        if(DBValidate.isEmpty(str) == false)
                        {
                            loginstr += "'" + SqlEscape(str) + "',";
                        }
                    }
                    //去掉最后一个逗号
                    loginstr = loginstr.Substring(0, loginstr.Length - 1);

                    PigeonSQL = string.Format("insert into Belrator_ManageNotice_Pigeon " +
                       "(ID,NoticeID,PigeonLoginID,IsDeleted) "+
                        " select UUID_SHORT(),'{0}',PigeonLoginID,0  from  Belrator_Pigeoner where  PigeonLoginID in({1});",SqlEscape(NoticeID),loginstr);
                }
                // This runs as a separate call after the notice insert and its result is not
                // checked.
                SQLDBManger.getDbHelper(DbName).ExcueNoQuery(PigeonSQL);

                // The count returned is the notice insert's @@ROWCOUNT, for example 1, and never
                // includes the recipient rows.
                return Convert.ToInt32(insertedRows);
            }
        }


        /// <summary>
        /// 公告推送
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="NoticeID"></param>
        /// <returns></returns>
        public DataTable GetPigeonLoginId(string DbName, string NoticeID)
        {
            // Rows from Add always start with IsDeleted 0, so they show up here until that flag is
            // changed.
            string SQLContent = string.Format("select PigeonLoginID from Belrator_ManageNotice_Pigeon where NoticeID='{0}' and IsDeleted=0", SqlEscape(NoticeID));
            return DBUtility.DBManager.SQLDBManger.getDbHelper(DbName).Query(SQLContent).Tables[0];
        }

        private static string SqlEscape(object value)
        {
            // Backslashes and single quotes are doubled so the value stays inside its quoted
            // literal; for example it's becomes it''s and a\b becomes a\\b. A null value becomes
            // an empty string through Convert.ToString.
            return Convert.ToString(value).Replace("\\", "\\\\").Replace("'", "''");
        }

	}
}

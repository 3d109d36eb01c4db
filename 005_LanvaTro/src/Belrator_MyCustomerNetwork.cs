/*
 * Looks up industry types, the customer social-network records in Belrator_MyCustomerNetwork and
 * their communication log in Belrator_MyCustomerCommunicate. Each method builds one SQL text and
 * returns either the first table from DbHelperSQL.Query or a bool from its row count. The two
 * search methods append an optional and-clause for each filter that is set, and quote string
 * arguments through SafeSql.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
using System.Data.SqlClient;

namespace LanvaTro
{
    public class Belrator_MyCustomerNetwork//客户社交网络维护
    {
        /// <summary>
        /// Same quote doubling as in Belrator_CustomerSetType; null passes through.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取类型
        /// </summary>
        public DataTable GetTType()
        {
            // Only industry types neither deleted nor stopped; GetTypee runs the same query.
            string stringsql = " select nub,typename,deleted,isstop from Belrator_IndustryType where deleted='0' and isstop='0' ";
            return DbHelperSQL.Query(stringsql).Tables[0];
        }

        public bool IfExists(string nub)
        {
            nub = SafeSql(nub);
            bool kkkw = false;
            // A network row's typeid holds an industry type's nub, so this tells whether any
            // record uses that type.
            string strsql = " select * from Belrator_MyCustomerNetwork  where typeid='" + nub + "' ";
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                kkkw = true;
            }
            else
            {
                kkkw = false;
            }
            return kkkw;
        }

        /// <summary>
        /// 获取类型
        /// </summary>
        public DataTable GetTypee()
        {
            string stringsql = "  select nub,typename,deleted,isstop from Belrator_IndustryType where deleted='0' and isstop='0' ";
            return DbHelperSQL.Query(stringsql).Tables[0];
        }
        /// <summary>
        /// 获取客户名称
        /// </summary>
        public DataTable GetCusName()
        {
            // A blank CustomID/CustomName row comes first, e.g. as an empty choice; group by then
            // gives each distinct pair once.
            string stringsql = " select '' CustomID,'' CustomName  union all select CustomID,CustomName from Belrator_MyCustomerNetwork group by CustomID,CustomName ";
            return DbHelperSQL.Query(stringsql).Tables[0];
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public DataTable GetData(string loginid, string cusid, int typeid)
        {
            loginid = SafeSql(loginid);
            cusid = SafeSql(cusid);
            string strwhere = "";

            // loginid and cusid must not be null, since ToString on null throws; blank means no
            // filter.
            if (loginid.ToString().Trim() != "")
            {
                strwhere += " and m.LoginID='" + loginid + "' ";
            }
            if (cusid.ToString().Trim() != "")
            {
                strwhere += " And m.CustomName='" + cusid + "' ";
            }
            // A typeid of 0 means all types; e.g. 4 adds and t.nub=4.
            if (typeid.ToString().Trim() != "" && typeid.ToString().Trim() != "0")
            {
                strwhere += "  and t.nub=" + typeid + " ";
            }

            StringBuilder strsql = new StringBuilder();
            strsql.Append(" select m.BillNumberID,m.LoginID,m.LoginName,m.CustomID,m.CustomName,m.tel,m.address,m.Person,t.nub, t.typename  ");
            strsql.Append(" ,m.longitude,m.latitude ");
            // Left join keeps network rows whose typeid matches no industry type, with nub and
            // typename null.
            strsql.Append(" from   Belrator_MyCustomerNetwork m   left join   Belrator_IndustryType t ");
            strsql.Append(" on m.typeid=t.nub where 1=1" + strwhere);
            return DbHelperSQL.Query(strsql.ToString()).Tables[0];
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        public DataTable GetDataContent(string loginid, string cusname, int typeid)
        {
            loginid = SafeSql(loginid);
            cusname = SafeSql(cusname);
            string strwhere = "";

            if (loginid.ToString().Trim() != "")
            {
                strwhere += " and c.LoginID='" + loginid + "' ";
            }
            if (cusname.ToString().Trim() != "")
            {
                strwhere += " and c.CustomName='" + cusname + "' ";
            }
            if (typeid.ToString().Trim() != "" && typeid.ToString().Trim() != "0")
            {
                strwhere += " and m.Typeid=" + typeid + " ";
            }

            StringBuilder strsql = new StringBuilder();
            // A communication row appears once per network row matching its LoginID, tel and
            // CustomName.
            strsql.Append(" select c.Date,c.Content,m.CustomID from Belrator_MyCustomerCommunicate c,Belrator_MyCustomerNetwork  m ");
            strsql.Append(" where c.LoginID=m.LoginID and c.tel=m.tel and c.CustomName=m.CustomName  " + strwhere);
            return DbHelperSQL.Query(strsql.ToString()).Tables[0];
        }
    }
}

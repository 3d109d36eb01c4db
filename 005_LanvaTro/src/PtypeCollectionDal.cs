/*
 * Lists Belrator_PtypeCollection records joined to their ptype and belrator_user rows, and deletes
 * records by nub. The list takes optional contains-style filters on product name, login name and
 * user code. The edition name decides which ptype key and column names the query uses. Both
 * branches return fullname, usercode and loginname after a.*. SQL is built as text, with caller
 * values passed through Sql to double single quotes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:生产物料收集表
    /// </summary>
    public class PtypeCollectionDal
    {
        /// <summary>
        /// Doubles single quotes for use inside a quoted literal, e.g. it's becomes it''s. Null
        /// passes through unchanged.
        /// </summary>
        private static string Sql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public DataTable GetAListTable(string fullname,string loginname,string usercode,string editionname)
        {
            StringBuilder strSql = new StringBuilder();
            // Starting with 1=1 lets each optional filter be appended with a leading and, whether
            // or not earlier filters were added.
            string strWhere = " 1=1 ";
            // An edition name that is not listed leaves strSql empty when it is passed to Query.
            switch (editionname)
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
                case "HHIIOrTop100":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHIIOrTopOnline100":
                case "HHPuJI916":
                    // Null or empty filter arguments are skipped. Each filter uses LIKE with % on
                    // both sides, so it matches any value that contains the text. Sql leaves % and
                    // _ alone, so they still act as wildcards.
                    if (!string.IsNullOrEmpty(fullname))
                    {
                        strWhere += " and b.pfullname like '%" + Sql(fullname) + "%' ";
                    }
                    if (!string.IsNullOrEmpty(loginname))
                    {
                        strWhere += " and c.loginname like '%" + Sql(loginname) + "%' ";
                    }
                    if (!string.IsNullOrEmpty(usercode))
                    {
                        strWhere += " and b.pusercode like '%" + Sql(usercode) + "%' ";
                    }
                    // In this group ptype keys on ptypeid and uses the columns pfullname and
                    // pusercode, which are aliased to fullname and usercode. Inner joins drop
                    // collection rows that have no matching ptype or user.
                    strSql.Append(" select a.*,b.pfullname fullname,b.pusercode usercode,c.loginname from Belrator_PtypeCollection a join ptype b on a.ptypeid_=b.ptypeid");
                    strSql.Append(" join belrator_user c on a.loginid=c.loginid  where " + strWhere);
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                case "FZNetII90":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV158":
                case "CMBV145J":
                case "CMNET148":
                case "GMBV148":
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
                case "FoodTop64":
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    if (!string.IsNullOrEmpty(fullname))
                    {
                        strWhere += " and b.fullname like '%" + Sql(fullname) + "%' ";
                    }
                    if (!string.IsNullOrEmpty(loginname))
                    {
                        strWhere += " and c.loginname like '%" + Sql(loginname) + "%' ";
                    }
                    if (!string.IsNullOrEmpty(usercode))
                    {
                        strWhere += " and b.usercode like '%" + Sql(usercode) + "%' ";
                    }
                    // In this group ptype keys on typeid and already names its columns fullname
                    // and usercode, so no aliases are needed.
                    strSql.Append(" select a.*,b.fullname,b.usercode,c.loginname from Belrator_PtypeCollection a join ptype b on a.ptypeid_=b.typeid");
                    strSql.Append(" join belrator_user c on a.loginid=c.loginid  where " + strWhere);
                    break;
            }


            // Only the first result table is returned.
            return Maticsoft.DBUtility.DbHelperSQL.Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// Removes every row whose nub equals the argument. Returns true when the helper reports at
        /// least one deleted row, and false when no row matched.
        /// </summary>
        public bool DeleteNub(string nub)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_PtypeCollection ");
            strSql.Append(" where nub='" + Sql(nub) + "'");
            int rows = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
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

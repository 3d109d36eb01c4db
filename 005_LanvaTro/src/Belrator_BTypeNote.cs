/*
 * Lists Belrator_BTypeNote rows whose notedate falls in a range, with optional filters on btypeid,
 * submitting user, finishing user and state. The SQL is built by joining strings, and every caller
 * value first goes through Sql so its single quotes are doubled. The edition name selects one of
 * two btype column layouts. Both layouts alias their columns to the same result names, so callers
 * get one table shape.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:Belrator_BTypeNote
    /// </summary>
    public class Belrator_BTypeNote
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and concatenating null produces the empty literal ''.
        /// </summary>
        private static string Sql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// btypeid, tijiaoid, finishid and zt must not be null, since ToString is called on them;
        /// an empty string skips that filter. begindate and enddate are both inclusive bounds on
        /// notedate.
        /// </summary>
        public DataTable GetTabel(string begindate,string enddate,string btypeid,string tijiaoid,string finishid,string zt,string editionname)
        {
            DataTable tb = new DataTable();
            string strWhere = "";

            if (btypeid.ToString() != "")
                strWhere += " and Belrator_BTypeNote.btypeid='" + Sql(btypeid) + "' ";
            if (tijiaoid.ToString() != "")
                strWhere += " and userid='" + Sql(tijiaoid) + "' ";
            if (finishid.ToString() != "")
                strWhere += " and userid2='" + Sql(finishid) + "' ";
            if (zt.ToString() != "")
                strWhere += " and state='" + Sql(zt) + "' ";
            string strsql = "";
            // editionname must match one of the listed cases; any other value leaves strsql empty.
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
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                case "HHIIOrTopOnline100":
                    // This group joins btype on btypeid and reads bfullname directly.
                    // belrator_user is joined twice: once for the submitter (userid) and once, as
                    // u, for the finisher (userid2), which gives loginname2. Left joins keep notes
                    // whose user or btype has no match, with nulls in those columns.
                    strsql = " SELECT noteid,userid,belrator_user.loginname,btype.btypeid ,btype.bfullname ,notedate,content,state,userid2,u.loginname loginname2,completedate FROM Belrator_BTypeNote left join belrator_user on belrator_user.loginid=userid left join belrator_user u on u.loginid=userid2    left join btype on btype.btypeid=Belrator_BTypeNote.btypeid         where   notedate>='" + Sql(begindate) + "' and notedate<='" + Sql(enddate) + "'   " + strWhere + "";
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII81":
                case "FoodTop64":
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
                case "FoodTopV81": 
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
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
                    // In this group btype keys on typeid and names the column fullname. Both are
                    // aliased back to btypeid and bfullname so the result matches the first
                    // group's columns.
                    strsql = "  SELECT noteid,userid,belrator_user.loginname,btype.typeid btypeid ,btype.fullname bfullname,notedate,content,state,userid2,u.loginname loginname2,completedate FROM Belrator_BTypeNote left join belrator_user on belrator_user.loginid=userid left join belrator_user u on u.loginid=userid2    left join btype on btype.typeid=Belrator_BTypeNote.btypeid         where   notedate>='" + Sql(begindate) + "' and notedate<='" + Sql(enddate) + "'   " + strWhere + "";
                    break;
            }
            
            // Only the first result set of the query is returned.
            tb = Maticsoft.DBUtility.DbHelperSQL.Query(strsql).Tables[0];
            
            return tb;
        }
    }
}

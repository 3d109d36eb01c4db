/*
 * Reads product and bill rows from SQL Server through DbHelperSQL.Query and returns the first
 * result table. Two lookups find HTTP bill lines for a btypeid, a product and an exact pair of
 * dates: one matches the product id exactly and the other by prefix. GetDataByid picks one of two
 * query shapes by edition name and joins each product to its default unit. The methods share no
 * state, so they can be called in any order.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
namespace LanvaTro
{
    public class Belrator_PtypeAgreement
    {
        public DataTable IfExistPtypeHttp(string btypeid, string ptypeid, string begin, string enddate)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            // Each list row is joined to its bill header, and lines whose header is deleted or
            // stopped are dropped. billdate and billarrivedate must equal the given strings
            // exactly, so no date range applies.
            string sqlstr = " select * from Belrator_HttpBillindex_list list,"
   + "Belrator_HttpBillindex bill  where list.billid=bill.billid and list.ptypeid=@ptypeid"
                                    + " and bill.deleted!='1' and bill.isstop!='1' and bill.btypeid=@btypeid"
                                    + " and bill.billdate=@begin" + " and bill.billarrivedate=@enddate";
            // A null argument becomes an empty string, so every parameter carries a value; an
            // empty value then matches only rows whose column is also empty.
            SqlParameter[] parameters = {
                new SqlParameter("@ptypeid", ptypeid ?? string.Empty),
                new SqlParameter("@btypeid", btypeid ?? string.Empty),
                new SqlParameter("@begin", begin ?? string.Empty),
                new SqlParameter("@enddate", enddate ?? string.Empty)
            };

            // The first result table is returned as is and may have zero rows when nothing
            // matches.
            dt = Maticsoft.DBUtility.DbHelperSQL.Query(sqlstr, parameters).Tables[0];
            return dt;
        }
        public DataTable IfExistMorePtypeHttp(string btypeid, string ptypeid, string begin, string enddate)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            // Appending '%' turns ptypeid into a prefix, so '0001' matches '0001', '00010' and
            // '000123'. An empty or null ptypeid therefore matches every product id on that
            // btypeid's live bills.
            string sqlstr = " select * from Belrator_HttpBillindex_list list,"
   + "Belrator_HttpBillindex bill  where list.billid=bill.billid and list.ptypeid like @ptypeid + '%'"
                                    + " and bill.deleted!='1' and bill.isstop!='1' and bill.btypeid=@btypeid"
                                    + " and bill.billdate=@begin" + " and bill.billarrivedate=@enddate";
            SqlParameter[] parameters = {
                new SqlParameter("@ptypeid", ptypeid ?? string.Empty),
                new SqlParameter("@btypeid", btypeid ?? string.Empty),
                new SqlParameter("@begin", begin ?? string.Empty),
                new SqlParameter("@enddate", enddate ?? string.Empty)
            };

            dt = Maticsoft.DBUtility.DbHelperSQL.Query(sqlstr, parameters).Tables[0];
            return dt;
        }

        public DataTable GetDataByid(string editionname, string ptypeid)
        {
            DataTable dt = new DataTable();

            StringBuilder strb = new StringBuilder();
            // The two edition groups name the product columns differently,
            // ptypeid/pusercode/pfullname in one and typeid/usercode/fullname in the other. Both
            // queries alias them to the same output names, so callers get one shape.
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
                    // The left join keeps a product even when it has no default unit, and then
                    // Unitname, UnitID_ and UnitRate come back null. Only unit rows with
                    // IsDefault=1 are joined, so a product with two default rows appears twice.
                    strb.Append("   select ptypeid TypeID_,pusercode UserCode,parid,pfullname FullName,Unitname,UnitID_,pcomment comment,unit.UnitRate" 
                        +" from ptype left join (Select A.PTypeID_ as PTypeID_,a.UnitID_ UnitID_,a.UnitNum as UnitNum,a.unitname as UnitName, ");
                    
                    strb.Append(" a.UnitRate as UnitRate,'0' as RateType,a.IsDefault as IsDefault,a.Comment as Comment   From Belrator_PTypeUnits a  ");
                    
                    strb.Append("     where IsDefault=1   )unit on unit.PTypeID_ =ptypeid  where ptypeid=@ptypeid ");
                    break;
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
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPV3IITop82":
                case "ERPV3IITop815":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "ERPA8Top82":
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
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                case "CMNET148":
                    // This is the same query over the typeid-named columns. The comment column is
                    // qualified with ptype because the unit subquery also exposes a Comment
                    // column.
                    strb.Append("   select typeid TypeID_,usercode UserCode,parid,fullname FullName,Unitname,UnitID_,ptype.comment comment,unit.UnitRate" 
                        +"  from ptype left join (Select A.PTypeID_ as PTypeID_,a.UnitID_ UnitID_,a.UnitNum as UnitNum,a.unitname as UnitName, ");
                    
                    strb.Append(" a.UnitRate as UnitRate,'0' as RateType,a.IsDefault as IsDefault,a.Comment as Comment   From Belrator_PTypeUnits a  ");
                    
                    strb.Append("     where IsDefault=1   )unit on unit.PTypeID_ =typeid  where typeid=@ptypeid ");
                    break;
            }
            // If the edition is in neither group, no case appends anything and the command text
            // passed here is empty.
            dt = Maticsoft.DBUtility.DbHelperSQL.Query(strb.ToString(), new SqlParameter("@ptypeid", ptypeid ?? string.Empty)).Tables[0];
            return dt;
        }


        public DataTable GetData(string ptypeid)
        {
            DataTable dt = new DataTable();
            // ptypeid is used as a LIKE pattern with no wildcard added, so any '%' or '_' must
            // come from the caller; without one, the pattern matches TypeID_ exactly. Rows come
            // back in rowindex order.
            string sql = " select * from Belrator_PType where TypeID_ like @ptypeid order by rowindex ";
            dt = Maticsoft.DBUtility.DbHelperSQL.Query(sql, new SqlParameter("@ptypeid", ptypeid ?? string.Empty)).Tables[0];
            return dt;
        }
    }
}

/*
 * Builds SQL Server text for promotion rules and runs it through the static DbHelperSQL helpers.
 * It covers lookups of sold products, units, Stock entries, employees and customers in the host
 * database, and writes and deletes of Belrator_PromoRule, its Belrator_PromoRule_list lines and
 * its product, customer, employee and Stock child rows, all tied together by BillNumberID. Most
 * lookups switch on an edition name, and goto case chains send each name to one of a few query
 * shapes whose aliases give callers shared column names. Every value passed in reaches the SQL
 * text through SqlEscape or SqlInList.
 */
using Maticsoft.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
namespace LanvaTro
{
	/// <summary>
	/// 数据访问类:belrator_timepromotion
	/// </summary>
	public class belrator_timepromotion
	{


		#region  BasicMethod

		#region  ExtensionMethod
        /// <summary>
        /// 得到销售数据
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataTable GetSaleData(string editionname, string starttime, string endtime, string btypeid)
        {
            // Returns one row per product sold on bills of type "11" within the optional date
            // range and the optional btypeid, with the product's default unit name. Products found
            // in Belrator_HttpBillindex_list are left out. A blank starttime, endtime or btypeid
            // drops that filter; none of them may be null, since ToString is called on each.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string strWhere = "";
            // Edition names reach one of five bodies through goto case. HH names run the
            // HHIIOrTop101 body; ERP, ERPA8 and QPTopV40 names run the ERPV3IITop90 body; CMB, GMB
            // and CMNET names run the CMBV111 body; Food, SYLS and QFBJII names run the FoodTopV81
            // body; FZ names run the FZSIIV54 body. The bodies differ in their bill, line and
            // product tables, in their date and key columns, and in where the default unit name
            // comes from.
            switch (editionname)
            {
                case "HHIIOrTop101":
                    // Trim only decides whether the filter applies. The untrimmed value is what
                    // gets escaped into the SQL, so a starttime of ' X' keeps its leading space.
                    // Each fragment begins with ' and', so it can follow the join conditions
                    // directly. With both dates set, dn.Date is bounded on both sides and is
                    // inclusive at each end.
                    if (starttime.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.Date>='" + SqlEscape(starttime) + "' ";
                    }
                    if (endtime.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.Date<='" + SqlEscape(endtime) + "' ";
                    }
                    // btypeid is compared for equality with dn.btypeid on the bill header, so only
                    // bills booked to that exact id count. No prefix or class matching is done
                    // here, unlike the LIKE-based customer lookups further down.
                    if (btypeid.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.btypeid='" + SqlEscape(btypeid) + "' ";
                    }
                    // The inner query lists each product sold on a type-11 bill once per distinct
                    // combination of id, name, ParID, user code and bill-line comment. Because
                    // bd.comment is part of the grouping, a product sold on lines with two
                    // different comments yields two rows. The outer select renames PtypeId to
                    // TypeID_ and returns that line comment as comment.
                    strSql.Append(" select p.PtypeId TypeID_,p.pFullName FullName,unit.UnitName,p.ParID ,p.pUserCode UserCode,p.comment  from ( ");
                    strSql.Append(" select bd.PtypeId,wp.pFullName,wp.ParID,wp.pUserCode,bd.comment   from dlyndx dn,BakDly bd,PType wp where dn.Vchcode=bd.Vchcode  and wp.PtypeId=bd.PtypeId ");
                    strSql.Append(" " + strWhere + " and dn.VchType='11' group by bd.PtypeId,wp.pFullName,wp.ParID,wp.pUserCode,bd.comment   ");
                    strSql.Append(" )p  ");
                    // The unit subquery keeps only xw_PtypeUnit rows with IsBase=1 and takes their
                    // name from the Belrator_Units row whose FullName equals the trimmed Unit1
                    // text. A product with no such match keeps a null UnitName through the left
                    // join. A product with several matches comes back once per match.
                    strSql.Append("  left join (Select A.PTypeID as PTypeID_,B.UnitID_,OrdID+1 as UnitNum,B.FullName as UnitName, ");
                    strSql.Append("  C.URate as UnitRate,'0' as RateType,IsBase as IsDefault,C.Comment as Comment From PType A,Belrator_Units B,xw_PtypeUnit C  ");
                    strSql.Append("  where A.PTypeID = C.PTypeID And B.FullName = LTrim(RTrim(C.Unit1)) and IsBase=1)unit  ");
                    // With NOT IN over a subquery, a NULL PTypeid in Belrator_HttpBillindex_list
                    // makes the test unknown for every product, and then no rows are returned.
                    strSql.Append("  on unit.PTypeID_ =PtypeId where p.PtypeId   not in (SELECT PTypeid from Belrator_HttpBillindex_list) ");

                    break;

                case "HHIIOrTop125":
                    // Each label from here down to HHPuJI120 is an alias that jumps into the
                    // HHIIOrTop101 body above. It reuses those filters and that SQL unchanged.
                    goto case "HHIIOrTop101";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop105":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop101";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop101";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop101";
                case "HHPuJI916":
                    goto case "HHIIOrTop101";
                case "HHPuJI120":
                    goto case "HHIIOrTop101";
                // In this body the bill header is BillIndex, joined to salebill on BillNumberId.
                // The date column is BillDate and the bill type column is BillType. PType is
                // matched on typeId rather than PtypeId.
                case "ERPV3IITop90":
                    if (starttime.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.BillDate>='" + SqlEscape(starttime) + "' ";
                    }
                    if (endtime.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.BillDate<='" + SqlEscape(endtime) + "' ";
                    }
                    if (btypeid.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.btypeid='" + SqlEscape(btypeid) + "' ";
                    }
                    // Here comment is the product's own Comment, not a bill-line comment. The
                    // grouping uses only product columns, so, unlike the HH body, line comments do
                    // not split one product into several rows. PtypeId is still renamed TypeID_ so
                    // callers see the same id column as the HH body.
                    strSql.Append(" select p.PtypeId TypeID_,p.FullName,unit.UnitName,p.ParID,p.UserCode  ,p.Comment   from ( ");
                    strSql.Append(" select bd.PtypeId,wp.FullName,wp.ParID,wp.UserCode  ,wp.Comment   from BillIndex dn,salebill bd,PType wp where dn.BillNumberId=bd.BillNumberId  and wp.typeId=bd.PtypeId ");
                    strSql.Append(" " + strWhere + " and dn.BillType='11' group by bd.PtypeId,wp.FullName,wp.ParID,wp.UserCode,wp.Comment     ");
                    strSql.Append(" )p  ");
                    // The default unit comes from Belrator_PTypeUnits (IsDefault=1), not from the
                    // edition's own unit tables.
                    strSql.Append(" left join (Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits ");
                    strSql.Append(" where IsDefault=1)unit on unit.PTypeID_ =p.PtypeId  where p.PtypeId   not in (SELECT PTypeid from Belrator_HttpBillindex_list)  ");

                    break;

                // Every label from here to ERPA8Top82 jumps into the ERPV3IITop90 body above. An
                // edition with this schema is routed by adding one more label and goto.
                case "ERPV3IITop91":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop92":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop94":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop95":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop97":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop98":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop981":
                    goto case "ERPV3IITop90";
                case "QPTopV40":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop96":
                    goto case "ERPV3IITop90";
                case "ERPA8Top94":
                    goto case "ERPV3IITop90";
                case "ERPA8Top95":
                    goto case "ERPV3IITop90";
                case "ERPA8Top96":
                    goto case "ERPV3IITop90";
                case "ERPA8Top97":
                    goto case "ERPV3IITop90";
                case "ERPA8Top98":
                    goto case "ERPV3IITop90";
                case "ERPA8Top981":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop82":
                    goto case "ERPV3IITop90";
                case "ERPA8Top90":
                    goto case "ERPV3IITop90";
                case "ERPA8Top91":
                    goto case "ERPV3IITop90";
                case "ERPA8Top92":
                    goto case "ERPV3IITop90";
                case "ERPA8Top82":
                    goto case "ERPV3IITop90";
                // The same dlyndx/BakDly tables as the HH editions, but PType is keyed by typeId
                // and the unit comes from Belrator_PTypeUnits.
                case "CMBV111":
                    // The filters match the HH body: dn.Date and dn.btypeid on dlyndx, each
                    // applied only when its argument is not blank after trimming.
                    if (starttime.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.Date>='" + SqlEscape(starttime) + "' ";
                    }
                    if (endtime.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.Date<='" + SqlEscape(endtime) + "' ";
                    }
                    if (btypeid.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.btypeid='" + SqlEscape(btypeid) + "' ";
                    }
                    strSql.Append("  select  p.PtypeId TypeID_,p.FullName,unit.UnitName,p.ParID,p.UserCode,p.comment  from ( ");
                    // Products join on wp.typeId, so in this schema PType's key is typeId and its
                    // name and code columns carry no p prefix. Grouping on the product's own
                    // comment keeps one product from splitting by bill-line comment, as in the ERP
                    // body.
                    strSql.Append(" select bd.PtypeId,wp.FullName,wp.ParID,wp.UserCode,wp.comment   from dlyndx dn,BakDly bd,PType wp where dn.Vchcode=bd.Vchcode  and wp.typeId=bd.PtypeId ");
                    strSql.Append(" " + strWhere + " and dn.VchType='11' ");
                    strSql.Append(" group by bd.PtypeId,wp.FullName,wp.ParID,wp.UserCode,wp.comment    ");
                    strSql.Append(" )p  ");
                    strSql.Append(" left join (Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits ");
                    strSql.Append(" where IsDefault=1)unit on unit.PTypeID_ =p.PtypeId   where p.PtypeId   not in (SELECT PTypeid from Belrator_HttpBillindex_list) ");

                    break;

                // The CMB, GMB and CMNET labels from here to CMNET148 all jump into the CMBV111
                // body above.
                case "CMBV111PLUSPLUS":
                    goto case "CMBV111";
                case "CMBV111PLUS":
                    goto case "CMBV111";
                case "CMBV13":
                    goto case "CMBV111";
                case "CMBNETV135":
                    goto case "CMBV111";
                case "GMBV13":
                    goto case "CMBV111";
                case "GMBV148":
                    goto case "CMBV111";
                case "CMBV145":
                    goto case "CMBV111";
                case "CMBV148":
                    goto case "CMBV111";
                case "CMBV151":
                    goto case "CMBV111";
                case "CMBV155":
                    goto case "CMBV111";
                case "CMBV158":
                    goto case "CMBV111";
                case "CMBV160":
                    goto case "CMBV111";
                case "CMBV165":
                    goto case "CMBV111";
                case "CMBV170":
                    goto case "CMBV111";
                case "GMBV165":
                    goto case "CMBV111";
                case "CMBV145J":
                    goto case "CMBV111";
                case "CMNET148":
                    goto case "CMBV111";
                case "FoodTopV81":
                    // This body reads BillIndex and salebill again, but joins them by BillID.
                    // Products are matched by record number (wp.Rec=bd.PRec) rather than by type
                    // id.
                    if (starttime.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.BillDate>='" + SqlEscape(starttime) + "' ";
                    }
                    if (endtime.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.BillDate<='" + SqlEscape(endtime) + "' ";
                    }
                    if (btypeid.ToString().Trim() != "")
                    {
                        // The customer filter goes through btype, which is joined to the bill by
                        // b.Rec=dn.BRec. The caller therefore still passes a customer type id,
                        // compared with b.typeId, even though the bill stores a record number.
                        strWhere = strWhere + " and  b.typeId='" + SqlEscape(btypeid) + "' ";
                    }
                    strSql.Append(" select p.PtypeId TypeID_,p.FullName,unit.UnitName,p.ParID,p.UserCode   from ( ");
                    // The inner query exposes wp.typeId under the name PtypeId. The outer unit
                    // join and the Belrator_HttpBillindex_list exclusion therefore compare type
                    // ids, not record numbers. The outer select returns no comment column, unlike
                    // the HH, ERP and CMB bodies.
                    strSql.Append(" select wp.typeId PtypeId,wp.FullName,wp.ParID,wp.UserCode,wp.comment    from BillIndex dn,salebill bd,PType wp,btype b where dn.BillID=bd.BillID  ");
                    strSql.Append(" and wp.Rec=bd.PRec and b.Rec=dn.BRec  " + strWhere);
                    strSql.Append("  and dn.BillType='11' group by wp.typeId,wp.FullName,wp.ParID,wp.UserCode,wp.comment    ");
                    strSql.Append(" )p ");
                    strSql.Append(" left join (Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits ");
                    strSql.Append("  where IsDefault=1)unit on unit.PTypeID_ =p.PtypeId  where p.PtypeId   not in (SELECT PTypeid from Belrator_HttpBillindex_list)  ");
                    break;

                // The Food, SYLS and QFBJII labels from here to QFBJII80 all jump into the
                // FoodTopV81 body above.
                case "FoodTopV82":
                    goto case "FoodTopV81";
                case "FoodTopV85":
                    goto case "FoodTopV81";
                case "FoodTopV94":
                    goto case "FoodTopV81";
                case "SYLSV90":
                    goto case "FoodTopV81";
                case "FoodTop64":
                    goto case "FoodTopV81";
                case "QFBJII74":
                    goto case "FoodTopV81";
                case "QFBJII90":
                    goto case "FoodTopV81";
                case "QFBJII80":
                    goto case "FoodTopV81";
                // Products come from Belrator_PType. The id column is named PtypeId instead of
                // TypeID_ and there is no comment column, so callers reading by name must handle
                // both shapes.
                case "FZSIIV54":
                    if (starttime.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.Date>='" + SqlEscape(starttime) + "' ";
                    }
                    if (endtime.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.Date<='" + SqlEscape(endtime) + "' ";
                    }
                    if (btypeid.ToString().Trim() != "")
                    {
                        strWhere = strWhere + " and  dn.btypeid='" + SqlEscape(btypeid) + "' ";
                    }
                    strSql.Append(" select p.PtypeId,p.FullName,unit.UnitName,p.ParID ,p.UserCode  from ( ");
                    // Belrator_PType is matched on its TypeID_ column against bd.PtypeId from
                    // BakDly. The bill tables dlyndx and BakDly are the same ones the HH and CMB
                    // bodies read.
                    strSql.Append(" select bd.PtypeId,wp.FullName,wp.ParID,wp.UserCode   from dlyndx dn,BakDly bd,Belrator_PType wp where dn.Vchcode=bd.Vchcode  and wp.TypeID_=bd.PtypeId ");
                    // In this body the VchType test comes before strWhere, while the others append
                    // it after. The AND terms commute, so the order has no effect on which rows
                    // match.
                    strSql.Append(" and dn.VchType='11' " + strWhere);
                    strSql.Append(" group by bd.PtypeId,wp.FullName ,wp.ParID,wp.UserCode  ");
                    strSql.Append(" )p ");
                    strSql.Append(" left join (Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits ");
                    strSql.Append(" where IsDefault=1)unit on unit.PTypeID_ =p.PtypeId  where p.PtypeId   not in (SELECT PTypeid from Belrator_HttpBillindex_list)  ");
                    break;

                // The remaining FZ labels jump into the FZSIIV54 body above.
                case "FZPJ55":
                    goto case "FZSIIV54";
                case "FZNetII66":
                    goto case "FZSIIV54";
                case "FZNetII64":
                    goto case "FZSIIV54";
                case "FZNetII81":
                    goto case "FZSIIV54";
                // An edition name with no case leaves strSql empty, and that empty text is still
                // passed to DbHelperSQL.Query below.
                default:
                    break;
            }

            // Only the first table of the returned DataSet is used. Each body builds a single
            // SELECT, so that table holds the whole result.
            dt = DbHelperSQL.Query(strSql.ToString()).Tables[0];
            return dt;

        }

        /// <summary>
        /// 得到商品单位
        /// </summary>
        /// <returns></returns>
        public DataTable GetPtypeUnit(string ptypeid)
        {
            DataTable dt = new DataTable();
            // Returns every unit row of one product from Belrator_PTypeUnits, default or not, with
            // its id, name and rate. The product id must match exactly, and a product with no
            // units yields an empty table. No edition switch is made here: the same table and
            // columns are read whatever the host schema.
            string strSql = " select ptypeid_,unitid_ ,unitname,UnitRate from Belrator_PTypeUnits  where ptypeid_='" + SqlEscape(ptypeid) + "' ";
            return DbHelperSQL.Query(strSql).Tables[0];
        }



        /// <summary>
        /// 得到商品根据商品分类
        /// </summary>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable GetAllStockBymohuid(string editionname, string typeid)
        {
            // Returns the Stock rows with sonnum '0' whose id starts with typeid. For example,
            // typeid '0001' matches '000100001' and '000100002' but not '000200001'. Every branch
            // aliases its columns to typeid, sonnum, fullname, usercode and parid, so callers read
            // one column set.
            DataTable dt = new DataTable();
            string strWhere = "";
            switch (editionname)
            {


                case "ERPV3IITop90":
                    // Only single quotes are escaped. A % or _ inside typeid still acts as a LIKE
                    // wildcard and widens the prefix match.
                    strWhere = " select typeid,sonnum,fullname,usercode,parid  from Stock  where 1=1 and typeid like '" + SqlEscape(typeid) + "%' and  sonnum='0'";
                    break;

                // The ERP, ERPA8 and QPTopV40 labels below jump straight to ERPV3IITop90. goto
                // case may point backward or forward, so the order of labels within the switch
                // does not matter.
                case "ERPV3IITop82":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop91":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop92":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop94":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop95":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop97":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop98":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop981":
                    goto case "ERPV3IITop90";
                case "QPTopV40":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop96":
                    goto case "ERPV3IITop90";
                case "ERPA8Top94":
                    goto case "ERPV3IITop90";
                case "ERPA8Top95":
                    goto case "ERPV3IITop90";
                case "ERPA8Top96":
                    goto case "ERPV3IITop90";
                case "ERPA8Top97":
                    goto case "ERPV3IITop90";
                case "ERPA8Top98":
                    goto case "ERPV3IITop90";
                case "ERPA8Top981":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop815":
                    goto case "ERPV3IITop90";
                case "ERPA8Top82":
                    goto case "ERPV3IITop90";
                case "ERPA8Top90":
                    goto case "ERPV3IITop90";
                case "ERPA8Top91":
                    goto case "ERPV3IITop90";
                case "ERPA8Top92":
                    goto case "ERPV3IITop90";


                case "HHIIOrTop101":
                    // HH editions store Stock columns with a k prefix: ktypeid, ksonnum, kfullname
                    // and kusercode. The aliases map them back to the names the ERP branch
                    // returns. parid has no prefix in either schema.
                    strWhere = " select ktypeid typeid,ksonnum sonnum,kfullname fullname ,kusercode usercode,parid  from Stock where 1=1 and ktypeid like '" + SqlEscape(typeid) + "%' and   ksonnum='0'";
                    break;
                case "HHIIOrTop125":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop105":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop101";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop101";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop101";
                case "HHPuJI916":
                    goto case "HHIIOrTop101";
                case "HHPuJI120":
                    goto case "HHIIOrTop101";


                // CMBV111 and its neighbours jump to CMBV13, which itself jumps to FZNetII81.
                // After at most two hops, every CMB, GMB, CMNET, Food, QFBJII and FZ name runs the
                // FZNetII81 SQL, which differs from the ERP branch only in spacing.
                case "CMBV111":
                    goto case "CMBV13";
                case "CMBV111PLUSPLUS":
                    goto case "CMBV13";
                case "CMBV111PLUS":
                    goto case "CMBV13";
                case "CMBV13":
                    goto case "FZNetII81";
                case "CMBNETV135":
                    goto case "CMBV13";
                case "GMBV13":
                    goto case "CMBV13";
                case "GMBV148":
                    goto case "CMBV13";
                case "CMBV145":
                    goto case "CMBV13";
                case "CMBV148":
                    goto case "CMBV13";
                case "CMBV151":
                    goto case "CMBV13";
                case "CMBV155":
                    goto case "CMBV13";
                case "CMBV158":
                    goto case "CMBV13";
                case "CMBV160":
                    goto case "CMBV13";
                case "CMBV165":
                    goto case "CMBV13";
                case "CMBV170":
                    goto case "CMBV13";
                case "GMBV165":
                    goto case "CMBV13";
                case "CMBV145J":
                    goto case "CMBV13";
                case "CMNET148":
                    goto case "CMBV13";

                case "FoodTopV81":
                    goto case "CMBV13";
                case "FoodTopV82":
                    goto case "CMBV13";
                case "FoodTopV85":
                    goto case "CMBV13";
                case "FoodTopV94":
                    goto case "CMBV13";
                case "SYLSV90":
                    goto case "CMBV13";
                case "FoodTop64":
                    goto case "CMBV13";
                case "QFBJII74":
                    goto case "CMBV13";
                case "QFBJII90":
                    goto case "CMBV13";
                case "QFBJII80":
                    goto case "CMBV13";
                case "QFBJII72":
                    goto case "CMBV13";
                case "FZSIIV54":
                    goto case "CMBV13";
                case "FZPJ55":
                    goto case "CMBV13";
                case "FZNetII66":
                    goto case "CMBV13";
                case "FZNetII64":
                    goto case "CMBV13";
                case "FZNetII81":
                    strWhere = " select typeid,sonnum,fullname,usercode,parid  from Stock  where 1=1  and typeid like '" + SqlEscape(typeid) + "%' and  sonnum='0' ";
                    break;



                // An unlisted edition leaves strWhere empty, and that empty text is what reaches
                // DbHelperSQL.Query.
                default:
                    break;
            }

            dt = DbHelperSQL.Query(strWhere).Tables[0];
            return dt;
        }

        /// <summary>
        /// 得到商品根据商品typeid
        /// </summary>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable GetAllStockByid(string editionname, string typeid)
        {
            DataTable dt = new DataTable();
            string strWhere = "";
            string strsql = "";
            // Works in one of two modes. When typeid is null or empty, it returns every Stock row
            // with sonnum 0. Otherwise it returns the row whose id equals typeid, whatever its
            // sonnum. This is an exact match, unlike the prefix match of GetAllStockBymohuid.
            switch (editionname)
            {
                case "ERPV3IITop82":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop90":

                    // IsNullOrEmpty is tested, not a trimmed value. A typeid made only of spaces
                    // therefore takes the exact-match branch instead of listing the sonnum 0 rows.
                    if (string.IsNullOrEmpty(typeid))
                    {
                        strWhere = " and sonnum=0 ";
                    }
                    else
                    {
                        strWhere = " and typeid='" + SqlEscape(typeid) + "' ";
                    }
                    // The 1=1 lets strWhere always begin with ' and', whichever of the two
                    // fragments was chosen.
                    strsql = " select typeid,sonnum,fullname,usercode,parid  from Stock  where 1=1  " + strWhere;

                    break;

                case "ERPV3IITop91":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop92":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop94":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop95":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop97":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop98":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop981":
                    goto case "ERPV3IITop90";
                case "QPTopV40":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop96":
                    goto case "ERPV3IITop90";
                case "ERPA8Top94":
                    goto case "ERPV3IITop90";
                case "ERPA8Top95":
                    goto case "ERPV3IITop90";
                case "ERPA8Top96":
                    goto case "ERPV3IITop90";
                case "ERPA8Top97":
                    goto case "ERPV3IITop90";
                case "ERPA8Top98":
                    goto case "ERPV3IITop90";
                case "ERPA8Top981":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop815":
                    goto case "ERPV3IITop90";
                case "ERPA8Top82":
                    goto case "ERPV3IITop90";
                case "ERPA8Top90":
                    goto case "ERPV3IITop90";
                case "ERPA8Top91":
                    goto case "ERPV3IITop90";
                case "ERPA8Top92":
                    goto case "ERPV3IITop90";



                // The HH branch applies the same two modes to ksonnum and ktypeid and aliases them
                // back to sonnum and typeid.
                case "HHIIOrTop101":
                    if (string.IsNullOrEmpty(typeid))
                    {
                        strWhere = " and ksonnum=0 ";
                    }
                    else
                    {
                        strWhere = " and ktypeid='" + SqlEscape(typeid) + "' ";
                    }
                    strsql = " select ktypeid typeid,ksonnum sonnum,kfullname fullname ,kusercode usercode,parid  from Stock where 1=1 " + strWhere;

                    break;
                case "HHIIOrTop125":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop105":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop101";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop101";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop101";
                case "HHPuJI916":
                    goto case "HHIIOrTop101";
                case "HHPuJI120":
                    goto case "HHIIOrTop101";




                case "CMBV111":
                    goto case "CMBV13";
                case "CMBV111PLUSPLUS":
                    goto case "CMBV13";
                case "CMBV111PLUS":
                    goto case "CMBV13";
                // CMBV13 forwards to FZNetII81. Every CMB, Food, QFBJII and FZ label in this
                // method therefore ends up in the FZNetII81 body, one or two hops away.
                case "CMBV13":
                    goto case "FZNetII81";
                case "CMBNETV135":
                    goto case "CMBV13";
                case "GMBV13":
                    goto case "CMBV13";
                case "GMBV148":
                    goto case "CMBV13";
                case "CMBV145":
                    goto case "CMBV13";
                case "CMBV148":
                    goto case "CMBV13";
                case "CMBV151":
                    goto case "CMBV13";
                case "CMBV155":
                    goto case "CMBV13";
                case "CMBV158":
                    goto case "CMBV13";
                case "CMBV160":
                    goto case "CMBV13";
                case "CMBV165":
                    goto case "CMBV13";
                case "CMBV170":
                    goto case "CMBV13";
                case "GMBV165":
                    goto case "CMBV13";
                case "CMBV145J":
                    goto case "CMBV13";
                case "CMNET148":
                    goto case "CMBV13";


                case "FoodTopV81":
                    goto case "CMBV13";
                case "FoodTopV82":
                    goto case "CMBV13";
                case "FoodTopV85":
                    goto case "CMBV13";
                case "FoodTopV94":
                    goto case "CMBV13";
                case "SYLSV90":
                    goto case "CMBV13";
                case "FoodTop64":
                    goto case "CMBV13";
                case "QFBJII74":
                    goto case "CMBV13";
                case "QFBJII90":
                    goto case "CMBV13";
                case "QFBJII80":
                    goto case "CMBV13";
                case "QFBJII72":
                    goto case "CMBV13";

                case "FZSIIV54":
                    goto case "CMBV13";
                case "FZPJ55":
                    goto case "CMBV13";
                case "FZNetII66":
                    goto case "CMBV13";
                case "FZNetII64":
                    goto case "CMBV13";
                case "FZNetII81":

                     // This body is the ERP body again under another label. Null or empty typeid
                     // selects sonnum 0 rows; anything else is an exact id lookup.
                     if (string.IsNullOrEmpty(typeid))
                    {
                        strWhere = " and sonnum=0 ";
                    }
                    else
                    {
                        strWhere = " and typeid='" + SqlEscape(typeid) + "' ";
                    }
                    strsql = " select typeid,sonnum,fullname,usercode,parid  from Stock  where 1=1   " + strWhere;

                    break;

                // An unlisted edition leaves strsql empty, and it is still passed to the query.
                default:
                    break;
            }

            dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }



        /// <summary>
        /// 获取不包含的商品
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public DataTable GetAllStockByidOther(string editionname, string typeid)
        {
            // Returns every Stock row with sonnum 0 whose id is not in the comma-separated typeid
            // list. SqlInList quotes each item, so '01,02' becomes not in ('01','02'). An empty
            // list becomes not in (''), which keeps every sonnum 0 row except one whose id is the
            // empty string.
            DataTable dt = new DataTable();
            string strWhere = "";
            string strsql = "";
            switch (editionname)
            {
                case "ERPV3IITop82":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop90":
                    // Items that already come wrapped in single quotes are unwrapped before being
                    // quoted again. A list built as '01','02' therefore produces the same SQL as
                    // 01,02.
                    strWhere = " and typeid not in (" + SqlInList(typeid) + ") ";
                    strsql = " select typeid,sonnum,fullname,usercode,parid  from Stock  where 1=1 and sonnum=0  " + strWhere;
                    break;

                case "ERPV3IITop91":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop92":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop94":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop95":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop97":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop98":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop981":
                    goto case "ERPV3IITop90";
                case "QPTopV40":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop96":
                    goto case "ERPV3IITop90";
                case "ERPA8Top94":
                    goto case "ERPV3IITop90";
                case "ERPA8Top95":
                    goto case "ERPV3IITop90";
                case "ERPA8Top96":
                    goto case "ERPV3IITop90";
                case "ERPA8Top97":
                    goto case "ERPV3IITop90";
                case "ERPA8Top98":
                    goto case "ERPV3IITop90";
                case "ERPA8Top981":
                    goto case "ERPV3IITop90";
                case "ERPV3IITop815":
                    goto case "ERPV3IITop90";
                case "ERPA8Top82":
                    goto case "ERPV3IITop90";
                case "ERPA8Top90":
                    goto case "ERPV3IITop90";
                case "ERPA8Top91":
                    goto case "ERPV3IITop90";
                case "ERPA8Top92":
                    goto case "ERPV3IITop90";



                case "HHIIOrTop101":
                    // In the HH branch the excluded ids are compared with ktypeid and the sonnum
                    // test uses ksonnum. The aliases keep the output names equal to the other
                    // branches.
                    strWhere = " and ktypeid not in (" + SqlInList(typeid) + ") ";
                    strsql = " select ktypeid typeid,ksonnum sonnum,kfullname fullname ,kusercode usercode,parid  from Stock where 1=1 and ksonnum=0  " + strWhere;
                    break;
                case "HHIIOrTop125":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop105":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop101";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop101";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop101";
                case "HHPuJI916":
                    goto case "HHIIOrTop101";
                case "HHPuJI120":
                    goto case "HHIIOrTop101";




                case "CMBV111":
                    goto case "CMBV13";
                case "CMBV111PLUSPLUS":
                    goto case "CMBV13";
                case "CMBV111PLUS":
                    goto case "CMBV13";
                // As in the lookups above, CMBV13 forwards to FZNetII81, so all CMB, Food, QFBJII
                // and FZ names share the FZNetII81 body.
                case "CMBV13":
                    goto case "FZNetII81";
                case "CMBNETV135":
                    goto case "CMBV13";
                case "GMBV13":
                    goto case "CMBV13";
                case "GMBV148":
                    goto case "CMBV13";
                case "CMBV145":
                    goto case "CMBV13";
                case "CMBV148":
                    goto case "CMBV13";
                case "CMBV151":
                    goto case "CMBV13";
                case "CMBV155":
                    goto case "CMBV13";
                case "CMBV158":
                    goto case "CMBV13";
                case "CMBV160":
                    goto case "CMBV13";
                case "CMBV165":
                    goto case "CMBV13";
                case "CMBV170":
                    goto case "CMBV13";
                case "GMBV165":
                    goto case "CMBV13";
                case "CMBV145J":
                    goto case "CMBV13";
                case "CMNET148":
                    goto case "CMBV13";


                case "FoodTopV81":
                    goto case "CMBV13";
                case "FoodTopV82":
                    goto case "CMBV13";
                case "FoodTopV85":
                    goto case "CMBV13";
                case "FoodTopV94":
                    goto case "CMBV13";
                case "SYLSV90":
                    goto case "CMBV13";
                case "FoodTop64":
                    goto case "CMBV13";
                case "QFBJII74":
                    goto case "CMBV13";
                case "QFBJII90":
                    goto case "CMBV13";
                case "QFBJII80":
                    goto case "CMBV13";
                case "QFBJII72":
                    goto case "CMBV13";

                case "FZSIIV54":
                    goto case "CMBV13";
                case "FZPJ55":
                    goto case "CMBV13";
                case "FZNetII66":
                    goto case "CMBV13";
                case "FZNetII64":
                    goto case "CMBV13";
                case "FZNetII81":
                    // Same shape as the ERP branch: the exclusion list is on typeid and the filter
                    // is sonnum=0.
                    strWhere = " and typeid not in (" + SqlInList(typeid) + ") ";
                   strsql = " select typeid,sonnum,fullname,usercode,parid  from Stock  where 1=1  and sonnum=0  " + strWhere;
                    break;

                default:
                    break;
            }

            dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }


        /// <summary>
        /// 得到商品
        /// </summary>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable GetAllStock(string type, string typetext, string editionname, string parid)
        {
            DataTable dt = new DataTable();
            string strWhere = "";
            string strcondition = "";
            string strsql = "";
            // Searches Stock rows. A parid that is not blank keeps only rows with that exact
            // parid. type '1' matches typetext anywhere in the user code, type '2' matches it
            // anywhere in the full name, and any other type adds no text filter. No sonnum test is
            // applied. parid and type must not be null, because Trim is called on them.
            switch (editionname)
            {
                // Labels stacked with no statements between them all run the one body that
                // follows. This method groups its editions that way instead of with goto case.
                case "ERPV3IITop82":

                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop96":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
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


                    if (parid.Trim() != "")
                    {
                        strWhere = " and parid='" + SqlEscape(parid) + "' ";
                    }
                    if (type.Trim() == "1")
                    {
                        // With typetext 'A1' the condition is ' and usercode like '%A1%' ', a
                        // substring match. An empty typetext gives like '%%', which matches every
                        // non-null user code.
                        strcondition = " and usercode like '%" + SqlEscape(typetext) + "%' ";
                    }
                    else if (type.Trim() == "2")
                    {
                        // strcondition is still empty at this point, so appending to it is the
                        // same as assigning. At most one of the two text filters is ever added.
                        strcondition = strcondition + " and fullname like '%" + SqlEscape(typetext) + "%' ";
                    }
                    strsql = " select typeid,sonnum,fullname,usercode,parid  from Stock  where 1=1  " + strWhere + strcondition;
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

                    // In the HH schema parid has no prefix, while the code and name columns
                    // searched below are kusercode and kfullname.
                    if (parid.Trim() != "")
                    {
                        strWhere = " and parid='" + SqlEscape(parid) + "' ";
                    }
                    if (type.Trim() == "1")
                    {
                        strcondition = " and kusercode like '%" + SqlEscape(typetext) + "%' ";
                    }
                    else if (type.Trim() == "2")
                    {
                        strcondition = strcondition + " and kfullname like '%" + SqlEscape(typetext) + "%' ";
                    }
                    strsql = " select ktypeid typeid,ksonnum sonnum,kfullname fullname ,kusercode usercode,parid  from Stock where 1=1 " + strWhere + strcondition;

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


                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    if (parid.Trim() != "")
                    {
                        // The parentheses around the parid test change nothing here, because it is
                        // a single comparison joined by AND.
                        strWhere = " and (parid='" + SqlEscape(parid) + "') ";
                    }
                    if (type.Trim() == "1")
                    {
                        strcondition = " and usercode like '%" + SqlEscape(typetext) + "%' ";
                    }
                    else if (type.Trim() == "2")
                    {
                        strcondition = strcondition + " and fullname like '%" + SqlEscape(typetext) + "%' ";
                    }
                    strsql = " select typeid,sonnum,fullname,usercode,parid  from Stock  where 1=1  " + strWhere + strcondition;
                    break;


                default:
                    // An unlisted edition leaves strsql empty before the query runs.
                    break;
            }

            dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }



        /// <summary>
        /// 得到所有的经手人
        /// </summary>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable GetAllmohuEmployee(string editionname, string type, string typetext)
        {
            DataTable dt = new DataTable();
            string strWhere = "";
            string strCondition = "";
            string strsql = "";
            // Searches the employee table by text. type '4' matches typetext anywhere in the user
            // code, type '5' anywhere in the full name, and any other type returns every employee
            // row. Each branch yields usercode, etypeid, fullname, sonnum, Parid and comment,
            // though in a different order in the FZNetII81 branch, so read rows by column name.
            switch (editionname)
            {

                // The ERP names reach the ERPV3IITop82 body in up to three hops: ERPV3IITop90 goes
                // to ERPA8Top94, ERPA8Top94 goes to ERPA8Top97, and ERPA8Top97 goes to
                // ERPV3IITop82. QPTopV40 joins this chain at ERPA8Top94.
                case "ERPV3IITop90":
                    goto case "ERPA8Top94";
                case "ERPV3IITop91":
                    goto case "ERPA8Top94";
                case "ERPV3IITop92":
                    goto case "ERPA8Top94";
                case "ERPV3IITop94":
                    goto case "ERPA8Top94";
                case "ERPV3IITop95":
                    goto case "ERPA8Top94";
                case "ERPV3IITop97":
                    goto case "ERPA8Top94";
                case "ERPV3IITop98":
                    goto case "ERPA8Top94";
                case "ERPV3IITop981":
                    goto case "ERPA8Top94";
                case "QPTopV40":
                    goto case "ERPA8Top94";
                case "ERPV3IITop96":
                    goto case "ERPA8Top94";
                case "ERPA8Top94":
                    goto case "ERPA8Top97";
                case "ERPA8Top95":
                    goto case "ERPA8Top97";
                case "ERPA8Top96":
                    goto case "ERPA8Top97";
                case "ERPA8Top97":
                    goto case "ERPV3IITop82";
                case "ERPA8Top98":
                    goto case "ERPA8Top97";
                case "ERPA8Top981":
                    goto case "ERPA8Top97";
                case "ERPV3IITop815":
                    goto case "ERPA8Top97";
                case "ERPA8Top82":
                    goto case "ERPA8Top97";
                case "ERPA8Top90":
                    goto case "ERPA8Top97";
                case "ERPA8Top91":
                    goto case "ERPA8Top97";
                case "ERPA8Top92":
                    goto case "ERPA8Top97";
                case "ERPV3IITop82":
                    strWhere = "";
                    // The codes here are '4' and '5', unlike the '1' and '2' of GetAllStock.
                    // Passing '1' or '2' to this method adds no text filter and returns the whole
                    // table.
                    if (type.Trim() == "4")
                    {
                        strWhere = " and  usercode like '%" + SqlEscape(typetext) + "%' ";
                    }
                    else if (type.Trim() == "5")
                    {
                        strWhere = " and  fullname like '%" + SqlEscape(typetext) + "%' ";
                    }
                    strsql = " select usercode usercode,typeid etypeid,fullname fullname,sonnum sonnum ,Parid,comment comment from employee where 1=1  " + strWhere + strCondition;
                    break;

                case "HHIIOrTop101":
                    strWhere = "";
                    if (type.Trim() == "4")
                    {
                        strWhere = " and  eusercode like '%" + SqlEscape(typetext) + "%' ";
                    }
                    else if (type.Trim() == "5")
                    {
                        strWhere = " and  efullname  like '%" + SqlEscape(typetext) + "%' ";
                    }
                    // HH employee columns carry an e prefix. etypeid keeps its own name, and the
                    // others are aliased to usercode, fullname, sonnum and comment to match the
                    // ERP branch.
                    strsql = " select eusercode usercode,etypeid ,efullname fullname,esonnum sonnum ,Parid,ecomment comment from employee where 1=1 " + strWhere;

                    break;
                case "HHIIOrTop125":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop105":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop101";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop101";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop101";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop101";
                case "HHPuJI916":
                    goto case "HHIIOrTop101";
                case "HHPuJI120":
                    goto case "HHIIOrTop101";


                // CMB, GMB, CMNET, Food and QFBJII names jump to FZSIIV54, which forwards to
                // FZNetII81. Every one of them therefore runs the body at FZNetII81.
                case "CMBV111":
                    goto case "FZSIIV54";
                case "CMBV111PLUSPLUS":
                    goto case "FZSIIV54";
                case "CMBV111PLUS":
                    goto case "FZSIIV54";
                case "CMBV13":
                    goto case "FZSIIV54";
                case "CMBNETV135":
                    goto case "FZSIIV54";
                case "GMBV13":
                    goto case "FZSIIV54";
                case "GMBV148":
                    goto case "FZSIIV54";
                case "CMBV145":
                    goto case "FZSIIV54";
                case "CMBV148":
                    goto case "FZSIIV54";
                case "CMBV151":
                    goto case "FZSIIV54";
                case "CMBV155":
                    goto case "FZSIIV54";
                case "CMBV158":
                    goto case "FZSIIV54";
                case "CMBV160":
                    goto case "FZSIIV54";
                case "CMBV165":
                    goto case "FZSIIV54";
                case "CMBV170":
                    goto case "FZSIIV54";
                case "GMBV165":
                    goto case "FZSIIV54";
                case "CMBV145J":
                    goto case "FZSIIV54";
                case "CMNET148":
                    goto case "FZSIIV54";


                case "FoodTopV81":
                    goto case "FZSIIV54";
                case "FoodTopV82":
                    goto case "FZSIIV54";
                case "FoodTopV85":
                    goto case "FZSIIV54";
                case "FoodTopV94":
                    goto case "FZSIIV54";
                case "SYLSV90":
                    goto case "FZSIIV54";
                case "FoodTop64":
                    goto case "FZSIIV54";
                case "QFBJII74":
                    goto case "FZSIIV54";
                case "QFBJII90":
                    goto case "FZSIIV54";
                case "QFBJII80":
                    goto case "FZSIIV54";
                case "QFBJII72":
                    goto case "FZSIIV54";
                case "FZSIIV54":
                    goto case "FZNetII81";
                case "FZPJ55":
                    goto case "FZSIIV54";
                case "FZNetII66":
                    goto case "FZSIIV54";
                case "FZNetII64":
                    goto case "FZSIIV54";
                case "FZNetII81":
                    strWhere = "";
                    if (type.Trim() == "4")
                    {
                        strWhere = " and  usercode like '%" + SqlEscape(typetext) + "%' ";
                    }
                    else if (type.Trim() == "5")
                    {
                        strWhere = " and  fullname  like '%" + SqlEscape(typetext) + "%' ";
                    }
                    // In the FZNetII81 body typeid is aliased to etypeid and usercode is placed
                    // last.
                    strsql = " select typeid etypeid,fullname fullname,sonnum sonnum ,Parid,comment comment,usercode usercode from employee where 1=1  " + strWhere + strCondition;
                    break;
                // An unlisted edition leaves strsql empty before the query.
                default:
                    break;
            }

            dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }
         
        /// <summary>
        /// 得到所有的经手人
        /// </summary>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable GetAllEmployee(string editionname, string parid)
        {
            DataTable dt = new DataTable();

            string strWhere = "";
            string strCondition = "";
            string strsql = "";
            // Lists employees whose parid equals the given parid; a blank parid returns every
            // employee row. parid must not be null, because Trim is called on it. Each branch
            // returns usercode, etypeid, fullname, sonnum, Parid and comment.
            switch (editionname)
            {
                // The ERP names reach the QPTopV40 body through ERPA8Top94 and then ERPA8Top97.
                // The body sits under the QPTopV40 label, which none of the chains in the lookups
                // above use as a target.
                case "ERPV3IITop82":
                    goto case "ERPA8Top94";
                case "ERPV3IITop90":
                    goto case "ERPA8Top94";
                case "ERPV3IITop91":
                    goto case "ERPA8Top94";
                case "ERPV3IITop92":
                    goto case "ERPA8Top94";
                case "ERPV3IITop94":
                    goto case "ERPA8Top94";
                case "ERPV3IITop95":
                    goto case "ERPA8Top94";
                case "ERPV3IITop97":
                    goto case "ERPA8Top94";
                case "ERPV3IITop98":
                    goto case "ERPA8Top94";
                case "ERPV3IITop981":
                    goto case "ERPA8Top94";
                case "ERPV3IITop96":
                    goto case "ERPA8Top94";
                case "ERPA8Top94":
                    goto case "ERPA8Top97";
                case "ERPA8Top95":
                    goto case "ERPA8Top97";
                case "ERPA8Top96":
                    goto case "ERPA8Top97";
                case "ERPA8Top97":
                    goto case "QPTopV40";
                case "ERPA8Top98":
                    goto case "ERPA8Top97";
                case "ERPA8Top981":
                    goto case "ERPA8Top97";
                case "ERPV3IITop815":
                    goto case "ERPA8Top97";
                case "ERPA8Top82":
                    goto case "ERPA8Top97";
                case "ERPA8Top90":
                    goto case "ERPA8Top97";
                case "ERPA8Top91":
                    goto case "ERPA8Top97";
                case "ERPA8Top92":
                    goto case "ERPA8Top97";
                case "QPTopV40":
                    if (parid.Trim() != "")
                    {
                        strWhere = " and parid='" + SqlEscape(parid) + "' ";
                    }

                    strsql = " select usercode usercode,typeid etypeid,fullname fullname,sonnum sonnum ,Parid,comment comment from employee where 1=1  " + strWhere + strCondition;
                    break;


                case "HHIIOrTop101":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop105";
                case "HHPuJI916":
                    goto case "HHIIOrTop105";
                case "HHPuJI120":
                    goto case "HHIIOrTop105";

                case "HHIIOrTop105":
                    // The HH branch tests the same parid column and returns e-prefixed columns
                    // under the common aliases.
                    if (parid.Trim() != "")
                    {
                        strWhere = " and parid='" + SqlEscape(parid) + "' ";
                    }
                    strsql = " select eusercode usercode,etypeid ,efullname fullname,esonnum sonnum ,Parid,ecomment comment from employee where 1=1 " + strWhere;
                    break;






                case "CMBV111":
                    goto case "FZSIIV54";
                case "CMBV111PLUSPLUS":
                    goto case "FZSIIV54";
                case "CMBV111PLUS":
                    goto case "FZSIIV54";
                case "CMBV13":
                    goto case "FZSIIV54";
                case "CMBNETV135":
                    goto case "FZSIIV54";
                case "GMBV13":
                    goto case "FZSIIV54";
                case "GMBV148":
                    goto case "FZSIIV54";
                case "CMBV145":
                    goto case "FZSIIV54";
                case "CMBV148":
                    goto case "FZSIIV54";
                case "CMBV151":
                    goto case "FZSIIV54";
                case "CMBV155":
                    goto case "FZSIIV54";
                case "CMBV158":
                    goto case "FZSIIV54";
                case "CMBV160":
                    goto case "FZSIIV54";
                case "CMBV165":
                    goto case "FZSIIV54";
                case "CMBV170":
                    goto case "FZSIIV54";
                case "GMBV165":
                    goto case "FZSIIV54";
                case "CMBV145J":
                    goto case "FZSIIV54";
                case "CMNET148":
                    goto case "FZSIIV54";

                case "FoodTopV81":
                    goto case "FZSIIV54";
                case "FoodTopV82":
                    goto case "FZSIIV54";
                case "FoodTopV85":
                    goto case "FZSIIV54";
                case "FoodTopV94":
                    goto case "FZSIIV54";
                case "SYLSV90":
                    goto case "FZSIIV54";
                case "FoodTop64":
                    goto case "FZSIIV54";
                case "QFBJII74":
                    goto case "FZSIIV54";
                case "QFBJII90":
                    goto case "FZSIIV54";
                case "QFBJII80":
                    goto case "FZSIIV54";
                case "QFBJII72":
                    goto case "FZSIIV54";
                case "FZSIIV54":
                    goto case "FZNetII81";
                case "FZPJ55":
                    goto case "FZSIIV54";
                case "FZNetII66":
                    goto case "FZSIIV54";
                case "FZNetII64":
                    goto case "FZSIIV54";
                case "FZNetII81":

                    if (parid.Trim() != "")
                    {
                        // Only this branch also keeps rows whose parid is 'root'. For parid 'X'
                        // the filter is (parid='X' or parid='root'), so rows with parid 'root' are
                        // listed along with those with parid 'X'. With a blank parid the filter is
                        // dropped, as in the other branches.
                        strWhere = " and (parid='" + SqlEscape(parid) + "'or parid='root') ";
                    }
                    strsql = " select typeid etypeid,fullname fullname,sonnum sonnum ,Parid,comment comment,usercode usercode from employee where 1=1  " + strWhere + strCondition;
                    break;


                default:
                    break;

            }

            dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 得到一个经手人
        /// </summary>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable GetoneeEmployee(string editionname, string typeid)
        {
            // Looks up employees by id. A typeid that is not blank adds an exact match on the id
            // column; a blank one returns every employee row. typeid must not be null, because
            // Trim is called on it. The result is a DataTable, and the FZ branch can return more
            // than one row.
            DataTable dt = new DataTable();

            string strWhere = "";
            string strCondition = "";
            string strsql = "";
            switch (editionname)
            {

                // The ERP names reach the ERPA8Top92 body through ERPA8Top94 and ERPA8Top97. Every
                // label in this group ends there.
                case "ERPV3IITop82":
                    goto case "ERPA8Top94";
                case "ERPV3IITop90":
                    goto case "ERPA8Top94";
                case "ERPV3IITop91":
                    goto case "ERPA8Top94";
                case "ERPV3IITop92":
                    goto case "ERPA8Top94";
                case "ERPV3IITop94":
                    goto case "ERPA8Top94";
                case "ERPV3IITop95":
                    goto case "ERPA8Top94";
                case "ERPV3IITop97":
                    goto case "ERPA8Top94";
                case "ERPV3IITop98":
                    goto case "ERPA8Top94";
                case "ERPV3IITop981":
                    goto case "ERPA8Top94";
                case "QPTopV40":
                    goto case "ERPA8Top94";
                case "ERPV3IITop96":
                    goto case "ERPA8Top94";
                case "ERPA8Top94":
                    goto case "ERPA8Top97";
                case "ERPA8Top95":
                    goto case "ERPA8Top97";
                case "ERPA8Top96":
                    goto case "ERPA8Top97";
                case "ERPA8Top97":
                    goto case "ERPA8Top92";
                case "ERPA8Top98":
                    goto case "ERPA8Top97";
                case "ERPA8Top981":
                    goto case "ERPA8Top97";
                case "ERPV3IITop815":
                    goto case "ERPA8Top97";
                case "ERPA8Top82":
                    goto case "ERPA8Top97";
                case "ERPA8Top90":
                    goto case "ERPA8Top97";
                case "ERPA8Top91":
                    goto case "ERPA8Top97";
                case "ERPA8Top92":
                    if (typeid.Trim() != "")
                    {
                        strWhere = " and typeid='" + SqlEscape(typeid) + "' ";
                    }
                    strsql = " select usercode usercode,typeid etypeid,fullname fullname,sonnum sonnum ,Parid,comment comment from employee where 1=1  " + strWhere + strCondition;
                    break;


                case "HHIIOrTop101":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop105";
                case "HHPuJI916":
                    goto case "HHIIOrTop105";
                case "HHPuJI120":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop105":
                    if (typeid.Trim() != "")
                    {
                        // HH employees are matched on etypeid, the same column that comes back
                        // under that name.
                        strWhere = " and etypeid='" + SqlEscape(typeid) + "' ";
                    }
                    strsql = " select eusercode usercode,etypeid ,efullname fullname,esonnum sonnum ,Parid,ecomment comment from employee where 1=1 " + strWhere;
                    break;






                case "CMBV111":
                    goto case "FZSIIV54";
                case "CMBV111PLUSPLUS":
                    goto case "FZSIIV54";
                case "CMBV111PLUS":
                    goto case "FZSIIV54";
                case "CMBV13":
                    goto case "FZSIIV54";
                case "CMBNETV135":
                    goto case "FZSIIV54";
                case "GMBV13":
                    goto case "FZSIIV54";
                case "GMBV148":
                    goto case "FZSIIV54";
                case "CMBV145":
                    goto case "FZSIIV54";
                case "CMBV148":
                    goto case "FZSIIV54";
                case "CMBV151":
                    goto case "FZSIIV54";
                case "CMBV155":
                    goto case "FZSIIV54";
                case "CMBV158":
                    goto case "FZSIIV54";
                case "CMBV160":
                    goto case "FZSIIV54";
                case "CMBV165":
                    goto case "FZSIIV54";
                case "CMBV170":
                    goto case "FZSIIV54";
                case "GMBV165":
                    goto case "FZSIIV54";
                case "CMBV145J":
                    goto case "FZSIIV54";
                case "CMNET148":
                    goto case "FZSIIV54";

                case "FoodTopV81":
                    goto case "FZSIIV54";
                case "FoodTopV82":
                    goto case "FZSIIV54";
                case "FoodTopV85":
                    goto case "FZSIIV54";
                case "FoodTopV94":
                    goto case "FZSIIV54";
                case "SYLSV90":
                    goto case "FZSIIV54";
                case "FoodTop64":
                    goto case "FZSIIV54";
                case "QFBJII74":
                    goto case "FZSIIV54";
                case "QFBJII90":
                    goto case "FZSIIV54";
                case "QFBJII80":
                    goto case "FZSIIV54";
                case "QFBJII72":
                    goto case "FZSIIV54";
                case "FZSIIV54":
                    goto case "FZNetII81";
                case "FZPJ55":
                    goto case "FZSIIV54";
                case "FZNetII66":
                    goto case "FZSIIV54";
                case "FZNetII64":
                    goto case "FZSIIV54";
                case "FZNetII81":

                    if (typeid.Trim() != "")
                    {
                        // In this branch the filter is (typeid='X' or parid='root'). Besides
                        // employee X, the result holds every employee whose parid is 'root'. A
                        // caller wanting X alone must pick the row whose etypeid equals X.
                        strWhere = " and (typeid='" + SqlEscape(typeid) + "'or parid='root') ";
                    }
                    strsql = " select typeid etypeid,fullname fullname,sonnum sonnum ,Parid,comment comment,usercode usercode from employee where 1=1  " + strWhere + strCondition;
                    break;


                default:
                    break;

            }

            dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 按条件查询库存
        /// </summary>
        /// <param name="type"></param>
        /// <param name="typetext"></param>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable GetStockByWhere(string editionname, string type, string typetext, string parid)
        {
            DataTable dt = new DataTable();
            string strWhere = "";
            string strcondition = "";
            string strsql = "";
            // Searches Stock rows. parid keeps rows with that exact parid. type '2' matches
            // typetext inside the user code and type '3' inside the full name, and each of those
            // also requires sonnum '0'. A blank typetext, type '1' or any other type applies
            // neither filter. Every branch returns the id under the alias ktypeid, unlike the
            // typeid alias of the other Stock queries.
            switch (editionname)
            {
                // As in GetoneeEmployee, every ERP name ends at the ERPA8Top92 body after at most
                // three hops.
                case "ERPV3IITop82":
                    goto case "ERPA8Top94";
                case "ERPV3IITop90":
                    goto case "ERPA8Top94";
                case "ERPV3IITop91":
                    goto case "ERPA8Top94";
                case "ERPV3IITop92":
                    goto case "ERPA8Top94";
                case "ERPV3IITop94":
                    goto case "ERPA8Top94";
                case "ERPV3IITop95":
                    goto case "ERPA8Top94";
                case "ERPV3IITop97":
                    goto case "ERPA8Top94";
                case "ERPV3IITop98":
                    goto case "ERPA8Top94";
                case "ERPV3IITop981":
                    goto case "ERPA8Top94";
                case "QPTopV40":
                    goto case "ERPA8Top94";
                case "ERPV3IITop96":
                    goto case "ERPA8Top94";
                case "ERPA8Top94":
                    goto case "ERPA8Top97";
                case "ERPA8Top95":
                    goto case "ERPA8Top97";
                case "ERPA8Top96":
                    goto case "ERPA8Top97";
                case "ERPA8Top97":
                    goto case "ERPA8Top92";
                case "ERPA8Top98":
                    goto case "ERPA8Top97";
                case "ERPA8Top981":
                    goto case "ERPA8Top97";
                case "ERPV3IITop815":
                    goto case "ERPA8Top97";
                case "ERPA8Top82":
                    goto case "ERPA8Top97";
                case "ERPA8Top90":
                    goto case "ERPA8Top97";
                case "ERPA8Top91":
                    goto case "ERPA8Top97";
                case "ERPA8Top92":
                    if (parid.Trim() != "")
                    {
                        strWhere = " and parid='" + SqlEscape(parid) + "' ";
                    }
                    if (type.Trim().ToString() == "2")
                    {
                        // The length check uses a trimmed typetext, but the pattern uses the
                        // untrimmed value. A typetext of spaces adds no filter, while ' A' becomes
                        // like '% A%'.
                        if (typetext.Trim().Length != 0)
                        {
                            strcondition = " and usercode like '%" + SqlEscape(typetext) + "%' and sonnum='0' ";
                        }
                    }
                    else if (type.Trim().ToString() == "3")
                    {
                        if (typetext.Trim().Length != 0)
                        {
                            strcondition = " and fullname like '%" + SqlEscape(typetext) + "%' and sonnum='0' ";
                        }
                    }

                    // Only this ERP branch also returns parid. The HH and FZ branches below return
                    // ktypeid, fullname, usercode and sonnum only.
                    strsql = " select typeid ktypeid,usercode,fullname fullname,parid,sonnum sonnum from Stock where 1=1  " + strWhere + strcondition;
                    break;

                case "HHIIOrTop101":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop105";
                case "HHPuJI916":
                    goto case "HHIIOrTop105";
                case "HHPuJI120":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop105":
                    if (parid.Trim() != "")
                    {
                        strWhere = " and parid='" + SqlEscape(parid) + "' ";
                    }
                    // Type '1' clears strcondition explicitly, which gives the same result as a
                    // type that matches none of the tests.
                    if (type.Trim().ToString() == "1")
                    {
                        strcondition = "";
                    }
                    else if (type.Trim().ToString() == "2")
                    {
                        if (typetext.Trim().Length != 0)
                        {
                            strcondition = " and kusercode like '%" + SqlEscape(typetext) + "%' and ksonnum='0' ";
                        }
                    }
                    else if (type.Trim().ToString() == "3")
                    {
                        if (typetext.Trim().Length != 0)
                        {
                            strcondition = " and kfullname like '%" + SqlEscape(typetext) + "%' and ksonnum='0' ";
                        }
                    }


                    // The HH branch selects ktypeid without an alias, so its id column has the
                    // same name as the aliased ids of the other branches.
                    strsql = " select ktypeid,kfullname fullname,kusercode usercode,ksonnum sonnum from Stock where 1=1 " + strWhere + strcondition;
                    break;
                case "CMBV111":
                    goto case "FZSIIV54";
                case "CMBV111PLUSPLUS":
                    goto case "FZSIIV54";
                case "CMBV111PLUS":
                    goto case "FZSIIV54";
                case "CMBV13":
                    goto case "FZSIIV54";
                case "CMBNETV135":
                    goto case "FZSIIV54";
                case "GMBV13":
                    goto case "FZSIIV54";
                case "GMBV148":
                    goto case "FZSIIV54";
                case "CMBV145":
                    goto case "FZSIIV54";
                case "CMBV148":
                    goto case "FZSIIV54";
                case "CMBV151":
                    goto case "FZSIIV54";
                case "CMBV155":
                    goto case "FZSIIV54";
                case "CMBV158":
                    goto case "FZSIIV54";
                case "CMBV160":
                    goto case "FZSIIV54";
                case "CMBV165":
                    goto case "FZSIIV54";
                case "CMBV170":
                    goto case "FZSIIV54";
                case "GMBV165":
                    goto case "FZSIIV54";
                case "CMBV145J":
                    goto case "FZSIIV54";
                case "CMNET148":
                    goto case "FZSIIV54";

                case "FoodTopV81":
                    goto case "FZSIIV54";
                case "FoodTopV82":
                    goto case "FZSIIV54";
                case "FoodTopV85":
                    goto case "FZSIIV54";
                case "FoodTopV94":
                    goto case "FZSIIV54";
                case "SYLSV90":
                    goto case "FZSIIV54";
                case "FoodTop64":
                    goto case "FZSIIV54";
                case "QFBJII74":
                    goto case "FZSIIV54";
                case "QFBJII90":
                    goto case "FZSIIV54";
                case "QFBJII80":
                    goto case "FZSIIV54";
                case "QFBJII72":
                    goto case "FZSIIV54";


                // FZSIIV54 is an empty label stacked on the four below it, so it shares their body
                // directly. The CMB, GMB, Food and QFBJII names above reach that body through goto
                // case FZSIIV54.
                case "FZSIIV54":

                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    if (parid.Trim() != "")
                    {
                        strWhere = " and parid='" + SqlEscape(parid) + "' ";
                    }
                    if (type.Trim().ToString() == "1")
                    {
                        strcondition = "";
                    }
                    else if (type.Trim().ToString() == "2")
                    {
                        if (typetext.Trim().Length != 0)
                        {
                            strcondition = " and usercode like '%" + SqlEscape(typetext) + "%' and sonnum='0'";
                        }
                    }
                    else if (type.Trim().ToString() == "3")
                    {
                        if (typetext.Trim().Length != 0)
                        {
                            strcondition = " and fullname like '%" + SqlEscape(typetext) + "%' and sonnum='0'";
                        }
                    }
                    // The FZ body returns typeid as ktypeid and has no parid column, matching the
                    // HH shape rather than the ERP one.
                    strsql = " select typeid ktypeid,fullname fullname,usercode,sonnum sonnum from Stock where 1=1   " + strWhere + strcondition;
                    break;


                default:
                    // An unlisted edition leaves strsql empty before the query.
                    break;
            }

            dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }





        /// <summary>
        /// 更新规则
        /// </summary>
        public int update_Belrator_PromoRule(Model.Belrator_PromoRule model)
        {
            // Builds an UPDATE for the Belrator_PromoRule row matching BillNumberID and sets only
            // the fields of model that are not null; a null field keeps its stored value. At least
            // one settable field must be non-null: if all are null, strSql1 is empty and
            // Remove(-1) throws ArgumentOutOfRangeException. BillNumberID is the key and is never
            // set, and this method does not write Commet or SumQty.
            StringBuilder strSql = new StringBuilder();

            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            if (model.BillCode != null)
            {
                // SqlEscape doubles single quotes. A BillCode of a'b is therefore written as
                // 'a''b' and stored as a'b.
                strSql1.Append("BillCode='" + SqlEscape(model.BillCode) + "',");

            }
            if (model.PromoName != null)
            {
                strSql1.Append("PromoName='" + SqlEscape(model.PromoName) + "',");

            }
            if (model.xiwamaxtime != null)
            {
                // Whenever model.xiwamaxtime is not null, the stored value is the current local
                // time in yyyy-MM-dd HH:mm:ss form. The model's own value only switches this item
                // on and is never written.
                strSql1.Append("xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',");

            }
            if (model.PromoType != null)
            {
                strSql1.Append("PromoType='" + SqlEscape(model.PromoType) + "',");

            }
            if (model.Loginid != null)
            {
                strSql1.Append("Loginid='" + SqlEscape(model.Loginid) + "',");

            }
            if (model.CreateDate != null)
            {
                // Dates and times go in as quoted text, like every other field. SQL Server
                // converts them according to the column type when the statement runs.
                strSql1.Append("CreateDate='" + SqlEscape(model.CreateDate) + "',");

            }
            if (model.StartDate != null)
            {
                strSql1.Append("StartDate='" + SqlEscape(model.StartDate) + "',");

            }
            if (model.EndDate != null)
            {
                strSql1.Append("EndDate='" + SqlEscape(model.EndDate) + "',");

            }
            if (model.PromoDays != null)
            {
                strSql1.Append("PromoDays='" + SqlEscape(model.PromoDays) + "',");

            }
            if (model.PromoDayDetail != null)
            {
                strSql1.Append("PromoDayDetail='" + SqlEscape(model.PromoDayDetail) + "',");

            }
            if (model.StartTime != null)
            {
                strSql1.Append("StartTime='" + SqlEscape(model.StartTime) + "',");

            }
            if (model.EndTime != null)
            {
                strSql1.Append("EndTime='" + SqlEscape(model.EndTime) + "',");

            }
            if (model.PromoPtypeQty != null)
            {
                strSql1.Append("PromoPtypeQty='" + SqlEscape(model.PromoPtypeQty) + "',");

            }
            if (model.PConfig != null)
            {
                strSql1.Append("PConfig='" + SqlEscape(model.PConfig) + "',");

            }
            if (model.BConfig != null)
            {
                strSql1.Append("BConfig='" + SqlEscape(model.BConfig) + "',");

            }
            if (model.SConfig != null)
            {
                strSql1.Append("SConfig='" + SqlEscape(model.SConfig) + "',");

            }
            if (model.EConfig != null)
            {
                strSql1.Append("EConfig='" + SqlEscape(model.EConfig) + "',");

            }
            if (model.obligate2 != null)
            {
                strSql1.Append("obligate2='" + SqlEscape(model.obligate2) + "',");

            }
            if (model.obligate3 != null)
            {
                strSql1.Append("obligate3='" + SqlEscape(model.obligate3) + "',");

            }
            if (model.obligate4 != null)
            {
                strSql1.Append("obligate4='" + SqlEscape(model.obligate4) + "',");

            }
            if (model.obligate5 != null)
            {
                strSql1.Append("obligate5='" + SqlEscape(model.obligate5) + "',");

            }
            if (model.obligate6 != null)
            {
                strSql1.Append("obligate6='" + SqlEscape(model.obligate6) + "',");

            }
            strSql.Append("update  Belrator_PromoRule set ");
            // Every SET item ends in a comma; this drops the last one. Example: only PromoName 'x'
            // set gives "update Belrator_PromoRule set PromoName='x' where BillNumberID='…'".
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            // BillNumberID is escaped but not checked. If no row has that id, the statement
            // changes nothing and no error is raised here.
            strSql.Append(" where BillNumberID='" + SqlEscape(model.BillNumberID) + "' ");
            // The return value comes from GetSingle. A null result gives 0, and anything else goes
            // through Convert.ToInt32, which throws for a value it cannot convert.
            object obj = Maticsoft.DBUtility.DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 增加一条规则
        /// </summary>
        public int Add_Belrator_PromoRule(Model.Belrator_PromoRule model)
        {
            // Inserts one Belrator_PromoRule row from the non-null fields of model. Each field
            // appends its column name to strSql1 and its quoted value to strSql2 in the same step,
            // which keeps the two lists aligned by position. Unlike the update, this method writes
            // the model's own xiwamaxtime, Commet and SumQty. If every field is null, both lists
            // are empty and Remove(-1) throws.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            if (model.BillNumberID != null)
            {
                // BillNumberID is optional in this insert. However, the updates, lookups and
                // deletes in this class find a rule only by that value, and the child rows written
                // by the Add_*config methods carry it as their link.
                strSql1.Append("BillNumberID,");
                strSql2.Append("'" + SqlEscape(model.BillNumberID) + "',");

            }
            if (model.BillCode != null)
            {
                strSql1.Append("BillCode,");
                strSql2.Append("'" + SqlEscape(model.BillCode) + "',");

            }
            if (model.xiwamaxtime != null)
            {
                strSql1.Append("xiwamaxtime,");
                strSql2.Append("'" + SqlEscape(model.xiwamaxtime) + "',");

            }
            if (model.PromoName != null)
            {
                strSql1.Append("PromoName,");
                strSql2.Append("'" + SqlEscape(model.PromoName) + "',");

            }
            if (model.PromoType != null)
            {
                strSql1.Append("PromoType,");
                strSql2.Append("'" + SqlEscape(model.PromoType) + "',");

            }
            if (model.Loginid != null)
            {
                strSql1.Append("Loginid,");
                strSql2.Append("'" + SqlEscape(model.Loginid) + "',");

            }
            if (model.CreateDate != null)
            {
                strSql1.Append("CreateDate,");
                strSql2.Append("'" + SqlEscape(model.CreateDate) + "',");

            }
            if (model.StartDate != null)
            {
                strSql1.Append("StartDate,");
                strSql2.Append("'" + SqlEscape(model.StartDate) + "',");

            }
            if (model.EndDate != null)
            {
                strSql1.Append("EndDate,");
                strSql2.Append("'" + SqlEscape(model.EndDate) + "',");

            }
            if (model.PromoDays != null)
            {
                strSql1.Append("PromoDays,");
                strSql2.Append("'" + SqlEscape(model.PromoDays) + "',");

            }
            if (model.Commet != null)
            {
                // The property Commet is written to the column COMMET. GetPrmnotionData and
                // GetAllPromotionData read it back as Commet, which relies on the database
                // treating column names without regard to case.
                strSql1.Append("COMMET,");
                strSql2.Append("'" + SqlEscape(model.Commet) + "',");

            }

            if (model.PromoDayDetail != null)
            {
                strSql1.Append("PromoDayDetail,");
                strSql2.Append("'" + SqlEscape(model.PromoDayDetail) + "',");

            }
            if (model.StartTime != null)
            {
                strSql1.Append("StartTime,");
                strSql2.Append("'" + SqlEscape(model.StartTime) + "',");

            }
            if (model.EndTime != null)
            {
                strSql1.Append("EndTime,");
                strSql2.Append("'" + SqlEscape(model.EndTime) + "',");

            }
            if (model.PromoPtypeQty != null)
            {
                strSql1.Append("PromoPtypeQty,");
                strSql2.Append("'" + SqlEscape(model.PromoPtypeQty) + "',");

            }
            if (model.PConfig != null)
            {
                strSql1.Append("PConfig,");
                strSql2.Append("'" + SqlEscape(model.PConfig) + "',");

            }
            if (model.BConfig != null)
            {
                strSql1.Append("BConfig,");
                strSql2.Append("'" + SqlEscape(model.BConfig) + "',");

            }
            if (model.SConfig != null)
            {
                strSql1.Append("SConfig,");
                strSql2.Append("'" + SqlEscape(model.SConfig) + "',");

            }
            if (model.EConfig != null)
            {
                strSql1.Append("EConfig,");
                strSql2.Append("'" + SqlEscape(model.EConfig) + "',");

            }
            if (model.obligate2 != null)
            {
                strSql1.Append("obligate2,");
                strSql2.Append("'" + SqlEscape(model.obligate2) + "',");

            }
            if (model.obligate3 != null)
            {
                strSql1.Append("obligate3,");
                strSql2.Append("'" + SqlEscape(model.obligate3) + "',");

            }
            if (model.obligate4 != null)
            {
                strSql1.Append("obligate4,");
                strSql2.Append("'" + SqlEscape(model.obligate4) + "',");

            }
            if (model.obligate5 != null)
            {
                strSql1.Append("obligate5,");
                strSql2.Append("'" + SqlEscape(model.obligate5) + "',");

            }
            if (model.obligate6 != null)
            {
                strSql1.Append("obligate6,");
                strSql2.Append("'" + SqlEscape(model.obligate6) + "',");

            }
            if (model.SumQty != null)
            {
                strSql1.Append("SumQty,");
                // SumQty is quoted like the others, so SQL Server converts the text to the column
                // type. A value it cannot convert makes the whole insert fail.
                strSql2.Append("'" + SqlEscape(model.SumQty) + "',");

            }
            // Example: only BillNumberID 'a' and PromoName 'b' set gives "insert into
            // Belrator_PromoRule(BillNumberID,PromoName) values ('a','b');".
            strSql.Append("insert into Belrator_PromoRule(");
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            strSql.Append(";");
            // The return value follows the same rule as the update: a null result from GetSingle
            // gives 0, and anything else is converted with Convert.ToInt32.
            object obj = Maticsoft.DBUtility.DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add_Belrator_PromoRule_list(Model.Belrator_PromoRule_list model)
        {
            // Inserts one line of a rule (price, buy quantity, gift) under BillNumberID. The rules
            // are those of Add_Belrator_PromoRule: null fields are skipped, columns and values are
            // appended in pairs, and at least one field must be set. Every value, numbers
            // included, goes in as quoted text and SQL Server converts it to the column type.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // Lines are tied to their rule only through BillNumberID. GetPrmnotionData lists a
            // timed rule only when at least one line with its BillNumberID exists, while
            // GetAllPromotionData does not check.
            if (model.BillNumberID != null)
            {
                strSql1.Append("BillNumberID,");
                strSql2.Append("'" + SqlEscape(model.BillNumberID) + "',");

            }
            if (model.PromoPrice != null)
            {
                strSql1.Append("PromoPrice,");
                strSql2.Append("'" + SqlEscape(model.PromoPrice) + "',");
            }
            if (model.BuyCoditionQty != null)
            {
                strSql1.Append("BuyCoditionQty,");
                strSql2.Append("'" + SqlEscape(model.BuyCoditionQty) + "',");

            }
            if (model.GiftUsercode != null)
            {
                strSql1.Append("GiftUsercode,");
                strSql2.Append("'" + SqlEscape(model.GiftUsercode) + "',");

            }
            if (model.Giftid != null)
            {
                // The property Giftid is written to the column GiftId.
                strSql1.Append("GiftId,");
                strSql2.Append("'" + SqlEscape(model.Giftid) + "',");

            }
            if (model.GiftFullname != null)
            {
                strSql1.Append("GiftFullname,");
                strSql2.Append("'" + SqlEscape(model.GiftFullname) + "',");

            }
            if (model.GiftQty != null)
            {
                strSql1.Append("GiftQty,");
                strSql2.Append("'" + SqlEscape(model.GiftQty) + "',");
            }
            if (model.Commet != null)
            {
                strSql1.Append("Commet,");
                strSql2.Append("'" + SqlEscape(model.Commet) + "',");

            }
            if (model.obligate2 != null)
            {
                strSql1.Append("obligate2,");
                strSql2.Append("'" + SqlEscape(model.obligate2) + "',");

            }
            if (model.obligate3 != null)
            {
                strSql1.Append("obligate3,");
                strSql2.Append("'" + SqlEscape(model.obligate3) + "',");

            }
            if (model.obligate4 != null)
            {
                strSql1.Append("obligate4,");
                strSql2.Append("'" + SqlEscape(model.obligate4) + "',");

            }
            if (model.obligate5 != null)
            {
                strSql1.Append("obligate5,");
                strSql2.Append("'" + SqlEscape(model.obligate5) + "',");

            }
            if (model.obligate6 != null)
            {
                strSql1.Append("obligate6,");
                strSql2.Append("'" + SqlEscape(model.obligate6) + "',");

            }
            strSql.Append("insert into Belrator_PromoRule_list(");
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            strSql.Append(";");
            // As in Add_Belrator_PromoRule, a null result from GetSingle gives 0, and anything
            // else goes through Convert.ToInt32.
            object obj = Maticsoft.DBUtility.DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string Nub)
        {

            // Removes only a Belrator_PromoRule row with this BillNumberID and PromoType '0'. Its
            // lines and child rows are left in place, and a row of another PromoType with the same
            // id is not touched. Returns true when ExecuteSql reports at least one affected row,
            // and false otherwise, including when no timed rule has that id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_PromoRule ");
            strSql.Append(" where BillNumberID='" + SqlEscape(Nub) + "' and PromoType='0'");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除指定商品
        /// </summary>
        public bool pDelete(string Nub)
        {
            // Removes every Belrator_PromoPtype row of the rule, whatever its product, unit or
            // price. A false result only means ExecuteSql reported no rows, which is also the
            // outcome when the rule had no products.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_PromoPtype ");
            strSql.Append(" where BillNumberID='" + SqlEscape(Nub) + "'");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除指定经手人
        /// </summary>
        public bool eDelete(string Nub)
        {
            // Removes every Belrator_PromoEtype row of the rule. The type column is not checked,
            // so rows stored with type 1 go as well. False means no rows were reported.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_PromoEtype ");
            strSql.Append(" where BillNumberID='" + SqlEscape(Nub) + "'");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除指定客户
        /// </summary>
        public bool CDelete(string Nub)
        {
            // Removes every Belrator_PromoBtype row of the rule, regardless of type. As with the
            // other child deletes, an empty set gives false.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_PromoBtype ");
            strSql.Append(" where BillNumberID='" + SqlEscape(Nub) + "'");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除指定仓库
        /// </summary>
        public bool sDelete(string Nub)
        {
            // Removes every Belrator_PromoStock row of the rule, regardless of type. False means
            // ExecuteSql reported no rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrator_PromoStock ");
            strSql.Append(" where BillNumberID='" + SqlEscape(Nub) + "'");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 商品
        /// </summary>        
        public int Add_Pconfig(string id, string ptypeid, string unitid, string unitname, string price, string comment, string QTY, string UnitRate)
        {

            // Inserts one product row for rule id. Product, unit id and name, price, comment,
            // quantity and unit rate all go in as quoted text, and xiwamaxtime gets the current
            // local time. No duplicate check is made, so two calls for the same product store two
            // rows, and GetAllPromotionPtypeData then lists it twice.
            string strSql = " insert into Belrator_PromoPtype(BillNumberID,PtypeID,unitid,unitname,price,comment,QTY ,xiwamaxtime,UnitRate) values('" + SqlEscape(id) + "','" + SqlEscape(ptypeid) + "','" + SqlEscape(unitid) + "','" + SqlEscape(unitname) + "','" + SqlEscape(price) + "','" + SqlEscape(comment) + "','" + SqlEscape(QTY) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(UnitRate) + "'); ";
            // The return value follows the same rule as the other inserts: null gives 0, and
            // anything else goes through Convert.ToInt32.
            object obj = Maticsoft.DBUtility.DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 客户
        /// </summary>
        /// <param name="id"></param>
        /// <param name="Btypeid"></param>
        /// <returns></returns>
        public int Add_Bconfig(string id, string Btypeid,string type)
        {
            // type goes into the type column. GetAllPromotionbtypeData leaves out rows whose type
            // is 1, so a customer stored with type '1' is missing from the rule's customer list,
            // while GetPrmnotionData's cusid filter, which ignores type, still matches it.
            string strSql = " insert into Belrator_PromoBtype(BillNumberID,BtypeID,xiwamaxtime,type ) values('" + SqlEscape(id) + "','" + SqlEscape(Btypeid) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','"+SqlEscape(type)+"'); ";
            object obj = Maticsoft.DBUtility.DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 根据类型得到客户
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="custypeid"></param>
        /// <returns></returns>
        public DataTable GetCustomerByid(string editionname, string custypeid)
        {
            // Lists btype rows with sonnum 0 whose id matches a list of prefixes. custypeid holds
            // comma-separated items of the form id:flag. Flag '0' matches ids starting with id;
            // any other flag matches ids starting with id followed by '0'. For example,
            // '0001:0,0002:1' yields c.btypeid like '0001%' or c.btypeid like '00020%'.
            string strsql = string.Empty;
            string strWhere = string.Empty;
            // custypeid must not be null, because its Length is read before the emptiness test.
            // When it has text, Split replaces this array. When it is empty, the array has length
            // 0 and the loop below never runs.
            string[] res = new string[custypeid.Length];
            if (!string.IsNullOrEmpty(custypeid))
            {
                res = custypeid.Split(',');
            }
            else
            {
                // The trailing 'or' lets the empty case share the trimming step after the loop.
                // Remove(Length-2, 2) turns ' 1=1 or' into ' 1=1 ', so an empty list returns every
                // btype row with sonnum 0.
                strWhere = " 1=1 or";

            }

            switch (editionname)
            {
                // HHIIOrTop101 and the other HH names jump to HHIIOrTop102, which forwards to the
                // HHPuJI916 body.
                case "HHIIOrTop101":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop102":
                    goto case "HHPuJI916";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop105":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop102";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop102";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop102";
                case "HHPuJI120":
                    goto case "HHIIOrTop102";
                case "HHPuJI916":
                    for (int i = 0; i < res.Length; i++)
                    {
                        // Each item needs a colon. An item without one, including the empty item
                        // left by a trailing comma, has no abc[1], and reading it throws
                        // IndexOutOfRangeException. Only the first two parts of an item are used.
                        string[] abc = res[i].Split(':');
                        if (abc[1] == "0")
                        {
                            // The prefix is escaped for quotes only, so a % or _ in the id still
                            // widens the LIKE match.
                            strWhere = strWhere + " c.btypeid like '" + SqlEscape(abc[0]) + "%' or";
                        }
                        else
                        {
                            strWhere = strWhere + " c.btypeid like '" + SqlEscape(abc[0]) + "0%' or";
                        }
                    }
                    // Every loop step ends with ' or', so dropping the last two characters leaves
                    // the chain of LIKE tests without a dangling operator.
                    strWhere = strWhere.Remove(strWhere.Length - 2, 2);
                    // The left joins to AreaType, Belrator_CustomerUnionType,
                    // Belrator_CustomerSetType and Belrator_Latitude add no output columns. A
                    // customer linked to several rows in Belrator_CustomerUnionType comes back
                    // once per link.
                    strsql = " select c.btypeid  btypeid,c.bfullname bfullname,c.busercode usercode,c.area address from btype c left join AreaType on AreaType.rtypeid=c.AreaTypeID left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.btypeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on la.Btypeid=c.btypeid    where  c.bsonnum='0' and" + strWhere;
                    break;

                // The ERP names go to ERPV3IITop95, which forwards to the ERPA8Top981 body.
                // QPTopV40 and ERPV3IITop82 have no label in this method and fall to the default.
                case "ERPV3IITop90":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop91":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop92":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop94":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop95":
                    goto case "ERPA8Top981";
                case "ERPV3IITop97":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop98":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop981":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop96":
                    goto case "ERPV3IITop95";
                case "ERPA8Top95":
                    goto case "ERPV3IITop95";
                case "ERPA8Top96":
                    goto case "ERPV3IITop95";
                case "ERPA8Top94":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop815":
                    goto case "ERPV3IITop95";
                case "ERPA8Top82":
                    goto case "ERPV3IITop95";
                case "ERPA8Top90":
                    goto case "ERPV3IITop95";
                case "ERPA8Top91":
                    goto case "ERPV3IITop95";
                case "ERPA8Top92":
                    goto case "ERPV3IITop95";
                case "ERPA8Top97":
                    goto case "ERPV3IITop95";
                case "ERPA8Top98":
                    goto case "ERPV3IITop95";
                case "ERPA8Top981":
                    for (int i = 0; i < res.Length; i++)
                    {
                        string[] abc = res[i].Split(':');
                        if (abc[1] == "0")
                        {
                            strWhere = strWhere + " c.typeid like '" + SqlEscape(abc[0]) + "%' or";
                        }
                        else
                        {
                            strWhere = strWhere + " c.typeid like '" + SqlEscape(abc[0]) + "0%' or";
                        }
                    }
                    strWhere = strWhere.Remove(strWhere.Length - 2, 2);
                    // In this schema customers use typeid, fullname and usercode without a prefix.
                    // AreaType is joined on typeId, and the address column comes from
                    // telandaddress.
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,c.usercode usercode,c.telandaddress address  from btype c left join AreaType on  c.AreaTypeID=AreaType.typeId left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on la.Btypeid=c.typeid   where c.sonnum=0 and" + strWhere;
                    break;

                // The Food and QFBJII names go to FoodTopV85, which forwards to the QFBJII80 body.
                // QFBJII72 has no label here.
                case "FoodTopV81":
                    goto case "FoodTopV85";
                case "FoodTopV82":
                    goto case "FoodTopV85";
                case "FoodTopV85":
                    goto case "QFBJII80";
                case "FoodTopV94":
                    goto case "FoodTopV85";
                case "SYLSV90":
                    goto case "FoodTopV85";
                case "FoodTop64":
                    goto case "FoodTopV85";
                case "QFBJII74":
                    goto case "FoodTopV85";
                case "QFBJII90":
                    goto case "FoodTopV85";
                case "QFBJII80":
                    for (int i = 0; i < res.Length; i++)
                    {
                        string[] abc = res[i].Split(':');
                        if (abc[1] == "0")
                        {
                            strWhere = strWhere + " c.typeid like '" + SqlEscape(abc[0]) + "%' or";
                        }
                        else
                        {
                            strWhere = strWhere + " c.typeid like '" + SqlEscape(abc[0]) + "0%' or";
                        }
                    }
                    strWhere = strWhere.Remove(strWhere.Length - 2, 2);
                    // This schema joins an area table by rec and reads the address from c.address
                    // instead of telandaddress.
                    strsql = " select  c.typeid  btypeid,c.fullname bfullname,c.usercode,c.address address  from btype c left join  area on area.rec=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on la.Btypeid=c.typeid    where  c.sonnum=0 and " + strWhere;
                    break;

                // CMB, GMB, CMNET and FZ names go to FZNetII64, which forwards to FZBANV30. This
                // method also routes FZNetII90, FZNetII93, FZSIIV30, FZSIIV80 and FZBANV30, names
                // the product lookups above do not list.
                case "CMBV111":
                    goto case "FZNetII64";
                case "CMBV111PLUSPLUS":
                    goto case "FZNetII64";
                case "CMBV111PLUS":
                    goto case "FZNetII64";
                case "CMBV13":
                    goto case "FZNetII64";
                case "CMBNETV135":
                    goto case "FZNetII64";
                case "GMBV13":
                    goto case "FZNetII64";
                case "GMBV148":
                    goto case "FZNetII64";
                case "CMBV145":
                    goto case "FZNetII64";
                case "CMBV148":
                    goto case "FZNetII64";
                case "CMBV151":
                    goto case "FZNetII64";
                case "CMBV155":
                    goto case "FZNetII64";
                case "CMBV158":
                    goto case "FZNetII64";
                case "CMBV160":
                    goto case "FZNetII64";
                case "CMBV165":
                    goto case "FZNetII64";
                case "CMBV170":
                    goto case "FZNetII64";
                case "GMBV165":
                    goto case "FZNetII64";
                case "CMBV145J":
                    goto case "FZNetII64";
                case "CMNET148":
                    goto case "FZNetII64";
                case "FZNetII64":
                    goto case "FZBANV30";
                case "FZNetII66":
                    goto case "FZNetII64";
                case "FZNetII81":
                    goto case "FZNetII64";
                case "FZNetII90":
                    goto case "FZNetII64";
                case "FZNetII93":
                    goto case "FZNetII64";
                case "FZSIIV54":
                    goto case "FZNetII64";
                case "FZPJ55":
                    goto case "FZNetII64";
                case "FZSIIV30":
                    goto case "FZNetII64";
                case "FZSIIV80":
                    goto case "FZNetII64";
                case "FZBANV30":
                    for (int i = 0; i < res.Length; i++)
                    {
                        string[] abc = res[i].Split(':');
                        if (abc[1] == "0")
                        {
                            strWhere = strWhere + " c.typeid like '" + SqlEscape(abc[0]) + "%' or";
                        }
                        else
                        {
                            strWhere = strWhere + " c.typeid like '" + SqlEscape(abc[0]) + "0%' or";
                        }
                    }
                    strWhere = strWhere.Remove(strWhere.Length - 2, 2);
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,c.usercode,c.telandaddress address  from btype c left join  AreaType on AreaType.typeid=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID  left join Belrator_Latitude la on la.Btypeid=c.typeid   where  c.sonnum=0 and " + strWhere;
                    break;
                // An unlisted edition leaves strsql empty before it reaches the query.
                default:
                    break;
            }
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }


        /// <summary>
        /// 得到不包含的客户
        /// </summary>
        /// <param name="custypeid"></param>
        /// <returns></returns>
        public DataTable GetCustomerByidOther(string editionname, string custypeid)
        {
            // Lists btype rows with sonnum 0 whose id is not in custypeid. Here custypeid is a
            // plain comma-separated id list passed whole to SqlInList. The id:flag form of
            // GetCustomerByid is not parsed, so an item '0001:0' is compared as that literal text.
            // custypeid must not be null, because its Length is read.
            string strsql = string.Empty;
            string strWhere = string.Empty;
            string[] res = new string[custypeid.Length];
            if (!string.IsNullOrEmpty(custypeid))
            {
            }
            else
            {
                // Every branch below overwrites strWhere. For an empty custypeid, SqlInList then
                // gives not in (''), which keeps every row except one whose id is the empty
                // string.
                strWhere = " 1=1 ";

            }

            switch (editionname)
            {
                case "HHIIOrTop101":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop102":
                    goto case "HHPuJI916";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop105":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop102";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop102";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop102";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop102";
                case "HHPuJI120":
                    goto case "HHIIOrTop102";
                case "HHPuJI916":
                    // The HH schema compares the list with c.btypeid and tests c.bsonnum, using
                    // the same joins as GetCustomerByid.
                    strWhere = "c.btypeid not in (" + SqlInList(custypeid) + ") ";
                    strsql = " select c.btypeid  btypeid,c.bfullname bfullname,c.busercode usercode,c.area address from btype c left join AreaType on AreaType.rtypeid=c.AreaTypeID left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.btypeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on la.Btypeid=c.btypeid    where  c.bsonnum='0' and " + strWhere;
                    break;

                // In this method ERPV3IITop95 forwards to the QPTopV40 body, while in
                // GetCustomerByid it forwards to ERPA8Top981. Here QPTopV40 is a routed name;
                // there it has no label.
                case "ERPV3IITop90":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop91":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop92":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop94":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop95":
                    goto case "QPTopV40";
                case "ERPV3IITop97":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop98":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop981":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop96":
                    goto case "ERPV3IITop95";
                case "ERPA8Top95":
                    goto case "ERPV3IITop95";
                case "ERPA8Top96":
                    goto case "ERPV3IITop95";
                case "ERPA8Top94":
                    goto case "ERPV3IITop95";
                case "ERPV3IITop815":
                    goto case "ERPV3IITop95";
                case "ERPA8Top82":
                    goto case "ERPV3IITop95";
                case "ERPA8Top90":
                    goto case "ERPV3IITop95";
                case "ERPA8Top91":
                    goto case "ERPV3IITop95";
                case "ERPA8Top92":
                    goto case "ERPV3IITop95";
                case "ERPA8Top97":
                    goto case "ERPV3IITop95";
                case "ERPA8Top98":
                    goto case "ERPV3IITop95";
                case "ERPA8Top981":
                    goto case "ERPV3IITop95";
                case "QPTopV40":
                    strWhere = "c.typeid not in (" + SqlInList(custypeid) + ") ";
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,c.usercode usercode,c.telandaddress address  from btype c left join AreaType on  c.AreaTypeID=AreaType.typeId left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on la.Btypeid=c.typeid   where c.sonnum=0 and " + strWhere;
                    break;

                // The Food and QFBJII names reach the QFBJII80 body through FoodTopV85, as in
                // GetCustomerByid.
                case "FoodTopV81":
                    goto case "FoodTopV85";
                case "FoodTopV82":
                    goto case "FoodTopV85";
                case "FoodTopV85":
                    goto case "QFBJII80";
                case "FoodTopV94":
                    goto case "FoodTopV85";
                case "SYLSV90":
                    goto case "FoodTopV85";
                case "FoodTop64":
                    goto case "FoodTopV85";
                case "QFBJII74":
                    goto case "FoodTopV85";
                case "QFBJII90":
                    goto case "FoodTopV85";
                case "QFBJII80":
                    strWhere = "c.typeid not in (" + SqlInList(custypeid) + ") ";
                    strsql = " select  c.typeid  btypeid,c.fullname bfullname,c.usercode,c.address address  from btype c left join  area on area.rec=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID left join Belrator_Latitude la on la.Btypeid=c.typeid    where  c.sonnum=0 and " + strWhere;
                    break;

                // CMB, GMB, CMNET and FZ names reach the FZBANV30 body through FZNetII64.
                case "CMBV111":
                    goto case "FZNetII64";
                case "CMBV111PLUSPLUS":
                    goto case "FZNetII64";
                case "CMBV111PLUS":
                    goto case "FZNetII64";
                case "CMBV13":
                    goto case "FZNetII64";
                case "CMBNETV135":
                    goto case "FZNetII64";
                case "GMBV13":
                    goto case "FZNetII64";
                case "GMBV148":
                    goto case "FZNetII64";
                case "CMBV145":
                    goto case "FZNetII64";
                case "CMBV148":
                    goto case "FZNetII64";
                case "CMBV151":
                    goto case "FZNetII64";
                case "CMBV155":
                    goto case "FZNetII64";
                case "CMBV158":
                    goto case "FZNetII64";
                case "CMBV160":
                    goto case "FZNetII64";
                case "CMBV165":
                    goto case "FZNetII64";
                case "CMBV170":
                    goto case "FZNetII64";
                case "GMBV165":
                    goto case "FZNetII64";
                case "CMBV145J":
                    goto case "FZNetII64";
                case "CMNET148":
                    goto case "FZNetII64";
                case "FZNetII64":
                    goto case "FZBANV30";
                case "FZNetII66":
                    goto case "FZNetII64";
                case "FZNetII81":
                    goto case "FZNetII64";
                case "FZNetII90":
                    goto case "FZNetII64";
                case "FZNetII93":
                    goto case "FZNetII64";
                case "FZSIIV54":
                    goto case "FZNetII64";
                case "FZPJ55":
                    goto case "FZNetII64";
                case "FZSIIV30":
                    goto case "FZNetII64";
                case "FZSIIV80":
                    goto case "FZNetII64";
                case "FZBANV30":
                    strWhere = "c.typeid not in (" + SqlInList(custypeid) + ") ";
                    strsql = " select c.typeid  btypeid,c.fullname bfullname,c.usercode,c.telandaddress address  from btype c left join  AreaType on AreaType.typeid=c.Area left join  Belrator_CustomerUnionType ct on ct.BTypeid=c.typeid left join   Belrator_CustomerSetType typee on typee.TypeId_=ct.TypeID  left join Belrator_Latitude la on la.Btypeid=c.typeid   where  c.sonnum=0 and " + strWhere;
                    break;

                default:
                    break;
            }
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 根据id选人员
        /// </summary>
        /// <param name="parid"></param>
        /// <returns></returns>
        public DataTable GetAllEmployeeByid(string editionname, string parid)
        {
            // Lists employees with sonnum 0 whose user code matches a list of id:flag items. Flag
            // '0' matches codes starting with id; any other flag matches codes starting with id
            // followed by '0'. In the ERP and HH branches, id 'admin' with a non-zero flag is
            // matched exactly instead. For example, 'admin:1,05:0' gives usercode = 'admin' or
            // usercode like '05%'.
            string strsql = string.Empty;
            string strWhere = string.Empty;
            // parid must not be null, because its Length is read first. When it is empty, the loop
            // never runs and the trimmed ' 1=1 ' returns every employee with sonnum 0.
            string[] res = new string[parid.Length];
            if (!string.IsNullOrEmpty(parid))
            {
                res = parid.Split(',');
            }
            else
            {
                strWhere = " 1=1 or";

            }


            switch (editionname)
            {


                // The ERP names reach the ERPA8Top92 body through ERPA8Top94 and ERPA8Top97.
                case "ERPV3IITop82":
                    goto case "ERPA8Top94";
                case "ERPV3IITop90":
                    goto case "ERPA8Top94";
                case "ERPV3IITop91":
                    goto case "ERPA8Top94";
                case "ERPV3IITop92":
                    goto case "ERPA8Top94";
                case "ERPV3IITop94":
                    goto case "ERPA8Top94";
                case "ERPV3IITop95":
                    goto case "ERPA8Top94";
                case "ERPV3IITop97":
                    goto case "ERPA8Top94";
                case "ERPV3IITop98":
                    goto case "ERPA8Top94";
                case "ERPV3IITop981":
                    goto case "ERPA8Top94";
                case "ERPV3IITop96":
                    goto case "ERPA8Top94";
                case "QPTopV40":
                    goto case "ERPA8Top94";
                case "ERPA8Top94":
                    goto case "ERPA8Top97";
                case "ERPA8Top95":
                    goto case "ERPA8Top97";
                case "ERPA8Top96":
                    goto case "ERPA8Top97";
                case "ERPA8Top97":
                    goto case "ERPA8Top92";
                case "ERPA8Top98":
                    goto case "ERPA8Top97";
                case "ERPA8Top981":
                    goto case "ERPA8Top97";
                case "ERPV3IITop815":
                    goto case "ERPA8Top97";
                case "ERPA8Top82":
                    goto case "ERPA8Top97";
                case "ERPA8Top90":
                    goto case "ERPA8Top97";
                case "ERPA8Top91":
                    goto case "ERPA8Top97";
                case "ERPA8Top92":
                    for (int i = 0; i < res.Length; i++)
                    {
                        string[] abc = res[i].Split(':');
                        if (abc[1] == "0")
                        {
                            strWhere = strWhere + " usercode like '" + SqlEscape(abc[0]) + "%' or";
                        }
                        else if (abc[0] == "admin")
                        {
                            strWhere = strWhere + " usercode = '" + SqlEscape(abc[0]) + "' or";
                        }
                        else
                        {
                            strWhere = strWhere + " usercode like '" + SqlEscape(abc[0]) + "0%' or";
                        }
                    }
                    strWhere = strWhere.Remove(strWhere.Length - 2, 2);
                    strsql = " select usercode usercode,typeid etypeid,fullname fullname,sonnum sonnum ,Parid,comment comment from employee where 1=1 and sonnum=0 and " + strWhere;
                    break;


                // The HH names go to HHIIOrTop105, which forwards to the HHPuJI120 body on
                // eusercode and esonnum.
                case "HHIIOrTop101":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop105":
                    goto case "HHPuJI120";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop105";
                case "HHPuJI916":
                    goto case "HHIIOrTop105";
                case "HHPuJI120":
                    for (int i = 0; i < res.Length; i++)
                    {
                        string[] abc = res[i].Split(':');
                        if (abc[1] == "0")
                        {
                            strWhere = strWhere + " eusercode like '" + SqlEscape(abc[0]) + "%' or";
                        }
                        else if (abc[0] == "admin")
                        {
                            strWhere = strWhere + " eusercode = '" + SqlEscape(abc[0]) + "' or";
                        }
                        else
                        {
                            strWhere = strWhere + " eusercode like '" + SqlEscape(abc[0]) + "0%' or";
                        }
                    }
                    // As in GetCustomerByid, removing the final two characters drops the last '
                    // or'. Every item still needs a colon, or abc[1] throws.
                    strWhere = strWhere.Remove(strWhere.Length - 2, 2);
                    strsql = " select eusercode usercode,etypeid ,efullname fullname,esonnum sonnum ,Parid,ecomment comment from employee where esonnum=0 and " + strWhere;
                    break;
                case "CMBV111":
                    goto case "FZSIIV54";
                case "CMBV111PLUSPLUS":
                    goto case "FZSIIV54";
                case "CMBV111PLUS":
                    goto case "FZSIIV54";
                case "CMBV13":
                    goto case "FZSIIV54";
                case "CMBNETV135":
                    goto case "FZSIIV54";
                case "GMBV13":
                    goto case "FZSIIV54";
                case "GMBV148":
                    goto case "FZSIIV54";
                case "CMBV145":
                    goto case "FZSIIV54";
                case "CMBV148":
                    goto case "FZSIIV54";
                case "CMBV151":
                    goto case "FZSIIV54";
                case "CMBV155":
                    goto case "FZSIIV54";
                case "CMBV158":
                    goto case "FZSIIV54";
                case "CMBV160":
                    goto case "FZSIIV54";
                case "CMBV165":
                    goto case "FZSIIV54";
                case "CMBV170":
                    goto case "FZSIIV54";
                case "GMBV165":
                    goto case "FZSIIV54";
                case "CMBV145J":
                    goto case "FZSIIV54";
                case "CMNET148":
                    goto case "FZSIIV54";

                case "FoodTopV81":
                    goto case "FZSIIV54";
                case "FoodTopV82":
                    goto case "FZSIIV54";
                case "FoodTopV85":
                    goto case "FZSIIV54";
                case "FoodTopV94":
                    goto case "FZSIIV54";
                case "SYLSV90":
                    goto case "FZSIIV54";
                case "FoodTop64":
                    goto case "FZSIIV54";
                case "QFBJII74":
                    goto case "FZSIIV54";
                case "QFBJII90":
                    goto case "FZSIIV54";
                case "QFBJII80":
                    goto case "FZSIIV54";
                case "QFBJII72":
                    goto case "FZSIIV54";
                // CMB, Food and FZ names reach the FZNetII93 body through FZSIIV54.
                case "FZSIIV54":
                    goto case "FZNetII93";
                case "FZPJ55":
                    goto case "FZSIIV54";
                case "FZNetII66":
                    goto case "FZSIIV54";
                case "FZNetII64":
                    goto case "FZSIIV54";
                case "FZNetII81":
                    goto case "FZSIIV54";
                case "FZNetII90":
                    goto case "FZSIIV54";
                case "FZNetII93":
                    for (int i = 0; i < res.Length; i++)
                    {
                        string[] abc = res[i].Split(':');
                        // This branch has no 'admin' case, so 'admin:1' becomes usercode like
                        // 'admin0%'.
                        if (abc[1] == "0")
                        {
                            strWhere = strWhere + " usercode like '" + SqlEscape(abc[0]) + "%' or";
                        }
                        else
                        {
                            strWhere = strWhere + " usercode like '" + SqlEscape(abc[0]) + "0%' or";
                        }
                    }
                    strWhere = strWhere.Remove(strWhere.Length - 2, 2);
                    strsql = " select typeid etypeid,fullname fullname,sonnum sonnum ,Parid,comment comment,usercode usercode from employee where sonnum=0 and " + strWhere;
                    break;
                default:
                    break;
            }
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 得到不包含的经手人
        /// </summary>
        /// <param name="parid"></param>
        /// <param name="editionname"></param>
        /// <returns></returns>
        public DataTable GetAllEmployeeByidOther(string editionname, string parid)
        {
            // Lists employees with sonnum 0 whose id is not in the comma-separated parid list,
            // quoted through SqlInList. Unlike GetAllEmployeeByid, ids are compared rather than
            // user codes, and the id:flag form is not parsed. The ' 1=1 or' set for an empty parid
            // is overwritten in every branch, so an empty list becomes not in ('').
            string strsql = string.Empty;
            string strWhere = string.Empty;
            if (!string.IsNullOrEmpty(parid))
            {
            }
            else
            {
                strWhere = " 1=1 or";

            }


            switch (editionname)
            {

                // The ERP names reach the QPTopV40 body through ERPA8Top94 and ERPA8Top97, as in
                // GetAllEmployee.
                case "ERPV3IITop82":
                    goto case "ERPA8Top94";
                case "ERPV3IITop90":
                    goto case "ERPA8Top94";
                case "ERPV3IITop91":
                    goto case "ERPA8Top94";
                case "ERPV3IITop92":
                    goto case "ERPA8Top94";
                case "ERPV3IITop94":
                    goto case "ERPA8Top94";
                case "ERPV3IITop95":
                    goto case "ERPA8Top94";
                case "ERPV3IITop97":
                    goto case "ERPA8Top94";
                case "ERPV3IITop98":
                    goto case "ERPA8Top94";
                case "ERPV3IITop981":
                    goto case "ERPA8Top94";
                case "ERPV3IITop96":
                    goto case "ERPA8Top94";
                case "ERPA8Top94":
                    goto case "ERPA8Top97";
                case "ERPA8Top95":
                    goto case "ERPA8Top97";
                case "ERPA8Top96":
                    goto case "ERPA8Top97";
                case "ERPA8Top97":
                    goto case "QPTopV40";
                case "ERPA8Top98":
                    goto case "ERPA8Top97";
                case "ERPA8Top981":
                    goto case "ERPA8Top97";
                case "ERPV3IITop815":
                    goto case "ERPA8Top97";
                case "ERPA8Top82":
                    goto case "ERPA8Top97";
                case "ERPA8Top90":
                    goto case "ERPA8Top97";
                case "ERPA8Top91":
                    goto case "ERPA8Top97";
                case "ERPA8Top92":
                    goto case "ERPA8Top97";
                case "QPTopV40":
                    strWhere = " typeid not in (" + SqlInList(parid) + ") ";
                    strsql = " select usercode usercode,typeid etypeid,fullname fullname,sonnum sonnum ,Parid,comment comment from employee where 1=1 and sonnum=0 and " + strWhere;
                    break;


                case "HHIIOrTop101":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop105":
                    goto case "HHPuJI120";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop105";
                case "HHPuJI916":
                    goto case "HHIIOrTop105";
                case "HHPuJI120":
                    // HH employees are compared on etypeid and filtered on esonnum.
                    strWhere = " etypeid not in (" + SqlInList(parid) + ") ";
                    strsql = " select eusercode usercode,etypeid ,efullname fullname,esonnum sonnum ,Parid,ecomment comment from employee where esonnum=0 and " + strWhere;
                    break;






                case "CMBV111":
                    goto case "FZSIIV54";
                case "CMBV111PLUSPLUS":
                    goto case "FZSIIV54";
                case "CMBV111PLUS":
                    goto case "FZSIIV54";
                case "CMBV13":
                    goto case "FZSIIV54";
                case "CMBNETV135":
                    goto case "FZSIIV54";
                case "GMBV13":
                    goto case "FZSIIV54";
                case "GMBV148":
                    goto case "FZSIIV54";
                case "CMBV145":
                    goto case "FZSIIV54";
                case "CMBV148":
                    goto case "FZSIIV54";
                case "CMBV151":
                    goto case "FZSIIV54";
                case "CMBV155":
                    goto case "FZSIIV54";
                case "CMBV158":
                    goto case "FZSIIV54";
                case "CMBV160":
                    goto case "FZSIIV54";
                case "CMBV165":
                    goto case "FZSIIV54";
                case "CMBV170":
                    goto case "FZSIIV54";
                case "GMBV165":
                    goto case "FZSIIV54";
                case "CMBV145J":
                    goto case "FZSIIV54";
                case "CMNET148":
                    goto case "FZSIIV54";

                case "FoodTopV81":
                    goto case "FZSIIV54";
                case "FoodTopV82":
                    goto case "FZSIIV54";
                case "FoodTopV85":
                    goto case "FZSIIV54";
                case "FoodTopV94":
                    goto case "FZSIIV54";
                case "SYLSV90":
                    goto case "FZSIIV54";
                case "FoodTop64":
                    goto case "FZSIIV54";
                case "QFBJII74":
                    goto case "FZSIIV54";
                case "QFBJII90":
                    goto case "FZSIIV54";
                case "QFBJII80":
                    goto case "FZSIIV54";
                case "QFBJII72":
                    goto case "FZSIIV54";
                case "FZSIIV54":
                    goto case "FZNetII93";
                case "FZPJ55":
                    goto case "FZSIIV54";
                case "FZNetII66":
                    goto case "FZSIIV54";
                case "FZNetII64":
                    goto case "FZSIIV54";
                case "FZNetII81":
                    goto case "FZSIIV54";
                case "FZNetII90":
                    goto case "FZSIIV54";
                case "FZNetII93":
                    // The FZ body compares typeid, which it returns under the alias etypeid.
                    strWhere = " typeid not in (" + SqlInList(parid) + ") ";
                    strsql = " select typeid etypeid,fullname fullname,sonnum sonnum ,Parid,comment comment,usercode usercode from employee where sonnum=0 and " + strWhere;
                    break;
                default:
                    break;

            }
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 经手人
        /// </summary>
        /// <param name="id"></param>
        /// <param name="etypeid"></param>
        /// <returns></returns>
        public int Add_Econfig(string id, string etypeid, string type)
        {

            string strSql = " insert into Belrator_PromoEtype(BillNumberID,EtypeID ,xiwamaxtime,type) values('" + SqlEscape(id) + "','" + SqlEscape(etypeid) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(type) + "'); ";
            object obj = Maticsoft.DBUtility.DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 仓库
        /// </summary>
        /// <param name="id"></param>
        /// <param name="Stypeid"></param>
        /// <returns></returns>
        public int Add_Sconfig(string id, string Stypeid,string type)
        {
            string strSql = "  insert into Belrator_PromoStock(BillNumberID,KtypeID ,xiwamaxtime,type) values('" + SqlEscape(id) + "','" + SqlEscape(Stypeid) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(type) + "'); ";
            object obj = Maticsoft.DBUtility.DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }



        /// <summary>
        /// 查询指定条件的规则
        /// </summary>
        /// <returns></returns>
        public DataTable GetPrmnotionData(string comment, string cusid, string eid, string sid, string pid, string ludanstartdate, string ludanenddate, string starttime, string endtime)
        {
            // Lists live timed rules: PromoType "0", deleted and isstop not "1", and at least one
            // row in Belrator_PromoRule_list. Every non-empty argument adds a filter. Pass empty
            // strings for unused filters. comment is trimmed, but the others are compared with ""
            // as they are, so a value of spaces still filters.
            DataTable dt = new DataTable();
            string strWhere = "";
            string strcus = "";
            string strpdftypeid = "";
            string strsid = "";
            string strcomment = "";

            // With comment 'sale', the condition is data.commet like '%sale%'. Only single quotes
            // in comment are escaped, so % and _ typed by the user still act as wildcards.
            if (comment.Trim() != "")
            {
                strcomment = " and data.commet like '%" + SqlEscape(comment) + "%' ";
            }
            // ludanstartdate and ludanenddate bound CreateDate. starttime must be no later than
            // the rule's StartDate and endtime no earlier than its EndDate, so a rule is listed
            // only when its whole period lies between them.
            if (ludanstartdate != "")
            {
                strWhere = strWhere + " and data.CreateDate>='" + SqlEscape(ludanstartdate) + "' ";

            }
            if (ludanenddate != "")
            {
                strWhere = strWhere + " and data.CreateDate<='" + SqlEscape(ludanenddate) + "' ";

            }
            if (starttime != "")
            {
                strWhere = strWhere + " and data.StartDate>='" + SqlEscape(starttime) + "' ";

            }
            if (endtime != "")
            {
                strWhere = strWhere + " and data.EndDate<='" + SqlEscape(endtime) + "' ";

            }
            // The three child tables are always left-joined, whether or not a filter uses them.
            // Each join multiplies a rule's rows by its number of child rows, and the GROUP BY at
            // the end folds them back into one row per rule.
            strcus = " left join Belrator_PromoBtype pb on pb.BillNumberID=data.BillNumberID  ";
            if (cusid != "")
            {
                // Because pb.BtypeID is tested in WHERE, a rule with no matching customer row
                // drops out despite the LEFT JOIN. With cusid set, only rules that list that
                // customer remain, whatever the row's type.
                strWhere = strWhere + " and pb.BtypeID='" + SqlEscape(cusid) + "' ";
            }
            strpdftypeid = " left JOIN Belrator_Promoetype pe  on pe.BillNumberID=data.BillNumberID  ";
            if (eid != "")
            {
                strWhere = strWhere + " and pe.EtypeID='" + SqlEscape(eid) + "' ";
            }
            strsid = " left join Belrator_PromoStock ps on ps.BillNumberID=data.BillNumberID  ";
            if (sid != "")
            {
                strWhere = strWhere + " and ps.KtypeID='" + SqlEscape(sid) + "' ";
            }
            // The pp alias refers to the Belrator_PromoPtype join written into strSql below. The
            // product filter works like the customer, employee and Stock filters above.
            if (pid != "")
            {
                strWhere = strWhere + " and pp.PtypeID='" + SqlEscape(pid) + "' ";
            }
            // The inner subquery's join to Belrator_PromoRule_list is what requires at least one
            // line. The login name comes back as FullName and is null when no Belrator_User row
            // has that LoginID. Rows are sorted by billcode.
            string strSql = "select data.*,Belrator_User.LoginName FullName from  (select p.BillNumberID,p.BillCode,p.PromoName,p.PromoType,p.Loginid,p.CreateDate,p.StartDate,p.EndDate,p.PromoDays,p.PromoDayDetail,p.StartTime,p.EndTime,p.PromoPtypeQty,p.Commet from Belrator_PromoRule p,Belrator_PromoRule_list list  where p.BillNumberID=list.BillNumberID and p.deleted!='1' and p.isstop!='1' and PromoType='0')  data left join Belrator_PromoPtype  pp on pp.BillNumberID=data.BillNumberID   " + strcus + strpdftypeid + strsid + " left join belrator_user on Belrator_User.LoginID=data.Loginid  where 1=1  " + strWhere + strcomment + " GROUP by   data.BillNumberID,data.BillCode,data.PromoName,data.PromoType,data.Loginid,   data.CreateDate,data.StartDate,data.EndDate,data.PromoDays,Belrator_User.LoginName,  data.PromoDayDetail,data.StartTime,data.EndTime,data.PromoPtypeQty,data.Commet order by billcode ";

            dt = DbHelperSQL.Query(strSql).Tables[0];
            return dt;

        }

        /// <summary>
        /// 查询同单号的数据
        /// </summary>
        /// <param name="billcode"></param>
        /// <returns></returns>
        public bool ifexists(string billcode)
        {
            // Returns true when no rule with PromoType other than '0' and deleted exactly '0' uses
            // billcode, so true means the code is free for such a rule. Rows whose deleted is '1'
            // or NULL are not counted.
            bool back = false;
            string strSql1 = " select * from Belrator_PromoRule where BillCode='" + SqlEscape(billcode) + "' and PromoType!='0' and deleted='0' ";
            DataTable dt = DbHelperSQL.Query(strSql1).Tables[0];
            if (dt.Rows.Count > 0)
            {
                back = false;
            }
            else
            {
                back = true;
            }
            return back;
        }

        /// <summary>
        /// 查询同名称的数据
        /// </summary>
        /// <param name="billname"></param>
        /// <returns></returns>
        public bool ifexistsname(string billname)
        {
            // Same test as ifexists, on PromoName instead of BillCode. true means no such rule
            // already uses the name.
            bool back = false;
            string strSql1 = " select * from Belrator_PromoRule where PromoName='" + SqlEscape(billname) + "' and PromoType!='0' and deleted='0' ";
            DataTable dt = DbHelperSQL.Query(strSql1).Tables[0];
            if (dt.Rows.Count > 0)
            {
                back = false;
            }
            else
            {
                back = true;
            }
            return back;
        }
        /// <summary>
        /// 查询同单号的数据
        /// </summary>
        /// <param name="billcode"></param>
        /// <returns></returns>
        public bool iftimeexists(string billcode)
        {
            // Same test as ifexists, but for timed rules (PromoType '0'). After Del sets deleted
            // to '1', the code counts as free again here, although GetMaxBIllcode still sees it.
            bool back = false;
            string strSql1 = " select * from Belrator_PromoRule where BillCode='" + SqlEscape(billcode) + "' and PromoType='0' and deleted='0' ";
            DataTable dt = DbHelperSQL.Query(strSql1).Tables[0];
            if (dt.Rows.Count > 0)
            {
                back = false;
            }
            else
            {
                back = true;
            }
            return back;
        }




        /// <summary>
        /// 查询单条促销信息
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        public DataTable GetAllPromotionData(string billnumberid)
        {
            // Reads one timed rule's header by BillNumberID, including the PConfig, EConfig,
            // SConfig and BConfig columns that GetPrmnotionData leaves out. It does not join
            // Belrator_PromoRule_list, so a rule with no lines is still returned. A rule whose
            // deleted or isstop is '1' or NULL yields an empty table, because NULL != '1' is not
            // true in SQL.
            DataTable dt = new DataTable();
            string strSql = " select p.BillNumberID,p.BillCode,p.PromoName,p.PromoType,p.Loginid,p.PConfig,p.EConfig,p.SConfig,p.BConfig, p.CreateDate,p.StartDate,p.EndDate,p.PromoDays,p.PromoDayDetail,p.StartTime,p.EndTime,p.PromoPtypeQty,p.Commet from Belrator_PromoRule p  where  p.deleted!='1' and p.isstop!='1' and p.BillNumberID='" + SqlEscape(billnumberid) + "' and p.PromoType='0' ";
            dt = DbHelperSQL.Query(strSql).Tables[0];
            return dt;

        }

        /// <summary>
        /// 按编号查询指定的单品促销数据
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        public DataTable GetAllPromotionPtypeData(string editionname, string billnumberid)
        {
            // Lists one rule's products from Belrator_PromoPtype with name, code, unit id, price
            // and comment, plus the stored unit's name and rate. The unit is matched on both
            // product and unit id, so only the unit saved by Add_Pconfig shows; a unit id with no
            // match gives null UnitName and UnitRate. Rows are sorted by user code, and a product
            // stored twice appears twice.
            DataTable dt = new DataTable();
            string strWhere = "";

            switch (editionname)
            {
                // HH names go to HHIIOrTop105, which forwards to HHPuJI916. This method also
                // routes HHIIOrTopOnline105, which GetSaleData and the Stock and employee lookups
                // do not list.
                case "HHIIOrTop101":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop105":
                    goto case "HHPuJI916";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline105":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop105";
                case "HHPuJI120":
                    goto case "HHIIOrTop105";
                case "HHPuJI916":
                    // HH PType is keyed by ptypeid and uses pFullName and pUserCode, which are
                    // aliased to FullName and UserCode. The billnumberid test sits outside the
                    // derived table, so wp covers every stored product row until that filter
                    // narrows it.
                    strWhere = " select wp.*,unit.UnitID_, unit.UnitName,unit.UnitRate from  (select pp.billnumberid,pp.ptypeid,p.pFullName FullName ,p.pUserCode UserCode,pp.unitid,pp.price,pp.comment from belrator_promoptype pp, PType p  where  pp.ptypeid=p.ptypeid )wp left join (Select A.PTypeID_ as PTypeID_,a.UnitID_ UnitID_,a.UnitNum as UnitNum,a.unitname as UnitName, a.UnitRate as UnitRate,  '0' as RateType,a.IsDefault as IsDefault,a.Comment as Comment   From Belrator_PTypeUnits a      )unit on unit.PTypeID_ =wp.PtypeID and  wp.unitid=unit.UnitID_ where wp.billnumberid='"+ SqlEscape(billnumberid) + "'  order by wp.UserCode ";
                    break;

                // The ERP, ERPA8, Food and QFBJII names go to CMBV111, which forwards to CMNET148.
                // The FZ names have no label in this method and fall to the default.
                case "ERPV3IITop90":
                    goto case "CMBV111";
                case "ERPV3IITop91":
                    goto case "CMBV111";
                case "ERPV3IITop92":
                    goto case "CMBV111";
                case "ERPV3IITop94":
                    goto case "CMBV111";
                case "ERPV3IITop95":
                    goto case "CMBV111";
                case "ERPV3IITop97":
                    goto case "CMBV111";
                case "ERPV3IITop98":
                    goto case "CMBV111";
                case "ERPV3IITop981":
                    goto case "CMBV111";
                case "ERPV3IITop96":
                    goto case "CMBV111";
                case "ERPA8Top94":
                    goto case "CMBV111";
                case "ERPA8Top95":
                    goto case "CMBV111";
                case "ERPA8Top96":
                    goto case "CMBV111";
                case "ERPA8Top97":
                    goto case "CMBV111";
                case "ERPA8Top98":
                    goto case "CMBV111";
                case "ERPA8Top981":
                    goto case "CMBV111";
                case "ERPV3IITop82":
                    goto case "CMBV111";
                case "ERPV3IITop815":
                    goto case "CMBV111";
                case "ERPA8Top90":
                    goto case "CMBV111";
                case "ERPA8Top91":
                    goto case "CMBV111";
                case "ERPA8Top92":
                    goto case "CMBV111";
                case "ERPA8Top82":
                    goto case "CMBV111";
                case "FoodTopV81":
                    goto case "CMBV111";
                case "FoodTopV82":
                    goto case "CMBV111";
                case "FoodTopV85":
                    goto case "CMBV111";
                case "FoodTopV94":
                    goto case "CMBV111";
                case "SYLSV90":
                    goto case "CMBV111";
                case "QFBJII74":
                    goto case "CMBV111";
                case "QFBJII90":
                    goto case "CMBV111";
                case "QFBJII80":
                    goto case "CMBV111";
                case "FoodTop64":
                    goto case "CMBV111";
                case "CMBV111":
                    goto case "CMNET148";
                case "CMBV111PLUSPLUS":
                    goto case "CMBV111";
                case "CMBV111PLUS":
                    goto case "CMBV111";
                case "CMBV13":
                    goto case "CMBV111";
                case "CMBNETV135":
                    goto case "CMBV111";
                case "GMBV13":
                    goto case "CMBV111";
                case "GMBV148":
                    goto case "CMBV111";
                case "CMBV145":
                    goto case "CMBV111";
                case "CMBV148":
                    goto case "CMBV111";
                case "CMBV151":
                    goto case "CMBV111";
                case "CMBV155":
                    goto case "CMBV111";
                case "CMBV158":
                    goto case "CMBV111";
                case "CMBV160":
                    goto case "CMBV111";
                case "CMBV165":
                    goto case "CMBV111";
                case "CMBV170":
                    goto case "CMBV111";
                case "GMBV165":
                    goto case "CMBV111";
                case "CMBV145J":
                    goto case "CMBV111";
                case "CMNET148":
                    strWhere = " select wp.*,unit.UnitID_,unit.UnitName,unit.UnitRate from  (select pp.billnumberid,pp.ptypeid,p.FullName ,p.UserCode,pp.unitid,pp.price,pp.comment from belrator_promoptype pp, PType p  where  pp.ptypeid=p.typeid )wp left join (Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits )unit on unit.PTypeID_ =wp.PtypeID and wp.unitid=unit.UnitID_ where wp.billnumberid='"+ SqlEscape(billnumberid) + "'  order by wp.UserCode ";
                    break;



                case "QPTopV40":
                    // QPTopV40 has its own label here. Its SQL matches the CMNET148 body apart
                    // from spacing.
                    strWhere = " select wp.*,unit.UnitID_,unit.UnitName,unit.UnitRate from   (select pp.billnumberid,pp.ptypeid,p.FullName ,p.UserCode,pp.unitid,pp.price,pp.comment from belrator_promoptype pp, PType p  where   pp.ptypeid=p.typeid )wp left join (Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From Belrator_PTypeUnits )unit on   unit.PTypeID_ =wp.PtypeID and wp.unitid=unit.UnitID_ where wp.billnumberid='" +SqlEscape(billnumberid) +"'  order by wp.UserCode ";
                    break;


                default:
                    // An unlisted edition, such as any FZ name, leaves strWhere empty before the
                    // query.
                    break;
            }
            dt = DbHelperSQL.Query(strWhere).Tables[0];
            return dt;


        }

        /// <summary>
        /// 查询指定分店的促销数据
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        public DataTable GetAllPromotionStypeData(string editionname, string billnumberid)
        {
            // Lists the Stock rows attached to one rule in Belrator_PromoStock, skipping rows
            // whose type is 1 or NULL, with id, sonnum, name, code and parid from Stock. The inner
            // join drops any stored KtypeID that has no Stock row.
            DataTable dt = new DataTable();
            string strWhere = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop105":
                    goto case "HHPuJI916";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline105":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop105";
                case "HHPuJI120":
                    goto case "HHIIOrTop105";
                case "HHPuJI916":
                    // HH Stock is joined on ktypeid, and the stored KtypeID comes back under the
                    // alias typeid, like the other Stock lookups.
                    strWhere = " SELECT PS.BillNumberID,PS.KtypeID typeid,ksonnum sonnum,kfullname fullname ,kusercode usercode,parid  FROM Belrator_PromoStock PS,Stock WHERE PS.KtypeID=STOCK.ktypeid AND PS.BillNumberID='" + SqlEscape(billnumberid) + "' and PS.type !=1";
                    break;



                // All ERP, ERPA8, QPTopV40, Food and QFBJII names go to CMBV111, which forwards to
                // CMNET148. No FZ names are routed here.
                case "ERPV3IITop90":
                    goto case "CMBV111";
                case "ERPV3IITop91":
                    goto case "CMBV111";
                case "ERPV3IITop92":
                    goto case "CMBV111";
                case "ERPV3IITop94":
                    goto case "CMBV111";
                case "ERPV3IITop95":
                    goto case "CMBV111";
                case "ERPV3IITop97":
                    goto case "CMBV111";
                case "ERPV3IITop98":
                    goto case "CMBV111";
                case "ERPV3IITop981":
                    goto case "CMBV111";
                case "QPTopV40":
                    goto case "CMBV111";
                case "ERPV3IITop96":
                    goto case "CMBV111";
                case "ERPA8Top94":
                    goto case "CMBV111";
                case "ERPA8Top95":
                    goto case "CMBV111";
                case "ERPA8Top96":
                    goto case "CMBV111";
                case "ERPA8Top97":
                    goto case "CMBV111";
                case "ERPA8Top98":
                    goto case "CMBV111";
                case "ERPA8Top981":
                    goto case "CMBV111";
                case "ERPV3IITop82":
                    goto case "CMBV111";
                case "ERPA8Top90":
                    goto case "CMBV111";
                case "ERPA8Top91":
                    goto case "CMBV111";
                case "ERPA8Top92":
                    goto case "CMBV111";
                case "ERPA8Top82":
                    goto case "CMBV111";
                case "FoodTopV81":
                    goto case "CMBV111";
                case "FoodTopV82":
                    goto case "CMBV111";
                case "FoodTopV85":
                    goto case "CMBV111";
                case "FoodTopV94":
                    goto case "CMBV111";
                case "QFBJII74":
                    goto case "CMBV111";
                case "QFBJII90":
                    goto case "CMBV111";
                case "QFBJII80":
                    goto case "CMBV111";
                case "SYLSV90":
                    goto case "CMBV111";
                case "FoodTop64":
                    goto case "CMBV111";
                case "CMBV111":
                    goto case "CMNET148";
                case "CMBV111PLUSPLUS":
                    goto case "CMBV111";
                case "CMBV111PLUS":
                    goto case "CMBV111";
                case "CMBV13":
                    goto case "CMBV111";
                case "CMBNETV135":
                    goto case "CMBV111";
                case "GMBV13":
                    goto case "CMBV111";
                case "GMBV148":
                    goto case "CMBV111";
                case "CMBV145":
                    goto case "CMBV111";
                case "CMBV148":
                    goto case "CMBV111";
                case "CMBV155":
                    goto case "CMBV111";
                case "CMBV158":
                    goto case "CMBV111";
                case "CMBV160":
                    goto case "CMBV111";
                case "CMBV165":
                    goto case "CMBV111";
                case "CMBV170":
                    goto case "CMBV111";
                case "GMBV165":
                    goto case "CMBV111";
                case "CMBV151":
                    goto case "CMBV111";
                case "CMBV145J":
                    goto case "CMBV111";
                case "CMNET148":
                    // In this schema Stock is joined on typeid and returns sonnum, fullname,
                    // usercode and parid without prefixes.
                    strWhere = " SELECT PS.BillNumberID,PS.KtypeID typeid,sonnum,fullname,usercode,parid  FROM Belrator_PromoStock PS,Stock WHERE PS.KtypeID=STOCK.typeid AND PS.BillNumberID='" + SqlEscape(billnumberid) + "'  and PS.type !=1";
                    break;

                default:
                    break;
            }
            dt = DbHelperSQL.Query(strWhere).Tables[0];
            return dt;
        }


        /// <summary>
        /// 查询指定客户的促销数据
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        public DataTable GetAllPromotionbtypeData(string editionname, string billnumberid)
        {
            // Lists the customers attached to one rule, skipping rows whose type is 1 or NULL. The
            // GROUP BY folds repeated rows for the same customer into one, so a customer stored
            // twice by Add_Bconfig appears once here.
            DataTable dt = new DataTable();
            string strWhere = "";

            switch (editionname)
            {
                case "HHIIOrTop101":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop105":
                    goto case "HHPuJI916";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline105":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop105";
                case "HHPuJI120":
                    goto case "HHIIOrTop105";
                case "HHPuJI916":
                    // HH btype columns are btypeid, BUserCode and bfullname; the aliases return
                    // them as UserCode and fullname.
                    strWhere = " select pb.BillNumberID,pb.BtypeID,BUserCode UserCode,bfullname fullname from Belrator_PromoBtype pb,BTYPE where pb.BtypeID=BTYPE.btypeid and pb.BillNumberID='" + SqlEscape(billnumberid) + "' and type !=1 group by pb.BillNumberID,pb.BtypeID,BUserCode,bfullname ";
                    break;

                // As in GetAllPromotionStypeData, every non-HH name listed here ends at the
                // CMNET148 body through CMBV111.
                case "ERPV3IITop90":
                    goto case "CMBV111";
                case "ERPV3IITop91":
                    goto case "CMBV111";
                case "ERPV3IITop92":
                    goto case "CMBV111";
                case "ERPV3IITop94":
                    goto case "CMBV111";
                case "ERPV3IITop95":
                    goto case "CMBV111";
                case "ERPV3IITop97":
                    goto case "CMBV111";
                case "ERPV3IITop98":
                    goto case "CMBV111";
                case "ERPV3IITop981":
                    goto case "CMBV111";
                case "QPTopV40":
                    goto case "CMBV111";
                case "ERPV3IITop96":
                    goto case "CMBV111";
                case "ERPA8Top94":
                    goto case "CMBV111";
                case "ERPA8Top95":
                    goto case "CMBV111";
                case "ERPA8Top96":
                    goto case "CMBV111";
                case "ERPA8Top97":
                    goto case "CMBV111";
                case "ERPA8Top98":
                    goto case "CMBV111";
                case "ERPA8Top981":
                    goto case "CMBV111";
                case "ERPV3IITop82":
                    goto case "CMBV111";
                case "ERPA8Top90":
                    goto case "CMBV111";
                case "ERPA8Top91":
                    goto case "CMBV111";
                case "ERPA8Top92":
                    goto case "CMBV111";
                case "ERPA8Top82":
                    goto case "CMBV111";
                case "FoodTopV81":
                    goto case "CMBV111";
                case "FoodTopV82":
                    goto case "CMBV111";
                case "FoodTopV85":
                    goto case "CMBV111";
                case "FoodTopV94":
                    goto case "CMBV111";
                case "SYLSV90":
                    goto case "CMBV111";
                case "FoodTop64":
                    goto case "CMBV111";
                case "QFBJII74":
                    goto case "CMBV111";
                case "QFBJII90":
                    goto case "CMBV111";
                case "QFBJII80":
                    goto case "CMBV111";
                case "CMBV111":
                    goto case "CMNET148";
                case "CMBV111PLUSPLUS":
                    goto case "CMBV111";
                case "CMBV111PLUS":
                    goto case "CMBV111";
                case "CMBV13":
                    goto case "CMBV111";
                case "CMBNETV135":
                    goto case "CMBV111";
                case "GMBV13":
                    goto case "CMBV111";
                case "GMBV148":
                    goto case "CMBV111";
                case "CMBV145":
                    goto case "CMBV111";
                case "CMBV148":
                    goto case "CMBV111";
                case "CMBV155":
                    goto case "CMBV111";
                case "CMBV158":
                    goto case "CMBV111";
                case "CMBV160":
                    goto case "CMBV111";
                case "CMBV165":
                    goto case "CMBV111";
                case "CMBV170":
                    goto case "CMBV111";
                case "GMBV165":
                    goto case "CMBV111";
                case "CMBV151":
                    goto case "CMBV111";
                case "CMBV145J":
                    goto case "CMBV111";
                case "CMNET148":
                    // In this schema btype is joined on typeid, and its UserCode and fullname
                    // columns carry no prefix.
                    strWhere = " select pb.BillNumberID,pb.BtypeID,UserCode UserCode,fullname fullname from Belrator_PromoBtype pb,BTYPE where pb.BtypeID=BTYPE.typeid and pb.BillNumberID='" + SqlEscape(billnumberid) + "' and type !=1  group by pb.BillNumberID,pb.BtypeID,UserCode,fullname ";
                    break;

                default:
                    break;
            }
            dt = DbHelperSQL.Query(strWhere).Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询最大的单号
        /// </summary>
        /// <returns></returns>
        public DataTable GetMaxBIllcode()
        {
            // Returns one row with the largest BillCode among timed rules. Rules marked deleted
            // still count, because deleted is not tested. With no timed rules, the row holds NULL.
            // The comparison follows the column's type, so if codes are stored as text, 'T9' ranks
            // above 'T10'.
            string strSql = " select max(BillCode) BillCode from Belrator_PromoRule where PromoType='0' ";
            return DbHelperSQL.Query(strSql).Tables[0];
        }

        /// <summary>
        /// 查询最大的特价单号
        /// </summary>
        /// <returns></returns>
        public DataTable GetMaxttBIllcode()
        {
            // Same as GetMaxBIllcode, but over rules whose PromoType is not '0'.
            string strSql = " select max(BillCode) BillCode from Belrator_PromoRule where PromoType!='0' ";
            return DbHelperSQL.Query(strSql).Tables[0];
        }


        /// <summary>
        /// 查询指定经手人促销数据
        /// </summary>
        /// <param name="editionname"></param>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        public DataTable GetAllPromotionEtypeData(string editionname, string billnumberid)
        {
            // Lists the employees attached to one rule, skipping rows whose type is 1 or NULL.
            // Each row carries the employee's code, name, sonnum, Parid and comment.
            // HHIIOrTopOnline105 has no label in this method, unlike the product, Stock and
            // customer versions.
            DataTable dt = new DataTable();
            string strWhere = "";

            switch (editionname)
            {
                case "HHIIOrTop101":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop125":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop126":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop105":
                    goto case "HHPuJI120";
                case "HHIIOrTop106":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop102":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline100":
                    goto case "HHIIOrTop105";
                case "HHIIOrTopOnline103":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop107":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop110":
                    goto case "HHIIOrTop105";
                case "HHIIOrTop120":
                    goto case "HHIIOrTop105";
                case "HHPuJI916":
                    goto case "HHIIOrTop105";
                case "HHPuJI120":
                    // HH employees are joined on etypeid, and their e-prefixed columns are aliased
                    // to the common names.
                    strWhere = " select pe.BillNumberID,pe.EtypeID, eusercode usercode,efullname fullname,esonnum sonnum ,Parid,ecomment comment from Belrator_PromoEtype pe,employee where pe.EtypeID=employee.etypeid AND pe.BillNumberID='" + SqlEscape(billnumberid) + "' and type !=1";
                    break;

                // Every non-HH name listed here ends at the CMNET148 body through CMBV111.
                case "ERPV3IITop90":
                    goto case "CMBV111";
                case "ERPV3IITop91":
                    goto case "CMBV111";
                case "ERPV3IITop92":
                    goto case "CMBV111";
                case "ERPV3IITop94":
                    goto case "CMBV111";
                case "ERPV3IITop95":
                    goto case "CMBV111";
                case "ERPV3IITop97":
                    goto case "CMBV111";
                case "ERPV3IITop98":
                    goto case "CMBV111";
                case "ERPV3IITop981":
                    goto case "CMBV111";
                case "QPTopV40":
                    goto case "CMBV111";
                case "ERPV3IITop96":
                    goto case "CMBV111";
                case "ERPA8Top94":
                    goto case "CMBV111";
                case "ERPA8Top95":
                    goto case "CMBV111";
                case "ERPA8Top96":
                    goto case "CMBV111";
                case "ERPA8Top97":
                    goto case "CMBV111";
                case "ERPA8Top98":
                    goto case "CMBV111";
                case "ERPA8Top981":
                    goto case "CMBV111";
                case "ERPV3IITop82":
                    goto case "CMBV111";
                case "ERPA8Top90":
                    goto case "CMBV111";
                case "ERPA8Top91":
                    goto case "CMBV111";
                case "ERPA8Top92":
                    goto case "CMBV111";
                case "ERPA8Top82":
                    goto case "CMBV111";
                case "FoodTopV81":
                    goto case "CMBV111";
                case "FoodTopV82":
                    goto case "CMBV111";
                case "FoodTopV85":
                    goto case "CMBV111";
                case "FoodTopV94":
                    goto case "CMBV111";
                case "SYLSV90":
                    goto case "CMBV111";
                case "QFBJII74":
                    goto case "CMBV111";
                case "QFBJII90":
                    goto case "CMBV111";
                case "QFBJII80":
                    goto case "CMBV111";
                case "FoodTop64":
                    goto case "CMBV111";
                case "CMBV111":
                    goto case "CMNET148";
                case "CMBV111PLUSPLUS":
                    goto case "CMBV111";
                case "CMBV111PLUS":
                    goto case "CMBV111";
                case "CMBV13":
                    goto case "CMBV111";
                case "CMBNETV135":
                    goto case "CMBV111";
                case "GMBV13":
                    goto case "CMBV111";
                case "GMBV148":
                    goto case "CMBV111";
                case "CMBV145":
                    goto case "CMBV111";
                case "CMBV148":
                    goto case "CMBV111";
                case "CMBV155":
                    goto case "CMBV111";
                case "CMBV158":
                    goto case "CMBV111";
                case "CMBV160":
                    goto case "CMBV111";
                case "CMBV165":
                    goto case "CMBV111";
                case "CMBV170":
                    goto case "CMBV111";
                case "GMBV165":
                    goto case "CMBV111";
                case "CMBV151":
                    goto case "CMBV111";
                case "CMBV145J":
                    goto case "CMBV111";
                case "CMNET148":
                    // In this schema employee is joined on typeid.
                    strWhere = " select pe.BillNumberID,pe.EtypeID,usercode usercode,fullname fullname,sonnum sonnum ,Parid,comment comment from Belrator_PromoEtype pe,employee where pe.EtypeID=employee.typeid and pe.BillNumberID='" + SqlEscape(billnumberid) + "' and type !=1";
                    break;

                default:
                    break;
            }
            dt = DbHelperSQL.Query(strWhere).Tables[0];
            return dt;
        }



        /// <summary>
        /// 删除一条信息
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public bool Del(string billid)
        {
            // Marks the rule deleted instead of removing it: deleted becomes '1' and xiwamaxtime
            // the current local time. This hides the rule from GetPrmnotionData and
            // GetAllPromotionData and frees its BillCode for iftimeexists. The statements appended
            // next remove its lines and all four child tables, and all six run as one batch.
            string strSql = " update Belrator_PromoRule set deleted='1',xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'  where BillNumberID='" + SqlEscape(billid) + "' ;";
            strSql = strSql + " delete from Belrator_PromoRule_list  where BillNumberID='" + SqlEscape(billid) + "' ;";
            strSql = strSql + " delete from Belrator_Promobtype where BillNumberID='" + SqlEscape(billid) + "' ;";
            strSql = strSql + " delete from Belrator_Promoptype where BillNumberID='" + SqlEscape(billid) + "' ;";
            strSql = strSql + " delete from Belrator_Promoetype  where BillNumberID='" + SqlEscape(billid) + "' ;";
            strSql = strSql + " delete from Belrator_PromoStock  where BillNumberID='" + SqlEscape(billid) + "' ;";
            // rows is whatever ExecuteSql returns for the whole batch. The method reports true
            // when that value is positive.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 彻底删除数据
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public bool DelAll(string billid)
        {
            // Removes the rule row itself along with the same lines and child rows that Del
            // removes, all in one batch. Afterwards its BillCode no longer counts toward
            // GetMaxBIllcode, whereas after Del it still does.
            string strSql = " delete from  Belrator_PromoRule  where BillNumberID='" + SqlEscape(billid) + "';" + "delete from  Belrator_PromoRule_list  where BillNumberID='" + SqlEscape(billid) + "';" + " delete from Belrator_Promobtype where BillNumberID='" + SqlEscape(billid) + "';"+
                 "   delete from Belrator_Promoptype where BillNumberID='" + SqlEscape(billid) + "';" +
                 "  delete from Belrator_Promoetype where BillNumberID='" + SqlEscape(billid) + "';"  +
                 "  delete from Belrator_PromoStock where BillNumberID='" + SqlEscape(billid) + "'; ";
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(object value)
        {
            // Convert.ToString(object) turns null into an empty string, so a null argument becomes
            // ''. Only single quotes are doubled: a'b becomes a''b, which SQL Server reads back as
            // a'b inside a quoted literal. Percent signs, underscores and brackets pass through
            // unchanged, so values placed in LIKE patterns keep their wildcard meaning.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的编号列表转换为带引号的SQL列表
        /// </summary>
        private static string SqlInList(string values)
        {
            // Splits values on commas, trims each item, strips one pair of enclosing quotes and
            // un-doubles the quotes inside, then escapes and quotes the item again. For example,
            // "01, '02' ,a'b" gives '01','02','a''b'. An empty string yields the single item '',
            // and a comma inside an id cannot be expressed.
            List<string> items = new List<string>();
            foreach (string part in Convert.ToString(values).Split(','))
            {
                string item = part.Trim();
                // The length check keeps a lone quote from being read as an enclosed empty item. A
                // single ' starts and ends with a quote, but with length 1 it is escaped as it
                // stands, giving ''''.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                items.Add("'" + SqlEscape(item) + "'");
            }
            return string.Join(",", items.ToArray());
        }
        #endregion ExtensionMethod
        #endregion  BasicMethod
    }
}

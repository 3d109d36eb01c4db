/*
 * Reads customer stock-count bills against per-customer alarm limits, and copies new customer
 * records and their inherited rights into the Belrator tables. Each public method picks its SQL by
 * an edition name, because the base tables (BType, ptype, stock, employee) use different column
 * names across editions. GetList collects optional filters into a where fragment and a parameter
 * list, then runs one of two query shapes that differ only in those column names. GetInsertData
 * returns BType rows not yet in Belrator_Customer. InsertStrsql turns those rows into a batch of
 * INSERT text, calling GetBtypeZT once per child row to copy the parent's RState '2' rights;
 * running that batch is left to the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
using Model;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:Belrator_StockQuantity
    /// </summary>
    public partial class Belrator_StockQuantity
    {
         public Belrator_StockQuantity()
        { }
        #region  BasicMethod

        

        #region  ExtensionMethod

       
                   /// <summary>
        /// 获得库存数量列表
        /// </summary>
        public DataTable GetList(string editioname, string StartTime, string EndTime, string cusid, string empid)
        {
            // Returns one row per bill date, customer, employee, product, stock, unit and comment,
            // with the counted quantity converted into the alarm limit's unit and its distance
            // from the maximum and minimum. An empty filter string is skipped; a non-empty one is
            // added both to the where fragment and as a parameter, so values never enter the SQL
            // text.
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            // Each fragment starts with " and " because it is appended after the fixed condition
            // bx.BillTypeID='520'.
            string stime = "";
            List<SqlParameter> parameters = new List<SqlParameter>();
            // StartTime, cusid and empid are dereferenced without a null check, so passing null
            // for them throws a NullReferenceException; only EndTime accepts null. Both date
            // bounds are inclusive.
            if (StartTime.ToString().Trim() != "")
            {
                stime += " and  bx.BillDate>=@StartTime ";
                parameters.Add(new SqlParameter("@StartTime", StartTime));
            }
            if (EndTime != null && EndTime.ToString().Trim() != "")
            {
                stime += " and  bx.BillDate<=@EndTime ";
                parameters.Add(new SqlParameter("@EndTime", EndTime));
            }

            if (cusid.ToString().Trim() != "")
            {
                stime += " and bx.BTypeID_=@CusID ";
                parameters.Add(new SqlParameter("@CusID", cusid));
            }
            if (empid.ToString().Trim() != "")
            {
                stime += " and bx.ETypeID_=@EmpID ";
                parameters.Add(new SqlParameter("@EmpID", empid));
            }

            // Edition names listed in neither branch leave strSql empty, so the text passed to
            // DbHelperSQL.Query at the end is empty.
            switch (editioname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case"HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                case "HHIIOrTopOnline100":
                    // maxcha is maxlimit minus the converted total and MINcha is the total minus
                    // minlimit. With maxlimit '100', minlimit '10' and a total of 30, maxcha is 70
                    // and MINcha is 20. An empty-string limit makes the column equal the total.
                    // When no alarm setting matched, the limit is NULL, the comparison with '' is
                    // not true, and ISNULL turns it into 0.00, so maxcha becomes minus the total.
                    strSql.Append("  select sum(ff.concertqty) qty,ff.maxlimit,CASE WHEN ff.maxlimit='' THEN sum(ff.concertqty) ELSE  CAST(ISNULL(ff.maxlimit,'0.00') AS DECIMAL(10,2))-CAST(sum(CAST(ff.concertqty AS DECIMAL(10,2))) AS DECIMAL(10,2)) END AS  maxcha,CASE WHEN ff.minlimit='' THEN sum(ff.concertqty) ELSE  CAST(sum(CAST(ff.concertqty AS DECIMAL(10,2)))-CAST(ISNULL(ff.minlimit,'0.00') AS DECIMAL(10,2)) AS DECIMAL(10,2)) END AS  MINcha, ");
                    strSql.Append("  ff.minlimit,ff.BillDate,ff.LoginID,ff.LoginName,ff.BTypeID_   , ");
                    strSql.Append("  ff.Bfullname bfullname,ff.PTypeID_,ff.usercode,ff.sUserCode,ff.sFullName,ff.pfullname,ff.KTypeID_,  ");
                    strSql.Append("   unitname,ff.Comment  from (  select  limit.maxqty  as maxlimit,case WHEN  ");
                    // concertqty converts PDAQty into the unit the limit is set in. If the limit
                    // uses the default unit and the scanned unit is not the default, quantities
                    // are multiplied by the scanned unit's rate: 2 counted in a unit with rate 12
                    // gives 24. If the limit uses another unit and the scan is in the default
                    // unit, quantities are divided by the limit unit's rate: 24 with rate 12 gives
                    // 2. Otherwise PDAQty is summed unchanged. A missing limit rate is treated as
                    // 1.
                    strSql.Append("  limit.IsDefault='1' THEN  case WHEN wu.IsDefault='1' then  sum(c.PDAQty )  ");
                    strSql.Append("                       else  sum(c.PDAQty*wu.unitrate) END   else   case WHEN wu.IsDefault='1' then  sum(CAST(c.PDAQty AS DECIMAL(10,2))/CAST(ISNULL(limit.unitrate,'1') AS DECIMAL(10,2)))  ");
                    strSql.Append("   else  sum(c.PDAQty) END  end as  concertqty,  limit.minqty  as minlimit,     ");
                    strSql.Append("   bx.BillDate,bx.ETypeID_ LoginID,employee.Efullname LoginName,bx.BTypeID_,btype. Bfullname, c.PTypeID_,  ");
                    strSql.Append("   ptype.PUserCode usercode,stock.KUserCode sUserCode, stock.KFullName sFullName,    ptype.PFullName pfullname,  ");
                    // The unit shown is the limit's unit name when one is set, otherwise the unit
                    // name recorded on the bill line.
                    strSql.Append("   c.KTypeID_,CASE WHEN isnull(limit.unitname,'')='' THEN C.UintName ELSE  limit.unitname END AS unitname,c.comment,sum(c.PDAQty) qty from Belrator_CusStock bx left join(     ");
                    // Bill lines are joined to their header through billNumberID; a header with no
                    // lines still yields one row with NULL line columns.
                    strSql.Append("  select billNumberID, PTypeID_,KTypeID_,UintName,PDAQty,comment from Belrator_CusStock_List    )c  ");
                    strSql.Append("  on bx.billNumberID=c.BillNumberID  left join employee on employee.etypeid=bx.ETypeID_ left join  ");
                    strSql.Append("  btype on bx.BTypeID_=btype.btypeid left join ptype on c.PTypeID_=ptype.ptypeid    left join stock   ");
                    // The limit subquery pairs each alarm setting header with its list rows and
                    // keeps only rows with deleted='0' and isstop='0'. It is joined on both
                    // product and customer, so limits apply per customer. Several active settings
                    // for the same product and customer each produce their own row.
                    strSql.Append("  on stock.ktypeid=bx.KTypeID_   left join (select list.billnumberid,billindex.btypeid, list.ptypeid,  ");
                    strSql.Append("  list.unitid,list.unitname,u.IsDefault,u.UnitRate, list.max  maxqty,list.min minqty from   ");
                    strSql.Append("  Belrator_CusPtypeAlarmSetting billindex,Belrator_CusPtypeAlarmSetting_list list left join   ");
                    strSql.Append("   Belrator_PTypeUnits u on u.PTypeID_=list.ptypeid and u.UnitID_=list.unitid  where list.billnumberid =   ");
                    strSql.Append("   billindex.billnumberid and list.deleted='0' and list.isstop='0')limit on limit.ptypeid=c.PTypeID_   ");
                    // wu looks up the scanned unit by product and unit name to get the rate and
                    // default flag used in concertqty.
                    strSql.Append("  and bx.BTypeID_=limit.btypeid left join Belrator_PTypeUnits wu on wu.ptypeid_=c.PTypeID_ and  ");
                    // The filter fragment goes here, after the bill-type condition and before the
                    // GROUP BY, so every filter restricts bill headers.
                    strSql.Append("   wu.unitname=c.UintName  where bx.BillTypeID='520'      "+stime);
                    // The inner query groups per date, product, stock, unit, comment, employee,
                    // customer and limit, including the rates and default flags the conversion
                    // needs. The outer query regroups without those rate columns and sums
                    // concertqty again, so rows that differed only in conversion inputs merge into
                    // one.
                    strSql.Append("    group by  bx.BillDate,c.PTypeID_    ,c.KTypeID_,limit.unitname,  ");
                    strSql.Append("  stock.KUserCode,ptype.PUserCode,stock.KFullName , c.UintName,  c.comment,ptype.PFullName,bx.ETypeID_,  ");
                    strSql.Append("   employee.EFullName ,bx.BTypeID_,btype.Bfullname,limit.maxqty,limit.minqty,limit.UnitRate,wu.unitrate ,  ");
                    strSql.Append("   limit.IsDefault,limit.IsDefault,wu.IsDefault)ff group by ff.maxlimit,ff.minlimit,ff.BillDate,  ");
                    strSql.Append("  ff.LoginID,ff.LoginName,ff.BTypeID_  ,ff.Bfullname,ff.PTypeID_,ff.usercode,ff.sUserCode,ff.sFullName,  ");
                    // Here qty is the outer sum of converted quantities, so rows are ordered by
                    // quantity in the limit's unit, largest first.
                    strSql.Append("   ff.pfullname,ff.KTypeID_,unitname,ff.Comment order by qty desc ");
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZSIIV30":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                case "FZBANV30":
                case "CMBV111PLUSPLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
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
                case "GMBV148":
                case "CMBV111":
                case "ERPV3II60":
                case "ERPV3IITop815":
                case "ERPV3IITop82":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top94":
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
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "CMBV111PLUS":
                case "CMBV88":
                    // Same calculation as the branch above; only the base-table columns change:
                    // typeId instead of etypeid/btypeid/ptypeid/ktypeid, and FullName/UserCode
                    // instead of the prefixed names.
                    strSql.Append("      select sum(ff.concertqty) qty,ff.maxlimit,CASE WHEN ff.maxlimit='' THEN sum(ff.concertqty) ELSE  CAST(ISNULL(ff.maxlimit,'0.00') AS DECIMAL(10,2))-CAST(sum(CAST(ff.concertqty AS DECIMAL(10,2))) AS DECIMAL(10,2)) END AS  maxcha,CASE WHEN ff.minlimit='' THEN sum(ff.concertqty) ELSE  CAST(sum(CAST(ff.concertqty AS DECIMAL(10,2)))-CAST(ISNULL(ff.minlimit,'0.00') AS DECIMAL(10,2)) AS DECIMAL(10,2)) END AS  MINcha,");
                    strSql.Append(" ff.minlimit,ff.BillDate,ff.LoginID,ff.LoginName,ff.BTypeID_   , ");
                    strSql.Append(" ff.fullname bfullname,ff.PTypeID_,ff.usercode,ff.sUserCode,ff.sFullName,ff.pfullname,ff.KTypeID_, ");
                    strSql.Append(" unitname,ff.Comment  from (  select  limit.maxqty  as maxlimit,case WHEN ");
                    strSql.Append(" limit.IsDefault='1' THEN  case WHEN wu.IsDefault='1' then  sum(c.PDAQty ) ");
                    strSql.Append("                 else  sum(c.PDAQty*wu.unitrate) END   else   case WHEN wu.IsDefault='1' then  sum(CAST(c.PDAQty AS DECIMAL(10,2))/CAST(ISNULL(limit.unitrate,'1') AS DECIMAL(10,2))) ");
                    strSql.Append(" else  sum(c.PDAQty) END  end as  concertqty,  limit.minqty  as minlimit,    ");
                    strSql.Append("  bx.BillDate,bx.ETypeID_ LoginID,employee.fullname LoginName,bx.BTypeID_,btype. fullname, c.PTypeID_, ");
                    strSql.Append(" ptype.UserCode usercode,stock.UserCode sUserCode, stock.FullName sFullName,    ptype.FullName pfullname, ");
                    strSql.Append("  c.KTypeID_,CASE WHEN isnull(limit.unitname,'')='' THEN C.UintName ELSE  limit.unitname END AS unitname,c.comment,sum(c.PDAQty) qty from Belrator_CusStock bx left join(    ");
                    strSql.Append(" select billNumberID, PTypeID_,KTypeID_,UintName,PDAQty,comment from Belrator_CusStock_List    )c  ");
                    strSql.Append(" on bx.billNumberID=c.BillNumberID  left join employee on employee.typeId=bx.ETypeID_ left join   ");
                    strSql.Append(" btype on bx.BTypeID_=btype.typeId left join ptype on c.PTypeID_=ptype.typeId    left join stock  ");
                    strSql.Append("  on stock.typeId=bx.KTypeID_   left join (select list.billnumberid,billindex.btypeid, list.ptypeid, ");
                    strSql.Append(" list.unitid,list.unitname,u.IsDefault,u.UnitRate, list.max  maxqty,list.min minqty from  ");
                    strSql.Append(" Belrator_CusPtypeAlarmSetting billindex,Belrator_CusPtypeAlarmSetting_list list left join  ");
                    strSql.Append(" Belrator_PTypeUnits u on u.PTypeID_=list.ptypeid and u.UnitID_=list.unitid  where list.billnumberid =  ");
                    strSql.Append("  billindex.billnumberid and list.deleted='0' and list.isstop='0')limit on limit.ptypeid=c.PTypeID_  ");
                    strSql.Append(" and bx.BTypeID_=limit.btypeid left join Belrator_PTypeUnits wu on wu.ptypeid_=c.PTypeID_ and ");
                    strSql.Append("  wu.unitname=c.UintName  where bx.BillTypeID='520'     "+stime);
                    strSql.Append("    group by  bx.BillDate,c.PTypeID_    ,c.KTypeID_,limit.unitname, ");
                    strSql.Append("  stock.UserCode,ptype.UserCode,stock.FullName , c.UintName,  c.comment,ptype.FullName,bx.ETypeID_, ");
                    strSql.Append("  employee.FullName ,bx.BTypeID_,btype.fullname,limit.maxqty,limit.minqty,limit.UnitRate,wu.unitrate ,  ");
                    strSql.Append("  limit.IsDefault,limit.IsDefault,wu.IsDefault)ff group by ff.maxlimit,ff.minlimit,ff.BillDate, ");
                    strSql.Append("  ff.LoginID,ff.LoginName,ff.BTypeID_  ,ff.fullname,ff.PTypeID_,ff.usercode,ff.sUserCode,ff.sFullName, ");
                    // Unlike the first branch, ff.qty (the inner unconverted PDAQty sum) is also
                    // in the GROUP BY and the ORDER BY. Rows are therefore kept apart by raw
                    // quantity and sorted by the raw sum rather than the converted one.
                    strSql.Append("  ff.pfullname,ff.KTypeID_,unitname,ff.Comment,ff.qty order by ff.qty desc ");
                    
          
                    break;
            }
            // The same parameter list is used whichever branch ran, since both branches embed the
            // identical fragment. Only the first result table is returned.
            dt = DbHelperSQL.Query(strSql.ToString(), parameters.ToArray()).Tables[0];
            return dt;
        }



        #region 提取基础信息匹对信息

        /// <summary>
        /// Returns BType rows whose ids are not yet in Belrator_Customer, aliased to the column
        /// names InsertStrsql reads. The not-exists test means that once a batch has been inserted,
        /// repeated calls return only customers added since. The '00000' id and rows marked deleted
        /// are always excluded.
        /// </summary>
        public DataTable GetInsertData(string editionname)
        {
            DataTable dt = new DataTable();
            // For ERPA8Top90, 91 and 92 the query is appended after the switch through this flag;
            // its text is the same as the V3 branches. An edition in none of the cases leaves sb
            // empty.
            bool isSelect = false;
            StringBuilder sb = new StringBuilder();
            switch (editionname)
            {
                #region  H3各产品版本
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                    case "HHIIOrTopOnline103":
                    case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                case "HHIIOrTopOnline100":
                    
                    // This edition's BType has prefixed columns (BTypeID, Bsonnum, BUserCode,
                    // bNamePy) and a real rowindex; every other branch selects an empty string as
                    // rowindex.
                    sb.Append(" Select A.BTypeID TypeID_,a.ParID,a.Leveal,a.Bsonnum Sonnum,a.Soncount,a.BUserCode UserCode,a.BFullName FullName,a.bNamePy namepy,a.rowindex From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.BTypeID)and a.BTypeID<>'00000'  and a.deleted!='1' ;  ");
                    break;
                #endregion
                    #region -->防窜货
                case "FZSIIV54":
                case "FZPJ55":
                    // These editions read the pinyin column NamePy directly.
                    sb.Append(" Select a.TypeID TypeID_,a.ParID,a.Leveal,a.Sonnum,a.Soncount,a.UserCode,a.FullName,a.NamePy,'' rowindex  From BType a where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.typeid)and a.TypeID<>'00000' and a.deleted!='1' ; ");
                    break;
                    #endregion
                #region -->防窜货内网
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    sb.Append(" Select a.TypeID TypeID_,a.ParID,a.Leveal,a.Sonnum,a.Soncount,a.UserCode,a.FullName,a.NamePy,'' rowindex From BType a where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.typeid)and a.TypeID<>'00000' and a.deleted!='1' ; ");
                    break;
                    #endregion
                #region-->晨曼V13各产品版本
                case "CMBV13":
                    case "CMBNETV135":
                    case "GMBV13":
                   sb.Append("   Select A.TypeID TypeID_,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.NamePy,'' rowindex From BType A  where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'   and a.deleted!='1' ;  ");
                    break;
                #endregion
                #region-->晨曼V14各产品版本
                case "CMBV145":
                case "CMBV148":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                    case "CMBV170":
                    case "CMBV151":
                    case "CMBV145J":
                    case "CMNET148":
                    case "GMBV148":
                    case "GMBV165":
                    sb.Append("   Select A.TypeID TypeID_,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.NamePy,'' rowindex From BType A  where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'   and a.deleted!='1' ;  ");
                    break;
                #endregion
                #region V3系列产品
                    case "ERPV3IITop90":
                    case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top94":
                // FoodTop64 is accepted here but is not among GetList's cases, while several names
                // GetList accepts (for example CMBV111 or FZSIIV30) are absent from this switch.
                case "FoodTop64":
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                    
                case "FoodTopV94":
                 case "SYLSV90":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    // These editions have no NamePy column, so Name is selected under the alias
                    // namepy.
                    sb.Append(" Select A.TypeID TypeID_,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name namepy,'' rowindex From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'  and a.deleted!='1' ;   ");
                    break;
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                    sb.Append(" Select A.TypeID TypeID_,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name namepy,'' rowindex From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'  and a.deleted!='1' ;   ");
                    break;
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    
                    
                    isSelect = true;
                    break;
                    #endregion
            }

            if (isSelect)
            {
                sb.Append(" Select A.TypeID TypeID_,a.ParID,a.Leveal,a.sonnum,a.Soncount,a.UserCode,a.FullName,a.Name namepy,'' rowindex From BType A where not exists(select b.TypeID_ from Belrator_Customer b where b.TypeID_=a.TypeID)and a.TypeID<>'00000'  and a.deleted!='1' ;   ");
            }
 
            // The query takes no parameters; the edition name only chooses fixed text.
            dt = DbHelperSQL.Query(sb.ToString()).Tables[0];
            return dt;
        }


        /// <summary>
        /// Builds, but does not run, one string of INSERT statements, each ended with ';', for
        /// every row of dt. dt must have the columns TypeID_, ParID, Leveal, Sonnum, Soncount,
        /// UserCode, FullName, namepy and rowindex, as GetInsertData aliases them. Single quotes in
        /// values are doubled so text stays inside its literal. An empty table returns an empty
        /// string.
        /// </summary>
        public string InsertStrsql(DataTable dt)
        {
            StringBuilder sbstr = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sbstr.Append("");
                    sbstr.Append(" Insert Into Belrator_Customer(TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,namepy,rowindex)  ");
                    sbstr.Append(" values('" + dt.Rows[i]["TypeID_"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["ParID"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["Leveal"].ToString().Replace("'", "''") + "',");
                    sbstr.Append("   '" + dt.Rows[i]["Sonnum"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["Soncount"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["UserCode"].ToString().Replace("'", "''") + "',");
                    sbstr.Append("    '" + dt.Rows[i]["FullName"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["namepy"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["rowindex"].ToString().Replace("'", "''") + "');");

                    sbstr.Append(" ");
                    // Ids are hierarchical in five-character steps: the parent id is the id minus
                    // its last five characters, so "0000100002" has parent "00001". Ids of five
                    // characters or fewer get no inherited rights.
                    if (dt.Rows[i]["TypeID_"].ToString().Length > 5)
                    {
                        //读取上级权限
                        DataTable dtsj = GetBtypeZT(dt.Rows[i]["TypeID_"].ToString().Substring(0, dt.Rows[i]["TypeID_"].ToString().Length - 5));
                        if (dtsj.Rows.Count > 0)
                        {
                            for (int j = 0; j < dtsj.Rows.Count; j++)
                            {
                                // Only rights with RState "2" on the parent are copied. Each
                                // employee holding one gets a new row for the child id with RState
                                // '2', and xiwamaxtime set to the local time when the string is
                                // built, formatted yyyy-MM-dd HH:mm:ss.
                                if (dtsj.Rows[j]["RState"].ToString() == "2")
                                {
                                    sbstr.Append(" insert into Belrator_BRight(Etypeid,RightID,RState,xiwamaxtime) ");
                                    sbstr.Append(" VALUES('" + dtsj.Rows[j]["Etypeid"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["TypeID_"].ToString().Replace("'", "''") + "','2','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');");
                                }
                            }
                        }
                    }
                }
            }
            // The caller is expected to run this text as one batch; customers and rights are
            // written only when it executes.
            return sbstr.ToString();
        }

        /// <summary>
        /// 读取指定单位的权限
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        public DataTable GetBtypeZT(string ptypeid)
        {
            DataTable dt = new DataTable();

           
           // Reads every right row whose RightID equals the argument; InsertStrsql passes a parent
           // customer id here.
           string sql=" select Etypeid,RightID,RState from Belrator_BRight where RightID=@RightID   ";
           // A null argument is sent as an empty string, so it matches only rows whose RightID is
           // empty.
           return DbHelperSQL.Query(sql, new SqlParameter("@RightID", ptypeid ?? "")).Tables[0];
        }

        #endregion 提取基础信息匹对信息
        #endregion  ExtensionMethod
        #endregion  BasicMethod
    }
}

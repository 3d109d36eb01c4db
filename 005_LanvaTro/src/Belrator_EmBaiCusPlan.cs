/*
 * Reads and edits per-employee, per-day customer plans: headers in Belrator_EmBaiCusPlan keyed by
 * BillId, customer rows in Belrator_EmBaiCusPlan_list, and Belrator_Signing rows that tie an
 * employee id and name to a customer at a Time. Most reads take an edition string whose case group
 * picks the btype and area columns for customer name, address and area, splice escaped values into
 * one SQL text and return the first table from DbHelperSQL.Query. In most reads a planned customer
 * counts as visited when a signing row matches its employee, customer and plan day. Only
 * GetXuyifanglicheng shares state: the static lock and the work table BaiLicheng.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
namespace LanvaTro
{
	/// <summary>
	/// 数据访问类:Belrator_EmBaiCusPlan
	/// </summary>
	public class Belrator_EmBaiCusPlan
	{
        // GetXuyifanglicheng builds, reads and drops the one table BaiLicheng, so its calls run one at a time.
        private static readonly object BaiLichengLock = new object();
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles every single quote so that a value placed between quotes in the SQL text
            // stays one string literal: a'b becomes a''b, which SQL Server reads back as a'b. Null
            // is returned as null, and C# concatenation treats null as empty text, so a null
            // argument ends up in the statement as the literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="etypeid"></param>
        /// <param name="cusid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public bool deldata(string billid, string etypeid, string cusid, string date)
        {
            billid = EscapeSqlValue(billid);
            cusid = EscapeSqlValue(cusid);
            // Removes every list row of the bill that carries this customer id, so a customer
            // entered twice in one bill loses both rows in one call; other bills holding the same
            // customer are untouched.
            string sql = " delete  from Belrator_EmBaiCusPlan_list  where BillId='" + billid + "'  and Customerid='" + cusid + "' ";
            // True when DbHelperSQL reports at least one deleted row; a bill or customer that
            // matches nothing gives false rather than an exception.
            bool result=DbHelperSQL.ExecuteSql(sql)>0;
            return result;
        }
        /// <summary>
        /// 拖动计划中的顺序
        /// </summary>
        /// <param name="oldbtypeid"></param>
        /// <param name="newbtypeid"></param>
        /// <param name="billid"></param>
        /// <returns></returns>
        public bool UpdateSort(string oldbtypeid,string newbtypeid,string billid)
        {
            // All three ids land inside quoted literals of the two UPDATE statements below, which
            // is why each one is escaped before the text is built.
            oldbtypeid = EscapeSqlValue(oldbtypeid);
            newbtypeid = EscapeSqlValue(newbtypeid);
            billid = EscapeSqlValue(billid);
            // Two UPDATE statements in one batch shift sort positions in opposite directions
            // within one bill: the old customer's rows move up by one and the new customer's rows
            // move down by one. Example: old customer at sort 4 and new customer at sort 3 end at
            // 3 and 4, swapping the two neighbours. Only rows of these two customers change, so no
            // other positions are renumbered.
            string sql = "  update  Belrator_EmBaiCusPlan_list set sort=sort-1  where  customerid='" + oldbtypeid + "' and  BillId='"+billid+"' update  Belrator_EmBaiCusPlan_list set sort=sort+1  where  customerid='" + newbtypeid + "' and  BillId ='"+billid+"'";
            // True when the affected count DbHelperSQL returns for the batch is above zero.
            bool result = DbHelperSQL.ExecuteSql(sql) > 0;
            return result;
        }
        /// <summary>
        /// 拖动查看计划 客户顺序
        /// </summary>
        /// <param name="oldbtypeid"></param>
        /// <param name="newbtypeid"></param>
        /// <param name="billid"></param>
        /// <returns></returns>
        public bool UpdateDoenSort(string oldbtypeid, string newbtypeid, string billid)
        {
            // Mirror of UpdateSort for dragging the other way: the old customer's sort grows by
            // one and the new customer's shrinks by one. Example: old customer at 2 and new
            // customer at 3 become 3 and 2, which undoes an UpdateSort on the same pair in the
            // same bill.
            oldbtypeid = EscapeSqlValue(oldbtypeid);
            newbtypeid = EscapeSqlValue(newbtypeid);
            billid = EscapeSqlValue(billid);
            string sql = "  update  Belrator_EmBaiCusPlan_list set sort=sort+1  where  customerid='" + oldbtypeid + "' and  BillId ='" + billid + "' update  Belrator_EmBaiCusPlan_list set sort=sort-1  where  customerid='" + newbtypeid + "' and  BillId='" + billid + "'";
            // Same result rule as UpdateSort: true whenever the batch's reported affected count is
            // above zero.
            bool result = DbHelperSQL.ExecuteSql(sql) > 0;
            return result;
        }
        /// <summary>
        /// 查询首要数据
        /// </summary>
        /// <param name="loginid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetDataByLoginidLode(string editionname, string loginid, string date)
        {
            // Only loginid and date are escaped; editionname never enters the SQL text and serves
            // only as the key of the switch below.
            loginid = EscapeSqlValue(loginid);
            date = EscapeSqlValue(date);
            StringBuilder strSql = new StringBuilder();
          
            // All four case groups build the same plan-row query and differ in how btype is joined
            // (btypeid or typeid) and which columns feed Address and area. Rows come out one per
            // list entry of the employee's plan for that exact BillDate, ordered by the list's
            // sort value, so the caller receives the day's customers in plan order.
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
                case "HHPuJI120":
                case "HHPuJI916":
                    // HH group: btype is matched on btypeid, Address comes from btype.Area, and
                    // area is AreaType.rfullname reached through rtypeid = AreaTypeID.
                    strSql.Append("   select billindex.BillId,billindex.ETypeid,LoginName,billindex.BillDate,d.UserCode,d.FullName,list.Customerid,list.CustomerName,typee.fullname typename,btype.Area  Address,AreaType.rfullname area,list.sort,list.num  FROm Belrator_EmBaiCusPlan billindex     ");
                    strSql.Append("    left join Belrator_EmBaiCusPlan_list list on list.BillId=billindex.BillId ");
                    // Derived table d pairs each row of Belrator_BtypeCusLode with its
                    // Belrator_Btypelode row (Lodeid = num) to supply UserCode and FullName; it
                    // must agree with the list row's customer, the plan's employee and the list
                    // row's Lodeid. As a left join, list rows without such a pairing still appear,
                    // with null UserCode and FullName.
                    strSql.Append("      left join (select lode.Btypeid,lode.Lodeid,UserCode,FullName,lode.loginid from Belrator_BtypeCusLode lode  left join Belrator_Btypelode on lode.Lodeid=Belrator_BtypeLode.num)d on d.Btypeid=list.Customerid  and d.loginid=billindex.ETypeid   AND  list.Lodeid=d.Lodeid  ");
                    // Belrator_User is left joined, yet the WHERE tests on Deleted and IsStop drop
                    // every plan whose employee has no user row or is deleted or stopped. BillDate
                    // is compared whole with date, so date must carry exactly the text form stored
                    // in BillDate for any row to match.
                    strSql.Append("   left join Belrator_User on Belrator_User.LoginID=billindex.ETypeid  left JOIN Belrator_CustomerUnionType custype on  custype.BTypeid=list.Customerid left join Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID    left join  btype on btype.btypeid=list.Customerid  left join AreaType on AreaType.rtypeid=btype.AreaTypeID   where 1=1 and billindex.BillDate='" + date + "' and billindex.ETypeid='" + loginid + "'  and Belrator_User.Deleted='0' and  Belrator_User.IsStop='0' order by  list.sort ");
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
                case "ERPV3IITop815":
                case "ERPV3IITop82":
                case "ERPA8Top82":
                    // ERP group: btype is matched on typeid, Address is btype.TelAndAddress, and
                    // area is AreaType.name joined on btype.AreaTypeID = AreaType.typeId.
                    strSql.Append("   select billindex.BillId,billindex.ETypeid,LoginName,billindex.BillDate,d.UserCode,d.FullName,list.Customerid,list.CustomerName,typee.fullname typename,btype.TelAndAddress Address,AreaType.name area,list.sort,list.num   FROm Belrator_EmBaiCusPlan billindex     ");
                    strSql.Append("    left join Belrator_EmBaiCusPlan_list list on list.BillId=billindex.BillId ");
                    strSql.Append("   left join (select lode.Btypeid,lode.Lodeid,UserCode,FullName,lode.loginid from Belrator_BtypeCusLode lode  left join Belrator_Btypelode on lode.Lodeid=Belrator_BtypeLode.num)d on d.Btypeid=list.Customerid  and d.loginid=billindex.ETypeid    AND  list.Lodeid=d.Lodeid ");
                    strSql.Append("   left join Belrator_User on Belrator_User.LoginID=billindex.ETypeid  left JOIN Belrator_CustomerUnionType custype on  custype.BTypeid=list.Customerid left join Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID    left join  btype on btype.typeid=list.Customerid  left join AreaType on  btype.AreaTypeID=AreaType.typeId    where 1=1 and billindex.BillDate='" + date + "' and billindex.ETypeid='" + loginid + "'   and Belrator_User.Deleted='0' and  Belrator_User.IsStop='0' order by  list.sort   ");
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
                    // Food, SYLS and QFBJ group: Address is btype.Address, and the area name comes
                    // from table area where area.rec equals btype.Area.
                    strSql.Append("   select billindex.BillId,billindex.ETypeid,LoginName,billindex.BillDate,d.UserCode,d.FullName,list.Customerid,list.CustomerName,typee.fullname typename,btype.Address Address,area.Fullname area,list.sort,list.num   FROm Belrator_EmBaiCusPlan billindex     ");
                    strSql.Append("    left join Belrator_EmBaiCusPlan_list list on list.BillId=billindex.BillId ");
                    strSql.Append("      left join (select lode.Btypeid,lode.Lodeid,UserCode,FullName,lode.loginid from Belrator_BtypeCusLode lode  left join Belrator_Btypelode on lode.Lodeid=Belrator_BtypeLode.num)d on d.Btypeid=list.Customerid  and d.loginid=billindex.ETypeid    AND  list.Lodeid=d.Lodeid  ");
                    strSql.Append("   left join Belrator_User on Belrator_User.LoginID=billindex.ETypeid  left JOIN Belrator_CustomerUnionType custype on  custype.BTypeid=list.Customerid left join Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID    left join  btype on btype.typeid=list.Customerid left join  area on area.rec=btype.Area    where 1=1 and billindex.BillDate='" + date + "' and billindex.ETypeid='" + loginid + "'   and Belrator_User.Deleted='0' and  Belrator_User.IsStop='0' order by  list.sort    ");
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
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
            
                    // CMB, GMB and FZ group: Address is btype.TelAndAddress and area is
                    // AreaType.FullName, joined where AreaType.typeid equals btype.Area rather
                    // than AreaTypeID.
                    strSql.Append("   select billindex.BillId,billindex.ETypeid,LoginName,billindex.BillDate,d.UserCode,d.FullName,list.Customerid,list.CustomerName,typee.fullname typename,btype.TelAndAddress Address,AreaType.FullName area,list.sort,list.num   FROm Belrator_EmBaiCusPlan billindex     ");
                    strSql.Append("    left join Belrator_EmBaiCusPlan_list list on list.BillId=billindex.BillId ");
                    strSql.Append("      left join (select lode.Btypeid,lode.Lodeid,UserCode,FullName,lode.loginid from Belrator_BtypeCusLode lode  left join Belrator_Btypelode on lode.Lodeid=Belrator_BtypeLode.num)d on d.Btypeid=list.Customerid  and d.loginid=billindex.ETypeid    AND  list.Lodeid=d.Lodeid  ");
                    strSql.Append("   left join Belrator_User on Belrator_User.LoginID=billindex.ETypeid  left JOIN Belrator_CustomerUnionType custype on  custype.BTypeid=list.Customerid left join Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID    left join  btype on btype.typeid=list.Customerid left join  AreaType on AreaType.typeid=btype.Area    where 1=1 and billindex.BillDate='" + date + "' and billindex.ETypeid='" + loginid + "'   and Belrator_User.Deleted='0' and  Belrator_User.IsStop='0'  order by  list.sort  ");
                    break;
                // An edition not listed above appends nothing, so strSql stays empty and empty
                // command text is what reaches Query below.
                default:
                    
                    break;
            }


            // Only the first table of the returned DataSet is used, since each built statement
            // produces a single result set.
            DataTable cmdtable = DbHelperSQL.Query(strSql.ToString()).Tables[0];
               return cmdtable;
          
          
        }
      /// <summary>
      /// Summarises each plan header whose BillDate falls in the date..endtime range with four
      /// counts: planned customers, planned customers visited, planned customers not visited, and
      /// customers visited without being planned. employeename, date and endtime are escaped
      /// because each is spliced into quoted literals; EditionType only chooses which statement is
      /// built.
      /// </summary>
      public DataTable GetList(string employeename, string EditionType, string date,string endtime)
        {
            employeename = EscapeSqlValue(employeename);
            date = EscapeSqlValue(date);
            endtime = EscapeSqlValue(endtime);
            DataTable tables = new DataTable();
            

            StringBuilder strSql = new StringBuilder();
            string empname = "";
            string empname1 = "";
            string empname2 = "";
            string empname3 = "";
            string empname4 = "";
            // A null employeename comes back from EscapeSqlValue as null, and null != "" is true,
            // so the filter is still added with an empty value and matches only plans whose
            // ETypeid is ''; only an empty string turns the employee filter off.
            if (employeename != "")
            {
                // The value is compared with a.ETypeid, the employee id column of the plan header,
                // so callers must pass that id for the filter to match.
                empname = "  and a.ETypeid ='" + employeename + "' ";
                empname1 = " and EmployeeName ='" + employeename + "' ";
                empname2 = " and a.ETypeName ='" + employeename + "' ";
                empname3 = " and s.EmployeeName='" + employeename + "' ";
                empname4 = " and p.ETypeName ='" + employeename + "' ";
            }
            //区分公司
            switch (EditionType)
            {
                // Every non-HH edition listed here shares one statement; the HH group below builds
                // the same statement and differs mainly in joining employee on etypeid instead of
                // typeid.
                case "ERPV3IITop82":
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
                
                    // Per plan header A: TOTALCOUNT is F.counts, the number of list rows on that
                    // employee's active plans for that BillDate; FINISHCOUNT is b.num, planned
                    // rows matched by a same-day signing for the same customer, or '0'; WEICOUNT
                    // is c.UnNum, planned minus matched; WAICOUNT counts distinct customers the
                    // employee signed that day that sit on no active plan in the range. Example: 5
                    // planned and 3 matched give 5, 3, 2; with no match c has no row, so WEICOUNT
                    // falls back to F.counts, 5.
                    strSql.Append("  SELECT distinct a.billdate,a.name,a.ETypeid,a.ETypeName,a.billid, F.counts   TOTALCOUNT,isnull(b.num,'0')    FINISHCOUNT,  case when c.UnNum is null then  F.counts else c.UnNum end AS WEICOUNT,  COUNT(DISTINCT D.BtypeID) WAICOUNT   FROM Belrator_EmBaiCusPlan  A LEFT JOIN (   SELECT cc.ETypeid,d.num Num,cc.BillDate   from  (SELECT a.etypeid,COUNT(*) num,a.BillDate FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE   a.billid=b.billid and ((a.deleted!='1' and a.isstop!='1'))  and SUBSTRING(a.billdate,1,11) between '" + date + "' and '" + endtime + "'   GROUP BY a.etypeid,a.BillDate)  cc,  (SELECT a.etypeid, COUNT(*) num,a.BillDate FROM (SELECT a.etypeid, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,  Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid and ((a.deleted!='1' and a.isstop!='1') )  and SUBSTRING(a.billdate,1,11) between '" + date + "' and  '" + endtime + "' ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM Belrator_Signing WHERE BtypeID!='' and obligate2!='1' and  SUBSTRING(Time,1,11) between '" + date + "' and '" + endtime + "'  group BY EmployeeID,BtypeID,SUBSTRING(Time,1,11) ) b   WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and b.datetime=a.BillDate  GROUP BY a.etypeid,a.BillDate ) d WHERE cc.etypeid=d.etypeid and cc.BillDate =d.BillDate )   B on a.ETypeid=b.ETypeid  and a.BillDate=b.BillDate   left join (  SELECT cc.ETypeid,(cc.num-d.num) UnNum,cc.BillDate  from  (SELECT a.etypeid,COUNT(*) num,a.BillDate   FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid and ((a.deleted!='1' and a.isstop!='1') ) and SUBSTRING(a.billdate,1,11)    between '" + date + "' and '" + endtime + "'   GROUP BY a.etypeid,a.BillDate ) cc,   (SELECT a.etypeid, COUNT(*) num,a.billdate FROM  (SELECT a.etypeid,b.Customerid,a.BillDate  FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE   a.billid=b.billid and ((a.deleted!='1' and a.isstop!='1') ) and  SUBSTRING(a.billdate,1,11) between '" + date + "' and '" + endtime + "' ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM  Belrator_Signing WHERE BtypeID!='' and obligate2!='1' and SUBSTRING(Time,1,11) between '" + date + "' and '" + endtime + "'  group BY EmployeeID,  BtypeID,SUBSTRING(Time,1,11) ) b  WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and b.datetime=a.BillDate GROUP BY a.etypeid,a.BillDate) d WHERE   cc.etypeid=d.etypeid   and cc.BillDate =d.BillDate    )c on c.ETypeid=a.ETypeid and c.BillDate=a.BillDate       LEFT JOIN       (      select distinct  S.EmployeeID,S.BtypeID,SUBSTRING(s.Time,1,11) datetime   from Belrator_Signing s where obligate2!='1' and   SUBSTRING(s.Time,1,11) between '" + date + "' and '" + endtime + "'   AND S.BtypeID!='' AND S.BtypeID NOT IN    (select distinct l.customerid billdate  from Belrator_EmBaiCusPlan_list l,Belrator_EmBaiCusPlan p  where     l.billid=p.billid and ((p.deleted!='1' and p.isstop!='1') ) and SUBSTRING(p.billdate,1,11) between '" + date + "' and '" + endtime + "'  ))D ON D.EmployeeID=    A.ETypeid  and d.datetime=a.BillDate     LEFT JOIN (select distinct P.ETypeid, SUBSTRING(p.billdate,1,11) billdate,count(l.Customerid) counts from Belrator_EmBaiCusPlan_list l,    Belrator_EmBaiCusPlan p    where l.billid=p.billid and ((p.deleted!='1' and p.isstop!='1') )  and SUBSTRING(p.billdate,1,11) between  '" + date + "' and    '" + endtime + "' group by p.ETypeid, p.BillDate      )F ON F.ETypeid=A.ETypeid and f.billdate=a.BillDate  left join employee on employee.typeid =a.ETypeid where    SUBSTRING(a.billdate,1,11) between'" + date + "'and '" + endtime + "'    " + empname + "  group by A.ETypeid,a.billdate,c.UnNum,a.ETypeName,b.num ,a.BillDate,a.billid,a.name, F.counts   ");
                    break;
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
                case "HHPuJI120":
                case "HHPuJI916":
                    // Date bounds use SUBSTRING(...,1,11) on BillDate and Time, a text comparison
                    // of the first 11 characters, so date and endtime must be written in the
                    // stored format for BETWEEN to order them correctly. A signing matches a plan
                    // day only when those 11 characters of its Time equal the whole BillDate text.
                    strSql.Append("  SELECT distinct a.billdate,a.name,a.ETypeid,a.ETypeName,a.billid,F.counts   TOTALCOUNT,isnull(b.num,'0')    FINISHCOUNT,  case when c.UnNum is null then  F.counts else c.UnNum end AS WEICOUNT,  COUNT(DISTINCT D.BtypeID) WAICOUNT   FROM Belrator_EmBaiCusPlan  A LEFT JOIN (   SELECT cc.ETypeid,d.num Num,cc.BillDate   from  (SELECT a.etypeid,COUNT(*) num,a.BillDate FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE   a.billid=b.billid and a.deleted!='1' and a.isstop!='1'  and SUBSTRING(a.billdate,1,11) between '" + date + "' and '" + endtime + "'   GROUP BY a.etypeid,a.BillDate)  cc,  (SELECT a.etypeid, COUNT(*) num,a.BillDate FROM (SELECT a.etypeid, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,  Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid and a.deleted!='1' and a.isstop!='1' and SUBSTRING(a.billdate,1,11) between '" + date + "' and  '" + endtime + "' ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM Belrator_Signing WHERE BtypeID!='' and obligate2!='1' and  SUBSTRING(Time,1,11) between '" + date + "' and '" + endtime + "'  group BY EmployeeID,BtypeID,SUBSTRING(Time,1,11) ) b   WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and b.datetime=a.BillDate  GROUP BY a.etypeid,a.BillDate ) d WHERE cc.etypeid=d.etypeid and cc.BillDate =d.BillDate )   B on a.ETypeid=b.ETypeid  and a.BillDate=b.BillDate   left join (  SELECT cc.ETypeid,(cc.num-d.num) UnNum,cc.BillDate  from  (SELECT a.etypeid,COUNT(*) num,a.BillDate   FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid AND A.deleted!='1' and A.isstop!='1' and SUBSTRING(a.billdate,1,11)    between '" + date + "' and '" + endtime + "'   GROUP BY a.etypeid,a.BillDate ) cc,   (SELECT a.etypeid, COUNT(*) num,a.billdate FROM  (SELECT a.etypeid,b.Customerid,a.BillDate  FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE   a.billid=b.billid AND A.deleted!='1' and A.isstop!='1' and  SUBSTRING(a.billdate,1,11) between '" + date + "' and '" + endtime + "' ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM  Belrator_Signing WHERE BtypeID!='' AND obligate2!='1' and SUBSTRING(Time,1,11) between '" + date + "' and '" + endtime + "'  group BY EmployeeID,  BtypeID,SUBSTRING(Time,1,11) ) b  WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and b.datetime=a.BillDate  GROUP BY a.etypeid,a.BillDate) d WHERE   cc.etypeid=d.etypeid and cc.BillDate =d.BillDate      )c on c.ETypeid=a.ETypeid and c.BillDate=a.BillDate        LEFT JOIN       (      select distinct  S.EmployeeID,S.BtypeID,SUBSTRING(s.Time,1,11) datetime   from Belrator_Signing s where  obligate2!='1' AND    SUBSTRING(s.Time,1,11) between '" + date + "' and '" + endtime + "'   AND S.BtypeID!='' AND S.BtypeID NOT IN    (select distinct l.customerid billdate  from Belrator_EmBaiCusPlan_list l,Belrator_EmBaiCusPlan p  where     l.billid=p.billid AND P.deleted!='1' and P.isstop!='1' and SUBSTRING(p.billdate,1,11) between '" + date + "' and '" + endtime + "'  ))D ON D.EmployeeID=    A.ETypeid  and d.datetime=a.BillDate         LEFT JOIN (select distinct P.ETypeid, SUBSTRING(p.billdate,1,11) billdate,count(l.Customerid) counts from Belrator_EmBaiCusPlan_list l,    Belrator_EmBaiCusPlan p    where l.billid=p.billid AND P.deleted!='1' and P.isstop!='1' and SUBSTRING(p.billdate,1,11) between  '" + date + "' and    '" + endtime + "' group by p.ETypeid, BillDate      )F ON F.ETypeid=A.ETypeid and f.billdate=a.BillDate  left join employee on employee.etypeid =a.ETypeid where    SUBSTRING(a.billdate,1,11) between'" + date + "'and '" + endtime + "'    " + empname + "  group by A.ETypeid,a.billdate,c.UnNum,a.ETypeName,b.num ,a.BillDate,a.billid,a.name, F.counts   ");
                    break;
            }

             // An edition in neither group leaves strSql empty, and that empty text is what Query
             // receives.
             tables = DbHelperSQL.Query(strSql.ToString()).Tables[0];


            return tables;

        }
      /// <summary>
      /// 查询所有计划
      /// </summary>
      /// <param name="EditionType"></param>
      /// <returns></returns>
      public DataTable GetAllList(string EditionType)
      {
          // Produces the same four counts as GetList over every active plan, with no date range
          // and no employee filter. ETypeName here is taken from belrator_user.FullName joined on
          // LoginID instead of the plan header's own ETypeName column.
          DataTable tables = new DataTable();
          StringBuilder strSql = new StringBuilder();
          //区分公司
          string empname = "";
          string empname1 = "";
          string empname2 = "";
          string empname3 = "";
          string empname4 = "";
          // The edition groups mirror GetList: one shared statement for the non-HH editions and
          // one for HH, while any other edition leaves the text empty.
          switch (EditionType)
          {
              case "ERPV3IITop82":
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
                  // Without date bounds, b and c still match signings to plans by employee,
                  // customer and day, but WAICOUNT drops a signed customer that appears on any
                  // active plan of any employee or day. Example: a plan with 4 rows and 1 same-day
                  // signing gives TOTALCOUNT 4, FINISHCOUNT 1, WEICOUNT 3; a plan with no rows
                  // gives 0, 0, 0 because isnull turns the missing F.counts into '0'.
                  strSql.Append("  SELECT distinct a.billdate,a.name,a.ETypeid,u.FullName ETypeName,a.billid,isnull( F.counts,'0')   TOTALCOUNT,isnull(b.num,'0')    FINISHCOUNT,  case when c.UnNum is null then isnull( F.counts,'0') else c.UnNum end AS WEICOUNT,  COUNT(DISTINCT D.BtypeID) WAICOUNT   FROM Belrator_EmBaiCusPlan  A LEFT JOIN (   SELECT cc.ETypeid,d.num Num,cc.BillDate   from  (SELECT a.etypeid,COUNT(*) num,a.BillDate FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE   a.billid=b.billid  and a.deleted!='1' and a.isstop!='1'   GROUP BY a.etypeid,a.BillDate)  cc,  (SELECT a.etypeid, COUNT(*) num,a.BillDate FROM (SELECT a.etypeid, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,  Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid and a.deleted!='1' and a.isstop!='1'   ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM Belrator_Signing WHERE BtypeID!='' and obligate2!='1'     group BY EmployeeID,BtypeID,SUBSTRING(Time,1,11) ) b   WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and b.datetime=a.BillDate  GROUP BY a.etypeid,a.BillDate ) d WHERE cc.etypeid=d.etypeid and cc.BillDate =d.BillDate  )   B on a.ETypeid=b.ETypeid  and a.BillDate=b.BillDate   left join (  SELECT cc.ETypeid,(cc.num-d.num) UnNum,cc.BillDate  from  (SELECT a.etypeid,COUNT(*) num,a.BillDate   FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid and a.deleted!='1' and a.isstop!='1'      GROUP BY a.etypeid,a.BillDate ) cc,   (SELECT a.etypeid, COUNT(*) num,a.billdate FROM  (SELECT a.etypeid,b.Customerid,a.BillDate  FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE   a.billid=b.billid and a.deleted!='1' and a.isstop!='1'   ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM  Belrator_Signing WHERE BtypeID!='' and obligate2!='1'   group BY EmployeeID,  BtypeID,SUBSTRING(Time,1,11) ) b  WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and b.datetime=a.BillDate  GROUP BY a.etypeid,a.BillDate) d WHERE   cc.etypeid=d.etypeid  and cc.BillDate =d.BillDate        )c on c.ETypeid=a.ETypeid and c.BillDate=a.BillDate       LEFT JOIN       (      select distinct  S.EmployeeID,S.BtypeID,SUBSTRING(s.Time,1,11) datetime   from Belrator_Signing s where     S.BtypeID!='' and s.obligate2!='1' AND S.BtypeID NOT IN    (select distinct l.customerid billdate  from Belrator_EmBaiCusPlan_list l,Belrator_EmBaiCusPlan p  where     l.billid=p.billid and p.deleted!='1' and p.isstop!='1'   ))D ON D.EmployeeID=    A.ETypeid  and d.datetime=a.BillDate            LEFT JOIN (select distinct P.ETypeid, SUBSTRING(p.billdate,1,11) billdate,count(l.Customerid) counts from Belrator_EmBaiCusPlan_list l,    Belrator_EmBaiCusPlan p    where l.billid=p.billid and p.deleted!='1' and p.isstop!='1'      group by p.ETypeid, p.BillDate      )F ON F.ETypeid=A.ETypeid and f.billdate=a.BillDate  left join employee on employee.typeid =a.ETypeid  left join belrator_user u on u.LoginID=A.ETypeid      group by A.ETypeid,a.billdate,c.UnNum,a.ETypeName,b.num ,a.BillDate,a.billid,a.name, F.counts,u.FullName      ");
                

           break;
              case "HHIIOrTop102":
              case "HHIIOrTop103":
                  case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                  // HH variant of the statement above: employee is joined on etypeid, and the
                  // counts are formed the same way.
                  strSql.Append("  SELECT distinct a.billdate,a.name,a.ETypeid,u.FullName ETypeName,a.billid,isnull( F.counts,'0')   TOTALCOUNT,isnull(b.num,'0')    FINISHCOUNT,  case when c.UnNum is null then  isnull(F.counts,'0') else c.UnNum end AS WEICOUNT,  COUNT(DISTINCT D.BtypeID) WAICOUNT   FROM Belrator_EmBaiCusPlan  A LEFT JOIN (   SELECT cc.ETypeid,d.num Num,cc.BillDate   from  (SELECT a.etypeid,COUNT(*) num,a.BillDate FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE   a.billid=b.billid   and a.deleted!='1' and a.isstop!='1'    GROUP BY a.etypeid,a.BillDate)  cc,  (SELECT a.etypeid, COUNT(*) num,a.BillDate FROM (SELECT a.etypeid, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,  Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid  and a.deleted!='1' and a.isstop!='1'    ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM Belrator_Signing WHERE BtypeID!='' and obligate2!='1'     group BY EmployeeID,BtypeID,SUBSTRING(Time,1,11) ) b   WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and b.datetime=a.BillDate   GROUP BY a.etypeid,a.BillDate ) d WHERE cc.etypeid=d.etypeid and cc.BillDate =d.BillDate  )   B on a.ETypeid=b.ETypeid  and a.BillDate=b.BillDate  left join (  SELECT cc.ETypeid,(cc.num-d.num) UnNum,cc.BillDate  from  (SELECT a.etypeid,COUNT(*) num,a.BillDate   FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid   and a.deleted!='1' and a.isstop!='1'        GROUP BY a.etypeid,a.BillDate ) cc,   (SELECT a.etypeid, COUNT(*) num,a.billdate FROM  (SELECT a.etypeid,b.Customerid,a.BillDate  FROM Belrator_EmBaiCusPlan a, Belrator_EmBaiCusPlan_list b WHERE   a.billid=b.billid and a.deleted!='1' and a.isstop!='1'    ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM  Belrator_Signing WHERE BtypeID!='' and obligate2!='1'   group BY EmployeeID,  BtypeID,SUBSTRING(Time,1,11) ) b  WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID  and b.datetime=a.BillDate GROUP BY a.etypeid,a.BillDate) d WHERE   cc.etypeid=d.etypeid    and cc.BillDate =d.BillDate    )c on c.ETypeid=a.ETypeid and c.BillDate=a.BillDate       LEFT JOIN       (      select distinct  S.EmployeeID,S.BtypeID,SUBSTRING(s.Time,1,11) datetime   from Belrator_Signing s where       S.BtypeID!='' and obligate2!='1' AND S.BtypeID NOT IN    (select distinct l.customerid billdate  from Belrator_EmBaiCusPlan_list l,Belrator_EmBaiCusPlan p  where     l.billid=p.billid  and p.deleted!='1' and p.isstop!='1'  ))D ON D.EmployeeID=    A.ETypeid    and d.datetime=a.BillDate     LEFT JOIN (select distinct P.ETypeid, SUBSTRING(p.billdate,1,11) billdate,count(l.Customerid) counts from Belrator_EmBaiCusPlan_list l,    Belrator_EmBaiCusPlan p    where l.billid=p.billid and  p.deleted!='1' and p.isstop!='1'     group by p.ETypeid, BillDate     )F ON F.ETypeid=A.ETypeid and f.billdate=a.BillDate  left join employee on employee.etypeid =a.ETypeid   left join belrator_user u on u.LoginID=A.ETypeid            group by A.ETypeid,a.billdate,c.UnNum,a.ETypeName,b.num ,a.BillDate,a.billid,a.name, F.counts,u.FullName      ");
              break;
          }
          // The first table of the result becomes the return value; for an edition outside both
          // groups the command text is empty.
          tables = DbHelperSQL.Query(strSql.ToString()).Tables[0];
          return tables;
      }
        /// <summary>
        /// 查询继续巡防客户
        /// </summary>
        /// <param name="EditionType"></param>
        /// <param name="ename"></param>
        /// <param name="edate"></param>
        /// <returns></returns>
      public DataTable GetXuBaifang(string EditionType, string ename, string edate)
      {
          // Lists the distinct plan rows (bill, comment, employee, customer) of active plans for
          // one BillDate whose employee's LoginName equals ename. The joined user subquery keeps
          // only users that are neither deleted nor stopped, and the WHERE test on u.LoginName
          // then discards plans without such a user, so plans of stopped users never come back.
          ename = EscapeSqlValue(ename);
          edate = EscapeSqlValue(edate);

          DataTable table = new DataTable();

          string strSql = "";
          // The groups differ in the Address source and the btype key: CMB, GMB and QFBJ read
          // btype.TelAndAddress via typeid, the ERP, Food, SYLS and FZ group reads btype.Area via
          // typeid, and HH reads btype.Area via btypeid.
          switch (EditionType)
          {
              case "CMBV111":
              case "CMBV111PLUSPLUS":
              case "CMBV111PLUS":
              case "QFBJII74":
              case "QFBJII90":
              case "QFBJII80":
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
                  // Belrator_Signing is left joined on the employee alone and none of its columns
                  // are selected, so each plan row can repeat once per signing; the GROUP BY folds
                  // those copies back into one row. qiandaoadd is the empty string in every row of
                  // this query.
                  strSql = @"  select distinct  g.billid,g.comment,  g.ETypeid, g.customerid,Belrator_Customer.FullName,btype .TelAndAddress Address,'' as qiandaoadd from  (select distinct p.billid, P.ETypeid, l.customerid,p.BillDate,l.comment from Belrator_EmBaiCusPlan_list l,Belrator_EmBaiCusPlan p where l.billid=p.billid and p.deleted!='1' and p.isstop!='1')g  left join Belrator_Customer on Belrator_Customer.TypeID_=g.customerid left join(select * from Belrator_user where deleted!='1' and isstop!='1' )u on u.LoginID =g.ETypeid  left join Belrator_Signing s on s.EmployeeID=g.ETypeid and s.obligate2!='1' left join btype on g.Customerid =btype.typeid   where    u.LoginName ='" + ename + "' and g.BillDate='" + edate + "'     group by  g.billid,g.comment, g.ETypeid, g.customerid,Belrator_Customer.FullName,btype .TelAndAddress ";
                  break;
              case "ERPV341":
              case "ERPV3II60":
              case "ERPV3II63":
              case "ERPV3IITop82":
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
              case "FoodTopV81":
              case "FoodTopV82":
              case "FoodTopV85":
              case "FoodTopV94":
              case "SYLSV90":
              case "FoodTop64":
              case "FZSIIV54":
              case "FZPJ55":
              case "FZNetII66":
              case "FZNetII64":
              case "FZNetII81":
                  strSql = @"  select distinct  g.billid,g.comment,  g.ETypeid, g.customerid,Belrator_Customer.FullName,btype .Area Address,'' as qiandaoadd from  (select distinct p.billid, P.ETypeid, l.customerid,p.BillDate,l.comment from Belrator_EmBaiCusPlan_list l,Belrator_EmBaiCusPlan p where l.billid=p.billid and p.deleted!='1' and p.isstop!='1')g  left join Belrator_Customer on Belrator_Customer.TypeID_=g.customerid left join(select * from Belrator_user where deleted!='1' and isstop!='1' )u on u.LoginID =g.ETypeid  left join Belrator_Signing s on s.EmployeeID=g.ETypeid and s.obligate2!='1' left join btype on g.Customerid =btype.typeid   where    u.LoginName ='" + ename + "' and g.BillDate='" + edate + "'     group by  g.billid,g.comment, g.ETypeid, g.customerid,Belrator_Customer.FullName,btype .Area ";
                  break;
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
              case "HHPuJI120":
              case "HHPuJI916":
                  strSql = @"  select distinct  g.billid,g.comment,  g.ETypeid, g.customerid,Belrator_Customer.FullName,btype .Area Address,'' as qiandaoadd from  (select distinct p.billid, P.ETypeid, l.customerid,p.BillDate,l.comment from Belrator_EmBaiCusPlan_list l,Belrator_EmBaiCusPlan p where l.billid=p.billid and p.deleted!='1' and p.isstop!='1')g  left join Belrator_Customer on Belrator_Customer.TypeID_=g.customerid left join(select * from Belrator_user where deleted!='1' and isstop!='1' )u on u.LoginID =g.ETypeid  left join Belrator_Signing s on s.EmployeeID=g.ETypeid and s.obligate2!='1' left join btype on g.Customerid =btype.btypeid   where u.LoginName ='" + ename + "' and g.BillDate='" + edate + "'    group by  g.billid,g.comment, g.ETypeid, g.customerid,Belrator_Customer.FullName,btype .Area ";
                  break;
          }

          // For an edition in none of the groups strSql is still empty when it reaches Query.
          table = DbHelperSQL.Query(strSql).Tables[0];


          return table;
      }
        /// <summary>
        /// 继续巡防客户
        /// </summary>
        /// <param name="EditionType"></param>
        /// <param name="ename"></param>
        /// <param name="begindate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
      public DataTable GetXuyifangtype(string EditionType, string ename, string begindate, string enddate)
      {
          // Lists every visit in the begindate..enddate range that matched a planned customer:
          // each signing Time of an employee at a customer planned for that employee on the same
          // day, with customer name, type, area and address. Both bounds are inclusive text
          // comparisons on the first 11 characters of BillDate and Time.
          ename = EscapeSqlValue(ename);
          begindate = EscapeSqlValue(begindate);
          enddate = EscapeSqlValue(enddate);
          // ORDER BY text appended at the end of every branch, so the newest signing time comes
          // first.
          string table = "order by ff.Time desc";
          DataTable tables = new DataTable();
          string sql = "";
          switch (EditionType)
          {

              case "ERPV341":
              case "ERPV3II60":
              case "ERPV3II63":
              case "ERPV3IITop82":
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
              case "ERPA8Top95":
              case "ERPA8Top96":
              case "ERPA8Top97":
              case "ERPA8Top98":
              case "ERPA8Top981":
              case "ERPV3IITop815":
              case "ERPA8Top82":
              case "ERPA8Top90":
              case "ERPA8Top91":
              // empname and empname1 are declared in this first case section; all sections of a
              // switch share one scope, so the later sections only reassign them. A null ename
              // passes the != "" test below and then filters on an empty id.
              case "ERPA8Top92":  string empname = "";
                  string empname1 = "";
                  
                  if (ename != "")
                  {
                      // ename is compared with the id columns a.etypeid on plans and EmployeeID on
                      // signings, so both sides of the match are narrowed to the same employee.
                      empname = " and  a.etypeid='" + ename + "' ";
                      empname1 = " and  EmployeeID='" + ename + "' ";

                  }
                  // Derived table ff joins plan rows (a) to signings (b) grouped by employee,
                  // customer and exact Time, keeping a pair when employee and customer agree and
                  // the first 11 characters of Time equal BillDate; a customer signed three times
                  // that day yields three rows. The Belrator_user join with its isstop and deleted
                  // tests then drops visits by users that are stopped, deleted or missing.
                  sql = @"select ff.Time,ff.BillDate,ff.ETypeName,btype.fullname fullname,
                                  typee.fullname typename,AreaType.fullname area,btype .Area address from 
                                  ( SELECT a.ETypeName,a.etypeid,b.BtypeID,a.BillDate,b.Time FROM (
                                  SELECT a.etypeid,a.ETypeName, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,   
                                  Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid and a.deleted!='1' and a.isstop!='1' 
                                  and SUBSTRING(a.billdate,1,11) >='{0}' and SUBSTRING(a.billdate,1,11) <='{1}' {3} ) a,  
                                  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,Time FROM Belrator_Signing 
                                  WHERE BtypeID!='' and obligate2!='1' and   SUBSTRING(Time,1,11) >='{0}' and SUBSTRING(Time,1,11) <='{1}'   {2} 
                                  group BY EmployeeID,BtypeID,Time ) b    
                                  WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and SUBSTRING(b.Time,1,11)=a.BillDate  
                                  GROUP BY a.etypeid,a.BillDate,a.ETypeName,b.BtypeID,b.Time)ff left join    
                                  btype on btype.typeid =ff.BtypeID   left join Belrator_CustomerUnionType custype on 
                                  custype.BTypeid=btype.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   
                                  left join AreaType on AreaType.typeid=btype.AreaTypeID   left join Belrator_user u on u.LoginID=ff.etypeid  where   u.isstop=0 and u.deleted=0   {4}";
                  // Placeholders map as {0} begindate, {1} enddate, {2} empname1 inside the
                  // signing subquery, {3} empname inside the plan subquery and {4} the ORDER BY
                  // text. string.Format parses only the template, so braces inside the argument
                  // values are copied unchanged.
                  sql = string.Format(sql, begindate, enddate, empname1, empname, table);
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
                  empname = "";
                  empname1 = "";
                  
                  if (ename != "")
                  {
                      empname = " and  a.etypeid='" + ename + "' ";
                      empname1 = " and  EmployeeID='" + ename + "' ";

                  }
                  // Food, SYLS and QFBJ group: area is btype.name and address is btype.Area; the
                  // employee filters are concatenated directly rather than formatted, with the
                  // same placement as above.
                  sql = "  select ff.Time,ff.BillDate,ff.ETypeName,btype.fullname fullname, typee.fullname typename,btype.name area, btype .Area address from ( SELECT a.ETypeName,a.etypeid,b.BtypeID,a.BillDate,b.Time FROM (SELECT a.etypeid,a.ETypeName, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,   Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid AND A.deleted!='1' and A.isstop!='1' and SUBSTRING(a.billdate,1,11) >='" + begindate + "' and SUBSTRING(a.billdate,1,11) <='" + enddate + "' " + empname + " ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,Time FROM Belrator_Signing WHERE BtypeID!='' and  obligate2!='1' and   SUBSTRING(Time,1,11) >='" + begindate + "' and SUBSTRING(Time,1,11) <='" + enddate + "' " + empname1 + "  group BY EmployeeID,BtypeID,Time ) b    WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and SUBSTRING(b.Time,1,11)=a.BillDate  GROUP BY a.etypeid,a.BillDate,b.BtypeID,a.ETypeName,b.Time)ff left join    btype on btype.typeid =ff.BtypeID   left join Belrator_CustomerUnionType custype on custype.BTypeid=btype.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join  area on area.rec=btype.Area   left join Belrator_user u on u.LoginID=ff.etypeid  where   u.isstop=0 and u.deleted=0    " + table + "";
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
              case "FZSIIV54":
              case "FZPJ55":
              case "FZNetII66":
              case "FZNetII64":
              case "FZNetII81":
                  empname = "";
                  empname1 = "";

                  if (ename != "")
                  {
                      empname = " and  a.etypeid='" + ename + "' ";
                      empname1 = " and  EmployeeID='" + ename + "' ";

                  }
                  // CMB, GMB and FZ group: area comes from AreaType.name joined on btype.Area, and
                  // the address from btype.TelAndAddress.
                  sql = "      select  ff.Time,ff.BillDate,ff.ETypeName,btype.fullname fullname, typee.fullname typename,AreaType.name area, btype .TelAndAddress address  from ( SELECT a.ETypeName,a.etypeid,b.BtypeID,a.BillDate,b.Time FROM (SELECT a.etypeid,a.ETypeName, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,   Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid AND A.deleted!='1' and A.isstop!='1' and SUBSTRING(a.billdate,1,11) >='" + begindate + "' and SUBSTRING(a.billdate,1,11) <='" + enddate + "' " + empname + " ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,Time FROM Belrator_Signing WHERE BtypeID!='' and  obligate2!='1' and   SUBSTRING(Time,1,11) >='" + begindate + "' and  SUBSTRING(Time,1,11) <='" + enddate + "'  " + empname1 + "  group BY EmployeeID,BtypeID,Time ) b    WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and SUBSTRING(b.Time,1,11)=a.BillDate  GROUP BY a.etypeid,a.BillDate,a.ETypeName,b.BtypeID,b.Time)ff left join    btype on btype.typeid =ff.BtypeID   left join Belrator_CustomerUnionType custype on custype.BTypeid=btype.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join  AreaType on AreaType.typeid=btype.Area     left join Belrator_user u on u.LoginID=ff.etypeid  where   u.isstop=0 and u.deleted=0    " + table + "";
                  break;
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
              case "HHPuJI120":
              case "HHPuJI916":
                  empname = "";
                  empname1 = "";

                  if (ename != "")
                  {
                      empname = " and  a.etypeid='" + ename + "' ";
                      empname1 = " and  EmployeeID='" + ename + "' ";

                  }
                  // HH group: btype is matched on btypeid, the name comes from bfullname, and area
                  // is AreaType.rfullname reached through rtypeid.
                  sql = "      select ff.Time,ff.BillDate,ff.ETypeName,btype.bfullname fullname,typee.fullname typename,AreaType.rfullname area,btype .Area address from ( SELECT a.ETypeName,a.etypeid,b.BtypeID,a.BillDate,b.Time FROM (SELECT a.etypeid,a.ETypeName, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,   Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid and a.deleted!='1' and a.isstop!='1' and SUBSTRING(a.billdate,1,11) >='" + begindate + "' and SUBSTRING(a.billdate,1,11) <='" + enddate + "' " + empname + " ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,Time FROM Belrator_Signing WHERE BtypeID!='' and obligate2!='1' and   SUBSTRING(Time,1,11) >='" + begindate + "' and SUBSTRING(Time,1,11) <='" + enddate + "'  " + empname1 + "  group BY EmployeeID,BtypeID,Time ) b    WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and SUBSTRING(b.Time,1,11)=a.BillDate  GROUP BY a.etypeid,a.BillDate,a.ETypeName,b.BtypeID,b.Time)ff left join    btype on btype.btypeid =ff.BtypeID   left join Belrator_CustomerUnionType custype on custype.BTypeid=btype.btypeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join AreaType on AreaType.rtypeid=btype.AreaTypeID     left join Belrator_user u on u.LoginID=ff.etypeid  where   u.isstop=0 and u.deleted=0    " + table + "";
                  break;
          }
          // For an edition in none of the four groups sql is still empty here.
          tables = DbHelperSQL.Query(sql).Tables[0];

        return tables;
      }
      /// <summary>
      /// 查询未拜访数据
      /// </summary>
      /// <param name="EditionType"></param>
      /// <param name="eid"></param>
      /// <param name="begindate"></param>
      /// <param name="enddate"></param>
      /// <returns></returns>
      public DataTable WeiBaiFangData(string EditionType, string eid, string begindate, string enddate)
      {
          // Lists planned customers in the begindate..enddate range that have no completed
          // signing, newest BillDate first. BillDate is compared whole against the bounds, and the
          // exclusion only counts signings whose EndTime is not empty.
          eid = EscapeSqlValue(eid);
          begindate = EscapeSqlValue(begindate);
          enddate = EscapeSqlValue(enddate);

          StringBuilder strSql = new StringBuilder();

          DataTable tables = new DataTable();
          // ORDER BY text appended after the WHERE clause of every branch.
          string sql = "order by c.billdate desc";

          switch (EditionType)
          {
              case "ERPV3IITop82":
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
                  // Unlike the methods above, string.IsNullOrEmpty is tested here, so both a null
                  // and an empty eid switch the employee filter off.
                  string empname = "";
                  string empname1 = "";
                 
                  if (!string.IsNullOrEmpty(eid))
                  {
                      // eid narrows both the plan rows (p.ETypeid) and the signings (EmployeeID),
                      // in the outer list and inside the exclusion set alike.
                      empname = " and p.ETypeid='" + eid + "' ";
                      empname1 = " and EmployeeID='" + eid + "'  ";

                  }
                  strSql.Append(" select c.billdate as Time,c.ETypeName,typee.fullname typename,AreaType.fullname area,g.Area  Address,c.Customerid,c.ETypeid,g.FullName FullName,'' as  qiandaoadd  from(  ");
                  strSql.Append(" select p.ETypeName,p.BillDate,list.Customerid,p.ETypeid, list.BillId from belrator_EmBaiCusPlan p,  belrator_EmBaiCusPlan_list list ");
                  strSql.Append(" where  p.BillId=list.BillId and p.BillDate >='" + begindate + "'  " + empname + "");
                  // The NOT IN test uses the customer id alone: the subquery returns customers
                  // with a completed signing by an employee who planned them in the range, and any
                  // plan row in the range for such a customer drops out, whatever its day or
                  // employee. Example: customer K planned on two days and signed on one of them
                  // vanishes from both days.
                  strSql.Append(" and  p.BillDate  <='" + enddate + "' and list.Customerid not in ( ");
                  strSql.Append("  select signdata.BtypeID from  ");
                  strSql.Append(" (select p.ETypeName,p.BillDate,list.Customerid,p.ETypeid, list.BillId from belrator_EmBaiCusPlan p,  belrator_EmBaiCusPlan_list list ");
                  strSql.Append("  where  p.BillId=list.BillId and p.BillDate >='" + begindate + "'  " + empname + "");
                  // SQL Server's SUBSTRING with a start of 0 counts one position before the text,
                  // so SUBSTRING(time,0,11) keeps the first 10 characters, where the (…,1,11) form
                  // used in other methods keeps 11.
                  strSql.Append(" and  p.BillDate  <='" + enddate + "'  ) baifang,(select btypeid,EmployeeID from Belrator_Signing where SUBSTRING( time,0,11) >='" + begindate + "' ");
                  strSql.Append("  and SUBSTRING( time,0,11) <='" + enddate + "'  " + empname1 + "  and EndTime!='')signdata where signdata.btypeid=baifang.Customerid   ");
                  strSql.Append("  and signdata.EmployeeID=baifang.ETypeid  )  )c  left join btype g on c.Customerid =g.TypeID left join Belrator_CustomerUnionType custype on  ");
                  strSql.Append("  custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID    left join AreaType on  g.AreaTypeID=AreaType.typeId  ");
                  // The Belrator_user join with isstop and deleted tests in the WHERE drops rows
                  // whose employee is stopped, deleted or has no user row.
                  strSql.Append("  left join Belrator_user u on u.LoginID=c.etypeid  where   u.isstop=0 and u.deleted=0  " + sql + "");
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
                  empname = "";
                  empname1 = "";
                 
                  if (!string.IsNullOrEmpty(eid))
                  {
                      empname = " and p.ETypeid='" + eid + "' ";
                      empname1 = " and EmployeeID='" + eid + "'  ";

                  }
                  // Food, SYLS and QFBJ group: the area name comes from table area where area.rec
                  // equals g.Area, and g.area is selected twice under the alias Address.
                  strSql.Append("  select  c.billdate as Time,c.ETypeName,typee.fullname typename, area.Fullname area,g.area Address , c.Customerid,c.ETypeid,g.FullName ,g.area Address,'' as  qiandaoadd  from(      ");
                  strSql.Append("  select p.ETypeName,p.BillDate,list.Customerid,p.ETypeid, list.BillId from belrator_EmBaiCusPlan p,  belrator_EmBaiCusPlan_list list ");
                  strSql.Append("  where  p.BillId=list.BillId and p.BillDate >='" + begindate + "'   " + empname + "");
                  strSql.Append("  and  p.BillDate  <='" + enddate + "' and list.Customerid not in (  ");
                  strSql.Append("  select signdata.BtypeID from   ");
                  strSql.Append("  (select p.ETypeName,p.BillDate,list.Customerid,p.ETypeid, list.BillId from belrator_EmBaiCusPlan p,  belrator_EmBaiCusPlan_list list   ");
                  strSql.Append("  where  p.BillId=list.BillId and p.BillDate >='" + begindate + "'   " + empname + "");
                  strSql.Append("  and  p.BillDate  <='" + enddate + "'  ) baifang,(select btypeid,EmployeeID from Belrator_Signing where SUBSTRING( time,0,11) >='" + begindate + "'  ");
                  strSql.Append("  and SUBSTRING( time,0,11) <='" + enddate + "' " + empname1 + " and EndTime!='')signdata where signdata.btypeid=baifang.Customerid    ");
                  strSql.Append("   and signdata.EmployeeID=baifang.ETypeid  )  )c  left join btype g on c.Customerid =g.TypeID left join Belrator_CustomerUnionType custype on   ");
                  strSql.Append("  custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID    left join  area on area.rec=g.Area ");
                  strSql.Append("   left join Belrator_user u on u.LoginID=c.etypeid  where   u.isstop=0 and u.deleted=0  " + sql + " ");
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
              case "FZSIIV54":
              case "FZPJ55":
              case "FZNetII66":
              case "FZNetII64":
              case "FZNetII81":

                  empname = "";
                  empname1 = "";
                 
                  if (!string.IsNullOrEmpty(eid))
                  {
                      empname = " and p.ETypeid='" + eid + "' ";
                      empname1 = " and EmployeeID='" + eid + "'  ";

                  }
                  // CMB, GMB and FZ group: the address is g.TelAndAddress and area is
                  // AreaType.FullName joined on g.Area.
                  strSql.Append("  select c.billdate as Time,c.ETypeName,typee.fullname typename,  AreaType.FullName area, g.TelAndAddress Address,  c.Customerid,c.ETypeid,g.FullName FullName ,'' as  qiandaoadd  from (  ");
                  strSql.Append("  select p.ETypeName,p.BillDate,list.Customerid,p.ETypeid, list.BillId from belrator_EmBaiCusPlan p,  belrator_EmBaiCusPlan_list list ");
                  strSql.Append("  where  p.BillId=list.BillId and p.BillDate >='" + begindate + "'  " + empname + "");
                  strSql.Append("  and  p.BillDate  <='" + enddate + "' and list.Customerid not in ( ");
                  strSql.Append("  select signdata.BtypeID from  ");
                  strSql.Append("  (select p.ETypeName,p.BillDate,list.Customerid,p.ETypeid, list.BillId from belrator_EmBaiCusPlan p,  belrator_EmBaiCusPlan_list list ");
                  strSql.Append("  where  p.BillId=list.BillId and p.BillDate >='" + begindate + "'  " + empname + "");
                  strSql.Append("  and  p.BillDate  <='" + enddate + "'  ) baifang,(select btypeid,EmployeeID from Belrator_Signing where SUBSTRING( time,0,11) >='" + begindate + "' ");
                  strSql.Append("   and SUBSTRING( time,0,11) <='" + enddate + "' " + empname1 + " and EndTime!='')signdata where signdata.btypeid=baifang.Customerid   ");
                  strSql.Append("  and signdata.EmployeeID=baifang.ETypeid  )  )c  left join btype g on c.Customerid =g.TypeID left join Belrator_CustomerUnionType custype on ");
                  strSql.Append("  custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   ");
                  strSql.Append("  left join  AreaType on AreaType.typeid=g.Area  left join Belrator_user u on u.LoginID=c.etypeid  where   u.isstop=0 and u.deleted=0  " + sql + " ");
                  break;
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
              case "HHPuJI120":
              case "HHPuJI916":

                  empname = "";
                  empname1 = "";
                
                  if (!string.IsNullOrEmpty(eid))
                  {
                      empname = " and p.ETypeid='" + eid + "' ";
                      empname1 = " and EmployeeID='" + eid + "'  ";

                  }
                  // HH group: btype is matched on bTypeID and named by bFullName, and area is
                  // AreaType.rfullname reached through rtypeid.
                  strSql.Append("  select c.billdate as Time,c.ETypeName,typee.fullname typename,AreaType.rfullname area,g.Area  Address,c.Customerid,c.ETypeid,g.bFullName FullName,'' as  qiandaoadd  from ( ");
                  strSql.Append(" select p.ETypeName,p.BillDate,list.Customerid,p.ETypeid, list.BillId from belrator_EmBaiCusPlan p,  belrator_EmBaiCusPlan_list list ");
                  strSql.Append(" where  p.BillId=list.BillId and p.BillDate >='" + begindate + "'  " + empname + "");
                  strSql.Append(" and  p.BillDate  <='" + enddate + "' and list.Customerid not in ( ");
                  strSql.Append("  select signdata.BtypeID from  ");
                  strSql.Append(" (select p.ETypeName,p.BillDate,list.Customerid,p.ETypeid, list.BillId from belrator_EmBaiCusPlan p,  belrator_EmBaiCusPlan_list list ");
                  strSql.Append("  where  p.BillId=list.BillId and p.BillDate >='" + begindate + "'  " + empname + "");
                  strSql.Append(" and  p.BillDate  <='" + enddate + "'  ) baifang,(select btypeid,EmployeeID from Belrator_Signing where SUBSTRING( time,0,11) >='" + begindate + "' ");
                  strSql.Append("  and SUBSTRING( time,0,11) <='" + enddate + "' and EndTime!='' " + empname1 + ")signdata where signdata.btypeid=baifang.Customerid   ");
                  strSql.Append("  and signdata.EmployeeID=baifang.ETypeid  )  )c  left join btype g on c.Customerid =g.bTypeID left join Belrator_CustomerUnionType custype on  ");
                  strSql.Append("  custype.BTypeid=g.btypeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join AreaType ");
                  strSql.Append("   on AreaType.rtypeid=g.AreaTypeID   left join Belrator_user u on u.LoginID=c.etypeid  where   u.isstop=0 and u.deleted=0  " + sql + " ");
                  break;
          }

          // An edition in none of the groups leaves strSql empty before Query runs.
          tables = DbHelperSQL.Query(strSql.ToString()).Tables[0];
          return tables; 
      }
        /// <summary>
        /// 4.14未拜访条件
        /// </summary>
        /// <param name="EditionType"></param>
        /// <param name="ename"></param>
        /// <param name="begindate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
      public DataTable GetWeifangbytiaojian(string EditionType,string ename,string begindate,string enddate)
      {
          // Range form of GetWeifang: planned customers of active plans whose ETypeName equals
          // ename and whose BillDate lies between the bounds, minus customers ename signed in the
          // range. A probe query first decides whether the exclusion is needed; the chosen text
          // goes to Query at the end.
          ename = EscapeSqlValue(ename);
          begindate = EscapeSqlValue(begindate);
          enddate = EscapeSqlValue(enddate);
          DataTable tables = new DataTable();
          string str = "";
          switch (EditionType)
          {
              case "ERPV3IITop82":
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
                  string sql ="";
                  // Probe query: customers with a signing by EmployeeName = ename in the range,
                  // skipping empty BtypeID and obligate2 = '1'. Its rows only steer which
                  // statement is built; the same condition reappears inside the NOT IN below.
                  sql += " select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)>='" + begindate + "' and SUBSTRING([Time],1,11)<='" + enddate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' ";
                  DataTable table =DbHelperSQL.Query(sql).Tables[0];
                  // At least one probe row with a non-empty first BtypeID selects the NOT IN
                  // statement; no signing at all in the range selects the plain list of planned
                  // customers.
                  if (table.Rows.Count>0)
                  {
                  if (table.Rows[0][0].ToString()!="")
                  {
                      // The extra left join on Belrator_Signing s, with its s.Time tests in the
                      // WHERE, returns rows only if the plan's employee id has some signing in the
                      // range, and repeats rows per signing until GROUP BY folds them. g.deleted
                      // != '1' in the WHERE also drops plan rows whose customer has no btype row.
                      sql = @"      select c.billdate,g.TelAndAddress Address,AreaType.name area,typee.fullname typename,c.Customerid,c.ETypeid,g.FullName ,c.ETypeName,g.area Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.etypeid,aa.ETypeName,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "' and aa.BillDate<='" + enddate + "'   and b.Customerid not in (select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)>='" + begindate + "' and SUBSTRING([Time],1,11)<='" + enddate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' )  group by aa.etypeid,b.Customerid,aa.ETypeName, aa.billdate) c left join btype g on c.Customerid =g.TypeID  left join Belrator_CustomerUnionType custype on custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID    left join AreaType on  g.AreaTypeID=AreaType.typeId  left join Belrator_Signing s  on s.EmployeeID=c.ETypeid where SUBSTRING(s.[Time],1,11)>='" + begindate + "' and SUBSTRING(s.[Time],1,11)<='" + enddate + "' and g.deleted!='1' group by c.Customerid,c.ETypeName,c.ETypeid,g.FullName ,g.area,g.TelAndAddress ,AreaType.name ,typee.fullname,c.billdate   ";
                      str = sql;


                      }
                  else
                  {
                      // Without exclusion every planned customer in the range is listed once per
                      // employee, customer and BillDate, provided its btype row exists and is not
                      // deleted.
                      sql = "      select c.ETypeName, c.billdate,g.TelAndAddress Address,AreaType.name area,typee.fullname typename,c.Customerid,c.ETypeid,g.FullName ,g.area Address,'' as  qiandaoadd  from(       SELECT aa.billdate, aa.etypeid,aa.ETypeName,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "'  and aa.BillDate<='" + enddate + "'   group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.TypeID left join Belrator_CustomerUnionType custype on custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID    left join AreaType on  g.AreaTypeID=AreaType.typeId   where  g.deleted!='1'  group by c.Customerid,c.ETypeid,g.FullName ,g.area,g.TelAndAddress ,AreaType.name ,typee.fullname,c.billdate ,c.ETypeName  ";
                      str = sql;
                  }
              

                  }
                  else
                  {
                      sql = "      select c.ETypeName,c.billdate,g.TelAndAddress Address,AreaType.name area,typee.fullname typename,c.Customerid,c.ETypeid,g.FullName ,g.area Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.ETypeName,aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1'  and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "'  and aa.BillDate<='" + enddate + "'   group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.TypeID left join Belrator_CustomerUnionType custype on custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID    left join AreaType on  g.AreaTypeID=AreaType.typeId  where  g.deleted!='1'     group by c.Customerid,c.ETypeid,g.FullName ,g.area,g.TelAndAddress ,AreaType.name ,typee.fullname ,c.billdate,c.ETypeName  ";
                      str = sql;
                  }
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
                  // Food, SYLS and QFBJ group repeats the same three-way choice; only the area
                  // source changes to table area joined on g.Area.
                  sql = "";
                  sql += " select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)>='" + begindate + "' and SUBSTRING([Time],1,11)<='" + enddate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' ";
                  DataTable table1 = DbHelperSQL.Query(sql).Tables[0];
                  if (table1.Rows.Count > 0)
                  {
                      if (table1.Rows[0][0].ToString() != "")
                      {
                          sql = @"      select c.ETypeName, c.billdate,g.TelAndAddress Address,area.Fullname area,typee.fullname typename,c.Customerid,c.ETypeid,g.FullName ,g.area Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.ETypeName,aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "' and aa.BillDate<='" + enddate + "'   and b.Customerid not in (select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)>='" + begindate + "' and SUBSTRING([Time],1,11)<='" + enddate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' )  group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.TypeID  left join Belrator_CustomerUnionType custype on custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join  area on area.rec=g.Area left join Belrator_Signing s  on s.EmployeeID=c.ETypeid where SUBSTRING(s.[Time],1,11)>='" + begindate + "' and SUBSTRING(s.[Time],1,11)<='" + enddate + "' and g.deleted!='1' group by c.Customerid,c.ETypeName,c.ETypeid,g.FullName ,g.area ,g.TelAndAddress ,area.Fullname ,typee.fullname,c.billdate  ";
                          str = sql;


                      }
                      else
                      {
                          sql = "      select  c.ETypeName,c.billdate,g.TelAndAddress Address,area.Fullname area,typee.fullname typename, c.Customerid,c.ETypeid,g.FullName ,g.area Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.ETypeName,aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "' and aa.BillDate<='" + enddate + "'   group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.TypeID left join Belrator_CustomerUnionType custype on custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join  area on area.rec=g.Area   where  g.deleted!='1'  group by c.Customerid,c.ETypeid,g.FullName ,g.area , g.TelAndAddress ,area.Fullname ,typee.fullname,c.billdate ,c.ETypeName ";
                          str = sql;
                      }


                  }
                  else
                  {
                      sql = "      select c.ETypeName,c.billdate, g.TelAndAddress Address,area.Fullname area,typee.fullname typename,c.Customerid,c.ETypeid,g.FullName ,g.area Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.ETypeName,aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1'  and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "' and aa.BillDate<='" + enddate + "'   group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.TypeID left join Belrator_CustomerUnionType custype on custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join  area on area.rec=g.Area  where  g.deleted!='1'     group by c.Customerid,c.ETypeid,g.FullName ,g.area,g.TelAndAddress ,area.Fullname ,typee.fullname ,c.billdate ,c.ETypeName ";
                      str = sql;
                  }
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
              case "FZSIIV54":
              case "FZPJ55":
              case "FZNetII66":
              case "FZNetII64":
              case "FZNetII81":
                  // CMB, GMB and FZ group: same three-way choice, with g.TelAndAddress as Address
                  // and AreaType joined on g.Area.
                  sql = "";
                  sql += " select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)>='" + begindate + "' and  SUBSTRING([Time],1,11)<='" + enddate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' ";
                  DataTable table2 = DbHelperSQL.Query(sql).Tables[0];
                  if (table2.Rows.Count > 0)
                  {
                      if (table2.Rows[0][0].ToString() != "")
                      {
                          sql = @"      select c.ETypeName,c.billdate,g.TelAndAddress Address,AreaType.FullName area, typee.fullname typename, c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.ETypeName,aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "'  and aa.BillDate<='" + enddate + "'   and b.Customerid not in (select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)>='" + begindate + "' and SUBSTRING([Time],1,11)<='" + enddate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' )  group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.TypeID left join Belrator_CustomerUnionType custype on custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join  AreaType on AreaType.typeid=g.Area   left join Belrator_Signing s  on s.EmployeeID=c.ETypeid where SUBSTRING(s.[Time],1,11)>='" + begindate + "' and SUBSTRING(s.[Time],1,11)<='" + enddate + "' and g.deleted!='1' group by c.Customerid,c.ETypeName,c.ETypeid,g.FullName,c.billdate ,g.TelAndAddress,g.TelAndAddress ,AreaType.FullName , typee.fullname   ";
                          str = sql;


                      }
                      else
                      {
                          sql = "      select c.ETypeName,c.billdate,g.TelAndAddress Address,AreaType.FullName area, typee.fullname typename,c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.ETypeName,aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "'  and aa.BillDate<='" + enddate + "'   group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.TypeID left join Belrator_CustomerUnionType custype on custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join  AreaType on AreaType.typeid=g.Area   where  g.deleted!='1'  group by c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress,g.TelAndAddress ,AreaType.FullName , typee.fullname ,c.billdate,c.ETypeName ";
                          str = sql;
                      }


                  }
                  else
                  {
                      sql = "      select c.ETypeName,c.billdate,g.TelAndAddress Address,AreaType.FullName area, typee.fullname typename,c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.ETypeName,aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1'  and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "' and aa.BillDate<='" + enddate + "'   group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.TypeID left join Belrator_CustomerUnionType custype on custype.BTypeid=g.typeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join  AreaType on AreaType.typeid=g.Area  where  g.deleted!='1'     group by c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress,g.TelAndAddress ,AreaType.FullName , typee.fullname ,c.billdate,c.ETypeName  ";
                      str = sql;
                  }
                  break;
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
              case "HHPuJI120":
              case "HHPuJI916":
                  // HH group: same three-way choice, with btype matched on bTypeID, the name from
                  // bFullName and area from AreaType.rfullname via rtypeid.
                  sql = "";
                  sql += " select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)>='" + begindate + "' and SUBSTRING([Time],1,11)<='" + enddate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' ";
                  DataTable table3 = DbHelperSQL.Query(sql).Tables[0];
                  if (table3.Rows.Count > 0)
                  {
                      if (table3.Rows[0][0].ToString() != "")
                      {
                          sql = @"      select c.ETypeName,c.billdate,g.Area  Address,AreaType.rfullname area, typee.fullname typename,c.Customerid,c.ETypeid,g.bFullName FullName,g.area Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.ETypeName,aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "' and aa.BillDate<='" + enddate + "'   and b.Customerid not in (select BtypeID from Belrator_Signing where    obligate2!='1' and SUBSTRING([Time],1,11)>='" + begindate + "'  and SUBSTRING([Time],1,11)<='" + enddate + "' and  EmployeeName ='" + ename + "' and btypeid!='')  group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.bTypeID left join Belrator_CustomerUnionType custype on custype.BTypeid=g.btypeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join AreaType on AreaType.rtypeid=g.AreaTypeID   left join Belrator_Signing s  on s.EmployeeID=c.ETypeid where  g.deleted!='1' and SUBSTRING(s.[Time],1,11)>='" + begindate + "' and SUBSTRING(s.[Time],1,11)<='" + enddate + "'  group by c.Customerid,c.ETypeName,c.ETypeid,g.bFullName ,g.area,g.Area  ,AreaType.rfullname , typee.fullname ,c.billdate  ";
                          str = sql;
                      


                      }
                      else
                      {
                          sql = "      select c.ETypeName,c.billdate, g.Area  Address,AreaType.rfullname area, typee.fullname typename,c.Customerid,c.ETypeid,g.bFullName FullName,g.area Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.ETypeName,aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid  and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "' and aa.BillDate<='" + enddate + "'   group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.bTypeID left join Belrator_CustomerUnionType custype on custype.BTypeid=g.btypeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join AreaType on AreaType.rtypeid=g.AreaTypeID  where g.deleted!='1'    group by c.Customerid,c.ETypeid,g.bFullName ,g.area ,btype.Area  ,AreaType.rfullname , typee.fullname,c.billdate,c.ETypeName  ";
                          str = sql;
                      }


                  }
                  else
                  {
                      sql = "      select c.ETypeName,c.billdate,g.Area  Address,AreaType.rfullname area, typee.fullname typename,c.Customerid,c.ETypeid,g.bFullName FullName,g.area Address,'' as  qiandaoadd  from(       SELECT aa.billdate,aa.ETypeName,aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate>='" + begindate + "'  and aa.BillDate<='" + enddate + "'    group by aa.etypeid,b.Customerid,aa.ETypeName,aa.billdate) c left join btype g on c.Customerid =g.bTypeID left join Belrator_CustomerUnionType custype on custype.BTypeid=g.btypeid left JOIN   Belrator_CustomerSetType typee on typee.TypeId_=custype.TypeID   left join AreaType on AreaType.rtypeid=g.AreaTypeID  where g.deleted!='1'  group by c.Customerid,c.ETypeid,g.bFullName ,g.area,g.Area  ,AreaType.rfullname , typee.fullname,c.billdate,c.ETypeName   ";
                      str = sql;
                  }
                  break;
              // Unlisted editions leave str empty for the final Query.
              default:
                  break;
          }
          // Query runs whichever statement was chosen above; the probe table only steered that
          // choice and is not returned.
          tables = DbHelperSQL.Query(str).Tables[0];
          return tables;
      }
        /// <summary>
        /// 4-10 继续巡防客户
        /// </summary>
        /// <param name="EditionType"></param>
        /// <param name="ename"></param>
        /// <param name="edate"></param>
        /// <returns></returns>
      public DataTable GetXuyifang(string EditionType, string ename, string edate)
      {
          // One-day list of planned customers that ename actually signed at: plan rows with
          // ETypeName = ename and first 11 BillDate characters equal to edate, paired with
          // signings by EmployeeName = ename on that day for the same employee id and customer.
          // ename is compared with name columns here, while GetXuyifangtype compares it with id
          // columns.
          ename = EscapeSqlValue(ename);
          edate = EscapeSqlValue(edate);

          DataTable table = new DataTable();
          string sql = "";
          // This switch also accepts ERPV341, ERPV3II60 and ERPV3II63, which the GetList-style
          // methods above do not list.
          switch (EditionType)
          {
              case "ERPV341":
              case "ERPV3II60":
              case "ERPV3II63":
              case "ERPV3IITop82":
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
              case "FoodTopV81":
              case "FoodTopV82":
              case "FoodTopV85":
              case "FoodTopV94":
              case "SYLSV90": 
              case "FoodTop64":
              case "QFBJII74":
              case "QFBJII90":
              case "QFBJII80":
              case "FZSIIV54":
              case "FZPJ55":
              case "FZNetII66":
              case "FZNetII64":
              case "FZNetII81":
                  // ff.* expands to etypeid, BtypeID and BillDate; grouping by those three gives
                  // one row per customer visited that day, however many signings it has. Address
                  // is btype.Area for this group.
                  sql = @"      select ff.*,btype.fullname fullname,btype .Area address from ( SELECT a.etypeid,b.BtypeID,a.BillDate FROM (SELECT a.etypeid, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,   Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid AND A.deleted!='1' and A.isstop!='1' and SUBSTRING(a.billdate,1,11) ='" + edate + @"' and a.ETypeName='" + ename + @"' ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM Belrator_Signing WHERE BtypeID!='' and  obligate2!='1' and   SUBSTRING(Time,1,11) ='" + edate + @"' and EmployeeName ='" + ename + "'  group BY EmployeeID,BtypeID,SUBSTRING(Time,1,11) ) b    WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and b.datetime=a.BillDate  GROUP BY a.etypeid,a.BillDate,b.BtypeID)ff left join    btype on btype.typeid =ff.BtypeID  ";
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
                  // CMB and GMB: the same statement with btype.TelAndAddress as the address.
                  sql = @"      select ff.*,btype.fullname fullname,btype .TelAndAddress address from ( SELECT a.etypeid,b.BtypeID,a.BillDate FROM (SELECT a.etypeid, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,   Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid AND A.deleted!='1' and A.isstop!='1' and SUBSTRING(a.billdate,1,11) ='" + edate + @"' and a.ETypeName='" + ename + @"' ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM Belrator_Signing WHERE BtypeID!='' and  obligate2!='1' and   SUBSTRING(Time,1,11) ='" + edate + @"' and EmployeeName ='" + ename + "'  group BY EmployeeID,BtypeID,SUBSTRING(Time,1,11) ) b    WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and b.datetime=a.BillDate  GROUP BY a.etypeid,a.BillDate,b.BtypeID)ff left join    btype on btype.typeid =ff.BtypeID  ";
                  break;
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
              case "HHPuJI120":
              case "HHPuJI916":
                  // HH: btype is matched on btypeid and the name comes from bfullname.
                  sql = @"      select ff.*,btype.bfullname fullname,btype .Area address from ( SELECT a.etypeid,b.BtypeID,a.BillDate FROM (SELECT a.etypeid, b.Customerid,a.BillDate FROM Belrator_EmBaiCusPlan a,   Belrator_EmBaiCusPlan_list b WHERE a.billid=b.billid and a.deleted!='1' and a.isstop!='1' and SUBSTRING(a.billdate,1,11) ='" + edate + @"' and a.ETypeName='" + ename + @"' ) a,  (SELECT  EmployeeID,BtypeID,COUNT(*) Num,SUBSTRING(Time,1,11) datetime FROM Belrator_Signing WHERE BtypeID!='' and obligate2!='1' and   SUBSTRING(Time,1,11) ='" + edate + @"' and EmployeeName ='" + ename + "'  group BY EmployeeID,BtypeID,SUBSTRING(Time,1,11) ) b    WHERE a.ETypeid=b.EmployeeID AND a.Customerid=b.BtypeID and b.datetime=a.BillDate  GROUP BY a.etypeid,a.BillDate,b.BtypeID)ff left join    btype on btype.btypeid =ff.BtypeID  ";
              
                  break;
          }
          // An edition outside the three groups leaves sql empty here.
          table = DbHelperSQL.Query(sql).Tables[0];
          return table;
      }
        /// <summary>
        /// 继续巡访里程
        /// </summary>
        /// <param name="EditionType"></param>
        /// <param name="ename"></param>
        /// <param name="edate"></param>
        /// <returns></returns>
      public DataTable GetXuyifanglicheng(string EditionType,string ename,string edate)
      {
          // Returns ename's signings on edate with customer name and address, where only the first
          // row of each employee keeps its qiandaoadd value and later rows carry ''. The work runs
          // in a real database table, BaiLicheng, which is dropped if left over, created, filled,
          // updated, read and dropped again.
          ename = EscapeSqlValue(ename);
          edate = EscapeSqlValue(edate);
          DataTable table = new DataTable();
          string sql = "";
          // The lock serializes these steps for callers in this process, so two requests cannot
          // create or drop BaiLicheng under each other; other processes using the same database
          // are outside its reach.
          lock (BaiLichengLock)
          {
          // First pass: the CMB and the ERP, Food, SYLS, QFBJ and FZ groups also read the day's
          // signings into signTable, and every listed group drops a BaiLicheng left from an
          // earlier call, because CREATE TABLE in the second pass fails when the table already
          // exists.
          switch (EditionType)
          {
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
                  // signTable is declared in this section and, since switch sections share one
                  // scope, reassigned in the next section.
                  sql = "        select s.EmployeeID, s.BtypeID,c.FullName,s.time as qiandaoadd,c.TelAndAddress Address  from Belrator_Signing s  left join btype c on c.TypeID =s.BtypeID  where  SUBSTRING(s.Time,1,11)='" + edate + "'  and s.EmployeeName='" + ename + "'  and s.BtypeID!='' and  s.obligate2!='1' and c.deleted!='1' group by s.EmployeeID,s.BtypeID,c.FullName,s.time ,c.TelAndAddress ";
                  DataTable signTable = DbHelperSQL.Query(sql).Tables[0];
                  StringBuilder strSql1 = new StringBuilder();
                  //在暗中创建一个table;首先先判断有没有这个table有这个就删除
                  string str2 = "-1";
                  // Counts objects named BaiLicheng in sysobjects; sqltoname hands the count back
                  // as text, and only the text "1" triggers the drop below.
                  string str3 = "Select Count(*) From sysobjects where name='BaiLicheng'";
                  str2 = Maticsoft.DBUtility.DbHelperSQL.sqltoname(str3, 0);
                  if (str2 == "1")
                  {
                      strSql1 = new StringBuilder();
                      strSql1.Append(" drop table BaiLicheng;");
                      if (DbHelperSQL.ExecuteSql(strSql1.ToString()) > 0)
                      {

                      }
                      else
                      {

                      }

                  }
                  break;
              case "ERPV3IITop82":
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
              case "FoodTopV81":
              case "FoodTopV82":
              case "FoodTopV85":
              case "FoodTopV94":
              case "SYLSV90":
              case "FoodTop64":
              case "QFBJII74":
              case "QFBJII90":
              case "QFBJII80":
              case "FZSIIV54":
              case "FZPJ55":
              case "FZNetII66":
              case "FZNetII64":
              case "FZNetII81":
                  sql = "        select s.EmployeeID, s.BtypeID,c.FullName,s.time as qiandaoadd,c.area Address  from Belrator_Signing s  left join btype c on c.TypeID =s.BtypeID  where  SUBSTRING(s.Time,1,11)='" + edate + "'  and s.EmployeeName='" + ename + "'  and s.BtypeID!='' and  s.obligate2!='1' and c.deleted!='1' group by s.EmployeeID,s.BtypeID,c.FullName,s.time ,c.area ";
                  signTable = DbHelperSQL.Query(sql).Tables[0];
                  strSql1 = new StringBuilder();
                  //在暗中创建一个table;首先先判断有没有这个table有这个就删除
                  str2 = "-1";
                   str3 = "Select Count(*) From sysobjects where name='BaiLicheng'";
                  str2 = Maticsoft.DBUtility.DbHelperSQL.sqltoname(str3, 0);
                  if (str2 == "1")
                  {
                      strSql1 = new StringBuilder();
                      strSql1.Append(" drop table BaiLicheng;");
                      if (DbHelperSQL.ExecuteSql(strSql1.ToString()) > 0)
                      {

                      }
                      else
                      {

                      }

                  }
                  break;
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
              case "HHPuJI120":
              case "HHPuJI916":
                  // The HH group only runs the leftover-table check and reads no signing rows in
                  // this pass.
                  strSql1 = new StringBuilder();
                  //在暗中创建一个table;首先先判断有没有这个table有这个就删除
                  str2 = "-1";
                   str3 = "Select Count(*) From sysobjects where name='BaiLicheng'";
                  str2 = Maticsoft.DBUtility.DbHelperSQL.sqltoname(str3, 0);
                  if (str2 == "1")
                  {
                      strSql1 = new StringBuilder();
                      strSql1.Append(" drop table BaiLicheng;");
                      if (DbHelperSQL.ExecuteSql(strSql1.ToString()) > 0)
                      {

                      }
                      else
                      {

                      }

                  }
                  break;
          }
          // Second pass: every non-HH edition shares one build and HH has its own. An edition
          // listed in neither switch runs no SQL at all, so the method returns the new DataTable
          // created at the start, empty and without columns.
          switch (EditionType)
          {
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
              case "ERPV3IITop82":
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
              case "FoodTopV81":
              case "FoodTopV82":
              case "FoodTopV85":
              case "FoodTopV94":
              case "SYLSV90":
              case "FoodTop64":
              case "QFBJII74":
              case "QFBJII90":
              case "QFBJII80":
              case "FZSIIV54":
              case "FZPJ55":
              case "FZNetII66":
              case "FZNetII64":
              case "FZNetII81":
                  //创建一个空的表到暗中使用
                  StringBuilder strSql = new StringBuilder();
                  // Num is an identity starting at 1 and stepping by 1, so insert order fixes each
                  // row's Num; the other five columns are nvarchar(150) and hold at most 150
                  // characters each.
                  strSql.Append(" CREATE TABLE BaiLicheng( ");
                  strSql.Append(" [Num] INT PRIMARY KEY IDENTITY(1,1),");
                  strSql.Append(" [qiandaoadd] [nvarchar](150),");
                  strSql.Append(" [EmployeeID] [nvarchar](150),");
                  strSql.Append(" [BtypeID] [nvarchar](150),");
                  strSql.Append(" [FullName] [nvarchar](150),");
                  strSql.Append(" [Address] [nvarchar](150));");
                  int num = DbHelperSQL.ExecuteSql(strSql.ToString());
                  //插入数据
                  strSql = new StringBuilder();
                  // Copies ename's signings on edate with a non-empty customer and obligate2 other
                  // than '1', one row per employee, customer, name, full Time and area. c.deleted
                  // != '1' in the WHERE also drops signings whose customer is missing from btype.
                  // Address is btype.area for every edition in this branch, the CMB group
                  // included.
                  strSql.Append(" insert into BaiLicheng(EmployeeID,BtypeID,FullName,qiandaoadd,Address) ");
                  strSql.Append("  select s.EmployeeID, s.BtypeID,c.FullName,s.time as qiandaoadd,c.area Address  from Belrator_Signing s  left join btype c on c.TypeID =s.BtypeID");
                  strSql.Append("  where  SUBSTRING(s.Time,1,11)='" + edate + "'  and s.EmployeeName='" + ename + "' ");
                  strSql.Append(" and s.BtypeID!=''and  s.obligate2!='1' and c.deleted!='1'  group by s.EmployeeID,s.BtypeID,c.FullName,s.time ,c.area ");
                  bool flag = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
                  //首先判断这一天有没有重复的员工,如果有重复的把也云顶的设置为"",
                  strSql = new StringBuilder();
                  // Keeps qiandaoadd only on the lowest Num of each EmployeeID and blanks it on
                  // the rest. Example: rows 1, 2 and 3 for one employee keep the Time on row 1 and
                  // get '' on rows 2 and 3; an employee with a single row is left unchanged.
                  strSql.Append(" UPDATE dbo.BaiLicheng SET qiandaoadd='' from BaiLicheng where Num IN (SELECT Num FROM dbo.BaiLicheng WHERE Num NOT IN (SELECT MIN(Num) FROM dbo.BaiLicheng  GROUP BY EmployeeID)) ;");
                  bool flags = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
                  //查询数据
                  strSql = new StringBuilder();
                  // Read back ordered by EmployeeID then Num, so each employee's unblanked row
                  // comes first; the table sql_table returns replaces the local one.
                  strSql.Append(" select * from BaiLicheng order by EmployeeID,num;");
                  table = DbHelperSQL.sql_table(strSql.ToString(), table);
                  //删除数据
                  strSql = new StringBuilder();
                  // Dropping here leaves no BaiLicheng for the next call. If an earlier step
                  // throws, this drop is skipped but the lock is still released, and the next
                  // call's leftover check removes the table before creating it again.
                  strSql.Append(" drop table BaiLicheng;");
                  bool flagq = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
                  break;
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
              case "HHPuJI120":
              case "HHPuJI916":
                  //创建一个空的表到暗中使用
                  StringBuilder strSql2 = new StringBuilder();
                  strSql2.Append(" CREATE TABLE BaiLicheng( ");
                  strSql2.Append(" [Num] INT PRIMARY KEY IDENTITY(1,1),");
                  strSql2.Append(" [qiandaoadd] [nvarchar](150),");
                  strSql2.Append(" [EmployeeID] [nvarchar](150),");
                  strSql2.Append(" [BtypeID] [nvarchar](150),");
                  strSql2.Append(" [FullName] [nvarchar](150),");
                  strSql2.Append(" [Address] [nvarchar](150));");
                  int num1 = DbHelperSQL.ExecuteSql(strSql2.ToString());
                  //插入数据
                  strSql2 = new StringBuilder();
                  strSql2.Append(" insert into BaiLicheng(EmployeeID,BtypeID,FullName,qiandaoadd,Address) ");
                  // HH insert: btype is matched on btypeid, FullName comes from bFullName, and
                  // qiandaoadd holds only the first 11 characters of Time while grouping still
                  // uses the full Time, so two signings at one customer that day give two rows
                  // with equal qiandaoadd.
                  strSql2.Append("   select s.EmployeeID, s.BtypeID,c.bFullName FullName,SUBSTRING(s.Time,1,11) as qiandaoadd,c.area Address  from Belrator_Signing s  left join btype c on c.btypeid =s.BtypeID ");
                  strSql2.Append("  where  SUBSTRING(s.Time,1,11)='" + edate + "'  and s.EmployeeName='" + ename + "'");
                  strSql2.Append("  and s.BtypeID!='' and  s.obligate2!='1' and c.deleted!='1' group by s.EmployeeID,s.BtypeID,c.bFullName,s.time ,c.area ");
                  bool flag2 = DbHelperSQL.ExecuteSql(strSql2.ToString()) > 0;
                  //首先判断这一天有没有重复的员工,如果有重复的把也云顶的设置为"",
                  strSql2 = new StringBuilder();
                  strSql2.Append(" UPDATE dbo.BaiLicheng SET qiandaoadd='' from BaiLicheng where Num IN (SELECT Num FROM dbo.BaiLicheng WHERE Num NOT IN (SELECT MIN(Num) FROM dbo.BaiLicheng  GROUP BY EmployeeID)) ;");
                  bool flags2 = DbHelperSQL.ExecuteSql(strSql2.ToString()) > 0;
                  //查询数据
                  strSql2 = new StringBuilder();
                  strSql2.Append(" select * from BaiLicheng order by EmployeeID,num;");
                  table = DbHelperSQL.sql_table(strSql2.ToString(), table);
                  //删除数据
                  strSql2 = new StringBuilder();
                  strSql2.Append(" drop table BaiLicheng;");
                  bool flagq2 = DbHelperSQL.ExecuteSql(strSql2.ToString()) > 0;
                  break;
          }
          }
          // For an edition listed in neither switch this is still the empty DataTable created at
          // the start.
          return table;
      }


        /// <summary>
        /// 拜访规划
        /// </summary>
        /// <param name="EditionType"></param>
        /// <param name="ename"></param>
        /// <param name="edate"></param>
        /// <returns></returns>
      public DataTable GetGuihua(string EditionType, string ename, string edate)
      {
          // Lists ename's signings on edate at customers that appear on no active plan of any day
          // or employee, one row per employee, customer and day, with the customer's name and
          // address.
          ename = EscapeSqlValue(ename);
          edate = EscapeSqlValue(edate);
          DataTable table = new DataTable();
          string sql = "";
          switch (EditionType)
          {
              case "ERPV3IITop82":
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
              case "FoodTopV81":
              case "FoodTopV82":
              case "FoodTopV85":
              case "FoodTopV94":
              case "SYLSV90": 
              case "FoodTop64":
              case "QFBJII74":
              case "QFBJII90":
              case "QFBJII80":
              case "FZSIIV54":
              case "FZPJ55":
              case "FZNetII66":
              case "FZNetII64":
              case "FZNetII81":
                  // btype.deleted != '1' sits in the WHERE, so for these editions a signing whose
                  // customer has no btype row is dropped even though btype is left joined.
                  sql=@" select distinct  S.EmployeeID,S.BtypeID,SUBSTRING(s.Time,1,11) datetime,btype.fullname fullname,btype.Area address   from Belrator_Signing s  left join btype on btype.typeid =s.BtypeID  where      S.BtypeID!='' and  s.obligate2!='1' and btype.deleted!='1' AND S.BtypeID NOT IN    (select distinct l.customerid billdate  from Belrator_EmBaiCusPlan_list l,Belrator_EmBaiCusPlan p  where     l.billid=p.billid and p.deleted!='1' and p.isstop!='1'   ) and s.EmployeeName='" + ename + "' and SUBSTRING(s.Time,1,11)='" + edate + "'";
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
              // CMB and GMB: the same statement with btype.TelAndAddress as the address.
              sql=@" select distinct  S.EmployeeID,S.BtypeID,SUBSTRING(s.Time,1,11) datetime,btype.fullname fullname,btype.TelAndAddress address   from Belrator_Signing s  left join btype on btype.typeid =s.BtypeID  where      S.BtypeID!='' and  s.obligate2!='1' and btype.deleted!='1' AND S.BtypeID NOT IN    (select distinct l.customerid billdate  from Belrator_EmBaiCusPlan_list l,Belrator_EmBaiCusPlan p  where     l.billid=p.billid and p.deleted!='1' and p.isstop!='1'   ) and s.EmployeeName='" + ename + "' and SUBSTRING(s.Time,1,11)='" + edate + "'";
              break;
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
              case "HHPuJI120":
              case "HHPuJI916":
              // HH: there is no btype.deleted test, so signings at customers missing from btype
              // still come back, with null fullname and address.
              sql=@" select distinct  S.EmployeeID,S.BtypeID,SUBSTRING(s.Time,1,11) datetime,btype.bfullname fullname,btype.Area address   from Belrator_Signing s  left join btype on btype.btypeid =s.BtypeID  where      S.BtypeID!='' and  s.obligate2!='1' AND S.BtypeID NOT IN    (select distinct l.customerid billdate  from Belrator_EmBaiCusPlan_list l,Belrator_EmBaiCusPlan p  where     l.billid=p.billid and p.deleted!='1' and p.isstop!='1'   ) and s.EmployeeName='" + ename + "' and SUBSTRING(s.Time,1,11)='" + edate + "'";
              break;
          }
          
          // For any other edition sql is empty when Query runs.
          table = DbHelperSQL.Query(sql).Tables[0];
          return table;
      }
        /// <summary>
        /// 4-14 未拜访
        /// </summary>
        /// <param name="EditionType"></param>
        /// <param name="ename"></param>
        /// <param name="edate"></param>
        /// <returns></returns>
     
        public DataTable GetWeifang(string EditionType, string ename, string edate)
      {
          // One-day form of GetWeifangbytiaojian: planned customers of ename's active plans whose
          // BillDate equals edate, minus customers ename signed that day; the name and address
          // columns depend on the edition group.
          ename = EscapeSqlValue(ename);
          edate = EscapeSqlValue(edate);
          DataTable table = new DataTable();
          string strSql ="";
          switch (EditionType)
          {
              case "ERPV3IITop82":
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
              case "FoodTopV81":
              case "FoodTopV82":
              case "FoodTopV85":
              case "FoodTopV94":
              case "SYLSV90": 
              case "FoodTop64":
              case "QFBJII74":
              case "QFBJII90":
              case "QFBJII80":
              case "FZSIIV54":
              case "FZPJ55":
              case "FZNetII66":
              case "FZNetII64":
              case "FZNetII81":
                  // strSql starts empty, so += leaves only this probe query: ename's signings on
                  // edate with a non-empty customer and obligate2 other than '1'.
                  strSql += " select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)='" + edate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' ";
                  DataTable table1 =DbHelperSQL.Query(strSql).Tables[0];
                  // A probe row with a non-empty BtypeID selects the NOT IN statement; no probe
                  // rows selects the unfiltered list of planned customers.
                  if (table1.Rows.Count>0)
                  {
                      if (table1.Rows[0][0].ToString()!="")
                      {
                     // The join on Belrator_Signing s with the s.Time test in the WHERE returns
                     // rows only if the plan's employee id has a signing on edate, and GROUP BY
                     // removes the copies that join creates. Example: 6 planned customers of which
                     // 2 were signed that day give 4 rows.
                     strSql = @"      select c.Customerid,c.ETypeid,g.FullName ,g.area Address,'' as  qiandaoadd  from(       SELECT aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate='" + edate + "'   and b.Customerid not in (select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)='" + edate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' )  group by aa.etypeid,b.Customerid) c left join btype g on c.Customerid =g.TypeID left join Belrator_Signing s  on s.EmployeeID=c.ETypeid where SUBSTRING(s.[Time],1,11)='" + edate + "' and g.deleted!='1' group by c.Customerid,c.ETypeid,g.FullName ,g.area  ";

                  }
                      else
                      {
                     strSql = @"      select c.Customerid,c.ETypeid,g.FullName ,g.area Address,'' as  qiandaoadd  from(       SELECT aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate='" + edate + "'   group by aa.etypeid,b.Customerid) c left join btype g on c.Customerid =g.TypeID  where  g.deleted!='1'  group by c.Customerid,c.ETypeid,g.FullName ,g.area  ";
                      }
              }
                  else
                  {
                     // No signing that day: every planned customer with a non-deleted btype row
                     // comes back, once per employee id and customer.
                     strSql = "      select c.Customerid,c.ETypeid,g.FullName ,g.area Address,'' as  qiandaoadd  from(       SELECT aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1'  and aa.ETypeName ='" + ename + "' and aa.BillDate='" + edate + "'   group by aa.etypeid,b.Customerid) c left join btype g on c.Customerid =g.TypeID where  g.deleted!='1'     group by c.Customerid,c.ETypeid,g.FullName ,g.area  ";
                  }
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
                  // CMB and GMB: the same probe and three-way choice, with g.TelAndAddress as
                  // Address.
                  strSql += " select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)='" + edate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' ";
                  DataTable table2 =DbHelperSQL.Query(strSql).Tables[0];
                  if (table2.Rows.Count>0)
                  {
                      if (table2.Rows[0][0].ToString()!="")
                      {
                     strSql = @"      select c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress Address,'' as  qiandaoadd  from(       SELECT aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate='" + edate + "'   and b.Customerid not in (select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)='" + edate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' )  group by aa.etypeid,b.Customerid) c left join btype g on c.Customerid =g.TypeID left join Belrator_Signing s  on s.EmployeeID=c.ETypeid where SUBSTRING(s.[Time],1,11)='" + edate + "' and g.deleted!='1' group by c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress  ";

                  }
                      else
                      {
                     strSql = "      select c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress Address,'' as  qiandaoadd  from(       SELECT aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate='" + edate + "'   group by aa.etypeid,b.Customerid) c left join btype g on c.Customerid =g.TypeID  where  g.deleted!='1'  group by c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress  ";
                      }
              }
                  else
                  {
                     strSql = "      select c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress Address,'' as  qiandaoadd  from(       SELECT aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1'  and aa.ETypeName ='" + ename + "' and aa.BillDate='" + edate + "'   group by aa.etypeid,b.Customerid) c left join btype g on c.Customerid =g.TypeID where  g.deleted!='1'     group by c.Customerid,c.ETypeid,g.FullName ,g.TelAndAddress  ";
                  }
                  break;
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
              case "HHPuJI120":
              case "HHPuJI916":
                   // HH: the same probe and choice, with btype matched on bTypeID and the name
                   // from bFullName.
                   strSql += " select BtypeID from Belrator_Signing where SUBSTRING([Time],1,11)='" + edate + "' and  EmployeeName ='" + ename + "' and btypeid!='' and   obligate2!='1' ";
                  DataTable table3 =DbHelperSQL.Query(strSql).Tables[0];
                  if (table3.Rows.Count>0)
                  {
                      if (table3.Rows[0][0].ToString()!="")
                      {
                     strSql = @"      select c.Customerid,c.ETypeid,g.bFullName FullName,g.area Address,'' as  qiandaoadd  from(       SELECT aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate='" + edate + "'   and b.Customerid not in (select BtypeID from Belrator_Signing where    obligate2!='1' and SUBSTRING([Time],1,11)='" + edate + "' and  EmployeeName ='" + ename + "' and btypeid!='')  group by aa.etypeid,b.Customerid) c left join btype g on c.Customerid =g.bTypeID left join Belrator_Signing s  on s.EmployeeID=c.ETypeid where  g.deleted!='1' and SUBSTRING(s.[Time],1,11)='" + edate + "' group by c.Customerid,c.ETypeid,g.bFullName ,g.area  ";

                  }
                      else
                      {
                     strSql = "      select c.Customerid,c.ETypeid,g.bFullName FullName,g.area Address,'' as  qiandaoadd  from(       SELECT aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid  and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate='" + edate + "'   group by aa.etypeid,b.Customerid) c left join btype g on c.Customerid =g.bTypeID where g.deleted!='1'    group by c.Customerid,c.ETypeid,g.bFullName ,g.area  ";
                      }
              }
                  else
                  {
                     strSql = "      select c.Customerid,c.ETypeid,g.bFullName FullName,g.area Address,'' as  qiandaoadd  from(       SELECT aa.etypeid,b.Customerid FROM Belrator_EmBaiCusPlan aa,  Belrator_EmBaiCusPlan_list b WHERE aa.billid=b.billid and aa.deleted!='1' and aa.isstop!='1' and aa.ETypeName ='" + ename + "' and aa.BillDate='" + edate + "'   group by aa.etypeid,b.Customerid) c left join btype g on c.Customerid =g.bTypeID where g.deleted!='1'  group by c.Customerid,c.ETypeid,g.bFullName ,g.area  ";
                  }
                  break;
              default:
                  // Unlisted editions set an empty command, which is what Query then receives.
                  strSql = "";
                  
                  break;
          }
          table = DbHelperSQL.Query(strSql).Tables[0];
          return table;

      }
        /// <summary>
        /// 查询第五项地图坐标
        /// </summary>
        /// <param name="EditionType"></param>
        /// <param name="billid"></param>
        /// <returns></returns>
        public DataTable GetDitu(string EditionType, string billid)
        {
            // Lists one bill's customer rows with code, name, btype.area as Address, the row
            // comment and an area name whose source depends on the edition group.
            billid = EscapeSqlValue(billid);
            DataTable table = new DataTable();
            string str = "";
           
            switch (EditionType)
            {
               
                   case "ERPV341":
                case "ERPV3II60":
                case "ERPV3II63":
                     case "ERPV3IITop82":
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
                    // c.deleted != '1' in the WHERE makes the btype left join act as a match
                    // requirement: list rows whose customer is missing or deleted are left out, as
                    // are list rows marked deleted or stopped.
                    str = "  select l.Customerid,c.usercode usercode,c.FullName ,c.area Address,l.comment,AreaType.FullName area  from Belrator_EmBaiCusPlan_list l left join btype c on l.Customerid=c.TypeID left join AreaType on  c.AreaTypeID=AreaType.typeId  where BillId='" + billid + "' and c.deleted!='1' and l.deleted!='1' and l.isstop!='1' ";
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
                     // Food, SYLS and QFBJ group: the area name comes from table area where
                     // area.rec equals c.Area.
                     str = "  select l.Customerid,c.usercode usercode,c.FullName ,c.area Address,l.comment,area.Fullname Area  from Belrator_EmBaiCusPlan_list l left join btype c on l.Customerid=c.TypeID left join  area on area.rec=c.Area  where BillId='" + billid + "' and c.deleted!='1' and l.deleted!='1' and l.isstop!='1' ";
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
                     // CMB and GMB group: AreaType is joined on TypeID = c.AreaTypeID.
                     str = "  select l.Customerid,c.usercode usercode,c.FullName ,c.area Address,l.comment,AreaType.FullName Area  from Belrator_EmBaiCusPlan_list l left join btype c on l.Customerid=c.TypeID left JOIN AreaType on AreaType.TypeID=c.AreaTypeID  where BillId='" + billid + "' and c.deleted!='1' and l.deleted!='1' and l.isstop!='1' ";
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                     // FZ group: AreaType is joined on typeid = c.Area, unlike the CMB group,
                     // which uses AreaTypeID.
                     str = "  select l.Customerid,c.usercode usercode,c.FullName ,c.area Address,l.comment,AreaType.Fullname Area  from Belrator_EmBaiCusPlan_list l left join btype c on l.Customerid=c.TypeID left join  AreaType on AreaType.typeid=c.Area  where BillId='" + billid + "' and c.deleted!='1' and l.deleted!='1' and l.isstop!='1' ";
                    break;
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
                case "HHPuJI120":
                case "HHPuJI916":
                    // HH group: btype is matched on bTypeID, code and name come from busercode and
                    // bFullName, and area is rfullname reached through rtypeid.
                    str = "  select l.Customerid,c.busercode usercode,c.bFullName FullName ,c.area Address,l.comment,rfullname area  from Belrator_EmBaiCusPlan_list l left join btype c on l.Customerid=c.bTypeID left join AreaType on AreaType.rtypeid=c.AreaTypeID  where BillId='" + billid + "'  and c.deleted!='1' and l.deleted!='1' and l.isstop!='1' ";
                    break;
               
            }

            // Unlisted editions reach Query with empty text.
            table = DbHelperSQL.Query(str).Tables[0];
            return table;
        }
        /// <summary>
        /// Returns the header of one bill (id, date, name, employee id) with the employee's
        /// LoginName as fullname. The WHERE tests on Belrator_User drop the bill when its employee
        /// has no user row or is deleted or stopped, and a deleted bill gives no rows.
        /// </summary>
        public DataTable GetDituBy(string EditionType, string billid)
      {
          // billid is the only value spliced into the SQL, so it is the only one escaped.
          billid = EscapeSqlValue(billid);
          DataTable table = new DataTable();
          string str = "";
          switch (EditionType)
          {
              case "ERPV3IITop82":
              case "ERPV3IITop815":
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
              case "ERPA8Top95":
              case "ERPA8Top96":
              case "ERPA8Top97":
              case "ERPA8Top98":
              case "ERPA8Top981":
              case "ERPA8Top82":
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
                  // Both edition branches build the same statement apart from spacing; any other
                  // edition leaves str empty.
                  str = " select l.BillId,l.BillDate,l.Name,l.ETypeid,Belrator_User.LoginName fullname   from Belrator_EmBaiCusPlan l left join Belrator_User on Belrator_User.LoginID  =l.ETypeid where l.BillId='" + billid + "'  and l.deleted!='1' and Belrator_User.deleted!='1' and Belrator_User.isstop!='1' ";
                  break;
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
              case "HHPuJI120":
              case "HHPuJI916":
                  str = "  select l.BillId,l.BillDate,l.Name,l.ETypeid,Belrator_User.LoginName fullname   from Belrator_EmBaiCusPlan l left join Belrator_User on Belrator_User.LoginID =l.ETypeid where l.BillId='" + billid + "' and l.deleted!='1' and Belrator_User.deleted!='1' and Belrator_User.isstop!='1'  ";
                  break;
           
          }
          // Zero rows here means the bill is missing, deleted or tied to a deleted, stopped or
          // absent user.
          table = DbHelperSQL.Query(str).Tables[0];
          return table;
      }
	}
}

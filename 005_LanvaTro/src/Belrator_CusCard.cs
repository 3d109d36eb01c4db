/*
 * Reads card bill data from SQL Server through DbHelperSQL and returns each result as a DataTable.
 * GetBillList returns the lines of one bill. GetList returns bill headers filtered by customer,
 * login and date, joined to customer and employee tables whose column names depend on the edition.
 * GetBillListData first copies the matching bill lines into the scratch table BtypeCardCount. It
 * then runs a dynamic pivot with one column per distinct product name, and the static lock keeps
 * that drop-create-fill-query sequence from interleaving between calls in this process.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace LanvaTro
{
	/// <summary>
	/// 数据访问类:Belrator_CusCard
	/// </summary>
	public partial class Belrator_CusCard
	{
        /// <summary>
        /// Static, so every instance shares it. While one call drops, creates, fills or pivots
        /// BtypeCardCount, no other GetBillListData call in this process can touch the same table.
        /// </summary>
        private static readonly object BtypeCardCountLock = new object();
      

        /// <summary>
        /// 获取领退卡进销存列表
        /// </summary>
        public DataTable GetBillList(string  billnumberid)
        {
       
                // A null id becomes an empty string, and single quotes are doubled, so O'B is sent
                // as the literal 'O''B'. An id with no lines gives an empty table.
                string sqlstr = " select ptypename,qty,comment from   Belrator_BtypeCardBillindex_list  where Billnumberid ='" + (billnumberid ?? "").Replace("'", "''") + "' ";
                DataSet ds = DbHelperSQL.Query(sqlstr);
                // Takes the first result set, which is the only one this select produces.
                DataTable dt = ds.Tables[0];
                return dt;
        
         }

        //获取单据列表
        public DataTable GetBillListData(string editionname, string btypeid, string loginid)
        {
            // Both filters are optional, and an empty string skips one. Unlike GetBillList, a null
            // btypeid or loginid is not mapped to empty, so calling ToString on it throws
            // NullReferenceException.
            string where = "";
            // Each filter starts with "and" because it is appended to the where clause of the
            // insert below. With btypeid B1 and an empty loginid, where becomes " and
            // billindex.btypeid='B1' ".
            if (btypeid.ToString() != "")
            {
               where= "  and  billindex.btypeid='" + btypeid.Replace("'", "''") + "' ";
            }
            if (loginid.ToString() != "")
            {
                where = where + "  and  billindex.loginid='" + loginid.Replace("'", "''") + "' ";
            }


            StringBuilder strSql = new StringBuilder();

            // The lock spans everything up to the return, including the final pivot query, because
            // that query reads the table built here.
            lock (BtypeCardCountLock)
            {
            string sqlstrz = "-1";
            // Counts objects named BtypeCardCount, so the result is 0 when the table is absent and
            // 1 when it exists.
            string strSqlz = "Select Count(*) From sysobjects where name='BtypeCardCount'";
            sqlstrz = DbHelperSQL.sqltoname(strSqlz, 0);//如果有表，则delete表
            // The count is compared as text. Any answer other than "1" skips the drop, and the
            // CREATE below then runs on its own.
            if (sqlstrz == "1")
            {
              strSql = new StringBuilder();
                // Dropping first lets the CREATE TABLE below run again on every call, so rows from
                // an earlier call never mix into this one.
                strSql.Append(" drop table BtypeCardCount;");
                bool result = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
               //如果返回 True 则删除成功否则则失败
             }

             strSql = new StringBuilder();
            strSql.Append(" CREATE TABLE BtypeCardCount( ");
            // Num is an auto-numbered key. Only Btypeid, Ptypename and Qty are filled or read
            // later.
            strSql.Append(" [Num] INT PRIMARY KEY IDENTITY(1,1)," );
            strSql.Append(" [Btypeid] [nvarchar](1500)," );
            strSql.Append(" [Ptypename] [nvarchar](1500)," );
            strSql.Append(" [Qty] [float] );" );
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());

            // Copies one row per bill line from every bill matching the filters, pairing header
            // and line on billnumberid. No date filter is applied here.
            string sqlstra = " insert into BtypeCardCount (btypeid,Ptypename,Qty) select btypeid,ptypename,qty from  Belrator_BtypeCardBillindex billindex,Belrator_BtypeCardBillindex_list list   where billindex.billnumberid=list.billnumberid   " + where;
            rows = DbHelperSQL.ExecuteSql(sqlstra);

            strSql = new StringBuilder();
            // Stays empty, so each pivot's "where 1=1" carries only the fixed conditions that
            // follow it.
            string sqlstr1 = "";

            // An edition not listed here leaves the statement empty. The editions are grouped as
            // in GetList, with the FZ ones beside the CMB ones, whose btype has the same columns.
            switch (editionname)
            {
                //互恒进销存--横向表
                case "HHPuJI916":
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
                    // varchar(8000) holds the whole statement that exec will run. The first SET
                    // supplies the four customer columns, with the Chinese aliases as the column
                    // headers.
                    strSql.Append("    declare @sql varchar(8000); ");
                    strSql.Append("   SET @sql='select btype.bfullname 客户名称,  Area 地址,person 联系人,Telandaddress 电话 '  ");
                    // Runs once per distinct product name and appends one max(case ...) column for
                    // each. Quotes are doubled in the literal and ] is doubled in the bracketed
                    // name, so names containing ' or ] still form valid SQL. With rows (C1,Pen,2),
                    // (C1,Pen,5) and (C1,Ink,1), customer C1 gets Pen=5 and Ink=1. Products a
                    // customer lacks show 0.
                    strSql.Append("   SELECT @sql=@sql+',max(case Ptypename when '''+replace(Ptypename,'''','''''')+''' then QTY else 0 end)['+replace(Ptypename,']',']]')+']' ");
                    strSql.Append("   from(SELECT DISTINCT Ptypename FROM BtypeCardCount) a ");
                    // The where conditions on btype require a matched, non-deleted customer with a
                    // non-empty name. Rows whose Btypeid finds no btype row are therefore dropped
                    // despite the left join. Grouping on the four customer columns yields one row
                    // per customer.
                    strSql.Append("   SET @sql=@sql+' from BtypeCardCount left join  btype on btype.btypeid=BtypeCardCount.Btypeid   where 1=1" + sqlstr1 + "   and btype.bfullname!=''''      and btype.deleted=''0'' group by btype.bfullname   ,Area ,person ,Telandaddress   '  ");
                    // The set returned by exec is the one Query hands back below.
                    strSql.Append("  exec(@sql); ");
                    break;
                //金蝶V3二进销存--横向表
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
                case "ERPA8Top82":

                    strSql.Append("    declare @sql varchar(8000); ");
                    // This group joins on btype.typeid. It shows TelAndAddress, LinkMan1 and Tel1
                    // as address, contact and phone.
                    strSql.Append("   SET @sql='select btype.fullname 客户名称, TelAndAddress 地址,LinkMan1 联系人 ,Tel1 电话 '  ");
                    strSql.Append("   SELECT @sql=@sql+',max(case Ptypename when '''+replace(Ptypename,'''','''''')+''' then QTY else 0 end)['+replace(Ptypename,']',']]')+']' ");
                    strSql.Append("   from(SELECT DISTINCT Ptypename FROM BtypeCardCount) a ");
                    strSql.Append("   SET @sql=@sql+' from BtypeCardCount left join  btype on btype.typeid=BtypeCardCount.Btypeid   where 1=1 " + sqlstr1 + " and btype.fullname!=''''        and btype.deleted=''0''  group by btype.fullname   ,TelAndAddress ,LinkMan1  ,Tel1      ' ");
                    strSql.Append("  exec(@sql); ");
                    break;
                //伙伴进销存--横向表
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    strSql.Append("    declare @sql varchar(8000); ");
                    // Same pivot as the group above, but with Address, Person and Tel as the
                    // customer columns.
                    strSql.Append("   SET @sql='select btype.fullname 客户名称,  Address 地址,Person 联系人 ,Tel 电话 '  ");
                    strSql.Append("   SELECT @sql=@sql+',max(case Ptypename when '''+replace(Ptypename,'''','''''')+''' then QTY else 0 end)['+replace(Ptypename,']',']]')+']' ");
                    strSql.Append("   from(SELECT DISTINCT Ptypename FROM BtypeCardCount) a ");
                    strSql.Append("   SET @sql=@sql+' from BtypeCardCount left join  btype on btype.typeid=BtypeCardCount.Btypeid   where 1=1  " + sqlstr1 + "  and btype.fullname!=''''      and btype.deleted=''0'' group by btype.fullname , Address ,Person ,Tel          ' ");
                    strSql.Append("  exec(@sql); ");
                    break;
                //掌柜宝进销存--横向表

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
                    strSql.Append("    declare @sql varchar(8000); ");
                    // Same pivot again. Here TelAndAddress fills the address header and Area fills
                    // the phone header.
                    strSql.Append("   SET @sql='select btype.fullname 客户名称,  TelAndAddress 地址,Person 联系人 ,Area 电话 '  ");
                    strSql.Append("   SELECT @sql=@sql+',max(case Ptypename when '''+replace(Ptypename,'''','''''')+''' then QTY else 0 end)['+replace(Ptypename,']',']]')+']' ");
                    strSql.Append("   from(SELECT DISTINCT Ptypename FROM BtypeCardCount) a ");
                    strSql.Append("   SET @sql=@sql+' from BtypeCardCount left join  btype on btype.typeid=BtypeCardCount.Btypeid   where 1=1 " + sqlstr1 + "  and btype.fullname!=''''   and btype.deleted=''0''  group by btype.fullname , TelAndAddress ,Person  ,Area          ' ");
                    strSql.Append("  exec(@sql); ");
                    break;
            }



           

            // For an edition not listed in the switch, strSql is still empty when it is sent.
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            DataTable dt = ds.Tables[0];
            return dt;
            }
        }


        //获取单据列表
        public DataTable GetList(string editionname,string begindate,string enddate, string btypeid, string loginid)
        {
            // All four filters are optional, and an empty string skips one. A null value throws
            // NullReferenceException. Dates are inserted as given inside quoted literals, so their
            // text must be something the database can compare with bill.date.
            string where= "";
            if (btypeid.ToString() != "")
            {
                where =where+ " and bill.btypeid='" + btypeid.Replace("'", "''") + "' ";
            }
            if (loginid.ToString() != "")
            {
                where =where+ " and bill.loginid='" + loginid.Replace("'", "''") + "' ";
            }
            // Both date bounds are inclusive. For example, begindate 2020-01-01 adds " and
            // bill.date>='2020-01-01' ".
            if (begindate.ToString() != "")
            {
                where = where + " and bill.date>='" + begindate.Replace("'", "''") + "' ";
            }
            if (enddate.ToString() != "")
            {
                where = where + " and bill.date<='" + enddate.Replace("'", "''") + "' ";
            }


            // Starts as a single space. An edition outside every case sends that whitespace as the
            // query.
            string sqlstr = " ";

            switch (editionname)
            {
                //互恒进销存--竖向表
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
                    // Putting isstop='0' in the join condition keeps bills whose customer is
                    // stopped, but their bfullname comes back null. The employee is matched by
                    // etypeid.
                    sqlstr = " select billnumberid,bill.btypeid, date,bill.loginid,bill.loginname,bill.comment,btype.bfullname,employee.efullname from Belrator_BtypeCardBillindex bill left join btype on bill.btypeid=btype.btypeid  and btype.isstop='0' left  join employee on employee.etypeid=bill.etypeid  where 1=1    "+where;
                    break;
                //互恒进销存判断（普及版）--竖向表
                case "HHPuJI916":
                case "HHPuJI120":
                    // The same statement as the group above.
                    sqlstr = " select billnumberid,bill.btypeid, date,bill.loginid,bill.loginname,bill.comment,btype.bfullname,employee.efullname from Belrator_BtypeCardBillindex bill left join btype on bill.btypeid=btype.btypeid  and btype.isstop='0' left  join employee on employee.etypeid=bill.etypeid  where 1=1    " + where;
                    break;


                //金蝶V3--竖向表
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
                case "ERPA8Top82":
                    // These editions key btype and employee by typeid. They alias fullname to
                    // bfullname and efullname, so callers see the same column names whichever
                    // edition ran.
                    sqlstr = " select billnumberid,bill.btypeid, date,bill.loginid,bill.loginname,bill.comment,btype.fullname bfullname,employee.fullname efullname from Belrator_BtypeCardBillindex bill left join btype on bill.btypeid=btype.typeid    left  join employee on employee.typeid=bill.etypeid  where 1=1   " + where;
                    break;
                //伙伴进销存--竖向表
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    sqlstr = " select billnumberid,bill.btypeid, date,bill.loginid,bill.loginname,bill.comment,btype.fullname bfullname,employee.fullname efullname from Belrator_BtypeCardBillindex bill left join btype on bill.btypeid=btype.typeid    left  join employee on employee.typeid=bill.etypeid  where 1=1   " + where;
                    break;

                //掌柜宝进销存--竖向表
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
                    sqlstr = " select billnumberid,bill.btypeid, date,bill.loginid,bill.loginname,bill.comment,btype.fullname bfullname,employee.fullname efullname from Belrator_BtypeCardBillindex bill left join btype on bill.btypeid=btype.typeid    left  join employee on employee.typeid=bill.etypeid  where 1=1   " + where;
                    break;
                //方正
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":               
                case "FZNetII81":
                    // The same text as the three groups above. Every non-HH edition returns
                    // identical columns.
                    sqlstr = " select billnumberid,bill.btypeid, date,bill.loginid,bill.loginname,bill.comment,btype.fullname bfullname,employee.fullname efullname from Belrator_BtypeCardBillindex bill left join btype on bill.btypeid=btype.typeid    left  join employee on employee.typeid=bill.etypeid  where 1=1   " + where;
                    break;
            }

            // The first table holds the bill headers, one row per matching bill, or more if a join
            // matches several rows.
            DataSet ds = DbHelperSQL.Query(sqlstr);
            DataTable dt = ds.Tables[0];
            return dt;
        }

	}
}

/*
 * Reads and writes schedule rows in Belrator_Daily for the database named by DbName, using the
 * BillsDb helpers with every value passed as a parameter. Add and Update share one column list
 * (Cols) and one parameter builder (Params), so a column change has to be made in Cols, the insert
 * values list and the update set list together. The list, count and paging queries all read from
 * the Source subquery, which exposes [Time] as Date, EmployeeID as OperID and CustomerID as PID.
 * That lets a caller's where text use those names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 日程安排 (Belrator_Daily)
    /// </summary>
    public class Daily
    {
        /// <summary>
        /// Nub is left out of this list, so inserts never set it; Add reads the new key back
        /// through SCOPE_IDENTITY. The insert values list in Add must name its parameters in this
        /// same column order.
        /// </summary>
        private const string Cols = "EmployeeID,EmployeeName,DepartmentID,DepartmentName,Theme,[Time],PlanTime,Content,CustomerID,CustomerName,obligate,obligate1";

        /// <summary>查询条件可按 Date (日期)、OperID (职员)、PID (客户) 写</summary>
        private const string Source = "(select Nub," + Cols + ",[Time] Date,EmployeeID OperID,CustomerID PID from Belrator_Daily) D";

        public int GetMaxId(string DbName)
        {
            // isnull turns an empty table into 1, and otherwise the result is the largest Nub plus
            // one: with a maximum of 41 it gives 42.
            return Convert.ToInt32(Table(DbName, "select isnull(max(Nub),0)+1 from Belrator_Daily").Rows[0][0]);
        }

        public bool Exists(string DbName, int Nub)
        {
            return Any(DbName, "select count(1) from Belrator_Daily where Nub=@Nub", P("@Nub", Nub));
        }

        /// <summary>增加一条, 返回新编号</summary>
        public int Add(string DbName, Model.Daily model)
        {
            // The insert and SCOPE_IDENTITY run as one batch, so the value read back belongs to
            // this insert. Convert.ToInt32 turns the numeric identity value into an int.
            return Convert.ToInt32(Table(DbName, "insert into Belrator_Daily (" + Cols + ") values (@EmployeeID,@EmployeeName,@DepartmentID,@DepartmentName,@Theme,@Time,@PlanTime,@Content,@CustomerID,@CustomerName,@obligate,@obligate1); select SCOPE_IDENTITY()", Params(model)).Rows[0][0]);
        }

        public bool Update(string DbName, Model.Daily model)
        {
            // Update uses the same parameters as Add, plus @Nub for the where clause.
            List<SqlParameter> ps = new List<SqlParameter>(Params(model)) { P("@Nub", model.Nub) };
            // Gives true only when a row with that Nub existed and was changed.
            return Exec(DbName, "update Belrator_Daily set EmployeeID=@EmployeeID,EmployeeName=@EmployeeName,DepartmentID=@DepartmentID,DepartmentName=@DepartmentName,Theme=@Theme,[Time]=@Time,PlanTime=@PlanTime,Content=@Content,CustomerID=@CustomerID,CustomerName=@CustomerName,obligate=@obligate,obligate1=@obligate1 where Nub=@Nub",
                ps.ToArray()) > 0;
        }

        private static SqlParameter[] Params(Model.Daily model)
        {
            // Time is sent as text in the 24-hour "yyyy-MM-dd HH:mm:ss" form, which drops
            // fractions of a second; PlanTime goes as its own value.
            return new[] { P("@EmployeeID", model.EmployeeID), P("@EmployeeName", model.EmployeeName), P("@DepartmentID", model.DepartmentID), P("@DepartmentName", model.DepartmentName), P("@Theme", model.Theme),
                P("@Time", model.Time.ToString("yyyy-MM-dd HH:mm:ss")), P("@PlanTime", model.PlanTime), P("@Content", model.Content), P("@CustomerID", model.CustomerID), P("@CustomerName", model.CustomerName), P("@obligate", model.obligate), P("@obligate1", model.obligate1) };
        }

        public bool Delete(string DbName, int Nub)
        {
            return Exec(DbName, "delete from Belrator_Daily where Nub=@Nub", P("@Nub", Nub)) > 0;
        }

        /// <summary>Nublist: 以逗号分隔的编号</summary>
        public bool DeleteList(string DbName, string Nublist)
        {
            List<SqlParameter> ps = new List<SqlParameter>();
            // C# evaluates arguments left to right, so InList has already added its parameters to
            // ps before ps.ToArray() copies them.
            return Exec(DbName, "delete from Belrator_Daily where Nub in (" + InList(Nublist, ps) + ")", ps.ToArray()) > 0;
        }

        public Model.Daily GetModel(string DbName, int Nub)
        {
            // An unknown Nub gives an empty table, and then the method returns null instead of a
            // model.
            List<Model.Daily> list = CommonManager.DataTableToList<Model.Daily>(Table(DbName, "select top 1 Nub," + Cols + " from Belrator_Daily where Nub=@Nub", P("@Nub", Nub)));
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>strWhere 为调用方拼好的条件</summary>
        public DataSet GetList(string DbName, string strWhere)
        {
            // strWhere goes through Where as written, so it can filter on Date, OperID or PID.
            return Set(DbName, "select * from " + Source + Where(strWhere));
        }

        public int GetRecordCount(string DbName, string strWhere)
        {
            // Counting over the same Source and condition as GetList keeps the count equal to that
            // list's row count.
            return Convert.ToInt32(Table(DbName, "select count(1) from " + Source + Where(strWhere)).Rows[0][0]);
        }

        public DataSet GetListByPage(string DbName, string strWhere, string orderby, int startIndex, int endIndex)
        {
            // The Substring drops the trailing " D" alias, leaving the bare parenthesised subquery
            // for Page. Without an order the rows come newest Nub first.
            return Page(DbName, Source.Substring(0, Source.Length - 2), strWhere, string.IsNullOrWhiteSpace(orderby) ? "Nub desc" : orderby, startIndex, endIndex);
        }
    }
}

using System;
using System.Data;
using System.Data.SqlClient;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// The pickers' queries on a type tree (TypeID, ParID, UserCode, FullName, Deleted). With no
    /// search text a page lists the children of parid; selType "dr_ID" searches the code and any
    /// other selType the name, over the whole tree. "Back" lists the level above parid. page is
    /// the number of rows to skip, as in the controllers' own paging.
    /// </summary>
    static class TypeTree
    {
        const string Back = "ParID = (select ParID from {0} where TypeID = @parid)";

        static string Condition(string selType, string nameORcode)
        {
            if (string.IsNullOrEmpty(nameORcode)) return "ParID = @parid";
            return (selType == "dr_ID" ? "UserCode" : "FullName") + " like '%' + @key + '%'";
        }

        static DataTable Page(string table, string columns, string condition, int pagesize, int page, string parid, string key, string DBName)
        {
            return BaseWEBEditionName.TableOf(DBName, "select " + columns + " from " + table + " where Deleted = 0 and " + string.Format(condition, table)
                + " order by TypeID offset @page rows fetch next @pagesize rows only",
                new SqlParameter("@parid", parid ?? ""), new SqlParameter("@key", key ?? ""), new SqlParameter("@page", page), new SqlParameter("@pagesize", pagesize));
        }

        static int Count(string table, string condition, string parid, string key, string DBName)
        {
            return (int)BaseWEBEditionName.CellOf(DBName, "select count(1) from " + table + " where Deleted = 0 and " + string.Format(condition, table),
                new SqlParameter("@parid", parid ?? ""), new SqlParameter("@key", key ?? ""));
        }

        public static DataTable List(string table, string columns, string selType, string nameORcode, int pagesize, int page, string parid, string DBName)
        {
            return Page(table, columns, Condition(selType, nameORcode), pagesize, page, parid, nameORcode, DBName);
        }

        public static int ListCount(string table, string selType, string nameORcode, string parid, string DBName)
        {
            return Count(table, Condition(selType, nameORcode), parid, nameORcode, DBName);
        }

        public static DataTable BackList(string table, string columns, int pagesize, int page, string parid, string DBName)
        {
            return Page(table, columns, Back, pagesize, page, parid, null, DBName);
        }

        public static int BackCount(string table, string parid, string DBName)
        {
            return Count(table, Back, parid, null, DBName);
        }
    }

    public class Belrator_BTypeClass
    {
        const string Table = "Belrator_BTypeClass", Columns = "TypeID, ParID, Sonnum, UserCode, FullName, NamePy, Comment";
        public DataTable GetBTypeClassList(string selType, string nameORcode, int pagesize, int page, string parid, string DBName) { return TypeTree.List(Table, Columns, selType, nameORcode, pagesize, page, parid, DBName); }
        public int GetBCCount(string selType, string nameORcode, string parid, string DBName) { return TypeTree.ListCount(Table, selType, nameORcode, parid, DBName); }
        public DataTable GetBTypeClassBack(int pagesize, int page, string parid, string DBName) { return TypeTree.BackList(Table, Columns, pagesize, page, parid, DBName); }
        public int GetBCCountBack(string parid, string DBName) { return TypeTree.BackCount(Table, parid, DBName); }
    }

    public class Belrator_BTypeArea
    {
        const string Table = "Belrator_BTypeArea", Columns = "TypeID, ParID, Sonnum, UserCode, FullName, NamePy, Comment";
        public DataTable GetBTypeAreaList(string selType, string nameORcode, int pagesize, int page, string parid, string DBName) { return TypeTree.List(Table, Columns, selType, nameORcode, pagesize, page, parid, DBName); }
        public int GetBACount(string selType, string nameORcode, string parid, string DBName) { return TypeTree.ListCount(Table, selType, nameORcode, parid, DBName); }
        public DataTable GetBTypeAreaBack(int pagesize, int page, string parid, string DBName) { return TypeTree.BackList(Table, Columns, pagesize, page, parid, DBName); }
        public int GetBACountBack(string parid, string DBName) { return TypeTree.BackCount(Table, parid, DBName); }
    }

    public class Belrator_BTypeLeveal
    {
        const string Table = "Belrator_BTypeLevel", Columns = "TypeID, ParID, Sonnum, UserCode, FullName, NamePy, Comment";
        public DataTable GetBTypeLevelList(string selType, string nameORcode, int pagesize, int page, string parid, string DBName) { return TypeTree.List(Table, Columns, selType, nameORcode, pagesize, page, parid, DBName); }
        public int GetBLCount(string selType, string nameORcode, string parid, string DBName) { return TypeTree.ListCount(Table, selType, nameORcode, parid, DBName); }
        public DataTable GetBTypeLevelBack(int pagesize, int page, string parid, string DBName) { return TypeTree.BackList(Table, Columns, pagesize, page, parid, DBName); }
        public int GetBLCountBack(string parid, string DBName) { return TypeTree.BackCount(Table, parid, DBName); }
    }

    public partial class BaseWEBEditionName
    {
        const string Customer = "TypeID cu_ID, ParID, Sonnum, UserCode, FullName, cast('' as varchar(4000)) ascBarCode";
        const string Tree = "TypeID, ParID, Sonnum, UserCode, FullName";

        internal static DataTable TableOf(string DBName, string sql, params SqlParameter[] ps) { return Table(DBName, sql, ps); }
        internal static object CellOf(string DBName, string sql, params SqlParameter[] ps) { return Cell(DBName, sql, ps); }

        /// <summary>Customers (btype), one page, with an empty ascBarCode the caller fills.</summary>
        public DataTable GetcustomerSelect(string selType, string nameORcode, int pagesize, int page, string parid, string DBName) { return TypeTree.List("btype", Customer, selType, nameORcode, pagesize, page, parid, DBName); }
        public int GetcustomerSelect(string selType, string nameORcode, string parid, string DBName) { return TypeTree.ListCount("btype", selType, nameORcode, parid, DBName); }
        public DataTable GetBackcustomerSelect(int pagesize, int page, string parid, string DBName) { return TypeTree.BackList("btype", Customer, pagesize, page, parid, DBName); }
        public int GetBackcustomerSelect(string parid, string DBName) { return TypeTree.BackCount("btype", parid, DBName); }

        /// <summary>Stores (stock).</summary>
        public DataTable GetStore(string selType, string nameORcode, int pagesize, int page, string parid, string DBName) { return TypeTree.List("stock", Tree, selType, nameORcode, pagesize, page, parid, DBName); }
        public int GetStoreCount(string selType, string nameORcode, string parid, string DBName) { return TypeTree.ListCount("stock", selType, nameORcode, parid, DBName); }
        public DataTable GetStoreBack(int pagesize, int page, string parid, string DBName) { return TypeTree.BackList("stock", Tree, pagesize, page, parid, DBName); }
        public int GetStoreCountBack(string parid, string DBName) { return TypeTree.BackCount("stock", parid, DBName); }

        /// <summary>Branches (department).</summary>
        public DataTable GetBranch(string selType, string nameORcode, int pagesize, int page, string parid, string DBName) { return TypeTree.List("department", Tree, selType, nameORcode, pagesize, page, parid, DBName); }
        public int GetBranchCount(string selType, string nameORcode, string parid, string DBName) { return TypeTree.ListCount("department", selType, nameORcode, parid, DBName); }
        public DataTable GetBranchBack(int pagesize, int page, string parid, string DBName) { return TypeTree.BackList("department", Tree, pagesize, page, parid, DBName); }
        public int GetBranchCountBack(string parid, string DBName) { return TypeTree.BackCount("department", parid, DBName); }

        /// <summary>Every match of the employee picker (employee); the caller pages.</summary>
        public DataTable GetEmployeeList(string selType, string nameORcode, string parid, string DBName) { return TypeTree.List("employee", Tree, selType, nameORcode, int.MaxValue, 0, parid, DBName); }

        /// <summary>Every match of the product picker (ptype); the caller pages.</summary>
        public DataTable GetPtypeList(string selType, string nameORcode, string parid, string DBName) { return TypeTree.List("ptype", Tree + ", Unit1", selType, nameORcode, int.MaxValue, 0, parid, DBName); }

        /// <summary>The parent class of a product class.</summary>
        public string GetPtypeParid(string parid, string DBName)
        {
            return Convert.ToString(Cell(DBName, "select ParID from ptype where TypeID = @parid", P("@parid", parid)));
        }

        /// <summary>Every match of the logistics (originator) picker: the customers (btype); the caller pages.</summary>
        public DataTable GetOriginatorSList(string selType, string nameORcode, string DBName) { return TypeTree.List("btype", Tree, selType, nameORcode, int.MaxValue, 0, "00000", DBName); }
    }
}

/*
 * Gathers the shared plumbing of the phone interface classes. BillsDb wraps SQLDBManger so that
 * each call names its database and passes SqlParameter values; its helpers expand comma lists into
 * parameters, build where clauses and page results by ROW_NUMBER. CommonManager maps DataTable
 * rows to objects by column name and back, and PhoneInterfacePackageKey reads attachment settings
 * from appSettings. The three report classes are string-only rows shaped for that mapping.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using DBUtility.DBManager;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 单据、商品、会员卡等手机接口共用的参数化查询: 库由 DbName 选定
    /// </summary>
    internal static class BillsDb
    {
        internal static SqlParameter P(string name, object value)
        {
            // A null value is sent as an empty string rather than DBNull, so a missing argument
            // compares as '' in SQL, as the isnull(@x,'')='' filters in the attendance queries
            // expect.
            return new SqlParameter(name, value ?? "");
        }

        internal static DataTable Table(string DbName, string sql, params SqlParameter[] ps)
        {
            // Only the first result table is returned; any further result sets are dropped.
            return Set(DbName, sql, ps).Tables[0];
        }

        internal static DataSet Set(string DbName, string sql, params SqlParameter[] ps)
        {
            // Each call looks up the helper for DbName again; nothing is cached in this class.
            return SQLDBManger.getDbHelper(DbName).Query(sql, ps);
        }

        internal static int Exec(string DbName, string sql, params SqlParameter[] ps)
        {
            return SQLDBManger.getDbHelper(DbName).ExecuteSql(sql, ps);
        }

        internal static bool Any(string DbName, string sql, params SqlParameter[] ps)
        {
            // True when the first cell of the first row is above zero; the query must return at
            // least one row.
            return Convert.ToInt32(Table(DbName, sql, ps).Rows[0][0]) > 0;
        }

        /// <summary>"1,2,3" 拆成参数 @n0,@n1,@n2, 供 in (...) 使用</summary>
        internal static string InList(string list, List<SqlParameter> ps)
        {
            List<string> names = new List<string>();
            // Empty pieces are dropped, so "1,,2" yields two values. Each value loses surrounding
            // spaces and single quotes, so " '7' " becomes 7.
            foreach (string v in (list ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Names follow the running count, giving @n0, @n1 and so on in list order.
                names.Add("@n" + names.Count);
                ps.Add(P(names[names.Count - 1], v.Trim().Trim('\'')));
            }
            // With no values the result is '', so "in ('')" is still valid SQL.
            return names.Count == 0 ? "''" : string.Join(",", names);
        }

        internal static string Where(string strWhere)
        {
            // Blank or null input adds no where clause; any other text is appended verbatim.
            return string.IsNullOrWhiteSpace(strWhere) ? "" : " where " + strWhere;
        }

        /// <summary>分页: 按 orderby 排序后取第 startIndex 到 endIndex 行</summary>
        internal static DataSet Page(string DbName, string table, string strWhere, string orderby, int startIndex, int endIndex)
        {
            // orderby must name a column of the table, because it is prefixed with the alias T:
            // "Num asc" becomes "T.Num asc".
            string order = string.IsNullOrWhiteSpace(orderby) ? "T.Num desc" : "T." + orderby;
            // ROW_NUMBER starts at 1 and between is inclusive, so startIndex 1 and endIndex 20
            // return the first 20 rows. The result also carries the extra Row column.
            return Set(DbName, "SELECT * FROM ( SELECT ROW_NUMBER() OVER (order by " + order + ") AS Row, T.* from " + table + " T" + Where(strWhere) + " ) TT WHERE TT.Row between @start and @end",
                P("@start", startIndex), P("@end", endIndex));
        }
    }

    /// <summary>
    /// DataTable 与实体集合互转
    /// </summary>
    public static class CommonManager
    {
        /// <summary>按列名填写同名属性(不分大小写), 值转为属性类型</summary>
        public static List<T> DataTableToList<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (DataColumn col in dt.Columns)
                {
                    // Properties are matched by column name ignoring case, so a column named num
                    // fills a property Num.
                    var prop = typeof(T).GetProperty(col.ColumnName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                    // Columns with no writable property, and null cells, are skipped, leaving the
                    // property at its default.
                    if (prop == null || !prop.CanWrite || row[col] == DBNull.Value) continue;
                    // For an int? property the value is converted to int, which can then be
                    // assigned to the nullable property.
                    Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    // Strings use ToString, so any column type fits a string property. Other types
                    // go through Convert.ChangeType, which throws when the cell cannot be
                    // converted.
                    prop.SetValue(item, type == typeof(string) ? row[col].ToString() : Convert.ChangeType(row[col], type), null);
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>实体集合转为 DataTable, 每个公有属性一列</summary>
        public static DataTable ToDataTable(System.Collections.IList list)
        {
            DataTable dt = new DataTable();
            // Null or empty input gives a table with no columns.
            if (list == null || list.Count == 0) return dt;
            // Columns come from the first item's runtime type, so every item must be of that type
            // for GetValue to succeed.
            var props = list[0].GetType().GetProperties();
            foreach (var p in props)
            {
                // Nullable property types become their underlying type, because a DataColumn
                // cannot be typed as Nullable<T>.
                dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            }
            foreach (object o in list)
            {
                DataRow row = dt.NewRow();
                foreach (var p in props)
                {
                    // Null property values become DBNull.
                    row[p.Name] = p.GetValue(o, null) ?? DBNull.Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }

    /// <summary>
    /// 单据附件下载的站点设置(Web.config appSettings)
    /// </summary>
    public static class PhoneInterfacePackageKey
    {
        /// <summary>站点对外地址, 附件地址以它开头 (appSettings "ActualDepyment")</summary>
        public static string ActualDepyment
        {
            // A missing setting reads as an empty string, never null.
            get { return ConfigurationManager.AppSettings["ActualDepyment"] ?? ""; }
        }

        /// <summary>"1": 附件写在站点目录下 (appSettings "isSetupIISWebSite")</summary>
        public static string isSetupIISWebSite
        {
            get { return ConfigurationManager.AppSettings["isSetupIISWebSite"] ?? ""; }
        }

        /// <summary>该版本的附件在库中是否压缩保存 (appSettings "CompressFileEditions", 以逗号分隔的版本名)</summary>
        public static bool isEditionDownloadFileCompress(string EditionName)
        {
            // The setting is split on commas without trimming and compared case-sensitively, so
            // "A,B" matches "B" but "A, B" does not.
            return Array.IndexOf((ConfigurationManager.AppSettings["CompressFileEditions"] ?? "").Split(','), EditionName) >= 0;
        }
    }

    /// <summary>商品档案查询的一行</summary>
    public class GetPTypeInfoListReport
    {
        public string PTypeID { get; set; }
        public string ParID { get; set; }
        public string Sonnum { get; set; }
        public string PTypeCode { get; set; }
        public string PTypeName { get; set; }
        public string Standard { get; set; }
        public string Type { get; set; }
        public string Area { get; set; }
        public string NamePy { get; set; }
        public string BarCode { get; set; }
        public string Unit { get; set; }
        public string StockQty { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>商品单位的一行</summary>
    public class GetPTypeUnitListReport
    {
        /// <summary>
        /// DataTableToList fills PTypeID_ only from a column of that exact spelling, case aside.
        /// </summary>
        public string PTypeID_ { get; set; }
        public string UnitID { get; set; }
        public string UnitName { get; set; }
        public string UnitNum { get; set; }
        public string UnitRate { get; set; }
        public string IsDefault { get; set; }
    }

    /// <summary>商品价格的一行</summary>
    public class GetPTypePriceListReport
    {
        public string PTypeID_ { get; set; }
        public string UnitID { get; set; }
        public string UnitNum { get; set; }
        public string PriceType { get; set; }
        public string SaleOrBuy { get; set; }
        public string FullName { get; set; }
        public string Price { get; set; }
    }
}

/*
 * Copies a range of rows from a DataTable into a new table with the same schema.
 */
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// 基础接口
    /// </summary>
    public class BaseInterfaceBLL
    {
        public BaseInterfaceBLL() { }
        /// <summary>
        /// Copies rows begin through end-1, so begin 10 and end 20 gives ten rows. If begin ≥ end,
        /// the table is empty, and an end past Rows.Count throws.
        /// </summary>
        public DataTable getTable(DataTable dt, int begin, int end)
        {
            DataTable result = dt.Clone();
            result.Rows.Clear();
            for (int i = begin; i < end; i++)
            {
                result.ImportRow(dt.Rows[i]);
            }
            return result;
        }

    }
}

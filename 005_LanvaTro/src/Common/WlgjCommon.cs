using System.Data;

namespace WlgjCommon
{
    public static class Method
    {
        /// <summary>An empty table with the same columns, for copying rows into by position.</summary>
        public static DataTable GetNewDataTableAddTool(DataTable dt)
        {
            return dt.Clone();
        }
    }
}

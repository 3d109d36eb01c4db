using System;
using System.Configuration;
using System.Data;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 银行帐户明细帐的列名
    /// </summary>
    public static class Account_dBill
    {
        public const string ATypeID = "ATypeID";
        public const string BillDate = "BillDate";
        public const string BillID = "BillID";
        public const string BillNumberID = "BillNumberID";
        public const string BillTypeID = "BillTypeID";
        public const string Comment = "Comment";
        public const string ETypeID = "ETypeID";
        public const string InBalance = "InBalance";
        public const string OutBalance = "OutBalance";
        public const string Total = "Total";
    }

    /// <summary>
    /// 报表的列名
    /// </summary>
    public static class DBFied
    {
        public static class BType
        {
            public const string FullName = "FullName";
            public const string ParID = "ParID";
        }

        public static class SalesOrders
        {
            public const string ARTotalFCMore1 = "ARTotal";
            public const string APTotalFCMore1 = "APTotal";
            public const string YPTotalFCMore1 = "YPTotal";
            public const string YRTotalFCMore1 = "YRTotal";
            public const string Sonums = "Sonnum";
        }
    }

    /// <summary>
    /// 要货单明细的列名; the paging numbers are kept in a hidden table
    /// </summary>
    public static class CommonVar
    {
        public class Var
        {
            readonly string value;
            public Var(string value) { this.value = value; }
            public string Value
            {
                get
                {
                    if (value == null) throw new NotSupportedException("The hidden number table (CommonVar) is not shipped with this build");
                    return value;
                }
            }
        }

        public static readonly Var ColorId = new Var("ColorId"), Comment = new Var("Comment"), DlyOrder = new Var("DlyOrder"), PUserCode = new Var("PUserCode"),
            Pfullname = new Var("Pfullname"), Price = new Var("Price"), PtypeID_ = new Var("PtypeID_"), Qty = new Var("Qty"), RetailPrice = new Var("RetailPrice"),
            RetailTotal = new Var("RetailTotal"), SizeID = new Var("SizeID"), Total = new Var("Total"), Vchcode = new Var("Vchcode"), colorname = new Var("colorname"),
            sizename = new Var("sizename");
        public static readonly Var NullCout = new Var(null), LLPageSize = new Var(null), EndcountMark = new Var(null), PageSize = new Var(null), SubValue = new Var(null),
            DataValue = new Var(null), StartDataCount = new Var(null), FontValue = new Var(null), LastDataCount = new Var(null);
    }

    /// <summary>
    /// 要货单明细的商品列名
    /// </summary>
    public static class DataBaseInfo
    {
        public const string ProductCode = "ProductCode";
        public const string ProductName = "ProductName";
    }

    /// <summary>
    /// The paging numbers of the business history lists, kept in a hidden table
    /// </summary>
    public static class ErrCode
    {
        public static int EmptyData { get { throw Hidden(); } }
        public static int Days { get { throw Hidden(); } }
        public static int Success { get { throw Hidden(); } }
        public static int Total { get { throw Hidden(); } }
        public static int XinYongED { get { throw Hidden(); } }

        static Exception Hidden()
        {
            return new NotSupportedException("The hidden number table (ErrCode) is not shipped with this build");
        }
    }

    public static class DBHelperMgr
    {
        /// <summary>The first table of a result set</summary>
        public static DataTable GetDatatable(DataSet ds)
        {
            return ds.Tables[0];
        }
    }

    public static class DataTableHelper
    {
        /// <summary>The first table of a result set</summary>
        public static DataTable DataTableForDataSet(DataSet ds)
        {
            return ds.Tables[0];
        }
    }

    public static class GBaseDate
    {
        /// <summary>The whole number in the text, 0 when it holds none</summary>
        public static int ChangeStrToInt(string value)
        {
            int i;
            return int.TryParse(value, out i) ? i : 0;
        }
    }

    public static class PublicTWO
    {
        /// <summary>The number in the text, 0 when it holds none</summary>
        public static double NotToDouble(string value)
        {
            double d;
            return double.TryParse(value, out d) ? d : 0;
        }
    }

    public static class StringManager
    {
        /// <summary>The page number in the text, 0 when it holds none</summary>
        public static int StringToId(string value)
        {
            return GBaseDate.ChangeStrToInt(value);
        }

        /// <summary>The number in the text, 0 when it holds none</summary>
        public static double StringToDouble(string value)
        {
            return PublicTWO.NotToDouble(value);
        }
    }

    public static class StringProcess
    {
        /// <summary>The whole number in the text, 0 when it holds none</summary>
        public static int StrToInt(string value)
        {
            return GBaseDate.ChangeStrToInt(value);
        }
    }

    /// <summary>
    /// 系统设置 (appSettings)
    /// </summary>
    public class sys
    {
        public string GetCon(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}

namespace DBUtility
{
    public static class DbHelperSQLAX
    {
        /// <summary>The product table of the apparel stock distribution, as the query returned it</summary>
        public static DataTable odp(DataTable dt)
        {
            return dt;
        }
    }
}

namespace PDA.ValidateHelper
{
    public static class Validator
    {
        /// <summary>The number in the text, 0 when it holds none</summary>
        public static double TypeToDoubleZero(string value)
        {
            return DBUtility.PhoneInterface.PublicTWO.NotToDouble(value);
        }
    }
}

namespace Tool
{
    public static class ConvertHelper
    {
        /// <summary>The number in the text, 0 when it holds none</summary>
        public static double ConvertToDouble(string value)
        {
            return DBUtility.PhoneInterface.PublicTWO.NotToDouble(value);
        }
    }
}

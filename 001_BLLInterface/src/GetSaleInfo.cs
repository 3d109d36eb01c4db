/*
 * Builds sales ranking lists for the phone interface. A version-specific BasePhoneInterface is
 * chosen from the edition name and produces a DataTable of today's or this month's sales. Each row
 * is then copied into a DTO whose fields are all strings. GetSaleTopDataLists returns the month
 * list when DateType is "1" and the today list for any other value, including null, passing
 * ETypeID_ as the operator id. The methods keep no shared state, so they can be called in any
 * order.
 */
using System.Collections.Generic;
using DBUtility.PhoneInterface;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BLL.Interface
{
    /// <summary>
    /// 获取销售详情的BLL类
    /// </summary>
    public class GetSaleInfo
    {
        /// <summary>销售排行榜: this month's ranking (DateType 1) or today's</summary>
        public object GetSaleTopDataLists(string DbName, string EditionName, string LoginID, string STypeID_, string Cmode, string ETypeID_, string SortID, string DateType) { return DateType == "1" ? (object)GetMonthSaleInfo(DbName, EditionName, STypeID_, Cmode, ETypeID_) : GetTodaySaleInfo(DbName, EditionName, STypeID_, Cmode, ETypeID_); }
        public GetSaleInfo()
        { }
        //获取今天的销售详情
        public List<GetSaleInfoo> GetTodaySaleInfo(string DbName, string editionname, string stypeid, string Cmode, string Operatorid)
        {
            // The edition name picks which BasePhoneInterface implementation runs the query, so
            // the same call can hit differently shaped back ends.
            BasePhoneInterface ph = PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            List<GetSaleInfoo> GetSaleInfolist = new List<GetSaleInfoo>();
            DataTable date = new DataTable();
            // The value returned by ph.GetTodaySaleInfo is turned into rows by getDataTable on the
            // same instance, so both calls must use the same ph.
            date = ph.getDataTable(ph.GetTodaySaleInfo(DbName, stypeid, Cmode, Operatorid));
            // An empty table yields an empty list, never null.
            for (int i = 0; i < date.Rows.Count; i++)
            {
                // Each column read uses its exact name, and a missing column makes the indexer
                // throw; DBNull values become empty strings through ToString.
                GetSaleInfolist.Add(//添加集合
                 new GetSaleInfoo()
                 {
                     TodayPtypeId_ = date.Rows[i]["PtypeId_"].ToString(),
                     TodayFullName = date.Rows[i]["FullName"].ToString(),
                     TodayTotal = date.Rows[i]["Total"].ToString(),
                     TodayQty = date.Rows[i]["Qty"].ToString(),
                     TodaymAX = date.Rows[i]["mAX"].ToString()
                 });
            }
            return GetSaleInfolist;

        }
        //获取本月销售详情
        public List<GetMonthSaleInfoo> GetMonthSaleInfo(string DbName, string EditionName, string StypeId, string Cmode, string Operatorid)
        {
            BasePhoneInterface ph = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<GetMonthSaleInfoo> GetMonthSaleInfolist = new List<GetMonthSaleInfoo>();
            DataTable date1 = new DataTable();
            // Same query path as the today list, but through GetMonthSaleInfo, with identical
            // column names expected.
            date1 = ph.getDataTable(ph.GetMonthSaleInfo(DbName, StypeId, Cmode, Operatorid));
            for (int i = 0; i < date1.Rows.Count; i++)
            {
                // The month DTO mirrors the today DTO field for field, only with the Month prefix
                // instead of Today.
                GetMonthSaleInfolist.Add(//添加集合
                 new GetMonthSaleInfoo()
                 {
                     MonthPtypeId_ = date1.Rows[i]["PtypeId_"].ToString(),
                     MonthFullName = date1.Rows[i]["FullName"].ToString(),
                     MonthTotal = date1.Rows[i]["Total"].ToString(),
                     MonthQty = date1.Rows[i]["Qty"].ToString(),
                     MonthmAX = date1.Rows[i]["mAX"].ToString()
                 });
            }
            return GetMonthSaleInfolist;
        }

        /// <summary>
        /// 今日销售详情数据
        /// </summary>
        public class GetSaleInfoo
        {
            /// <summary>
            /// Every field holds the column value as text, so numeric columns such as Qty and Total
            /// must be parsed by callers.
            /// </summary>
            public string TodayPtypeId_ { get; set; }

            public string TodayFullName { get; set; }

            public string TodayQty { get; set; }

            public string TodayTotal { get; set; }
            /// <summary>
            /// Filled from the "mAX" column as it stands.
            /// </summary>
            public string TodaymAX { get; set; }

        }

        /// <summary>
        /// 本月销售情数据
        /// </summary>
        public class GetMonthSaleInfoo
        {
            public string MonthPtypeId_ { get; set; }

            public string MonthFullName { get; set; }

            public string MonthQty { get; set; }

            public string MonthTotal { get; set; }
            public string MonthmAX { get; set; }

        }

        /// <summary>
        /// 获取前10业务员列表
        /// </summary>
        public class GetSaleTopDataList
        {
            /// <summary>
            /// Like the other DTOs, every field is a string.
            /// </summary>
            public string TypeID { get; set; }
            public string UserCode { get; set; }
            public string FullName { get; set; }
            public string Qty { get; set; }
            public string Total { get; set; }
            public string Comment { get; set; }
        }

    }
}

/*
 * Wraps two GetStockReport report calls for a dealer database, building a new GetStockReport on
 * each call and moving DbName from the first argument to the last.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BLL.Interface
{
    /// <summary>
    /// 应收应付报表 经销商版: the receivable and payable report of GetStockReport for a dealer's database
    /// </summary>
    public class GetBTypeAPTotalReport
    {
        public List<GetStockReport.BTypeAPTotalReport> DealersGetList(string DbName, string EditionName, string STypeID_, string BTypeID_, int j, string CountNub, string LoginID)
        {
            // Passes the fixed string "0.00" just before DbName; the line report below takes no
            // such value.
            return new GetStockReport().GetBTypeAPTotalReport(EditionName, STypeID_, BTypeID_, j, CountNub, LoginID, "0.00", DbName);
        }

        public string DealersGetLineList(string DbName, string EditionName, string STypeID_, string BTypeID_, int j, string CountNub, string LoginID)
        {
            // Returns the line report already turned into a JSON string by JsonConvert, while
            // DealersGetList returns the list itself.
            return JsonConvert.SerializeObject(new GetStockReport().GetBTypeAPTotalLinerReport(EditionName, STypeID_, BTypeID_, j, CountNub, LoginID, DbName));
        }
    }
}

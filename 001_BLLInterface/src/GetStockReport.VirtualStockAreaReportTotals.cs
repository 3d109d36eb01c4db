/*
 * Holds one row of stock area report values as five plain string properties, so callers do all
 * number parsing and formatting.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BLL.Interface
{
    public partial class GetStockReport : BaseInterfaceBLL
    {
        public partial class GetXNStockAreaReportt
        {
            public string Qty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
        }
    }
}

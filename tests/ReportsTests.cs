/*
 * Checks how the report methods of AndroidWebSevice end when given a JSON request body: with a
 * SqlException that escapes, or with an empty string the method returns itself. Body builds the
 * shared request and seeds the code-word cache. The last test fills a DataTable directly to check
 * bill-type naming without any database.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// Reports: stock, batches and serials, sales, today and ranking figures, price tracking, receivables and payables,
    /// purchases, business history, store requisitions. SQL Server is not on these machines (tests/App.config points at
    /// 127.0.0.1), so each report reaches the database and takes the code's own error branch. The code word of the
    /// test database is put in CodeWordCheck's cache, so the guarded methods get past it.
    /// </summary>
    public class ReportsTests
    {
        /// <summary>
        /// Used both as the key in CodeWordCheck.operClassesDict and as DbName in every request
        /// body, so the two must stay equal for the code-word check to match.
        /// </summary>
        private const string Db = "reports_demo";

        /// <summary>
        /// Writes the cache entry on every call rather than once, so each test sees "HW" even after
        /// another test has changed the shared static dictionary. The fields argument must be
        /// comma-separated JSON members without braces, appended after CountNub:
        /// "\"ATypeID_\":\"\"" yields {...,"CountNub":"1","ATypeID_":""}.
        /// </summary>
        private static string Body(string fields)
        {
            CodeWordCheck.operClassesDict[Db] = "HW";
            return "{\"DbName\":\"" + Db + "\",\"EditionName\":\"ERPV3IITop90\",\"CodeWord\":\"HW\",\"LoginID\":\"00001\",\"CountNub\":\"1\"," + fields + "}";
        }

        [Fact]
        public void BusinessHistoryReachesTheDatabase()
        {
            // Assert.Throws passes only if SqlException itself escapes, not a subclass or a
            // wrapper, so the method lets the connection error propagate rather than returning a
            // value.
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetBusinessInReport(Body("\"IsBusiness\":\"1\",\"BeginDate\":\"2026-01-01\",\"EndDate\":\"2026-12-31\",\"BillType\":\"\"")));
        }

        [Fact]
        public void StockReportAnswersEmptyWhenTheDatabaseIsDown()
        {
            // Unlike the methods that throw, GetStockReport ends in an empty string when the
            // database can't be reached, so no exception escapes.
            Assert.Equal("", new AndroidWebSevice().GetStockReport(Body("\"PTypeID_\":\"\",\"KTypeID_\":\"\"")));
        }

        [Fact]
        public void StockReportAnswersEmptyForAMalformedBody()
        {
            // The body isn't JSON and no cache entry is written here, yet the answer is still the
            // empty string.
            Assert.Equal("", new AndroidWebSevice().GetStockReport("{not json"));
        }

        [Fact]
        public void SerialLookupReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetSerial(Body("\"KTypeID_\":\"\",\"Serial\":\"SN1\"")));
        }

        [Fact]
        public void ProductSalesReachTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetPTypeSaleReport(Body("\"PTypeID_\":\"\",\"BeginDate\":\"2026-01-01\",\"EndDate\":\"2026-12-31\"")));
        }

        [Fact]
        public void TodayRankingReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetTodaySaleInfo(Body("\"Cmode\":\"0\",\"ETypeID_\":\"\"")));
        }

        [Fact]
        public void BossReportReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetBossReportList(Body("\"BeginDate\":\"2026-01-01\",\"EndDate\":\"2026-12-31\"")));
        }

        [Fact]
        public void PriceTrackingReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetPriceTrackOnLine(Body("\"PTypeID_\":\"P1\",\"BTypeID_\":\"\"")));
        }

        [Fact]
        public void CashAndBankReachTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetATypeTotalReport(Body("\"ATypeID_\":\"\"")));
        }

        [Fact]
        public void PurchaseByProductReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetProcurementGoodsStat(Body("\"PTypeID_\":\"\",\"beginDate\":\"2026-01-01\",\"EndDate\":\"2026-12-31\"")));
        }

        [Fact]
        public void StoreRequisitionsReachTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().FZSearchFZGetBillCourse(Body("\"BeginDate\":\"2026-01-01\",\"EndDate\":\"2026-12-31\",\"State\":\"1\"")));
        }

        [Fact]
        public void AWrongCodeWordGetsNoReport()
        {
            // The cache holds "HW" for this database but the body sends "other" and no other
            // fields. GetBossReportList throws SqlException once it reaches the database, so the
            // empty answer shows the mismatch is refused before any database work.
            CodeWordCheck.operClassesDict[Db] = "HW";
            Assert.Equal("", new AndroidWebSevice().GetBossReportList("{\"DbName\":\"" + Db + "\",\"CodeWord\":\"other\"}"));
        }

        [Fact]
        public void PurchaseBillsAreNamedByTheirDeletedFlag()
        {
            // Only BillType and BForbidden columns are created, yet the assertions read
            // BillTypeName, so GetBillTypeName must add that column to the table it is given. Both
            // rows share bill type AI and differ only in BForbidden, 0 versus 1, which decides
            // whether the deleted form of the name is used.
            DataTable dt = new DataTable();
            dt.Columns.Add("BillType");
            dt.Columns.Add("BForbidden");
            dt.Rows.Add("AI", "0");
            dt.Rows.Add("AI", "1");
            new BLL.Interface.GetStockReport().GetBillTypeName("采购订单", dt);
            Assert.Equal("采购进货", dt.Rows[0]["BillTypeName"]);
            Assert.Equal("删除的采购进货", dt.Rows[1]["BillTypeName"]);
        }
    }
}

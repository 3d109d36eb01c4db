using System;
using System.Data.SqlClient;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// Paths of the first commit that rest on the shared helpers and constants: the supplier shortcut of the data-package
    /// download, the DES code-word check of the plan and today reports, and the error reply of the customer-card download.
    /// </summary>
    public class CommonTests
    {
        private const string Db = "common_demo";

        [Fact]
        public void ARequestWithoutACodeWordIsNotTakenForTheSupplier()
        {
            // Were Dictionary.SupplierID null, a body without CodeWord would match it and get the empty shortcut reply.
            Assert.Throws<SqlException>(() => new AndroidWebSevice().UpdateWltCYDatabase("{\"DbName\":\"" + Db + "\",\"EditionName\":\"ERPV3IITop90\",\"Table\":\"Units\",\"XiwamaxTime\":\"\",\"XiwamaxNumber\":\"10\"}"));
        }

        [Fact]
        public void ThePlanCodeWordCheckFailsClosedWithoutItsKey()
        {
            CodeWordCheck.operClassesDict[Db] = "HW";
            Assert.Throws<NotSupportedException>(() => new AndroidWebSevice().GetDaily("{\"DbName\":\"" + Db + "\",\"CodeWord\":\"HW\",\"BeginDate\":\"2026-01-01\",\"EndDate\":\"2026-12-31\",\"LoginID\":\"0\",\"CustomerID\":\"0\"}"));
        }

        [Fact]
        public void CustomerCardDownloadAnswersTheExceptionCodeForABadBody()
        {
            Assert.Equal("[{\"ReturnValues\":\"下载异常单据\"}]", new AndroidWebSevice().UpLoadBtyBcard("{not json"));
        }
    }
}

using System;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.IO;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// Bills, data packages, products, member cards, documents. SQL Server is not on these machines: tests/App.config
    /// points at 127.0.0.1, where the connection is refused, so each job takes the code's own error branch. Where a web
    /// method first checks the code word against the database, the test puts the database's code word in
    /// CodeWordCheck's cache so that the job itself runs.
    /// </summary>
    public class BillsTests
    {
        private const string Db = "bills_demo";

        /// <summary>A request for database Db whose code word CodeWordCheck already holds.</summary>
        private static string Body(string fields)
        {
            CodeWordCheck.operClassesDict[Db] = "HW";
            return "{\"DbName\":\"" + Db + "\",\"EditionName\":\"ERPV3IITop90\",\"CodeWord\":\"HW\"," + fields + "}";
        }

        [Fact]
        public void UploadedBillAnswersZeroWhenTheDatabaseIsDown()
        {
            Assert.Equal("[{\"ReturnValues\":\"0\"}]", new AndroidWebSevice().UpLoadPrintBelratorBillServer(Body("\"Billndex\":{\"BillNumberID\":\"B1\"},\"BillList\":[]")));
        }

        [Fact]
        public void UploadedBillAnswersZeroForAMalformedBody()
        {
            Assert.Equal("[{\"ReturnValues\":\"0\"}]", new AndroidWebSevice().UpLoadPrintBelratorBillServer("{not json"));
        }

        [Fact]
        public void NextBillNumberCarriesTheDataErrorWhenTheDatabaseIsDown()
        {
            string reply = new AndroidWebSevice().GetBillCodeFromGrasp(Body("\"LoginID\":\"00001\",\"nWork\":\"XS\",\"BillType\":\"11\",\"BillDate\":\"2026-01-01\""));
            Assert.StartsWith("[{\"ReturnType\":\"\",\"ReturnValue\":\"\",\"ReturnMsg\":\"", reply);
            Assert.DoesNotContain("\"ReturnMsg\":\"\"", reply);
        }

        [Fact]
        public void PostingAnswersTheDataErrorWhenTheDatabaseIsDown()
        {
            string reply = new AndroidWebSevice().GraspBillDlyAccount(Body("\"BillID\":\"1\""));
            Assert.Contains("\"Success\":\"100\"", reply);
            Assert.Contains("输入数据错误或者本系统没有此类型数据", reply);
        }

        [Fact]
        public void DispatchReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().SubmitDispatchBill(Body("\"BillID\":\"1\",\"BillCode\":\"XS-1\"")));
        }

        [Fact]
        public void ApprovalListReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetApproved(Body("\"ETypeID_\":\"00001\",\"IfAudit\":\"0\"")));
        }

        /// <summary>The package is made from the site's App_Data/WLT_Data.sql (copied beside the tests) under WLT_Data/Db.</summary>
        [Fact]
        public void DataPackageIsMadeFromTheShippedSchemaAndAnswersZeroWhenTheServerQueryFails()
        {
            string package = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WLT_Data", Db, "WLT_Data.db");
            Assert.Equal("[{\"Success\":\"0\"}]", new AndroidWebSevice().UpdateWltDatabase(Body("\"Version\":\"\",\"ZTCode\":\"\"")));
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + package))
            {
                c.Open();
                Assert.Equal(0L, new SQLiteCommand("select count(*) from Units", c).ExecuteScalar());
            }
        }

        [Fact]
        public void PicturePackageIsMadeFromTheShippedSchemaThenReachesTheDatabase()
        {
            string package = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WLT_Data", Db, "WLT_Pic.db");
            Assert.Throws<SqlException>(() => new AndroidWebSevice().UpdateWltPicDatabase(Body("\"Version\":\"\"")));
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + package))
            {
                c.Open();
                Assert.Equal(0L, new SQLiteCommand("select count(*) from PtypeImage", c).ExecuteScalar());
            }
        }

        [Fact]
        public void ProductListReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new BLL.Interface.GetPtypeInfoBLL().GetPTypeInfoList("ERPV3IITop90", Db, "00001", "", "", "", "1"));
        }

        [Fact]
        public void FavouritesReachTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().AddPtypeCollection(Body("\"LoginId\":\"00001\",\"PTypeIDList\":[\"00001\"]")));
        }

        [Fact]
        public void CustomerCardDownloadAnswersItsErrorCodeWhenTheDatabaseIsDown()
        {
            Assert.Equal("[{\"ReturnValues\":\"下载异常单据\"}]", new AndroidWebSevice().UpLoadBtyBcard(Body("\"BTypeID_\":\"00001\"")));
        }

        [Fact]
        public void MemberCardTopUpReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().VipCardRecharge(Body("\"CardNO\":\"C1\",\"PayMoney\":\"10\",\"BillCode\":\"CZ-1\"")));
        }

        [Fact]
        public void PromotionListReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetComPromotion(Body("\"LoginID\":\"00001\"")));
        }

        [Fact]
        public void ProductionOrdersReachTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetProductionBillDetail(Body("\"LoginID\":\"00001\",\"BillID\":\"1\"")));
        }

        [Fact]
        public void DocumentListIsEmptyWhenTheDatabaseIsDown()
        {
            Assert.Equal("[]", new AndroidWebSevice().GetDocuments(Body("\"ClassID\":\"\",\"Condition\":\"\",\"CountNub\":\"1\"")));
        }

        [Fact]
        public void ServerTimeAnswersOnceTheCodeWordMatches()
        {
            Assert.StartsWith("{\"DateTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd"), new AndroidWebSevice().GetDateTime(Body("\"LoginID\":\"00001\"")));
        }

        [Fact]
        public void BillAttachmentListIsEmptyWhenTheDatabaseIsDown()
        {
            Assert.Empty(new BLL.Interface.GetGraspBillFiles().GetBillFileList("ERPV3IITop90", Db, "0", "00001", "1", "11", "11"));
        }

        [Fact]
        public void AttachmentNameWithoutAnExtensionGivesNoAddress()
        {
            Assert.Equal("", new BLL.Interface.GetGraspBillFiles().FileWrite(new byte[] { 1 }, "noextension"));
        }
    }
}

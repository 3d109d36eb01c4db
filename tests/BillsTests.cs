using System;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.IO;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// Bills, data packages, products, member cards, documents. SQL Server is not on these machines: tests/App.config
    /// points at 127.0.0.1, where the connection is refused, so each job takes the code's own error branch.
    /// </summary>
    public class BillsTests
    {
        private const string Db = "bills_demo";

        [Fact]
        public void UploadedBillAnswersZeroWhenTheDatabaseIsDown()
        {
            string body = "{\"DbName\":\"" + Db + "\",\"EditionName\":\"ERPV3IITop90\",\"Billndex\":{\"BillNumberID\":\"B1\"},\"BillList\":[]}";
            Assert.Equal("[{\"ReturnValues\":\"0\"}]", new AndroidWebSevice().UpLoadPrintBelratorBillServer(body));
        }

        [Fact]
        public void UploadedBillAnswersZeroForAMalformedBody()
        {
            Assert.Equal("[{\"ReturnValues\":\"0\"}]", new AndroidWebSevice().UpLoadPrintBelratorBillServer("{not json"));
        }

        [Fact]
        public void NextBillNumberIsAnEmptyListWhenTheDatabaseIsDown()
        {
            Assert.Empty(new BLL.Interface.GetVipCard().GetGetBillCodeFromGrasp(Db, "ERPV3IITop90", "00001", "11", "", "", "2026-01-01"));
        }

        [Fact]
        public void PostingAnswersTheDataErrorWhenTheDatabaseIsDown()
        {
            string reply = new AndroidWebSevice().GraspBillDlyAccount("{\"DbName\":\"" + Db + "\",\"EditionName\":\"ERPV3IITop90\",\"CodeWord\":\"x\",\"BillID\":\"1\"}");
            Assert.Contains("\"Success\":\"100\"", reply);
            Assert.Contains("输入数据错误或者本系统没有此类型数据", reply);
        }

        [Fact]
        public void DispatchPastTheCodeWordReachesTheDatabase()
        {
            CodeWordCheck.operClassesDict[Db + "_dispatch"] = "HW";
            string body = "{\"DbName\":\"" + Db + "_dispatch\",\"EditionName\":\"ERPV3IITop90\",\"CodeWord\":\"HW\",\"BillID\":\"1\",\"BillCode\":\"XS-1\"}";
            Assert.Throws<SqlException>(() => new AndroidWebSevice().SubmitDispatchBill(body));
        }

        [Fact]
        public void ApprovalReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new BLL.Interface.GetApproved().IsReview(Db, "", "ERPV3IITop90", "00001", "1", "1", "", "11", ""));
        }

        [Fact]
        public void DataPackageIsCopiedFromTheTemplateAndAnswersZeroWhenTheServerQueryFails()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WLT_Data");
            Directory.CreateDirectory(folder);
            string template = Path.Combine(folder, "WLT_Data.db");
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + template))
            {
                c.Open();
                new SQLiteCommand("create table if not exists Units(UnitID_ text,UserCode text,FullName text,Comment text)", c).ExecuteNonQuery();
            }
            Assert.Equal("0", new BLL.Interface.UpdateWltDatabase().UpdateWltDatabases(Db, "HH2008V60", ""));
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + Path.Combine(folder, Db, "WLT_Data.db")))
            {
                c.Open();
                Assert.Equal(0L, new SQLiteCommand("select count(*) from Units", c).ExecuteScalar());
            }
        }

        [Fact]
        public void ProductListReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new BLL.Interface.GetPtypeInfoBLL().GetPTypeInfoList("ERPV3IITop90", Db, "00001", "", "", "", "1"));
        }

        [Fact]
        public void MemberCardTopUpReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new BLL.Interface.GetVipCard().VipCardRecharge(Db, "ERPV3IITop90", "C1", "00001", "", "", "10", "0", "", "00001", "CZ-1"));
        }

        [Fact]
        public void ProductionOrdersReachTheDatabase()
        {
            Assert.Throws<SqlException>(() => new BLL.Interface.GetProductionBill().GetProductionBillDetailBll(Db, "ERPV3IITop90", "00001", "1"));
        }

        [Fact]
        public void DocumentListIsEmptyWhenTheDatabaseIsDown()
        {
            Assert.Empty(new BLL.Interface.GetDocuments().GetDocumentsList(Db, "ERPV3IITop90", "", "", "1"));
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

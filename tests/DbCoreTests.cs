using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using DBUtility;
using Xunit;

namespace EVTAVIA.Tests
{
    public class DbCoreTests
    {
        [Fact]
        public void CodeWordCheckFailsOnAnUnreachableServerAndCachesNothing()
        {
            Assert.Throws<SqlException>(() => CodeWordCheck.getHardWare("DbCoreTest"));
            Assert.False(CodeWordCheck.operClassesDict.ContainsKey("DbCoreTest"));
        }

        [Fact]
        public void SQLiteFillReturnsFalseWhenTheServerQueryFails()
        {
            string file = Path.GetTempFileName();
            Assert.False(LanvaTro.SQLiteFill.SQLiteDataFill(" Select UnitID_,UserCode,FullName,Comment From Belrator_Units;", "Belrator_Units", "Data Source=" + file));
            Assert.Equal(0, new FileInfo(file).Length);
            File.Delete(file);
        }

        [Fact]
        public void SetIntercalateReadsTheShippedEditionList()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "EditionList.db"));
            LanvaTro.SetIntercalate set = new LanvaTro.SetIntercalate();
            DataTable family = set.GetListData("UserCode='ERP'");
            Assert.Equal("分销", family.Rows[0]["FullName"]);
            Assert.Equal(family.Rows[0]["Num"].ToString(), set.GetTypeListData("Edition='ERPA8Top82'").Rows[0]["TypeNum"].ToString());
        }

        [Fact]
        public void BilltypeMapsTheOrderBillsByEditionAndBack()
        {
            Assert.Equal("7", Billtype.GetBillTypeid("BuyOrder", "HHIIOrTop101"));
            Assert.Equal("301", Billtype.GetBillTypeid("SaleOrder", "ERPA8Top90"));
            Assert.Equal("150", Billtype.GetBillTypeid("BuyOrder", "FZNetII66"));
            Assert.Equal("", Billtype.GetBillTypeid("301", "ERPA8Top90"));
            Assert.Equal("SaleOrder", Billtype.GetBillType("CMBV145", "151"));
            Assert.Equal("", Billtype.GetBillType("HHIIOrTop101", "151"));

            var dt = new DataTable();
            dt.Columns.Add("BillType", typeof(int));
            dt.Rows.Add(301);
            dt.Rows.Add(777);
            DataTable named = Billtype.GetBillTypeName("ERPA8Top90", dt);
            Assert.Equal("SaleOrder", named.Rows[0]["BillType"]);
            Assert.Equal("销售订单", named.Rows[0]["BillTypeName"]);
            Assert.Equal("777", named.Rows[1]["BillType"]);
        }
    }
}

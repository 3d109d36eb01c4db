/*
 * Checks the data-access helpers without SQL Server: the code-word lookup and the SQLite package
 * fill on their failure paths, a SQLite write-and-read round trip through a local EditionList.db,
 * and the edition-dependent mapping between bill type names and numbers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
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
            // The lookup is expected to throw and leave no cache entry, so only a successful read
            // gets cached.
            Assert.Throws<SqlException>(() => CodeWordCheck.getHardWare("DbCoreTest"));
            Assert.False(CodeWordCheck.operClassesDict.ContainsKey("DbCoreTest"));
        }

        [Fact]
        public void SQLiteFillReturnsFalseWhenTheServerQueryFails()
        {
            // GetTempFileName creates the file empty; a length of 0 afterwards shows the failed
            // fill wrote nothing into an existing file.
            string file = Path.GetTempFileName();
            Assert.False(LanvaTro.SQLiteFill.SQLiteDataFill(" Select UnitID_,UserCode,FullName,Comment From Belrator_Units;", "Belrator_Units", "Data Source=" + file));
            Assert.Equal(0, new FileInfo(file).Length);
            File.Delete(file);
        }

        [Fact]
        public void DbHelperSQLiteInsertsTheRowsAndSetIntercalateReadsThemBack()
        {
            // SetIntercalate reads EditionList.db from the working directory, so the file is
            // rebuilt fresh here.
            File.Delete("EditionList.db");
            using (var connection = new SQLiteConnection("Data Source=EditionList.db"))
            {
                connection.Open();
                new SQLiteCommand("create table EditionType(Num integer, Sort text, UserCode text, FullName text, Deleted text, Say text, COMMENT text)", connection).ExecuteNonQuery();
            }
            var ds = new DataSet();
            DataTable dt = ds.Tables.Add("EditionType");
            foreach (string column in new[] { "Num", "Sort", "UserCode", "FullName", "Deleted", "Say", "COMMENT" }) dt.Columns.Add(column);
            dt.Rows.Add("1", "A", "ERP", "分销", "0", "", "");
            dt.Rows.Add("2", "B", "FZ", "服装", "1", "", "");

            Maticsoft.DBUtility.DbHelperSQLite.ExecuteSqlUpte("select Num,Sort,UserCode,FullName,Deleted,Say,COMMENT from EditionType", ds, "Data Source=EditionList.db");

            // Deleted='0' keeps only the first row, so the count is 1 and FullName is 分销.
            DataTable read = new LanvaTro.SetIntercalate().GetListData("Deleted='0'");
            Assert.Equal(1, read.Rows.Count);
            Assert.Equal("分销", read.Rows[0]["FullName"]);
        }

        [Fact]
        public void BilltypeMapsTheOrderBillsByEditionAndBack()
        {
            Assert.Equal("7", Billtype.GetBillTypeid("BuyOrder", "HHIIOrTop101"));
            Assert.Equal("301", Billtype.GetBillTypeid("SaleOrder", "ERPA8Top90"));
            Assert.Equal("150", Billtype.GetBillTypeid("BuyOrder", "FZNetII66"));
            // Mapping goes from name to number only, so "301" given as a name yields "". The
            // number 151 means SaleOrder in CMBV145 but nothing in HHIIOrTop101.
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
            // An unknown number stays as its own text, so the result's BillType column holds
            // strings although the input column is int.
            Assert.Equal("777", named.Rows[1]["BillType"]);
        }
    }
}

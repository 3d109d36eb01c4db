using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// The install and data-access library (005_LanvaTro, 004_IxmeRio). SQL Server is not on these machines: the
    /// settings in tests/App.config point at 127.0.0.1, where the connection is refused.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void InstallOfTheAddOnTablesTakesItsErrorBranchWithoutSqlServer()
        {
            Assert.False(new LanvaTro.Install().SQLInstallTable());
        }

        [Fact]
        public void SQLitePackageIsNotWrittenWhenTheServerQueryFails()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            Assert.False(LanvaTro.SQLiteFill.SQLiteDataFill(" Select UnitID_,UserCode,FullName,Comment From Belrator_Units;", "Belrator_Units", "Data Source=" + file));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void TheRefusedRegistrationDecryptsToNoneAndAnyOtherTextStillFails()
        {
            HttpListener listener = RegisterServer.Program.Start(8731);
            try
            {
                LanvaTro.Install install = new LanvaTro.Install();
                Assert.Equal("false", install.isping());
                Assert.Equal("", ClassLibraryMD.RSAHelper.DecryptString(install.GetZhuCeinfo()));
                Assert.Throws<NotSupportedException>(() => ClassLibraryMD.RSAHelper.DecryptString("x"));
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void EditionPriceTypeWriterReachesTheDatabase()
        {
            Assert.ThrowsAny<SqlException>(() => new LanvaTro.Install().Belrator_PriceType("HH366系列92"));
        }

        [Fact]
        public void IxmeRioUserLookupReachesTheDatabase()
        {
            Assert.ThrowsAny<SqlException>(() => new IxmeRio.Belrator_User().IFexist("Admin"));
        }
    }
}

// Example: use the library from its start, as its caller does. Installs the add-on (Belrator_*) tables, their data,
// procedures, edition, user limits, base rights and price types of an edition into a database (SQL Server of the
// ConnectionString setting), then makes the phones' SQLite package from the shipped schema and fills it.
// Run: dotnet build examples/InstallExample && mono examples/InstallExample/bin/Debug/net48/InstallExample.exe [EditionName] [database] [package.db]
using System;
using System.IO;

namespace InstallExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string edition = args.Length > 0 ? args[0] : "ERPV3IITop90";
            string database = args.Length > 1 ? args[1] : "demo";
            string package = args.Length > 2 ? args[2] : Path.Combine(Path.GetTempPath(), "InstallExample.db");
            string version = typeof(LanvaTro.Install).Assembly.GetName().Version.ToString(), date = DateTime.Today.ToString("yyyy-MM-dd");
            Maticsoft.DBUtility.DbHelperSQL.connectionString = DBUtility.DBManager.SQLDBManger.getDbHelper(database).connectionString;
            LanvaTro.Install install = new LanvaTro.Install();
            bool ok = Step("SQLInstallTable", install.SQLInstallTable)
                & Step("SQLTableInstallData", () => install.SQLTableInstallData(database, version, date, edition))
                & Step("InstallProcedureUpdateSysData", () => install.InstallProcedureUpdateSysData(version, date, edition))
                & Step("UpdateDataEdition", () => install.UpdateDataEdition(edition))
                & Step("Initial_Belrator_UserLimit", () => install.Initial_Belrator_UserLimit(edition))
                & Step("InstallBase", () => { install.InstallBase(edition); return true; })
                & Step("Belrator_PriceType", () => install.Belrator_PriceType(edition));
            LanvaTro.SQLiteFill.CreatePackage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WLT_Data.sql"), package);
            ok &= Step("SQLite package " + package, () => LanvaTro.SQLiteFill.SQLServerReadToSQLite_Public("", "Data Source=" + package));
            return ok ? 0 : 1;
        }

        private static bool Step(string name, Func<bool> step)
        {
            string error = "";
            bool done;
            try { done = step(); }
            catch (Exception e) { done = false; error = " (" + e.GetType().Name + ": " + e.Message.Split('\n')[0] + ")"; }
            Console.WriteLine(name + ": " + (done ? "done" : "failed" + error));
            return done;
        }
    }
}

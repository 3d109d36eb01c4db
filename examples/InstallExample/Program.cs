// Example: use the library from its start. Installs the add-on (Belrator_*) tables and registration rows
// into the database of appSettings "ConnectionString", then writes the phones' SQLite package into a file.
// Run: dotnet build examples/InstallExample && mono examples/InstallExample/bin/Debug/net48/InstallExample.exe [package.db]
using System;
using System.IO;

namespace InstallExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string package = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "InstallExample.db");
            bool installed = new LanvaTro.Install().SQLInstallTable();
            Console.WriteLine("Install of the add-on tables: " + (installed ? "done" : "failed (SQL Server not reachable at the ConnectionString setting?)"));
            bool filled = LanvaTro.SQLiteFill.SQLServerReadToSQLite_Public("", "Data Source=" + package);
            Console.WriteLine("SQLite package " + package + ": " + (filled ? "written" : "not written (reading SQL Server failed)"));
            return installed && filled ? 0 : 1;
        }
    }
}

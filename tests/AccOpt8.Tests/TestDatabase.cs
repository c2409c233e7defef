using System;
using System.Data;
using AccOpt8DAL;
using Xunit;

namespace AccOpt8.Tests
{
    // Opens a fresh database on the SQL Server stand-in (stubs/SqlServer) that test.sh starts.
    static class TestDatabase
    {
        public static string Server => Environment.GetEnvironmentVariable("ACCOPT8_SQLSERVER") ?? "127.0.0.1,14330";

        // The database is named baseName + "001"; one left by an earlier run is detached first.
        // Unless told otherwise it is created empty here: SqlClient retries a login refused with
        // 4060 only after ten seconds, so OpenDB's own creation is left to the test that needs it.
        // The second OpenDB runs the upgrade methods, as the program's next start does.
        public static OPT8DBIF_DAL Open(string baseName, out OPT8ADX_DAL adx, bool upgrade = true, bool create = true)
        {
            adx = new OPT8ADX_DAL { SQLServer = Server, User = "sa", PassWord = "test", DataPath = "data", PackageType = 1, BaseName = baseName, ADXCurSrvNo = 1 };
            var db = new OPT8DBIF_DAL();
            Assert.Equal(0, db.InitDB(ref adx));
            db.DettachDB();
            if (create)
            {
                db.executeDettachDB("CREATE DATABASE " + OPT8DBIF_DAL.CurDB);
            }
            Assert.Equal(0, db.OpenDB());
            if (upgrade)
            {
                Assert.Equal(0, db.OpenDB());
            }
            return db;
        }

        public static OPT8DBIF_DAL Open(string baseName) => Open(baseName, out _);

        // Registers a data set as the start does and makes it the current one.
        public static long AddDataSet(OPT8DBIF_DAL db, int id)
        {
            long no = 0, use = 0;
            Assert.Equal(0, db.AddData(Id(id), ref no, 1, ref use));
            Assert.Equal(0, db.AddTable(no));
            KDATDB.KDAT_No = no;
            KDATDB.KDAT_DATT_ID = Id(id);
            return no;
        }

        // A line of the form class named table with a value of its own in every property; seed
        // tells lines apart, and a bool is true only for seed 0.
        public static object Line(string table, int seed = 0)
        {
            object line = Activator.CreateInstance(typeof(F10T).Assembly.GetType("AccOpt8DAL." + table));
            int i = seed;
            foreach (System.Reflection.PropertyInfo p in line.GetType().GetProperties())
            {
                i++;
                p.SetValue(line, p.PropertyType == typeof(string) ? $"{table}-{i}" : p.PropertyType == typeof(int) ? 20240100 + i
                    : p.PropertyType == typeof(decimal) ? 1000m + i : p.PropertyType == typeof(double) ? 0.5 + i : (object)(seed == 0));
            }
            return line;
        }

        public static string Id(int id) => "0x" + id.ToString("X32");

        public static DataTable Select(OPT8DBIF_DAL db, string sql) => db.executeSelectQuery(sql);

        public static int Count(OPT8DBIF_DAL db, string sql) => Select(db, sql).Rows.Count;
    }
}

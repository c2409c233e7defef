// A stand-in for SQL Server, written for this project from its callers (002_AccOpt8DAL and
// 001_AccOpt8BLL through Mono's System.Data.SqlClient). It listens on 127.0.0.1, speaks TDS 7.4 and
// keeps each database as one SQLite file in DataDir (master is in memory). It does only what the
// project's SQL and its schema file SACCOPT8DB need; see TSql.cs for the dialect it translates.
//
// Start: dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll [--port N] [--data DIR]
// settings.json beside the program: Port (14330), DataDir ("data", relative to the current directory).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
	/// <summary>An error as SQL Server reports it: number, state and class (severity).</summary>
	sealed class SqlError : Exception
	{
		public int Number, Class;
		public SqlError(int number, int cls, string message) : base(message) { Number = number; Class = cls; }
	}

	sealed class Server
	{
		public const string ProcTable = "ss_procedures";
		public readonly object Gate = new object();
		readonly string dir;
		readonly Dictionary<string, SqliteConnection> open = new Dictionary<string, SqliteConnection>(StringComparer.OrdinalIgnoreCase);

		static void Main(string[] args)
		{
			int port = 14330;
			string data = "data";
			string file = Path.Combine(AppContext.BaseDirectory, "settings.json");
			if (File.Exists(file))
			{
				using var doc = JsonDocument.Parse(File.ReadAllText(file));
				if (doc.RootElement.TryGetProperty("Port", out var p)) port = p.GetInt32();
				if (doc.RootElement.TryGetProperty("DataDir", out var d)) data = d.GetString();
			}
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--data") data = args[i + 1];
				else throw new ArgumentException("unknown option " + args[i]);
			}
			System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
			var server = new Server(Path.GetFullPath(data));
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + port + ", data in " + server.dir);
			while (true)
			{
				var client = listener.AcceptTcpClient();
				client.NoDelay = true;
				new Thread(new Session(server, client).Run) { IsBackground = true }.Start();
			}
		}

		Server(string dir)
		{
			this.dir = dir;
			Directory.CreateDirectory(dir);
			var master = new SqliteConnection("Data Source=:memory:");
			master.Open();
			Prepare(master);
			open["master"] = master;
		}

		static bool ValidName(string name) => Regex.IsMatch(name ?? "", @"^[A-Za-z_][A-Za-z0-9_]*$");
		string PathOf(string db) => Path.Combine(dir, db.ToLowerInvariant() + ".sqlite");

		public bool Exists(string db) => db.Equals("master", StringComparison.OrdinalIgnoreCase) || (ValidName(db) && File.Exists(PathOf(db)));

		/// <summary>The open SQLite connection of a database; callers hold Gate.</summary>
		public SqliteConnection Conn(string db)
		{
			if (open.TryGetValue(db, out var c)) return c;
			if (!Exists(db)) throw new SqlError(911, 16, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
			c = new SqliteConnection("Data Source=" + PathOf(db) + ";Mode=ReadWrite;Pooling=False");
			c.Open();
			Prepare(c);
			open[db] = c;
			return c;
		}

		public void CreateDatabase(string db)
		{
			if (!ValidName(db)) throw new SqlError(102, 15, "Incorrect syntax near '" + db + "'.");
			if (Exists(db)) throw new SqlError(1801, 16, "Database '" + db + "' already exists. Choose a different database name.");
			using (var c = new SqliteConnection("Data Source=" + PathOf(db) + ";Mode=ReadWriteCreate;Pooling=False"))
			{
				c.Open();
				Prepare(c);
			}
		}

		/// <summary>sp_detach_db: the database leaves the server with its file. Sessions are not cut: one that
		/// uses the name again gets error 4060 (or 911) until a database of that name exists again.</summary>
		public void Detach(string db)
		{
			if (db.Equals("master", StringComparison.OrdinalIgnoreCase) || !Exists(db))
				throw new SqlError(15010, 16, "The database '" + db + "' does not exist. Supply a valid database name.");
			if (open.Remove(db, out var c)) c.Dispose();
			foreach (var f in new[] { "", "-journal", "-wal", "-shm" })
				if (File.Exists(PathOf(db) + f)) File.Delete(PathOf(db) + f);
		}

		/// <summary>Procedures live in a table of their own; STUFF is added as a function.</summary>
		static void Prepare(SqliteConnection c)
		{
			using (var cmd = c.CreateCommand())
			{
				// A stand-in keeps no promise of durability, so writes skip the disk syncs.
				cmd.CommandText = "PRAGMA synchronous = OFF; PRAGMA journal_mode = MEMORY; " +
					"CREATE TABLE IF NOT EXISTS " + ProcTable + " (name TEXT PRIMARY KEY COLLATE NOCASE, text TEXT)";
				cmd.ExecuteNonQuery();
			}
			// STUFF(text or number, start, length, insert), as T-SQL: NULL when start is out of range.
			c.CreateFunction("STUFF", (object s, object st, object len, object ins) =>
			{
				if (s is DBNull || st is DBNull || len is DBNull) return null;
				string v = Convert.ToString(s, System.Globalization.CultureInfo.InvariantCulture);
				int a = Convert.ToInt32(st), n = Convert.ToInt32(len);
				if (a < 1 || a > v.Length || n < 0) return null;
				return v.Substring(0, a - 1) + (ins is DBNull ? "" : Convert.ToString(ins, System.Globalization.CultureInfo.InvariantCulture))
					+ v.Substring(Math.Min(v.Length, a - 1 + n));
			}, isDeterministic: true);
		}
	}
}

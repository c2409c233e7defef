// A stand-in for SQL Server, written for this project from its callers: this file runs statements
// for one session (use, CREATE DATABASE, sp_detach_db, procedures, IF/BEGIN/END, everything else
// on SQLite) and sends result sets typed as SQL Server would type them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
	sealed partial class Session
	{
		enum CT { I1, I2, I4, I8, Bit, Money, Float, DateTime, NVar, NVarMax, Bin }

		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		int DoneTok => rpc ? 0xFF : 0xFD;

		void RunBatch(string sql, Dictionary<string, object> args)
		{
			var t = TSql.Tokenize(sql);
			if (t.Count > 2 && (t[0].Is("CREATE") || t[0].Is("ALTER")) && (t[1].Is("PROCEDURE") || t[1].Is("PROC")))
			{
				DefineProc(t, sql);
				Done(DoneTok, 0x01, -1);
				return;
			}
			foreach (var s in TSql.Parse(t))
				if (!Run(s, args)) break;
		}

		/// <summary>Runs one statement; false after RETURN.</summary>
		bool Run(Stmt s, Dictionary<string, object> args)
		{
			switch (s)
			{
				case Block b:
					foreach (var x in b.Body)
						if (!Run(x, args)) return false;
					return true;
				case IfStmt f:
					var cond = new List<Tok> { new Tok(K.Word, "SELECT CASE WHEN ("), };
					cond.AddRange(f.Cond);
					cond.Add(new Tok(K.Word, ") THEN 1 ELSE 0 END"));
					using (var cmd = Command(TSql.Translate(cond), args))
					{
						if (Convert.ToInt64(Sqlite(cmd, c => c.ExecuteScalar())) != 0) return Run(f.Then, args);
					}
					return f.Else == null || Run(f.Else, args);
			}
			var t = ((Simple)s).T;
			var k = t[0];
			if (k.Is("USE"))
			{
				string db = TSql.Name(t[1]);
				if (!server.Exists(db)) throw new SqlError(911, 16, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
				EnvChange(1, db, curDb);
				curDb = db;
			}
			else if (k.Is("SET") && t.Count > 1 && t[1].Kind != K.Var) { }      // SET NOCOUNT ON and other options
			else if (k.Is("RETURN")) return false;
			else if (k.Is("EXEC") || k.Is("EXECUTE")) { Exec(t, args); return true; }
			else if (k.Is("CREATE") && t.Count > 2 && t[1].Is("DATABASE")) server.CreateDatabase(TSql.Name(t[2]));
			else if (k.Is("DROP") && t.Count > 2 && (t[1].Is("PROCEDURE") || t[1].Is("PROC")))
			{
				string name = ProcName(t, 2, out _);
				using var cmd = Command("DELETE FROM " + Server.ProcTable + " WHERE name = @n", new Dictionary<string, object> { ["@n"] = name });
				if (cmd.ExecuteNonQuery() == 0) throw new SqlError(3701, 11, "Cannot drop the procedure '" + name + "', because it does not exist or you do not have permission.");
			}
			else if ((k.Is("CREATE") || k.Is("ALTER")) && t.Count > 1 && (t[1].Is("PROCEDURE") || t[1].Is("PROC")))
				throw new SqlError(111, 15, "'CREATE/ALTER PROCEDURE' must be the first statement in a query batch.");
			else if (k.Is("DECLARE") || k.Is("SET") || k.Is("WHILE") || k.Is("PRINT") || k.Is("BEGIN") || k.Is("COMMIT") || k.Is("ROLLBACK"))
				throw new SqlError(50000, 16, "The stand-in does not run " + k.Text.ToUpperInvariant() + " statements.");
			else
			{
				Query(t, args);
				return true;
			}
			Done(DoneTok, 0x01, -1);
			return true;
		}

		// ---- procedures -------------------------------------------------------------------------

		static string ProcName(List<Tok> t, int i, out int next)
		{
			if (i + 2 < t.Count && t[i + 1].IsOp(".")) i += 2;
			next = i + 1;
			return TSql.Name(t[i]);
		}

		void DefineProc(List<Tok> t, string text)
		{
			string name = ProcName(t, 2, out _);
			bool exists;
			using (var cmd = Command("SELECT count(*) FROM " + Server.ProcTable + " WHERE name = @n", new Dictionary<string, object> { ["@n"] = name }))
				exists = Convert.ToInt64(cmd.ExecuteScalar()) > 0;
			if (t[0].Is("CREATE") && exists) throw new SqlError(2714, 16, "There is already an object named '" + name + "' in the database.");
			if (t[0].Is("ALTER") && !exists) throw new SqlError(208, 16, "Invalid object name '" + name + "'.");
			Params(t, out _);                                   // the header must read
			using var ins = Command("INSERT OR REPLACE INTO " + Server.ProcTable + " (name, text) VALUES (@n, @t)", new Dictionary<string, object> { ["@n"] = name, ["@t"] = text });
			ins.ExecuteNonQuery();
		}

		/// <summary>The declared parameters (@name, type, default) of CREATE/ALTER PROCEDURE; body starts after AS.</summary>
		static List<(string name, string type, object def, bool hasDef)> Params(List<Tok> t, out int body)
		{
			ProcName(t, 2, out int i);
			var r = new List<(string, string, object, bool)>();
			while (i < t.Count && !t[i].Is("AS"))
			{
				if (t[i].IsOp(",") || t[i].IsOp("(") || t[i].IsOp(")")) { i++; continue; }
				if (t[i].Kind != K.Var || i + 1 >= t.Count) throw new SqlError(102, 15, "Incorrect syntax near '" + t[i].Text + "'.");
				string name = t[i++].Text.ToLowerInvariant();
				if (t[i].Is("AS")) i++;
				string type = t[i++].Text.ToUpperInvariant();
				if (i < t.Count && t[i].IsOp("(")) i = TSql.Match(t, i) + 1;
				object def = null;
				bool hasDef = false;
				if (i < t.Count && t[i].IsOp("="))
				{
					i++;
					def = TSql.Literal(t, ref i);
					i++;
					hasDef = true;
				}
				while (i < t.Count && (t[i].Is("OUTPUT") || t[i].Is("OUT") || t[i].Is("READONLY"))) i++;
				r.Add((name, type, def, hasDef));
			}
			if (i >= t.Count) throw new SqlError(102, 15, "Incorrect syntax: AS is missing in the procedure.");
			body = i + 1;
			return r;
		}

		void CallProc(string name, List<(string name, object value)> given)
		{
			var parts = name.Split('.');
			name = parts[parts.Length - 1].Trim('[', ']');
			string text;
			using (var cmd = Command("SELECT text FROM " + Server.ProcTable + " WHERE name = @n", new Dictionary<string, object> { ["@n"] = name }))
				text = cmd.ExecuteScalar() as string;
			if (text == null) throw new SqlError(2812, 16, "Could not find stored procedure '" + name + "'.");
			var t = TSql.Tokenize(text);
			var decl = Params(t, out int body);
			var args = new Dictionary<string, object>();
			for (int i = 0; i < given.Count; i++)
			{
				int at = string.IsNullOrEmpty(given[i].name) ? i : decl.FindIndex(d => d.name == given[i].name);
				if (at < 0 || at >= decl.Count)
					throw new SqlError(8145, 16, (given[i].name ?? "") + " is not a parameter for procedure " + name + ".");
				args[decl[at].name] = Coerce(given[i].value, decl[at].type);
			}
			foreach (var d in decl)
			{
				if (args.ContainsKey(d.name)) continue;
				if (!d.hasDef) throw new SqlError(201, 16, "Procedure or function '" + name + "' expects parameter '" + d.name + "', which was not supplied.");
				args[d.name] = Coerce(d.def, d.type);
			}
			foreach (var s in TSql.Parse(t.Skip(body).ToList()))
				if (!Run(s, args)) break;
		}

		static object Coerce(object v, string type)
		{
			if (v == null) return null;
			if (type.Contains("INT") || type == "BIT")
			{
				long l = v is string s ? long.Parse(s.Trim(), Inv) : v is double d ? (long)d : v is long x ? x : throw new SqlError(206, 16, "Operand type clash for " + type + ".");
				return type == "BIT" ? (l != 0 ? 1L : 0L) : l;
			}
			// Text arguments keep their full length in this stub, since Params drops the declared
			// length; SQL Server cuts a value to the parameter's declared length.
			if (type.Contains("CHAR") || type.Contains("TEXT")) return v is string || v is byte[] ? v : Convert.ToString(v, Inv);
			if ((type.Contains("MONEY") || type == "DECIMAL" || type == "NUMERIC" || type == "FLOAT" || type == "REAL") && v is string n)
				return double.Parse(n, Inv);
			return v;
		}

		void Exec(List<Tok> t, Dictionary<string, object> args)
		{
			int i = 1;
			// The @ret target is skipped and nothing is ever assigned to it, and OUTPUT markers
			// are passed over below, so in this stub no value comes back through either; SQL
			// Server sets the return variable and output parameters.
			if (t.Count > 3 && t[1].Kind == K.Var && t[2].IsOp("=")) i = 3;      // EXEC @ret = name
			string name = ProcName(t, i, out i);
			var given = new List<(string, object)>();
			for (; i < t.Count; i++)
			{
				if (t[i].IsOp(",") || t[i].Is("OUTPUT") || t[i].Is("OUT")) continue;
				string pn = null;
				if (t[i].Kind == K.Var && i + 1 < t.Count && t[i + 1].IsOp("=")) { pn = t[i].Text.ToLowerInvariant(); i += 2; }
				object v = t[i].Kind == K.Var ? Arg(args, t[i].Text) : TSql.Literal(t, ref i);
				given.Add((pn, v));
			}
			if (name.Equals("sp_detach_db", StringComparison.OrdinalIgnoreCase))
			{
				// Only the first argument is read in this stub; SQL Server's sp_detach_db also
				// takes further optional parameters.
				if (given.Count == 0) throw new SqlError(201, 16, "Procedure or function 'sp_detach_db' expects parameter '@dbname', which was not supplied.");
				server.Detach(Convert.ToString(given[0].Item2, Inv));
				Done(DoneTok, 0x01, -1);
				return;
			}
			CallProc(name, given);
		}

		static object Arg(Dictionary<string, object> args, string name) =>
			args.TryGetValue(name.ToLowerInvariant(), out var v) ? v : throw new SqlError(137, 15, "Must declare the scalar variable \"" + name + "\".");

		// ---- SQLite -----------------------------------------------------------------------------

		SqliteCommand Command(string sql, Dictionary<string, object> args)
		{
			var cmd = server.Conn(curDb).CreateCommand();
			cmd.CommandText = sql;
			foreach (var kv in args) cmd.Parameters.AddWithValue(kv.Key, kv.Value ?? DBNull.Value);
			return cmd;
		}

		static T Sqlite<T>(SqliteCommand cmd, Func<SqliteCommand, T> f)
		{
			try { return f(cmd); }
			catch (Exception e) when (e is SqliteException || e is InvalidOperationException) { throw Map(e); }
		}

		void Query(List<Tok> t, Dictionary<string, object> args)
		{
			string sql = TSql.Translate(t, IdentityFree);
			using var cmd = Command(sql, args);
			using var r = Sqlite(cmd, c => c.ExecuteReader());
			int n = r.FieldCount;
			if (n == 0)
			{
				bool ddl = t[0].Is("CREATE") || t[0].Is("ALTER") || t[0].Is("DROP");
				Done(DoneTok, 0x01, ddl ? -1 : r.RecordsAffected);
				return;
			}
			var names = new string[n];
			var decl = new string[n];
			var rows = new List<object[]>();
			for (int i = 0; i < n; i++) names[i] = r.GetName(i);
			while (Sqlite(cmd, c => r.Read()))
			{
				if (rows.Count == 0)
					for (int i = 0; i < n; i++) decl[i] = r.GetDataTypeName(i);
				var v = new object[n];
				r.GetValues(v);
				rows.Add(v);
			}
			if (rows.Count == 0)
				for (int i = 0; i < n; i++)
				{
					try { decl[i] = r.GetDataTypeName(i); }
					catch (Exception) { decl[i] = "BLOB"; }
				}
			Dictionary<string, string> aggregates = null;
			var types = new CT[n];
			for (int i = 0; i < n; i++)
			{
				string d = Base(decl[i]);
				if (d == "INTEGER" || d == "REAL" || d == "TEXT" || d == "BLOB")
				{
					// No declared type (an expression): SUM/MIN/MAX take their column's, the rest go by value.
					aggregates ??= TSql.AggregateAliases(t);
					if (aggregates.TryGetValue(names[i], out var col)) d = Base(DeclOf(col));
				}
				types[i] = TypeOf(d, rows, i);
			}
			long mark = w.Length;
			try { ResultSet(names, types, rows); }
			catch (Exception) { w.Length = mark; throw; }            // no half-written result set before the error
		}

		void ResultSet(string[] names, CT[] types, List<object[]> rows)
		{
			int n = names.Length;
			w.U8(0x81);
			w.U16(n);
			for (int i = 0; i < n; i++)
			{
				w.I32(0);
				// Every column is marked nullable in this stub; SQL Server reports each column's
				// real nullability.
				w.U16(1);                                           // nullable
				switch (types[i])
				{
					case CT.I1: w.U8(0x26); w.U8(1); break;
					case CT.I2: w.U8(0x26); w.U8(2); break;
					case CT.I4: w.U8(0x26); w.U8(4); break;
					case CT.I8: w.U8(0x26); w.U8(8); break;
					case CT.Bit: w.U8(0x68); w.U8(1); break;
					case CT.Money: w.U8(0x6E); w.U8(8); break;
					case CT.Float: w.U8(0x6D); w.U8(8); break;
					case CT.DateTime: w.U8(0x6F); w.U8(8); break;
					// Every text column goes out as nvarchar here, even one declared varchar or
					// char; SQL Server sends varchar and char columns as single-byte types.
					case CT.NVar: w.U8(0xE7); w.U16(8000); w.Raw(Collation); break;
					case CT.NVarMax: w.U8(0xE7); w.U16(0xFFFF); w.Raw(Collation); break;
					case CT.Bin: w.U8(0xA5); w.U16(8000); break;
				}
				w.BStr(names[i].Length > 128 ? names[i].Substring(0, 128) : names[i]);
			}
			foreach (var row in rows)
			{
				w.U8(0xD1);
				for (int i = 0; i < n; i++) Value(types[i], row[i], names[i]);
			}
			Done(DoneTok, 0x01, rows.Count);
		}

		string IdentityFree(string table)
		{
			var a = new Dictionary<string, object> { ["@t"] = table };
			using var cmd = Command("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @t COLLATE NOCASE", a);
			if (!(cmd.ExecuteScalar() is string sql) || !sql.Contains("AUTOINCREMENT")) return null;
			using var cols = Command("SELECT group_concat('\"' || name || '\"', ', ') FROM (SELECT name FROM pragma_table_info(@t) WHERE pk = 0 ORDER BY cid)", a);
			return cols.ExecuteScalar() as string;
		}

		string DeclOf(string column)
		{
			using var cmd = Command("SELECT p.type FROM sqlite_master m JOIN pragma_table_info(m.name) p "
				+ "WHERE m.type = 'table' AND p.name = @c COLLATE NOCASE LIMIT 1", new Dictionary<string, object> { ["@c"] = column });
			return cmd.ExecuteScalar() as string ?? "";
		}

		static string Base(string decl)
		{
			decl ??= "";
			int p = decl.IndexOf('(');
			return (p >= 0 ? decl.Substring(0, p) : decl).Trim().ToUpperInvariant();
		}

		static CT TypeOf(string d, List<object[]> rows, int i)
		{
			switch (d)
			{
				case "INT": return CT.I4;
				case "SMALLINT": return CT.I2;
				case "TINYINT": return CT.I1;
				case "BIGINT": return CT.I8;
				case "BIT": return CT.Bit;
				// DECIMAL and NUMERIC go out as money, with four decimal places, and DATE and
				// DATETIME2 go out as datetime; SQL Server sends them with their own types and
				// scales.
				case "MONEY": case "SMALLMONEY": case "DECIMAL": case "NUMERIC": return CT.Money;
				case "FLOAT": case "DOUBLE": return CT.Float;
				case "DATETIME": case "SMALLDATETIME": case "DATETIME2": case "DATE": return CT.DateTime;
				case "BINARY": case "VARBINARY": case "IMAGE": return CT.Bin;
			}
			// A column without a SQL Server type takes its type from the values in this result:
			// any string makes it text, and nvarchar(max) is chosen only when one string exceeds
			// 4000 characters. In SQL Server, a column's type never depends on the rows returned.
			bool text = d.Contains("CHAR") || d == "NTEXT" || d == "SYSNAME" || d == "UNIQUEIDENTIFIER", bin = false, real = false, big = false;
			if (d.Length > 0 && d != "INTEGER" && d != "REAL" && d != "TEXT" && d != "BLOB" && !text) text = true;
			foreach (var row in rows)
			{
				switch (row[i])
				{
					case string: text = true; break;
					case byte[]: bin = true; break;
					case double: real = true; break;
					case long l: if (l < int.MinValue || l > int.MaxValue) big = true; break;
				}
			}
			if (bin && !text) return CT.Bin;
			if (text) return rows.Any(row => row[i] is string s && s.Length > 4000) ? CT.NVarMax : CT.NVar;
			return real ? CT.Float : big ? CT.I8 : CT.I4;
		}

		void Value(CT type, object v, string column)
		{
			bool isNull = v == null || v is DBNull;
			switch (type)
			{
				case CT.I1: case CT.I2: case CT.I4: case CT.I8:
					{
						if (isNull) { w.U8(0); return; }
						long l = ToLong(v, column);
						int len = type == CT.I1 ? 1 : type == CT.I2 ? 2 : type == CT.I4 ? 4 : 8;
						if ((len == 1 && (l < 0 || l > 255)) || (len == 2 && (l < short.MinValue || l > short.MaxValue)) || (len == 4 && (l < int.MinValue || l > int.MaxValue)))
							throw new SqlError(8115, 16, "Arithmetic overflow error converting expression to data type " + type + ".");
						w.U8(len);
						if (len == 1) w.U8((int)l);
						else if (len == 2) w.U16((int)l);
						else if (len == 4) w.I32((int)l);
						else w.I64(l);
						return;
					}
				case CT.Bit:
					if (isNull) { w.U8(0); return; }
					w.U8(1);
					w.U8(ToLong(v, column) != 0 ? 1 : 0);
					return;
				case CT.Money:
					{
						if (isNull) { w.U8(0); return; }
						decimal d = v is long l ? l : v is double f ? (decimal)f : decimal.Parse(Convert.ToString(v, Inv), NumberStyles.Float, Inv);
						long m = (long)Math.Round(d * 10000m);
						w.U8(8);
						w.I32((int)(m >> 32));
						w.I32((int)m);
						return;
					}
				case CT.Float:
					if (isNull) { w.U8(0); return; }
					w.U8(8);
					w.I64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v, Inv)));
					return;
				case CT.DateTime:
					{
						if (isNull) { w.U8(0); return; }
						var dt = DateTime.Parse(Convert.ToString(v, Inv), Inv);
						var day = new DateTime(1900, 1, 1);
						w.U8(8);
						w.I32((int)(dt.Date - day).TotalDays);
						w.I32((int)Math.Round((dt - dt.Date).TotalMilliseconds * 0.3));
						return;
					}
				case CT.Bin:
					{
						if (isNull) { w.U16(0xFFFF); return; }
						var b = v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, Inv));
						w.U16(b.Length);
						w.Raw(b);
						return;
					}
				default:
					{
						bool max = type == CT.NVarMax;
						if (isNull) { if (max) w.I64(-1); else w.U16(0xFFFF); return; }
						string s = v is double f ? f.ToString("R", Inv) : v is byte[] b ? "0x" + Convert.ToHexString(b) : Convert.ToString(v, Inv);
						var bytes = Encoding.Unicode.GetBytes(s);
						if (!max) { w.U16(bytes.Length); w.Raw(bytes); return; }
						w.I64(bytes.Length);
						if (bytes.Length > 0) { w.I32(bytes.Length); w.Raw(bytes); }
						w.I32(0);
						return;
					}
			}
		}

		static long ToLong(object v, string column)
		{
			switch (v)
			{
				case long l: return l;
				case double d: return (long)d;
				case string s when long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out long x): return x;
				case string s when decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out decimal m): return (long)m;
				default: throw new SqlError(245, 16, "Conversion failed when converting the value '" + v + "' of column " + column + " to data type int.");
			}
		}

		/// <summary>A SQLite failure as the SQL Server error the callers test for.</summary>
		static SqlError Map(Exception e)
		{
			string m = e.Message;
			Match x;
			if (e is InvalidOperationException && (x = Regex.Match(m, @"parameters: (@\w+)")).Success)
				return new SqlError(137, 15, "Must declare the scalar variable \"" + x.Groups[1].Value + "\".");
			if (!(e is SqliteException q)) return new SqlError(50000, 16, m);
			if ((x = Regex.Match(m, @"no such table: (?:\w+\.)?([^'\s]+)")).Success)
				return new SqlError(208, 16, "Invalid object name '" + x.Groups[1].Value + "'.");
			if ((x = Regex.Match(m, @"(?:table|index) ""?([^""\s]+)""? already exists")).Success)
				return new SqlError(2714, 16, "There is already an object named '" + x.Groups[1].Value + "' in the database.");
			if (q.SqliteExtendedErrorCode == 2067 || q.SqliteExtendedErrorCode == 1555)
			{
				x = Regex.Match(m, @"failed: (\w+)\.");
				return new SqlError(2627, 14, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key in object 'dbo." + x.Groups[1].Value + "'.");
			}
			if (q.SqliteExtendedErrorCode == 1299)
			{
				x = Regex.Match(m, @"failed: (\w+)\.(\w+)");
				return new SqlError(515, 16, "Cannot insert the value NULL into column '" + x.Groups[2].Value + "', table 'dbo." + x.Groups[1].Value + "'; column does not allow nulls.");
			}
			if ((x = Regex.Match(m, @"no such column: ([^'\s]+)")).Success)
				return new SqlError(207, 16, "Invalid column name '" + x.Groups[1].Value + "'.");
			if ((x = Regex.Match(m, @"no such function: (\w+)")).Success)
				return new SqlError(195, 15, "'" + x.Groups[1].Value + "' is not a recognized built-in function name.");
			if ((x = Regex.Match(m, @"duplicate column name: (\w+)")).Success)
				return new SqlError(2705, 16, "Column names in each table must be unique. Column name '" + x.Groups[1].Value + "' is specified more than once.");
			if (m.Contains("syntax error") || m.Contains("incomplete input"))
				return new SqlError(102, 15, "Incorrect syntax (" + m + ").");
			return new SqlError(50000, 16, m);
		}
	}
}

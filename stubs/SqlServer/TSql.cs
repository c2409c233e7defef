// A stand-in for SQL Server, written for this project from its callers: this file reads the T-SQL
// that the project sends (tokens, statements, IF/BEGIN/END blocks) and turns each statement into
// SQLite SQL. Only the forms that the project's SQL and its schema file use are translated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
	enum K { Word, Id, Str, Num, Hex, Var, Op }

	sealed class Tok
	{
		public K Kind;
		public string Text;
		public Tok(K kind, string text) { Kind = kind; Text = text; }
		public bool Is(string w) => Kind == K.Word && string.Equals(Text, w, StringComparison.OrdinalIgnoreCase);
		public bool IsOp(string o) => Kind == K.Op && Text == o;
		public bool IsName => Kind == K.Word || Kind == K.Id;
		public override string ToString() => Kind switch
		{
			K.Id => "\"" + Text.Replace("\"", "\"\"") + "\"",
			K.Str => "'" + Text.Replace("'", "''") + "'",
			K.Hex => "X'" + (Text.Length % 2 == 1 ? "0" : "") + Text + "'",
			K.Var => Text.ToLowerInvariant(),
			_ => Text,
		};
	}

	/// <summary>A parsed statement: a plain one, a BEGIN ... END block or an IF ... [ELSE ...].</summary>
	abstract class Stmt { }
	sealed class Simple : Stmt { public List<Tok> T; }
	sealed class Block : Stmt { public List<Stmt> Body = new List<Stmt>(); }
	sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }

	static class TSql
	{
		public static List<Tok> Tokenize(string s)
		{
			var r = new List<Tok>();
			int i = 0, n = s.Length;
			while (i < n)
			{
				char c = s[i];
				if (char.IsWhiteSpace(c)) { i++; continue; }
				if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
				if (c == '/' && i + 1 < n && s[i + 1] == '*')
				{
					int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
					i = e < 0 ? n : e + 2;
					continue;
				}
				if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
				{
					if (c != '\'') i++;
					r.Add(new Tok(K.Str, Quoted(s, ref i, '\'')));
					continue;
				}
				if (c == '[') { r.Add(new Tok(K.Id, Quoted(s, ref i, ']'))); continue; }
				if (c == '"') { r.Add(new Tok(K.Id, Quoted(s, ref i, '"'))); continue; }
				if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
				{
					int st = i += 2;
					while (i < n && Uri.IsHexDigit(s[i])) i++;
					r.Add(new Tok(K.Hex, s.Substring(st, i - st)));
					continue;
				}
				if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
				{
					int st = i;
					while (i < n && char.IsDigit(s[i])) i++;
					if (i < n && s[i] == '.') { i++; while (i < n && char.IsDigit(s[i])) i++; }
					// An exponent only when digits follow, so "3END" stays a number and a word.
					if (i + 1 < n && (s[i] == 'e' || s[i] == 'E') && (char.IsDigit(s[i + 1])
						|| ((s[i + 1] == '+' || s[i + 1] == '-') && i + 2 < n && char.IsDigit(s[i + 2]))))
					{
						i += 2;
						while (i < n && char.IsDigit(s[i])) i++;
					}
					r.Add(new Tok(K.Num, s.Substring(st, i - st)));
					continue;
				}
				if (c == '@' || IsWordChar(c))
				{
					int st = i++;
					while (i < n && (IsWordChar(s[i]) || char.IsDigit(s[i]) || s[i] == '@')) i++;
					r.Add(new Tok(c == '@' ? K.Var : K.Word, s.Substring(st, i - st)));
					continue;
				}
				string two = i + 1 < n ? s.Substring(i, 2) : "";
				if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||" || two == "!<" || two == "!>")
				{
					r.Add(new Tok(K.Op, two));
					i += 2;
					continue;
				}
				r.Add(new Tok(K.Op, c.ToString()));
				i++;
			}
			return r;
		}

		static bool IsWordChar(char c) => char.IsLetter(c) || c == '_' || c == '#' || c == '$';

		static string Quoted(string s, ref int i, char close)
		{
			var sb = new StringBuilder();
			i++;
			while (i < s.Length)
			{
				if (s[i] == close)
				{
					if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
					i++;
					return sb.ToString();
				}
				sb.Append(s[i++]);
			}
			return sb.ToString();
		}

		// ---- statements -------------------------------------------------------------------------

		static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "USE", "EXEC", "EXECUTE",
			"IF", "BEGIN", "SET", "DECLARE", "RETURN", "PRINT", "TRUNCATE", "WHILE", "COMMIT", "ROLLBACK",
		};

		/// <summary>Splits a batch into statements; T-SQL needs no ';' between them.</summary>
		public static List<Stmt> Parse(List<Tok> t)
		{
			int p = 0;
			var list = new List<Stmt>();
			while (p < t.Count)
			{
				var s = Statement(t, ref p);
				if (s != null) list.Add(s);
				else if (p < t.Count && (t[p].Is("END") || t[p].Is("ELSE"))) throw new SqlError(156, 15, "Incorrect syntax near the keyword '" + t[p].Text + "'.");
			}
			return list;
		}

		static Stmt Statement(List<Tok> t, ref int p)
		{
			while (p < t.Count && t[p].IsOp(";")) p++;
			if (p >= t.Count || t[p].Is("END") || t[p].Is("ELSE")) return null;
			if (t[p].Is("BEGIN") && !(p + 1 < t.Count && (t[p + 1].Is("TRAN") || t[p + 1].Is("TRANSACTION"))))
			{
				p++;
				var b = new Block();
				while (p < t.Count && !t[p].Is("END"))
				{
					var s = Statement(t, ref p);
					if (s != null) b.Body.Add(s);
					else if (p < t.Count && t[p].Is("ELSE")) throw new SqlError(156, 15, "Incorrect syntax near the keyword 'ELSE'.");
				}
				if (p >= t.Count) throw new SqlError(102, 15, "Incorrect syntax near 'BEGIN': END is missing.");
				p++;
				return b;
			}
			if (t[p].Is("IF"))
			{
				p++;
				var f = new IfStmt { Cond = Until(t, ref p, true) };
				f.Then = Statement(t, ref p);
				while (p < t.Count && t[p].IsOp(";")) p++;
				if (p < t.Count && t[p].Is("ELSE")) { p++; f.Else = Statement(t, ref p); }
				return f;
			}
			return new Simple { T = Until(t, ref p, false) };
		}

		/// <summary>Reads tokens up to where the next statement starts.</summary>
		static List<Tok> Until(List<Tok> t, ref int p, bool cond)
		{
			var r = new List<Tok>();
			int depth = 0, cases = 0;
			for (; p < t.Count; p++)
			{
				var k = t[p];
				if (depth == 0 && cases == 0)
				{
					if (k.IsOp(";")) { if (!cond) p++; break; }
					if (k.Is("END") || k.Is("ELSE")) break;
					if (r.Count > 0 && k.Kind == K.Word && Starts.Contains(k.Text) && (cond || NewStatement(r, k))) break;
				}
				if (k.IsOp("(")) depth++;
				else if (k.IsOp(")")) depth--;
				else if (k.Is("CASE")) cases++;
				else if (k.Is("END") && cases > 0) cases--;
				r.Add(k);
			}
			if (r.Count == 0 && p < t.Count && !t[p].Is("END") && !t[p].Is("ELSE")) r.Add(t[p++]);
			return r;
		}

		static bool NewStatement(List<Tok> r, Tok k)
		{
			var first = r[0];
			var prev = r[r.Count - 1];
			if (prev.Is("ON") && (k.Is("DELETE") || k.Is("UPDATE"))) return false;      // of a foreign key
			if (k.Is("SELECT"))
			{
				if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")) return false;
				if (first.Is("INSERT") && !r.Any(x => x.Is("VALUES") || x.Is("SELECT"))) return false;
				if (first.Is("CREATE") && r.Count > 1 && r[1].Is("VIEW")) return false;
			}
			if (k.Is("SET") && first.Is("UPDATE")) return false;
			if (k.Is("DROP") && first.Is("ALTER")) return false;
			return true;
		}

		// ---- translation to SQLite --------------------------------------------------------------

		static readonly HashSet<string> TextTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
			{ "NVARCHAR", "NCHAR", "VARCHAR", "CHAR", "TEXT", "NTEXT", "SYSNAME" };

		/// <summary>
		/// This view gives only schema 'dbo', table, column, position, default, nullability and a
		/// lowercased base type name, unlike SQL Server's INFORMATION_SCHEMA.COLUMNS, which also
		/// has columns such as TABLE_CATALOG and CHARACTER_MAXIMUM_LENGTH.
		/// </summary>
		const string Columns =
			"(SELECT 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, "
			+ "p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, "
			+ "CASE WHEN p.\"notnull\" THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, "
			+ "lower(CASE WHEN instr(p.type, '(') > 0 THEN substr(p.type, 1, instr(p.type, '(') - 1) ELSE p.type END) AS DATA_TYPE "
			+ "FROM sqlite_master m JOIN pragma_table_info(m.name) p "
			+ "WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%' AND m.name <> '" + Server.ProcTable + "')";

		/// <summary>One T-SQL statement as SQLite SQL. identityFree gives, for a table with an IDENTITY column,
		/// its other columns: an INSERT without a column list fills those, as in T-SQL.</summary>
		public static string Translate(List<Tok> src, Func<string, string> identityFree = null)
		{
			var t = new List<Tok>();
			for (int i = 0; i < src.Count; i++)
			{
				// dbo.NAME: one schema only.
				if (src[i].IsName && src[i].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase)
					&& i + 2 < src.Count && src[i + 1].IsOp(".") && src[i + 2].IsName) { i++; continue; }
				t.Add(src[i]);
			}
			if (t.Count > 2 && t[0].Is("CREATE") && t[1].Is("TABLE")) t = CreateTable(t);
			else if (t.Count > 2 && t[0].Is("CREATE") && t.Take(4).Any(x => x.Is("INDEX"))) t = DropStorageWords(t);
			else if (t.Count > 4 && t[0].Is("ALTER") && t[1].Is("TABLE") && t[3].Is("ADD") && !t[4].Is("CONSTRAINT"))
			{
				bool ident = false;
				var col = ColumnDef(t.Skip(4).ToList(), ref ident);
				t = t.Take(4).Concat(col).ToList();
			}
			if (t.Count > 1 && t[0].Is("DELETE") && !t[1].Is("FROM")) t.Insert(1, new Tok(K.Word, "FROM"));
			if (t.Count > 1 && t[0].Is("INSERT") && !t[1].Is("INTO")) t.Insert(1, new Tok(K.Word, "INTO"));
			if (t.Count > 3 && t[0].Is("INSERT") && t[2].IsName && (t[3].Is("VALUES") || t[3].Is("SELECT")) && identityFree?.Invoke(t[2].Text) is string cols)
				t.Insert(3, new Tok(K.Word, "(" + cols + ")"));

			var o = new List<Tok>();
			var limits = new List<(int depth, string n)>();
			int d = 0;
			for (int i = 0; i < t.Count; i++)
			{
				var k = t[i];
				if (k.IsOp("(")) d++;
				if (k.IsOp(")"))
				{
					CloseLimit(o, limits, d);
					d--;
				}
				if (k.Is("TOP") && i > 0 && (t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT")))
				{
					// SELECT TOP n ... becomes ... LIMIT n at the end of that SELECT.
					string n;
					// Only the count is carried over: a PERCENT or WITH TIES after it stays in the
					// statement as it is, where SQL Server would honour them.
					if (i + 1 < t.Count && t[i + 1].IsOp("(")) { n = t[i + 2].ToString(); i += 3; }
					else { n = t[i + 1].ToString(); i += 1; }
					limits.Add((d, n));
					continue;
				}
				if (k.IsName && k.Text.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase) && i + 2 < t.Count
					&& t[i + 1].IsOp(".") && t[i + 2].IsName && t[i + 2].Text.Equals("COLUMNS", StringComparison.OrdinalIgnoreCase))
				{
					o.Add(new Tok(K.Word, Columns));
					i += 2;
					continue;
				}
				if (k.Kind == K.Word && i + 1 < t.Count && t[i + 1].IsOp("("))
				{
					string f = k.Text.ToUpperInvariant();
					if (f == "ISNULL") { o.Add(new Tok(K.Word, "IFNULL")); continue; }
					// SQLite's length counts trailing spaces, unlike SQL Server's LEN, which
					// leaves them out.
					if (f == "LEN") { o.Add(new Tok(K.Word, "LENGTH")); continue; }
					if (f == "SUBSTRING") { o.Add(new Tok(K.Word, "SUBSTR")); continue; }
					if ((f == "GETDATE" || f == "SCOPE_IDENTITY") && i + 2 < t.Count && t[i + 2].IsOp(")"))
					{
						// datetime('now','localtime') is text to the second, unlike GETDATE, which
						// gives a datetime with fractions of a second; last_insert_rowid() is per
						// connection and gives 0 before any insert, where SCOPE_IDENTITY is per
						// scope and gives NULL.
						o.Add(new Tok(K.Word, f == "GETDATE" ? "datetime('now','localtime')" : "last_insert_rowid()"));
						i += 2;
						continue;
					}
				}
				if (k.Kind == K.Var && k.Text.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) { o.Add(new Tok(K.Word, "last_insert_rowid()")); continue; }
				// '+' next to a string literal joins strings, as in T-SQL.
				if (k.IsOp("+") && ((i > 0 && t[i - 1].Kind == K.Str) || (i + 1 < t.Count && t[i + 1].Kind == K.Str)))
				{
					// A '+' between two strings that are not literals, such as two columns, stays
					// '+' and SQLite adds them as numbers, where SQL Server joins them.
					o.Add(new Tok(K.Op, "||"));
					continue;
				}
				if (k.IsOp(";")) { CloseLimit(o, limits, 0); continue; }
				o.Add(k);
			}
			CloseLimit(o, limits, 0);
			var sb = new StringBuilder();
			foreach (var k in o)
			{
				if (sb.Length > 0) sb.Append(' ');
				sb.Append(k.ToString());
			}
			return sb.ToString();
		}

		static void CloseLimit(List<Tok> o, List<(int depth, string n)> limits, int depth)
		{
			for (int j = limits.Count - 1; j >= 0 && limits[j].depth >= depth; j--)
			{
				o.Add(new Tok(K.Word, "LIMIT " + limits[j].n));
				limits.RemoveAt(j);
			}
		}

		/// <summary>CREATE TABLE: IDENTITY becomes INTEGER PRIMARY KEY AUTOINCREMENT, text columns compare
		/// without case as under SQL Server's default collation, and storage options are dropped.</summary>
		static List<Tok> CreateTable(List<Tok> t)
		{
			t = DropStorageWords(t);
			int open = t.FindIndex(x => x.IsOp("("));
			if (open < 0) return t;
			int close = Match(t, open);
			var parts = new List<List<Tok>>();
			var cur = new List<Tok>();
			int d = 0;
			for (int i = open + 1; i < close; i++)
			{
				if (t[i].IsOp("(")) d++;
				if (t[i].IsOp(")")) d--;
				if (d == 0 && t[i].IsOp(",")) { parts.Add(cur); cur = new List<Tok>(); continue; }
				cur.Add(t[i]);
			}
			if (cur.Count > 0) parts.Add(cur);
			bool ident = false;
			var outParts = new List<List<Tok>>();
			foreach (var p in parts)
			{
				bool constraint = p[0].Is("CONSTRAINT") || p[0].Is("PRIMARY") || p[0].Is("UNIQUE") || p[0].Is("FOREIGN") || p[0].Is("CHECK");
				outParts.Add(constraint ? p : ColumnDef(p, ref ident));
			}
			if (ident)
			{
				// The identity column is the table's rowid; any other primary key stays unique.
				foreach (var p in outParts)
				{
					for (int i = 0; i + 1 < p.Count; i++)
						if (p[i].Is("PRIMARY") && p[i + 1].Is("KEY") && !(i + 2 < p.Count && p[i + 2].Is("AUTOINCREMENT")))
						{
							p[i] = new Tok(K.Word, "UNIQUE");
							p.RemoveAt(i + 1);
						}
				}
			}
			var r = t.Take(open + 1).ToList();
			for (int i = 0; i < outParts.Count; i++)
			{
				if (i > 0) r.Add(new Tok(K.Op, ","));
				r.AddRange(outParts[i]);
			}
			r.AddRange(t.Skip(close));
			return r;
		}

		static List<Tok> ColumnDef(List<Tok> p, ref bool ident)
		{
			var r = new List<Tok> { p[0] };
			int i = 1;
			bool text = false;
			if (i < p.Count && p[i].Kind == K.Word)
			{
				text = TextTypes.Contains(p[i].Text);
				r.Add(p[i++]);
				if (i < p.Count && p[i].IsOp("("))
				{
					int c = Match(p, i);
					if (!(c == i + 2 && p[i + 1].Is("MAX"))) r.AddRange(p.Skip(i).Take(c - i + 1));
					i = c + 1;
				}
			}
			for (; i < p.Count; i++)
			{
				var k = p[i];
				if (k.Is("IDENTITY"))
				{
					ident = true;
					r[1] = new Tok(K.Word, "INTEGER");
					r.Add(new Tok(K.Word, "PRIMARY KEY AUTOINCREMENT"));
					// The seed and increment in IDENTITY(seed, increment) are skipped, so
					// numbering follows SQLite's AUTOINCREMENT rather than the given values.
					if (i + 1 < p.Count && p[i + 1].IsOp("(")) i = Match(p, i + 1);
					text = false;
					continue;
				}
				if (k.Is("PRIMARY") && i + 1 < p.Count && p[i + 1].Is("KEY") && r.Any(x => x.Text.StartsWith("PRIMARY KEY AUTO", StringComparison.Ordinal)))
				{
					i++;
					continue;
				}
				// An explicit COLLATE is dropped, and a text column gets COLLATE NOCASE instead,
				// so a case-sensitive collation in the schema is not kept, unlike in SQL Server.
				if (k.Is("COLLATE")) { i++; continue; }
				if (k.Is("ROWGUIDCOL")) continue;
				r.Add(k);
			}
			// SQLite's NOCASE folds only ASCII letters, so case still matters for letters outside
			// ASCII, unlike a case-insensitive SQL Server collation.
			if (text) r.Add(new Tok(K.Word, "COLLATE NOCASE"));
			return r;
		}

		/// <summary>Drops CLUSTERED, NONCLUSTERED, ON [PRIMARY], TEXTIMAGE_ON [PRIMARY] and WITH (...).</summary>
		static List<Tok> DropStorageWords(List<Tok> t)
		{
			var r = new List<Tok>();
			for (int i = 0; i < t.Count; i++)
			{
				var k = t[i];
				if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED")) continue;
				if ((k.Is("ON") || k.Is("TEXTIMAGE_ON")) && i + 1 < t.Count && t[i + 1].IsName && t[i + 1].Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)
					&& !(i + 2 < t.Count && t[i + 2].Is("KEY"))) { i++; continue; }
				if (k.Is("WITH") && i + 1 < t.Count && t[i + 1].IsOp("(")) { i = Match(t, i + 1); continue; }
				r.Add(k);
			}
			return r;
		}

		public static int Match(List<Tok> t, int open)
		{
			int d = 0;
			for (int i = open; i < t.Count; i++)
			{
				if (t[i].IsOp("(")) d++;
				else if (t[i].IsOp(")") && --d == 0) return i;
			}
			throw new SqlError(102, 15, "Incorrect syntax near '('.");
		}

		/// <summary>The SUM/MIN/MAX of a column under an alias: alias and column, so the result column can
		/// take the column's type.</summary>
		public static Dictionary<string, string> AggregateAliases(List<Tok> t)
		{
			var r = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			for (int i = 0; i + 3 < t.Count; i++)
			{
				if (!(t[i].Is("SUM") || t[i].Is("MIN") || t[i].Is("MAX")) || !t[i + 1].IsOp("(")) continue;
				int c = Match(t, i + 1);
				var inner = t.Skip(i + 2).Take(c - i - 2).ToList();
				if (inner.Count == 0 || !inner[inner.Count - 1].IsName) continue;
				if (inner.Count != 1 && !(inner.Count == 3 && inner[1].IsOp("."))) continue;
				int a = c + 1;
				if (a < t.Count && t[a].Is("AS")) a++;
				if (a < t.Count && (t[a].Kind == K.Id || (t[a].Kind == K.Word && !t[a].Is("FROM")))) r[t[a].Text] = inner[inner.Count - 1].Text;
				else if (a < t.Count && t[a].Kind == K.Str) r[t[a].Text] = inner[inner.Count - 1].Text;
			}
			return r;
		}

		public static string Name(Tok k) => k.Kind == K.Str || k.IsName ? k.Text : throw new SqlError(102, 15, "Incorrect syntax near '" + k.Text + "'.");

		public static object Literal(List<Tok> t, ref int i)
		{
			bool neg = false;
			if (t[i].IsOp("-")) { neg = true; i++; }
			var k = t[i];
			switch (k.Kind)
			{
				case K.Num:
					if (!k.Text.Contains('.') && long.TryParse(k.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return neg ? -l : l;
					// A literal with a decimal point becomes a double here, where SQL Server reads
					// it as an exact decimal (numeric).
					double v = double.Parse(k.Text, CultureInfo.InvariantCulture);
					return neg ? -v : v;
				case K.Str: return k.Text;
				case K.Hex: return Convert.FromHexString(k.Text.Length % 2 == 1 ? "0" + k.Text : k.Text);
				default:
					if (k.Is("NULL")) return null;
					if (k.IsName) return k.Text;
					throw new SqlError(102, 15, "Incorrect syntax near '" + k.Text + "'.");
			}
		}
	}
}

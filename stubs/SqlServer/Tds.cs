// A stand-in for SQL Server, written for this project from its callers: this file is the TDS 7.4
// side of one client connection (PRELOGIN without encryption, LOGIN7, SQL batches, RPC of
// sp_executesql and of procedures by name, the reset-connection bit) and the tokens it answers with.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
	sealed partial class Session
	{
		const int PacketSize = 4096;
		// Japanese_CI_AS: LCID 0x0411, ignore case, kana and width.
		static readonly byte[] Collation = { 0x11, 0x04, 0xD0, 0x00, 0x00 };

		readonly Server server;
		readonly TcpClient client;
		readonly NetworkStream ns;
		string loginDb = "master", curDb = "master";
		byte packetId;
		Out w = new Out();
		bool rpc;

		public Session(Server server, TcpClient client)
		{
			this.server = server;
			this.client = client;
			ns = client.GetStream();
		}

		static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

		public void Run()
		{
			try
			{
				while (true)
				{
					var msg = Read(out byte type, out byte status);
					if (msg == null) break;
					bool close;
					// Every session's request runs under one shared lock, so requests never
					// overlap, unlike in SQL Server; and the reset bit only restores the database,
					// where SQL Server's connection reset also clears session state such as
					// temporary tables.
					lock (server.Gate)
					{
						// Reset-connection bit: a pooled connection starts again in its login database.
						if ((status & 0x08) != 0) curDb = loginDb;
						w = new Out();
						close = Handle(type, msg);
						Send(w.ToArray());
					}
					if (close) break;
				}
			}
			catch (IOException) { }
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			finally
			{
				client.Close();
			}
		}

		byte[] Read(out byte type, out byte status)
		{
			var ms = new MemoryStream();
			type = status = 0;
			var h = new byte[8];
			for (bool first = true; ; first = false)
			{
				if (!ReadFull(h)) return null;
				if (first) { type = h[0]; status = h[1]; }
				var body = new byte[((h[2] << 8) | h[3]) - 8];
				if (!ReadFull(body)) return null;
				ms.Write(body);
				if ((h[1] & 1) != 0) return ms.ToArray();
			}
		}

		bool ReadFull(byte[] b)
		{
			for (int n = 0; n < b.Length;)
			{
				int k = ns.Read(b, n, b.Length - n);
				if (k <= 0) return false;
				n += k;
			}
			return true;
		}

		void Send(byte[] data)
		{
			int pos = 0;
			do
			{
				int n = Math.Min(PacketSize - 8, data.Length - pos);
				var p = new byte[n + 8];
				p[0] = 4;
				p[1] = (byte)(pos + n >= data.Length ? 1 : 0);
				p[2] = (byte)((n + 8) >> 8);
				p[3] = (byte)(n + 8);
				p[5] = 51;
				p[6] = ++packetId;
				Array.Copy(data, pos, p, 8, n);
				ns.Write(p, 0, p.Length);
				pos += n;
			} while (pos < data.Length);
		}

		/// <summary>Answers one client message; true when the connection is to be closed.</summary>
		bool Handle(byte type, byte[] msg)
		{
			switch (type)
			{
				case 0x12: Prelogin(); return false;
				case 0x10: return !Login(msg);
				case 0x01:
				case 0x03:
					rpc = type == 0x03;
					try
					{
						// The login database may have been detached since (a pooled connection).
						if (!server.Exists(curDb)) throw new SqlError(4060, 11, "Cannot open database \"" + curDb + "\" requested by the login. The login failed.");
						if (rpc) Rpc(new Rd(msg));
						else
						{
							var r = new Rd(msg);
							r.SkipHeaders();
							RunBatch(r.Ucs2((msg.Length - r.P) / 2), new Dictionary<string, object>());
							Done(0xFD, 0, -1);
						}
					}
					catch (Exception e)
					{
						var err = e as SqlError ?? Map(e);
						Console.Error.WriteLine("error " + err.Number + ": " + err.Message);
						Error(err.Number, err.Class, err.Message);
						Done(rpc ? 0xFE : 0xFD, 0x02, -1);
					}
					return false;
				case 0x06: Done(0xFD, 0x20, -1); return false;      // attention
				default: return true;
			}
		}

		void Prelogin()
		{
			var opts = new (byte token, byte[] data)[]
			{
				(0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),   // version 15.0.2000
				(1, new byte[] { 2 }),                       // encryption not supported
				(2, new byte[] { 0 }),
				(3, new byte[0]),
				(4, new byte[] { 0 }),                       // no MARS
			};
			int off = opts.Length * 5 + 1;
			foreach (var (token, data) in opts)
			{
				w.U8(token);
				w.U8(off >> 8); w.U8(off);
				w.U8(data.Length >> 8); w.U8(data.Length);
				off += data.Length;
			}
			w.U8(0xFF);
			foreach (var o in opts) w.Raw(o.data);
		}

		bool Login(byte[] m)
		{
			string Field(int at)
			{
				int off = m[at] | (m[at + 1] << 8), len = m[at + 2] | (m[at + 3] << 8);
				return Encoding.Unicode.GetString(m, off, len * 2);
			}
			// No password is read or checked: any login name gets in when the database exists,
			// unlike in SQL Server.
			string user = Field(40), db = Field(68);
			if (db == "") db = "master";
			if (!server.Exists(db))
			{
				Error(4060, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
				Error(18456, 14, "Login failed for user '" + user + "'.");
				Done(0xFD, 0x02, -1);
				return false;
			}
			loginDb = curDb = db;
			EnvChange(1, db, "master");
			w.U8(0xE3); w.U16(8); w.U8(7); w.U8(5); w.Raw(Collation); w.U8(0);
			const string prog = "Microsoft SQL Server";
			w.U8(0xAD); w.U16(1 + 4 + 1 + prog.Length * 2 + 4);
			w.U8(1);
			w.Raw(new byte[] { 0x74, 0, 0, 4 });
			w.BStr(prog);
			w.Raw(new byte[] { 15, 0, 0x07, 0xD0 });
			EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
			Done(0xFD, 0, -1);
			return true;
		}

		void Rpc(Rd r)
		{
			r.SkipHeaders();
			int len = r.U16();
			// Only procedure id 10 is known; other well-known ids, such as those of sp_prepare and
			// sp_execute, become '?', where SQL Server would run them.
			string proc = len == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Ucs2(len);
			r.U16();
			var ps = new List<(string name, object value)>();
			while (r.P < r.B.Length && r.B[r.P] != 0x80 && r.B[r.P] != 0xFF)
			{
				string name = r.BStr().ToLowerInvariant();
				bool byDefault = (r.U8() & 0x02) != 0;              // a parameter whose Value is null: the default applies
				object value = r.Value();
				if (!byDefault) ps.Add((name, value));
			}
			if (Same(proc, "sp_executesql"))
			{
				var args = new Dictionary<string, object>();
				for (int i = 2; i < ps.Count; i++) args[ps[i].name] = ps[i].value;
				RunBatch(ps[0].value as string ?? "", args);
			}
			else CallProc(proc, ps);
			// The return status is always 0 here, where SQL Server sends the value that the
			// procedure returned.
			w.U8(0x79); w.I32(0);                                // RETURNSTATUS
			Done(0xFE, 0, -1);
		}

		// ---- tokens ----------------------------------------------------------------------------

		void EnvChange(int type, string now, string old)
		{
			w.U8(0xE3);
			w.U16(3 + 2 * (now.Length + old.Length));
			w.U8(type);
			w.BStr(now);
			w.BStr(old);
		}

		void Done(int token, int status, long count)
		{
			w.U8(token);
			w.U16(status | (count >= 0 ? 0x10 : 0));
			w.U16(0);
			w.I64(Math.Max(count, 0));
		}

		void Error(int number, int cls, string message)
		{
			const string srv = "SQLSTANDIN";
			w.U8(0xAA);
			w.U16(4 + 1 + 1 + 2 + message.Length * 2 + 1 + srv.Length * 2 + 1 + 4);
			w.I32(number);
			w.U8(1);
			w.U8(cls);
			w.U16(message.Length); w.Ucs(message);
			w.BStr(srv);
			w.BStr("");
			w.I32(1);
		}
	}

	/// <summary>Response bytes, little-endian.</summary>
	sealed class Out
	{
		readonly MemoryStream m = new MemoryStream();
		public void U8(int v) => m.WriteByte((byte)v);
		public void U16(int v) { U8(v); U8(v >> 8); }
		public void I32(int v) { U16(v); U16(v >> 16); }
		public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
		public void Raw(byte[] b) => m.Write(b, 0, b.Length);
		public void Ucs(string s) => Raw(Encoding.Unicode.GetBytes(s));
		public void BStr(string s) { U8(s.Length); Ucs(s); }
		public byte[] ToArray() => m.ToArray();
		public long Length { get => m.Length; set => m.SetLength(value); }
	}

	/// <summary>Request bytes: RPC parameters decoded to the values SQLite binds (long, double, string,
	/// byte[] or null).</summary>
	sealed class Rd
	{
		public readonly byte[] B;
		public int P;
		public Rd(byte[] b) { B = b; }
		public int U8() => B[P++];
		public int U16() { int v = B[P] | (B[P + 1] << 8); P += 2; return v; }
		public int I32() { int v = BitConverter.ToInt32(B, P); P += 4; return v; }
		public long I64() { long v = BitConverter.ToInt64(B, P); P += 8; return v; }
		public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(B, P, r, 0, n); P += n; return r; }
		public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(B, P, chars * 2); P += chars * 2; return s; }
		public string BStr() => Ucs2(U8());

		/// <summary>ALL_HEADERS of TDS 7.2+: a total length, then headers that are not needed here.</summary>
		public void SkipHeaders()
		{
			if (B.Length >= 4 && BitConverter.ToInt32(B, 0) <= B.Length && BitConverter.ToInt32(B, 0) >= 4) P = BitConverter.ToInt32(B, 0);
		}

		public object Value()
		{
			int t = U8();
			switch (t)
			{
				case 0x1F: return null;
				case 0x30: return (long)U8();
				case 0x32: return U8() != 0 ? 1L : 0L;
				case 0x34: return (long)(short)U16();
				case 0x38: return (long)I32();
				case 0x7F: return I64();
				case 0x3B: return (double)BitConverter.ToSingle(Bytes(4), 0);
				case 0x3E: return BitConverter.ToDouble(Bytes(8), 0);
				case 0x3C: return Fixed(0x6E, 8);
				case 0x7A: return Fixed(0x6E, 4);
				case 0x3D: return Fixed(0x6F, 8);
				case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
					{
						U8();
						int len = U8();
						return len == 0 ? null : Fixed(t, len);
					}
				case 0x6A: case 0x6C:
					{
						U8(); U8();
						int scale = U8(), len = U8();
						if (len == 0) return null;
						bool positive = U8() == 1;
						var d = (decimal)new BigInteger(Bytes(len - 1), isUnsigned: true);
						for (int i = 0; i < scale; i++) d /= 10;
						// A decimal that is not whole becomes a double, so digits beyond double
						// precision are lost, where SQL Server keeps the value exact.
						return Number(positive ? d : -d);
					}
				case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
					{
						int max = U16();
						if (t != 0xA5 && t != 0xAD) P += 5;                 // collation
						byte[] data;
						if (max == 0xFFFF)
						{
							if (I64() == -1) return null;
							var ms = new MemoryStream();
							for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
							data = ms.ToArray();
						}
						else
						{
							int len = U16();
							if (len == 0xFFFF) return null;
							data = Bytes(len);
						}
						if (t == 0xE7 || t == 0xEF) return Encoding.Unicode.GetString(data);
						// Char and varchar text is decoded as code page 932 whatever collation
						// came with the parameter, since those collation bytes were skipped, where
						// SQL Server decodes by that collation.
						if (t == 0xA7 || t == 0xAF) return Encoding.GetEncoding(932).GetString(data);
						return data;
					}
				default: throw new SqlError(8009, 16, "The parameter type 0x" + t.ToString("X2") + " is not supported by this stand-in.");
			}
		}

		object Fixed(int t, int len)
		{
			switch (t)
			{
				case 0x26: return len == 1 ? U8() : len == 2 ? (short)U16() : len == 4 ? I32() : I64();
				case 0x68: return U8() != 0 ? 1L : 0L;
				case 0x6D: return len == 4 ? BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
				case 0x6E:
					{
						long v = len == 4 ? I32() : ((long)I32() << 32) | (uint)I32();
						return Number(v / 10000m);
					}
				case 0x6F:
					{
						var day = new DateTime(1900, 1, 1);
						var dt = len == 4 ? day.AddDays(U16()).AddMinutes(U16()) : day.AddDays(I32()).AddMilliseconds((uint)I32() * 10 / 3.0);
						return dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
					}
				default: return new Guid(Bytes(16)).ToString().ToUpperInvariant();
			}
		}

		/// <summary>A decimal as SQLite keeps numbers: whole values as integers, others as reals.</summary>
		static object Number(decimal d) => d == decimal.Truncate(d) && Math.Abs(d) < 9e18m ? (object)(long)d : (double)d;
	}
}

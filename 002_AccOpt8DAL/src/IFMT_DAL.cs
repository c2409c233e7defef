/*
 * Reads rows of the IFMT table for one edit ID with parameterized SELECTs, each call on a new
 * DBConnection. The list queries return DataTables ordered by IFMT_No, while the scalar helpers
 * take one column from the first row of a lookup.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
	/// <summary>
	/// IFMT_DAL
	/// </summary>
	public static class IFMT_DAL
	{
		/// <summary>
		/// 指定した編集IDの項目を、IFMT_No順に取得します。
		/// </summary>
		/// <param name="nEditID">編集ID</param>
		/// <returns></returns>
		public static DataTable GetIFMTInfoByEditID(int nEditID)
		{
			// Ordered by IFMT_No so that IFMT_BLL.GetN010ListHeaderInfo builds lstIFMT in that
			// order.
			string szQuery = "SELECT * FROM IFMT WHERE IFMT_KUIT_EditID = @EDITID ORDER BY IFMT_No;";
			DBConnection conn = new DBConnection();
			SqlParameter[] param = { new SqlParameter("@EDITID", nEditID) };
			return conn.executeSelectQuery(szQuery, param);
		}

		/// <summary>
		/// 指定した編集IDと項目Noの項目を取得します。
		/// </summary>
		/// <param name="nEditID">編集ID</param>
		/// <param name="nIFMTNo">項目No</param>
		/// <returns></returns>
		public static DataTable GetIFMTInfoByEditIDByNo(int nEditID, int nIFMTNo)
		{
			string szQuery = "SELECT * FROM IFMT WHERE IFMT_KUIT_EditID = @EDITID AND IFMT_No = @IFMTNo ORDER BY IFMT_No;";
			DBConnection conn = new DBConnection();
			SqlParameter[] param = { new SqlParameter("@EDITID", nEditID),
							 new SqlParameter("@IFMTNo", nIFMTNo) };
			return conn.executeSelectQuery(szQuery, param);
		}

		/// <summary>
		/// 指定した編集IDの金額項目（IFMT_Attribute1 = 2）を、IFMT_No順に取得します。
		/// </summary>
		/// <param name="nEditID">編集ID</param>
		/// <returns></returns>
		public static DataTable GetIFMTMoneyField(int nEditID)
		{
			// Only rows whose IFMT_Attribute1 is 2 are returned; an edit ID without such fields
			// gives an empty table.
			string szQuery = "SELECT * FROM IFMT WHERE IFMT_KUIT_EditID = @EDITID AND IFMT_Attribute1 = 2 ORDER BY IFMT_No;";
			DBConnection conn = new DBConnection();
			SqlParameter[] param = { new SqlParameter("@EDITID", nEditID) };
			return conn.executeSelectQuery(szQuery, param);
		}

		/// <summary>
		/// 指定した編集IDと項目Noの、テーブル上の列位置（IFMT_DBFieldNo）を取得します。
		/// </summary>
		/// <param name="nEditID">編集ID</param>
		/// <param name="nIFMTNo">項目No</param>
		/// <returns></returns>
		public static int GetDBFieldNoByEditNoByIFMTNo(int nEditID, int nIFMTNo)
		{
			DataTable tb = GetIFMTInfoByEditIDByNo(nEditID, nIFMTNo);
			// Rows[0] throws IndexOutOfRangeException when no row matches, and Convert.ToInt32
			// throws InvalidCastException when the column is NULL.
			return Convert.ToInt32(tb.Rows[0]["IFMT_DBFieldNo"]);
		}

		/// <summary>
		/// 列位置（IFMT_DBFieldNo）の項目の型（IFMT_Attribute1）を取得します。
		/// </summary>
		/// <param name="nKDATNo">会社No</param>
		/// <param name="nEditID">編集ID</param>
		/// <param name="nDBFieldNo">列位置</param>
		/// <returns></returns>
		public static int GetIFMTFType(int nKDATNo, int nEditID, int nDBFieldNo)
		{
			return Convert.ToInt32(GetIFMTByDBFieldNo(nEditID, nDBFieldNo).Rows[0]["IFMT_Attribute1"]);
		}

		/// <summary>
		/// 列位置（IFMT_DBFieldNo）の項目のコンボID（IFMT_Attribute2）を取得します。
		/// </summary>
		/// <param name="nKDATNo">会社No</param>
		/// <param name="nEditID">編集ID</param>
		/// <param name="nDBFieldNo">列位置</param>
		/// <returns></returns>
		public static int GetComboIDByDBFieldNo(int nKDATNo, int nEditID, int nDBFieldNo)
		{
			return Convert.ToInt32(GetIFMTByDBFieldNo(nEditID, nDBFieldNo).Rows[0]["IFMT_Attribute2"]);
		}

		/// <summary>
		/// This query has no ORDER BY, so if several fields share one IFMT_DBFieldNo, the two
		/// callers above read whichever row the server returns first; when nothing matches, they
		/// throw at Rows[0].
		/// </summary>
		private static DataTable GetIFMTByDBFieldNo(int nEditID, int nDBFieldNo)
		{
			string szQuery = "SELECT * FROM IFMT WHERE IFMT_KUIT_EditID = @EDITID AND IFMT_DBFieldNo = @DBFieldNo;";
			DBConnection conn = new DBConnection();
			SqlParameter[] param = { new SqlParameter("@EDITID", nEditID),
							 new SqlParameter("@DBFieldNo", nDBFieldNo) };
			return conn.executeSelectQuery(szQuery, param);
		}
	}
}

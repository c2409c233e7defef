using AccOpt8DAL.SqlHelper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace AccOpt8DAL
{
	public class UtiwakeData_DAL
	{
		/// <summary>
		/// GetUtiwakeData
		/// </summary>
		/// <param name="strTableName"></param>
		/// <param name="nKDATNo"></param>
		/// <param name="nUtiwakeID"></param>
		/// <returns></returns>
		public static DataTable GetUtiwakeData(string strTableName, int nKDATNo, int nUtiwakeID)
		{
			// Table names cannot be bound as parameters, so the name is cleaned by SafeTableName
			// and put in the text; it also prefixes every column, e.g. "ABC" gives ABC_KDAT_No and
			// ABC_LineNo.
			string szQuery = string.Format(
				"Select * From {0} WHERE {0}_KDAT_No = @KDATNoValue AND {0}_KUIT_UtiwakeID = @UtiwakeID ORDER BY {0}_LineNo;", SafeTableName(strTableName));

			DBConnection conn = new DBConnection();
			SqlParameter[] param = { new SqlParameter("@KDATNoValue", nKDATNo) , new SqlParameter("@UtiwakeID", nUtiwakeID) };
			return conn.executeSelectQuery(szQuery, param);
		}

		/// <summary>
		/// DeleteUtiwakeByUtiwakeID
		/// </summary>
		/// <param name="strTableName"></param>
		/// <param name="nKDATNo"></param>
		/// <param name="nUtiwakeID"></param>
		/// <returns></returns>
		public static bool DeleteUtiwakeByUtiwakeID(string strTableName, int nKDATNo, int nUtiwakeID)
		{
			// Removes all detail rows of one breakdown in one data set. The name is cleaned the
			// same way, and a name cleaned down to "" yields SQL that fails.
			string szQuery = string.Format(
				"DELETE FROM {0} WHERE {0}_KDAT_No = @KDATNoValue AND {0}_KUIT_UtiwakeID = @UtiwakeID;", SafeTableName(strTableName));

			DBConnection conn = new DBConnection();
			SqlParameter[] param = { new SqlParameter("@KDATNoValue", nKDATNo), new SqlParameter("@UtiwakeID", nUtiwakeID) };
			return conn.executeDeleteQuery(szQuery, param);
		}

		/// <summary>
		/// GetUtiwakeDataSort
		/// </summary>
		/// <param name="strQuery"></param>
		/// <returns></returns>
		public static DataTable GetUtiwakeDataSort(string strQuery)
		{
			// strQuery runs exactly as given, with no parameters and no cleaning; the caller
			// builds the whole statement.
			DBConnection conn = new DBConnection();
			return conn.executeSelectQuery(strQuery, null);
		}

		/// <summary>
		/// GetColumnNameByTableNameWithDBFieldNo
		/// </summary>
		/// <param name="strTableName"></param>
		/// <param name="nDBFieldNo"></param>
		/// <returns></returns>
		public static string GetColumnNameByTableNameWithDBFieldNo(string strTableName, int nDBFieldNo)
		{
			// LIKE lets '%' and '_' in the name act as wildcards, so more than one table can
			// match.
			string szQuery = string.Format("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME LIKE @TableName AND ORDINAL_POSITION = @DBFieldNo");
			DBConnection conn = new DBConnection();
			// Ordinal positions start at 1, so DBFieldNo 0 is the first column; e.g. 3 reads
			// position 4.
			SqlParameter[] param = { new SqlParameter("@TableName", strTableName), new SqlParameter("@DBFieldNo", nDBFieldNo + 1) };
			DataTable dt = conn.executeSelectQuery(szQuery, param);
			// A failed query or no match gives ""; with several, only the first row is used, in no
			// fixed order.
			if (dt == null || dt.Rows.Count == 0) return "";
			return Convert.ToString(dt.Rows[0]["COLUMN_NAME"]);
		}

		/// <summary>
		/// GetUtiwakeDataMiniTotal
		/// </summary>
		/// <param name="strQuery"></param>
		/// <param name="nKDATNo"></param>
		/// <param name="nUtiwakeID"></param>
		/// <returns></returns>
		public static DataTable GetUtiwakeDataMiniTotal(string strQuery, int nKDATNo, int nUtiwakeID)
		{
			DBConnection conn = new DBConnection();
			// The caller's query must use the parameter names @KDATNoValue and @UtiwakeID.
			SqlParameter[] param = { new SqlParameter("@KDATNoValue", nKDATNo), new SqlParameter("@UtiwakeID", nUtiwakeID) };
			return conn.executeSelectQuery(strQuery, param);
		}

		/// <summary>
		/// テーブル名から識別子に使えない文字を取り除きます。
		/// </summary>
		/// <param name="strTableName"></param>
		/// <returns></returns>
		private static string SafeTableName(string strTableName)
		{
			// Keeps only letters, digits and underscore; null becomes an empty string, and "A-B;"
			// becomes "AB".
			return Regex.Replace(strTableName ?? string.Empty, @"[^\w]", string.Empty);
		}
	}
}

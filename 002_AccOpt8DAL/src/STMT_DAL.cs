/*
 * Reads STMT rows for an edit id through DBConnection.executeSelectQuery with SQL parameters, so
 * the values are never spliced into the SQL text. DetailSTMT_DAL returns every row for the id
 * ordered by STMT_SortNo; DetailSTMT_DALBySortNo narrows to one sort number and sets no order.
 * Each call creates its own DBConnection.
 */
using System.Data;
using System.Data.SqlClient;

using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    /// <summary>
    /// STMT_DAL
    /// </summary>
    public class STMT_DAL
    {
        /// <summary>
        /// STMT_DAL
        /// </summary>
        public STMT_DAL()
        {
        }

		/// <summary>
		/// DetailSTMT_DAL
		/// </summary>
		/// <param name="nSTMT_KUIT_EditID"></param>
		/// <returns></returns>
		public static DataTable DetailSTMT_DAL(int nSTMT_KUIT_EditID)
		{
			
			string szQuery = "Select * From STMT " +
							" WHERE STMT_KUIT_EditID = @EditIDNoValue" +
							" Order by STMT_SortNo";
			DBConnection conn = new DBConnection();
			SqlParameter[] param = { new SqlParameter("@EditIDNoValue", nSTMT_KUIT_EditID) };
			return conn.executeSelectQuery(szQuery, param);
		}

		/// <summary>
		/// DetailSTMT_DALBySortNo
		/// </summary>
		/// <param name="nSTMT_KUIT_EditID"></param>
		/// <param name="nSTMT_SortNo"></param>
		/// <returns></returns>
		public static DataTable DetailSTMT_DALBySortNo(int nSTMT_KUIT_EditID, int nSTMT_SortNo)
		{

			// The sort number arrives as int although STMT.STMT_SortNo is Int16; no range check is
			// made here.
			string szQuery = "Select * From STMT " +
							" WHERE STMT_KUIT_EditID = @EditIDNoValue" +
							" and STMT_SortNo = @nSTMT_SortNo";
			DBConnection conn = new DBConnection();
			SqlParameter[] param = { new SqlParameter("@EditIDNoValue", nSTMT_KUIT_EditID),
							 new SqlParameter("@nSTMT_SortNo",nSTMT_SortNo) };
			return conn.executeSelectQuery(szQuery, param);
		}
	}
}

/*
 * Reads TLMT rows for an edit id with parameterized SQL. GetTLMTInfoByTLMT_No treats nTLMTNo 0,
 * the default, as all numbers and returns every row for the id ordered by TLMT_No; any other
 * value, negative included, selects that one number. A TLMT_No of 0 therefore can't be fetched
 * alone.
 */
using AccOpt8DAL.SqlHelper;
using System.Data;
using System.Data.SqlClient;

namespace AccOpt8DAL
{
	public static class TLMT_DAL
	{
        /// <summary>
		/// パラ2（TLMTNo）を指定しない場合は、指定した料目CODEの当期摘要を複数取得します。
		/// </summary>
		/// <param name="nEditID">料目CODE</param>
		/// <param name="nTLMTNo">当期摘要No（明細内訳書摘要No）</param>
		/// <returns></returns>
		public static DataTable GetTLMTInfoByTLMT_No(int nEditID, short nTLMTNo = 0)
		{
			string s = string.Empty;
			SqlParameter[] p;
			DBConnection conn = new DBConnection();

			if (nTLMTNo == 0)
			{
				s = @"SELECT* FROM TLMT WHERE TLMT_KUIT_EditID = @EDITID ORDER BY TLMT_No; ";
				p = new SqlParameter[] {
							new SqlParameter("@EDITID", nEditID),
							};
			}
			else
			{
				s = @"SELECT * FROM TLMT WHERE TLMT_KUIT_EditID = @EDITID AND TLMT_No = @TLMTNo;";
				p = new SqlParameter[] {
							new SqlParameter("@EDITID", nEditID),
							new SqlParameter("@TLMTNo", nTLMTNo)
							};
			}
			return conn.executeSelectQuery(s, p);
		}
	}
}

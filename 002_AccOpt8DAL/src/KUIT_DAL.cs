/*
 * Reads and writes rows of the KUIT table through DBConnection, finding each row by the pair of
 * KDAT number and UtiwakeID. Insert and update bind every column as a SqlParameter and send null
 * strings as DBNull, and update also stores an empty ZeiFormDisp or DetailName as NULL. Detail
 * runs a stored procedure, while CheckRecordNo builds its query against a table named at run time
 * and brackets the identifiers it puts together. The data methods are static and take their keys
 * as arguments, so they do not depend on the constructor, which only snapshots OPT8DBIF_DAL.CurDB
 * and KDATDB.KDAT_No.
 */
using AccOpt8DAL.SqlHelper;
using System;
using System.Data;
using System.Data.SqlClient;

namespace AccOpt8DAL
{
    public class KUIT_DAL
    {
        /// <summary>
        /// These fields are static, so each constructor call overwrites them for every user of the
        /// class; until the first instance is made they are null and 0.
        /// </summary>
        static private string strCurDB;
        static private int nKDATNo;
        static public string CurDB { get { return strCurDB; } }
        static public int KDATNo { get { return nKDATNo; } }

        /// <summary>
        /// This is the only place the snapshots are filled, so later changes to OPT8DBIF_DAL.CurDB
        /// or KDATDB.KDAT_No show up here only once another instance is created.
        /// </summary>
        public KUIT_DAL()
        {
            strCurDB = OPT8DBIF_DAL.CurDB;
            nKDATNo = (int)KDATDB.KDAT_No;
        }

        /// <summary>
        /// KUIT_Insert
        /// </summary>
        /// <param name="kUIT"></param>
        static public bool InsertKUIT_DAL(KUIT kUIT)
        {
            // The column list and the VALUES list must stay in the same order; a new column needs
            // both a placeholder here and a SqlParameter of the same name below.
            string queryString = "INSERT INTO KUIT (KUIT_KDAT_No, KUIT_UtiwakeID, KUIT_EditID, KUIT_ZeiFormNo, KUIT_ZeiFormDisp" +
                                ", KUIT_TableName, KUIT_DetailName, KUIT_UtiwakeName, KUIT_STMT_No, KUIT_MoneySort, KUIT_TLMT_No" +
                                ", KUIT_Print, KUIT_PrintTitle, KUIT_AllTotalOPT, KUIT_MiniTotalOPT, KUIT_CrlfOPT, KUIT_ZeroLineOPT" +
                                ", KUIT_SameLineOPT, KUIT_MaxLineCnt, KUIT_TotalLine, KUIT_JiveFormName, KUIT_RecordNo)" +
                                " VALUES (@nKUIT_KDAT_No, @nKUIT_UtiwakeID, @nKUIT_EditID, @nKUIT_ZeiFormNo, @nKUIT_ZeiFormDisp" +
                                ", @nKUIT_TableName, @nKUIT_DetailName, @nKUIT_UtiwakeName, @nKUIT_STMT_No, @nKUIT_MoneySort, @nKUIT_TLMT_No" +
                                ", @nKUIT_Print, @nKUIT_PrintTitle, @nKUIT_AllTotalOPT, @nKUIT_MiniTotalOPT, @nKUIT_CrlfOPT, @nKUIT_ZeroLineOPT" +
                                ", @nKUIT_SameLineOPT, @nKUIT_MaxLineCnt, @nKUIT_TotalLine, @nKUIT_JiveFormName, @nKUIT_RecordNo)";

            // Parameters are matched by name, not by their position in this array. Null strings
            // are sent as DBNull.Value because ADO.NET does not send a parameter whose Value is
            // null as SQL NULL.
            SqlParameter[] queryParams = {
                new SqlParameter("@nKUIT_KDAT_No", kUIT.KUIT_KDAT_No),
                new SqlParameter("@nKUIT_UtiwakeID", kUIT.KUIT_UtiwakeID),
                new SqlParameter("@nKUIT_EditID", kUIT.KUIT_EditID),
                new SqlParameter("@nKUIT_ZeiFormNo", kUIT.KUIT_ZeiFormNo),
                new SqlParameter("@nKUIT_ZeiFormDisp", (object)kUIT.KUIT_ZeiFormDisp ?? DBNull.Value),
                new SqlParameter("@nKUIT_TableName", (object)kUIT.KUIT_TableName ?? DBNull.Value),
                new SqlParameter("@nKUIT_DetailName", (object)kUIT.KUIT_DetailName ?? DBNull.Value),
                new SqlParameter("@nKUIT_UtiwakeName", (object)kUIT.KUIT_UtiwakeName ?? DBNull.Value),
                new SqlParameter("@nKUIT_STMT_No", kUIT.KUIT_STMT_No),
                new SqlParameter("@nKUIT_MoneySort", kUIT.KUIT_MoneySort),
                new SqlParameter("@nKUIT_TLMT_No", kUIT.KUIT_TLMT_No),
                new SqlParameter("@nKUIT_Print", kUIT.KUIT_Print),
                new SqlParameter("@nKUIT_PrintTitle", (object)kUIT.KUIT_PrintTitle ?? DBNull.Value),
                new SqlParameter("@nKUIT_AllTotalOPT", kUIT.KUIT_AllTotalOPT),
                new SqlParameter("@nKUIT_MiniTotalOPT", kUIT.KUIT_MiniTotalOPT),
                new SqlParameter("@nKUIT_CrlfOPT", kUIT.KUIT_CrlfOPT),
                new SqlParameter("@nKUIT_ZeroLineOPT", kUIT.KUIT_ZeroLineOPT),
                new SqlParameter("@nKUIT_SameLineOPT", kUIT.KUIT_SameLineOPT),
                new SqlParameter("@nKUIT_MaxLineCnt", kUIT.KUIT_MaxLineCnt),
                new SqlParameter("@nKUIT_TotalLine", kUIT.KUIT_TotalLine),
                new SqlParameter("@nKUIT_JiveFormName", (object)kUIT.KUIT_JiveFormName ?? DBNull.Value),
                new SqlParameter("@nKUIT_RecordNo", kUIT.KUIT_RecordNo),
            };

            // The method returns whatever executeInsertQuery reports and, unlike the update, has
            // no try/catch of its own.
            return new DBConnection().executeInsertQuery(queryString, queryParams);
        }

        /// <summary>
        /// KUIT_Update
        /// </summary>
        static public bool UpdateKUIT_DAL(KUIT kUIT)
        {
            // bResult ends true only if executeUpdateQuery returns true; any exception in the try
            // block makes the method return false instead.
            bool bResult = true;

            try
            {
                // The key columns appear twice. SET writes them from @nNewSTMT_No and
                // @nNewKUIT_UtiwakeID, and WHERE finds the row by @nSTMT_No and @nKUIT_UtiwakeID.
                // Both pairs get the same values from kUIT, so the keys are rewritten with
                // themselves and only the other columns change. For example, KUIT_KDAT_No 5 with
                // UtiwakeID 12 rewrites row (5, 12) in place, and if no such row exists, nothing
                // matches.
                string queryString = "UPDATE KUIT" +
                                    " SET " +
                                    "KUIT_KDAT_No = @nNewSTMT_No" +
                                    ", KUIT_UtiwakeID = @nNewKUIT_UtiwakeID" +
                                    ", KUIT_EditID = @nKUIT_EditID" +
                                    ", KUIT_ZeiFormNo = @nKUIT_ZeiFormNo" +
                                    ", KUIT_ZeiFormDisp = @nKUIT_ZeiFormDisp" +
                                    ", KUIT_TableName = @nKUIT_TableName" +
                                    ", KUIT_DetailName = @nKUIT_DetailName" +
                                    ", KUIT_UtiwakeName = @nKUIT_UtiwakeName" +
                                    ", KUIT_STMT_No = @nKUIT_STMT_No" +
                                    ", KUIT_MoneySort = @nKUIT_MoneySort" +
                                    ", KUIT_TLMT_No = @nKUIT_TLMT_No" +
                                    ", KUIT_Print = @nKUIT_Print" +
                                    ", KUIT_PrintTitle = @nKUIT_PrintTitle" +
                                    ", KUIT_AllTotalOPT = @nKUIT_AllTotalOPT" +
                                    ", KUIT_MiniTotalOPT = @nKUIT_MiniTotalOPT" +
                                    ", KUIT_CrlfOPT = @nKUIT_CrlfOPT" +
                                    ", KUIT_ZeroLineOPT = @nKUIT_ZeroLineOPT" +
                                    ", KUIT_SameLineOPT = @nKUIT_SameLineOPT" +
                                    ", KUIT_MaxLineCnt = @nKUIT_MaxLineCnt" +
                                    ", KUIT_TotalLine = @nKUIT_TotalLine" +
                                    ", KUIT_JiveFormName = @nKUIT_JiveFormName" +
                                    ", KUIT_RecordNo = @nKUIT_RecordNo" +
                                    " WHERE KUIT_KDAT_No = @nSTMT_No" +
                                    " AND KUIT_UtiwakeID = @nKUIT_UtiwakeID";

DBConnection connection = new DBConnection();

// An empty ZeiFormDisp or DetailName is stored as NULL rather than as an empty string. The other
// strings are passed as they are, a null one as NULL.
SqlParameter[] queryParams = {
    new SqlParameter("@nNewSTMT_No", kUIT.KUIT_KDAT_No),
    new SqlParameter ("@nNewKUIT_UtiwakeID", kUIT.KUIT_UtiwakeID),
    new SqlParameter("@nKUIT_EditID", kUIT.KUIT_EditID),
    new SqlParameter("@nKUIT_ZeiFormNo", kUIT.KUIT_ZeiFormNo),
    new SqlParameter("@nKUIT_ZeiFormDisp", !String.IsNullOrEmpty(kUIT.KUIT_ZeiFormDisp) ? kUIT.KUIT_ZeiFormDisp : (object)DBNull.Value),
    new SqlParameter("@nKUIT_TableName", (object)kUIT.KUIT_TableName ?? DBNull.Value),
    new SqlParameter("@nKUIT_DetailName", !String.IsNullOrEmpty(kUIT.KUIT_DetailName) ? kUIT.KUIT_DetailName : (object)DBNull.Value),
    new SqlParameter("@nKUIT_UtiwakeName", (object)kUIT.KUIT_UtiwakeName ?? DBNull.Value),
    new SqlParameter("@nKUIT_STMT_No", kUIT.KUIT_STMT_No),
    new SqlParameter("@nKUIT_MoneySort", kUIT.KUIT_MoneySort),
    new SqlParameter("@nKUIT_TLMT_No", kUIT.KUIT_TLMT_No),
    new SqlParameter("@nKUIT_Print", kUIT.KUIT_Print),
    new SqlParameter("@nKUIT_PrintTitle", (object)kUIT.KUIT_PrintTitle ?? DBNull.Value),
    new SqlParameter("@nKUIT_AllTotalOPT", kUIT.KUIT_AllTotalOPT),
    new SqlParameter("@nKUIT_MiniTotalOPT", kUIT.KUIT_MiniTotalOPT),
    new SqlParameter("@nKUIT_CrlfOPT", kUIT.KUIT_CrlfOPT),
    new SqlParameter("@nKUIT_ZeroLineOPT", kUIT.KUIT_ZeroLineOPT),
    new SqlParameter("@nKUIT_SameLineOPT", kUIT.KUIT_SameLineOPT),
    new SqlParameter("@nKUIT_MaxLineCnt", kUIT.KUIT_MaxLineCnt),
    new SqlParameter("@nKUIT_TotalLine", kUIT.KUIT_TotalLine),
    new SqlParameter("@nKUIT_JiveFormName", (object)kUIT.KUIT_JiveFormName ?? DBNull.Value),
    new SqlParameter("@nKUIT_RecordNo", kUIT.KUIT_RecordNo),
    new SqlParameter("@nSTMT_No", kUIT.KUIT_KDAT_No),
    new SqlParameter("@nKUIT_UtiwakeID", kUIT.KUIT_UtiwakeID),
};

// An exception thrown while the parameters are built or the update runs lands in the catch below.
bResult = connection.executeUpdateQuery(queryString, queryParams);
            }
            catch (Exception err)
            {
                // The message goes to the console and the exception is not rethrown, so the caller
                // sees only false.
                System.Console.WriteLine("Exception.Message: {0}", err.Message);
                return false;
            }
            return bResult;
        }

        /// <summary>
        /// KUIT_Delete
        /// </summary>
        /// <param name="nKDAT_No"></param>
        /// <param name="nKUIT_UtiwakeID"></param>
        /// <returns></returns>
        static public bool DeleteKUIT_DAL(int nKDAT_No, int nKUIT_UtiwakeID)
        {
            // Every row with this KDAT number and UtiwakeID is removed; if the pair is not unique,
            // all matching rows go.
            string queryString = "DELETE FROM KUIT WHERE KUIT_KDAT_No = @nKDAT_No AND KUIT_UtiwakeID = @nKUIT_UtiwakeID";

            SqlParameter[] queryParams = {
                new SqlParameter("@nKDAT_No", nKDAT_No),
                new SqlParameter("@nKUIT_UtiwakeID", nKUIT_UtiwakeID),
            };

            return new DBConnection().executeDeleteQuery(queryString, queryParams);
        }

        /// <summary>
        /// KUIT_Detail
        /// </summary>
        /// <returns>DataTable</returns>
        static public DataTable DetailKUIT_DAL(int nKDAT_No, int nKUIT_UtiwakeID = 0)
        {
            // When nKUIT_UtiwakeID is left at its default, the procedure still receives @utiwakeid
            // = 0, and how 0 is treated is up to sp_KUIT_Select.
            string procName = "sp_KUIT_Select";

            DBConnection connection = new DBConnection();

            SqlParameter[] parameters =
            {
                new SqlParameter("@no", nKDAT_No),
                new SqlParameter("@utiwakeid", nKUIT_UtiwakeID),
            };

            return connection.executeSelectStoreProc(procName, parameters);
        }

        /// <summary>
        /// KUIT_RecordNo
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="nKDATNo"></param>
        /// <param name="nUtiwakeID"></param>
        /// <returns></returns>
        static public bool CheckRecordNo(string strTableName, int nKDATNo, int nUtiwakeID)
        {
            // The caller supplies the table name, and the table and both key column names are
            // derived from it and passed through QuoteIdentifier, while the two ints are inserted
            // as text. For example, "ABC" with 3 and 7 gives SELECT TOP 1 * FROM [ABC] WHERE
            // [ABC_KDAT_No] = 3 AND [ABC_KUIT_UtiwakeID] = 7 ;
            string query = "SELECT TOP 1 " +
                            "* " +
                            "FROM " + QuoteIdentifier(strTableName) +
                            " WHERE " + QuoteIdentifier(strTableName + "_KDAT_No") + " = " + nKDATNo.ToString() +
                            " AND " + QuoteIdentifier(strTableName + "_KUIT_UtiwakeID") + " = " + nUtiwakeID.ToString() + " ;";

            DBConnection connection = new DBConnection();

            // No parameters are passed because both values are already part of the query text.
            DataTable dTable = connection.executeSelectQuery(query, null);

            // ヒットしない場合は終了
            if (dTable.Rows.Count == 0) return false;
            // TOP 1 limits the result to at most one row, so the method only tells whether a
            // matching row exists.
            return true;
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket inside it, so a]b
        /// becomes [a]]b]; a null name becomes [], an empty identifier.
        /// </summary>
        static private string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }
    }
}

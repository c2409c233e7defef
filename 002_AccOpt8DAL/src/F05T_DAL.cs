/*
 * Static data-access helpers for the F05T table: insert one row, delete one row, renumber a row,
 * and overwrite a row's data columns. Each method builds a parameterized SQL string and a
 * SqlParameter array from an F05T object or plain key values. It then creates a fresh DBConnection
 * and returns the bool from that connection's execute method. Rows are found by the three-part key
 * KDAT_No, UtiwakeID and LineNo. Null or empty strings and numeric zeros are stored as SQL NULL.
 * Only the two update methods catch exceptions and turn them into false; the insert and delete
 * methods let exceptions reach the caller.
 */
using System;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    public static class F05T_DAL
    {
        /// <summary>  
        /// 内訳データ（区分：手形）を登録する
        /// </summary>
        /// <param name="objF05TData"></param>
        /// <returns></returns>
        public static bool InsertByUtiwakeID(F05T objF05TData)
        {
            // The INSERT has no column list, so values bind by position. The placeholder order
            // must match the table's column order exactly, and the statement stops working if the
            // table gains or reorders columns.
            string strSQL = "INSERT INTO F05T VALUES(" +
                                                    "@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Name, @Address, @Relate, @Money, @Interest, @Rate, @Reason, @Tanpo, @Number);";

            DBConnection dbConnection = new DBConnection();
            // Null or empty strings are sent as DBNull, and Money, Interest or Rate equal to 0 are
            // also sent as DBNull. For example, Money 0 is stored as NULL while Money 1500 is
            // stored as 1500, so a real zero cannot be written. The (object) casts are needed
            // because both branches of each conditional must share one type.
            SqlParameter[] objParam = {
                new SqlParameter("@KDAT_No", objF05TData.F05T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF05TData.F05T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF05TData.F05T_LineNo),
                new SqlParameter("@LastIndex", objF05TData.F05T_LastIndex),
                new SqlParameter("@Kind", string.IsNullOrEmpty(objF05TData.F05T_Kind) ? (object)DBNull.Value : objF05TData.F05T_Kind),
                new SqlParameter("@Name", string.IsNullOrEmpty(objF05TData.F05T_Name) ? (object) DBNull.Value : objF05TData.F05T_Name),
                new SqlParameter("@Address", string.IsNullOrEmpty(objF05TData.F05T_Address) ? (object)DBNull.Value : objF05TData.F05T_Address),
                new SqlParameter("@Relate", string.IsNullOrEmpty(objF05TData.F05T_Relate) ? (object)DBNull.Value : objF05TData.F05T_Relate),
                new SqlParameter("@Money", (objF05TData.F05T_Money == 0) ? (object)DBNull.Value : (object)objF05TData.F05T_Money),
                new SqlParameter("@Interest", (objF05TData.F05T_Interest == 0) ? (object)DBNull.Value : (object)objF05TData.F05T_Interest),
                new SqlParameter("@Rate", (objF05TData.F05T_Rate == 0) ? (object)DBNull.Value : (object)objF05TData.F05T_Rate),
                new SqlParameter("@Reason", string.IsNullOrEmpty(objF05TData.F05T_Reason) ? (object)DBNull.Value : objF05TData.F05T_Reason),
                new SqlParameter("@Tanpo", string.IsNullOrEmpty(objF05TData.F05T_Tanpo) ? (object)DBNull.Value : objF05TData.F05T_Tanpo),
                new SqlParameter("@Number", string.IsNullOrEmpty(objF05TData.F05T_Number) ? (object)DBNull.Value : objF05TData.F05T_Number)
            };

            // Any exception from the connection or the statement propagates, because this method
            // has no try/catch.
            return dbConnection.executeInsertQuery(strSQL, objParam);
        }

        /// <summary>  
        /// 内訳データ（区分：手形）を削除する
        /// </summary>
        /// <param name="nLineNo"></param>
        /// <returns></returns>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            // All three key parts must match. Omitting any of them would delete every line of that
            // voucher or breakdown ID.
            string strSQL = "DELETE FROM F05T WHERE F05T_KDAT_No = @KDAT_No AND F05T_KUIT_UtiwakeID = @UtiwakeID AND F05T_LineNo = @LineNo;";

            DBConnection dbConnection = new DBConnection();
            SqlParameter[] objParam = {
                new SqlParameter("@KDAT_No", nKDATNo),
                new SqlParameter("@UtiwakeID", nUtiwakeID),
                new SqlParameter("@LineNo", nLineNo)
            };

            return dbConnection.executeDeleteQuery(strSQL, objParam);
        }

        /// <summary>  
        /// 内訳データ（区分：手形）の行No更新
        /// </summary>
        /// <param name="objF05TData"></param>
        /// <param name="nLineNo">変更後の行No</param>
        /// <returns></returns>
        public static bool UpdateLineNo(F05T objF05TData, int nLineNo)
        {
            bool bResult = true;
            try
            {
                // The WHERE clause uses the object's current LineNo, the old number, and SET
                // writes nLineNo. Nothing checks whether another row with the same KDAT_No and
                // UtiwakeID already holds nLineNo. A caller shifting several rows down must
                // therefore order the calls itself, for example moving 3→4 before 2→3.
                string strSQL = "UPDATE F05T SET F05T_LineNo = @newLineNo WHERE F05T_KDAT_No = @KDAT_No AND F05T_KUIT_UtiwakeID = @UtiwakeID AND F05T_LineNo = @LineNo;";

                DBConnection dbConnection = new DBConnection();
                SqlParameter[] objParameters = {
                    new SqlParameter("@KDAT_No", objF05TData.F05T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF05TData.F05T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF05TData.F05T_LineNo),
                    new SqlParameter("@newLineNo", nLineNo)
                };

                bResult = dbConnection.executeUpdateQuery(strSQL, objParameters);
            }
            catch
            {
                // Any exception, including a connection failure, is reported as false, the same as
                // a false result from executeUpdateQuery.
                return false;
            }
            return bResult;
        }

        /// <summary>  
        /// 内訳データ（区分：手形）のデータ更新
        /// </summary>
        /// <param name="objF05TData"></param>
        /// <returns></returns>
        public static bool UpdateDataByLineNo(F05T objF05TData)
        {
            bool bResult = true;
            try
            {
                // Every data column is overwritten, and the key columns are only used to locate
                // the row. An object with an empty field or a zero amount therefore clears that
                // column to NULL rather than leaving it unchanged.
                string strSQL = "UPDATE F05T SET " +
                    "F05T_LastIndex = @LastIndex, " +
                    "F05T_Kind = @Kind, F05T_Name = @Name, F05T_Relate = @Relate, F05T_Address = @Address, " +
                    "F05T_Money = @Money, F05T_Interest = @Interest, F05T_Rate = @Rate, F05T_Reason = @Reason, F05T_Tanpo = @Tanpo, F05T_Number = @Number " +
                    " WHERE F05T_KDAT_No = @KDAT_No AND F05T_KUIT_UtiwakeID = @UtiwakeID AND F05T_LineNo = @LineNo;";

                DBConnection dbConnection = new DBConnection();
                // Parameters bind by name here, so their order in the array does not matter. The
                // NULL mapping matches the insert, so rows written by either path look the same.
                SqlParameter[] objParameters = {
                    new SqlParameter("@KDAT_No", objF05TData.F05T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF05TData.F05T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF05TData.F05T_LineNo),
                    new SqlParameter("@LastIndex", objF05TData.F05T_LastIndex),
                    new SqlParameter("@Kind", string.IsNullOrEmpty(objF05TData.F05T_Kind) ? (object)DBNull.Value : objF05TData.F05T_Kind),
                    new SqlParameter("@Name", string.IsNullOrEmpty(objF05TData.F05T_Name) ? (object)DBNull.Value : objF05TData.F05T_Name),
                    new SqlParameter("@Relate", string.IsNullOrEmpty(objF05TData.F05T_Relate) ? (object)DBNull.Value : objF05TData.F05T_Relate),
                    new SqlParameter("@Address", string.IsNullOrEmpty(objF05TData.F05T_Address) ? (object)DBNull.Value : objF05TData.F05T_Address),
                    new SqlParameter("@Money", (objF05TData.F05T_Money == 0) ? (object)DBNull.Value : (object)objF05TData.F05T_Money),
                    new SqlParameter("@Interest", (objF05TData.F05T_Interest == 0) ? (object)DBNull.Value : (object)objF05TData.F05T_Interest),
                    new SqlParameter("@Rate", (objF05TData.F05T_Rate == 0) ? (object)DBNull.Value : (object)objF05TData.F05T_Rate),
                    new SqlParameter("@Reason", string.IsNullOrEmpty(objF05TData.F05T_Reason) ? (object)DBNull.Value : objF05TData.F05T_Reason),
                    new SqlParameter("@Tanpo", string.IsNullOrEmpty(objF05TData.F05T_Tanpo) ? (object)DBNull.Value : objF05TData.F05T_Tanpo),
                    new SqlParameter("@Number", string.IsNullOrEmpty(objF05TData.F05T_Number) ? (object)DBNull.Value : objF05TData.F05T_Number)
                };

                bResult = dbConnection.executeUpdateQuery(strSQL, objParameters);
            }
            catch
            {
                return false;
            }
            return bResult;
        }
    }
}

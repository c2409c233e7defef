/*
 * Writes rows of the F18T table through DBConnection. It can insert a whole line, delete one,
 * renumber one, or overwrite the non-key columns of one. Each row is addressed by the three-part
 * key KDAT_No, UtiwakeID and LineNo. Every method builds a fresh DBConnection and a parameterized
 * statement, and returns the connection's boolean result. Any exception thrown while building or
 * running the statement is caught and turned into false, so callers see only success or failure.
 * The insert and the full update both send empty strings and zero numbers as NULL.
 */
using System;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    /// <summary>
    /// F18Tのデータクラス
    /// </summary>
    /// <remarks>
    /// [機 能] F18Tを扱うクラスです。 <br />
    /// [備 考] <br />
    /// </remarks>
    public static class F18T_DAL
    {
        #region INSERT文

        /// 	<summary>
        /// 	[機 能] F18T新規追加 <br />
        /// 	[引 数] 追加すべきデータ
        ///     [戻り値] TRUE:成功 FALSE:失敗
        /// 	</summary>  
        public static bool InsertByUtiwakeID(F18T objF18TData)
        {
            // Starts as true but is replaced by the connection's result unless an exception
            // returns false first.
            bool bRet = true;
            try
            {
                // VALUES without a column list fills the table's columns in their declared order,
                // so the eleven parameters must stay in the same order as the F18T columns.
                string query = "INSERT INTO F18T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Name, @Address, @PayDate, @Money, @Deal, @Tekiyo, @Number);";
                DBConnection dbCon = new DBConnection();
                // Null or empty strings become DBNull, and so do a PayDate of 0 and a Money of 0m.
                // A zero amount is therefore stored and read back as NULL rather than 0. LineNo
                // and LastIndex are always sent as given.
                SqlParameter[] param = {
                    new SqlParameter("@KDAT_No",                objF18TData.F18T_KDAT_No),
                    new SqlParameter("@UtiwakeID",         objF18TData.F18T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo",                  objF18TData.F18T_LineNo),
                    new SqlParameter("@LastIndex",                objF18TData.F18T_LastIndex),
                    new SqlParameter("@Name",                           string.IsNullOrEmpty(objF18TData.F18T_Name) ? System.DBNull.Value : (object)objF18TData.F18T_Name),
                    new SqlParameter("@Address",                        string.IsNullOrEmpty(objF18TData.F18T_Address) ? System.DBNull.Value : (object)objF18TData.F18T_Address),
                    new SqlParameter("@PayDate",                objF18TData.F18T_PayDate == 0 ? System.DBNull.Value : (object)objF18TData.F18T_PayDate),
                    new SqlParameter("@Money",                      objF18TData.F18T_Money == 0m ? System.DBNull.Value : (object)objF18TData.F18T_Money),
                    new SqlParameter("@Deal",                       string.IsNullOrEmpty(objF18TData.F18T_Deal) ? System.DBNull.Value : (object)objF18TData.F18T_Deal),
                    new SqlParameter("@Tekiyo",                          string.IsNullOrEmpty(objF18TData.F18T_Tekiyo) ? System.DBNull.Value : (object)objF18TData.F18T_Tekiyo),
                    new SqlParameter("@Number",                         string.IsNullOrEmpty(objF18TData.F18T_Number) ? System.DBNull.Value : (object)objF18TData.F18T_Number)
                };

                // The connection's result is passed back unchanged; DBConnection decides what
                // counts as success.
                bRet = dbCon.executeInsertQuery(query, param);
            }
            catch
            {
                // Any exception is reported only as false, whether it is a NullReferenceException
                // from a null objF18TData or a database error.
                return false;
            }
            return bRet;
        }

        #endregion // INSERT

        #region DELETE文

        /// 	<summary>
        /// 	[機 能] F18T行削除 <br />
        /// 	[引 数] 行NoのKDAT_NO, 伝票種区分, 行番号
        ///     [戻り値] TRUE:成功 FALSE:失敗
        /// 	</summary>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            bool bRet = true;
            try
            {
                // Only the row matching all three key values is removed. Other lines of the same
                // KDAT_No and UtiwakeID keep their LineNo, so deleting leaves a gap in the
                // numbering.
                string query = "DELETE FROM F18T WHERE F18T_KDAT_No = @KDAT_No AND F18T_KUIT_UtiwakeID = @UtiwakeID AND F18T_LineNo = @LineNo;";
                DBConnection dbCon = new DBConnection();
                SqlParameter[] param = {
                    new SqlParameter("@KDAT_No",                    nKDATNo),
                    new SqlParameter("@UtiwakeID",                  nUtiwakeID),
                    new SqlParameter("@LineNo",                     nLineNo)
                };

                // The delete result comes straight from the connection.
                bRet = dbCon.executeDeleteQuery(query, param);
            }
            catch
            {
                // Errors from the delete surface only as false.
                return false;
            }
            return bRet;
        }

        #endregion // DELETE

        #region UPDATE文

        /// 	<summary>
        /// 	[機 能] 行Noカラムアップデート <br />
        /// 	[引 数] 対象データ, 新しい行番号
        ///     [戻り値] TRUE:成功 FALSE:失敗
        /// 	</summary>
        public static bool UpdateLineNo(F18T objF18TData, int nLineNo)
        {
            bool bRet = true;
            try
            {
                // Only the LineNo key column changes, and the row is found by the object's current
                // LineNo. For example, an object with LineNo 3 and nLineNo 5 moves that row from 3
                // to 5.
                string query = "UPDATE F18T SET F18T_LineNo = @newLineNo WHERE F18T_KDAT_No = @KDAT_No AND F18T_KUIT_UtiwakeID = @UtiwakeID AND F18T_LineNo = @LineNo;";
                DBConnection dbCon = new DBConnection();
                // @newLineNo comes from the argument while @LineNo comes from the object. The
                // object itself is not modified, so after a successful call F18T_LineNo still
                // holds the old number.
                SqlParameter[] param = {
                    new SqlParameter("@KDAT_No", objF18TData.F18T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF18TData.F18T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo",  objF18TData.F18T_LineNo),
                    new SqlParameter("@newLineNo", nLineNo)
                };

                // Returns whatever executeUpdateQuery reports for the renumbering.
                bRet = dbCon.executeUpdateQuery(query, param);
            }
            catch
            {
                // A null objF18TData or a database error ends here as false.
                return false;
            }
            return bRet;
        }

        /// 	<summary>
        /// 	[機 能] F18T行更新 <br />
        /// 	[引 数] 更新すべきデータ
        ///     [戻り値] TRUE:成功 FALSE:失敗
        /// 	</summary>
        public static bool UpdateDataByLineNo(F18T objF18TData)
        {
            bool bRet = true;
            try
            {
                // Key columns appear only in WHERE, so this overwrites every other column of the
                // matching line but cannot move it; renumbering goes through UpdateLineNo.
                string query = "UPDATE F18T SET F18T_LastIndex = @LastIndex, F18T_Name = @Name, F18T_Address = @Address, F18T_PayDate = @PayDate, F18T_Money = @Money, F18T_Deal = @Deal, F18T_Tekiyo = @Tekiyo, F18T_Number = @Number WHERE F18T_KDAT_No = @KDAT_No AND F18T_KUIT_UtiwakeID = @UtiwakeID AND F18T_LineNo = @LineNo;";
                DBConnection dbCon = new DBConnection();
                // Uses the same NULL mapping as the insert: clearing a string, or setting PayDate
                // or Money to zero, writes NULL over the stored value.
                SqlParameter[] param = {
                    new SqlParameter("@KDAT_No",                objF18TData.F18T_KDAT_No),
                    new SqlParameter("@UtiwakeID",         objF18TData.F18T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo",                  objF18TData.F18T_LineNo),
                    new SqlParameter("@LastIndex",                objF18TData.F18T_LastIndex),
                    new SqlParameter("@Name",                           string.IsNullOrEmpty(objF18TData.F18T_Name) ? System.DBNull.Value : (object)objF18TData.F18T_Name),
                    new SqlParameter("@Address",                        string.IsNullOrEmpty(objF18TData.F18T_Address) ? System.DBNull.Value : (object)objF18TData.F18T_Address),
                    new SqlParameter("@PayDate",                objF18TData.F18T_PayDate == 0 ? System.DBNull.Value : (object)objF18TData.F18T_PayDate),
                    new SqlParameter("@Money",                      objF18TData.F18T_Money == 0m ? System.DBNull.Value : (object)objF18TData.F18T_Money),
                    new SqlParameter("@Deal",                       string.IsNullOrEmpty(objF18TData.F18T_Deal) ? System.DBNull.Value : (object)objF18TData.F18T_Deal),
                    new SqlParameter("@Tekiyo",                          string.IsNullOrEmpty(objF18TData.F18T_Tekiyo) ? System.DBNull.Value : (object)objF18TData.F18T_Tekiyo),
                    new SqlParameter("@Number",                         string.IsNullOrEmpty(objF18TData.F18T_Number) ? System.DBNull.Value : (object)objF18TData.F18T_Number)
                };

                // The update result is returned unchanged when no exception occurs.
                bRet = dbCon.executeUpdateQuery(query, param);
            }
            catch
            {
                // Any exception during the full-row update becomes false.
                return false;
            }
            return bRet;
        }

        #endregion // UPDATE
    }
}

/*
 * Writes rows of the F19T table through DBConnection. It can insert a line, delete one by its
 * KDAT_No, UtiwakeID and LineNo key, or overwrite the non-key columns of one. Each method builds
 * its own DBConnection and parameterized statement and returns the connection's boolean result.
 * Only the update catches exceptions and turns them into false; exceptions from the insert and the
 * delete reach the caller. Empty strings and zero numbers are sent as NULL, so the table holds
 * NULL where the object held zero.
 */
using System;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    /// <summary>
    /// F19Tのデータクラス
    /// </summary>
    /// <remarks>
    /// [機 能] F19Tを扱うクラスです。 <br />
    /// [備 考] <br />
    /// </remarks>
    public static class F19T_DAL
    {
        #region INSERT文

        /// 	<summary>
        /// 	[機 能] F19T新規追加 <br />
        /// 	[引 数] 追加すべきデータ
        ///     [戻り値] TRUE:成功 FALSE:失敗
        /// 	</summary>  
        public static bool InsertByUtiwakeID(F19T objF19TData)
        {
            // Fourteen positional values with no column list, so their order must follow the
            // declared column order of F19T.
            string query = "INSERT INTO F19T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Name, @Address, @K_Start, @K_End, @P_Start, @P_End1, @Money, @Tekiyo, @Number);";
            DBConnection dbCon = new DBConnection();
            // K_Start, K_End, P_Start and P_End1 of 0 and Money of 0m become NULL, as do null or
            // empty strings, while LastIndex is always sent. For example, a line with K_Start 0
            // and K_End 12 stores NULL and 12.
            SqlParameter[] param = {
                new SqlParameter("@KDAT_No",                objF19TData.F19T_KDAT_No),
                new SqlParameter("@UtiwakeID",         objF19TData.F19T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo",                  objF19TData.F19T_LineNo),
                new SqlParameter("@LastIndex",                objF19TData.F19T_LastIndex),
                new SqlParameter("@Kind",                           string.IsNullOrEmpty(objF19TData.F19T_Kind) ? System.DBNull.Value : (object)objF19TData.F19T_Kind),
                new SqlParameter("@Name",                           string.IsNullOrEmpty(objF19TData.F19T_Name) ? System.DBNull.Value : (object)objF19TData.F19T_Name),
                new SqlParameter("@Address",                        string.IsNullOrEmpty(objF19TData.F19T_Address) ? System.DBNull.Value : (object)objF19TData.F19T_Address),
                new SqlParameter("@K_Start",                objF19TData.F19T_K_Start == 0 ? System.DBNull.Value : (object)objF19TData.F19T_K_Start),
                new SqlParameter("@K_End",                  objF19TData.F19T_K_End == 0 ? System.DBNull.Value : (object)objF19TData.F19T_K_End),
                new SqlParameter("@P_Start",                objF19TData.F19T_P_Start == 0 ? System.DBNull.Value : (object)objF19TData.F19T_P_Start),
                new SqlParameter("@P_End1",                  objF19TData.F19T_P_End1 == 0 ? System.DBNull.Value : (object)objF19TData.F19T_P_End1),
                new SqlParameter("@Money",                      objF19TData.F19T_Money == 0m ? System.DBNull.Value : (object)objF19TData.F19T_Money),
                new SqlParameter("@Tekiyo",                          string.IsNullOrEmpty(objF19TData.F19T_Tekiyo) ? System.DBNull.Value : (object)objF19TData.F19T_Tekiyo),
                new SqlParameter("@Number",                         string.IsNullOrEmpty(objF19TData.F19T_Number) ? System.DBNull.Value : (object)objF19TData.F19T_Number)
            };

            // There is no try block, so a null objF19TData, a connection failure or a SQL error
            // propagates to the caller instead of becoming false.
            return dbCon.executeInsertQuery(query, param);
        }

        #endregion // INSERT

        #region DELETE文

        /// 	<summary>
        /// 	[機 能] F19T行削除 <br />
        /// 	[引 数] KDAT_NO, 伝票種区分, 行番号
        ///     [戻り値] TRUE:成功 FALSE:失敗
        /// 	</summary>  
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            // Removes only the line matching all three key values. The remaining lines keep their
            // LineNo, leaving a gap in the numbering. Exceptions from this method are not caught.
            string query = "DELETE FROM F19T WHERE F19T_KDAT_No = @KDAT_No AND F19T_KUIT_UtiwakeID = @UtiwakeID AND F19T_LineNo = @LineNo;";
            DBConnection dbCon = new DBConnection();
            SqlParameter[] param = {
                new SqlParameter("@KDAT_No",                   nKDATNo),
                new SqlParameter("@UtiwakeID",                 nUtiwakeID),
                new SqlParameter("@LineNo",                    nLineNo)
            };

            // The delete result comes straight from executeDeleteQuery.
            return dbCon.executeDeleteQuery(query, param);
        }

        #endregion // DELETE

        #region UPDATE文

        /// 	<summary>
        /// 	[機 能] F19T行更新 <br />
        /// 	[引 数] 更新すべきデータ
        ///     [戻り値] TRUE:成功 FALSE:失敗
        /// 	</summary>  
        public static bool UpdateDataByLineNo(F19T objF19TData)
        {
            // The initial true is replaced by the connection's result; only an exception skips
            // that and returns false.
            bool bRet = true;
            try
            {
                // Key columns appear only in WHERE, so the line keeps its key while every other
                // column is overwritten. This includes writing NULL over stored values for cleared
                // strings or zero numbers.
                string query = "UPDATE F19T SET F19T_LastIndex = @LastIndex, F19T_Kind = @Kind, F19T_Name = @Name, F19T_Address = @Address, F19T_K_Start = @K_Start, F19T_K_End= @K_End, F19T_P_Start = @P_Start, F19T_P_End1 = @P_End1, F19T_Money = @Money, F19T_Tekiyo = @Tekiyo, F19T_Number = @Number WHERE F19T_KDAT_No = @KDAT_No AND F19T_KUIT_UtiwakeID = @UtiwakeID AND F19T_LineNo = @LineNo;";
                DBConnection dbCon = new DBConnection();
                // Uses the same zero-to-NULL and empty-to-NULL mapping as the insert, so zeroed
                // range values or Money read back as NULL, not 0.
                SqlParameter[] param = {
                    new SqlParameter("@KDAT_No",                objF19TData.F19T_KDAT_No),
                    new SqlParameter("@UtiwakeID",         objF19TData.F19T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo",                  objF19TData.F19T_LineNo),
                    new SqlParameter("@LastIndex",                objF19TData.F19T_LastIndex),
                    new SqlParameter("@Kind",                           string.IsNullOrEmpty(objF19TData.F19T_Kind) ? System.DBNull.Value : (object)objF19TData.F19T_Kind),
                    new SqlParameter("@Name",                           string.IsNullOrEmpty(objF19TData.F19T_Name) ? System.DBNull.Value : (object)objF19TData.F19T_Name),
                    new SqlParameter("@Address",                        string.IsNullOrEmpty(objF19TData.F19T_Address) ? System.DBNull.Value : (object)objF19TData.F19T_Address),
                    new SqlParameter("@K_Start",                objF19TData.F19T_K_Start == 0 ? System.DBNull.Value : (object)objF19TData.F19T_K_Start),
                    new SqlParameter("@K_End",                  objF19TData.F19T_K_End == 0 ? System.DBNull.Value : (object)objF19TData.F19T_K_End),
                    new SqlParameter("@P_Start",                objF19TData.F19T_P_Start == 0 ? System.DBNull.Value : (object)objF19TData.F19T_P_Start),
                    new SqlParameter("@P_End1",                  objF19TData.F19T_P_End1 == 0 ? System.DBNull.Value : (object)objF19TData.F19T_P_End1),
                    new SqlParameter("@Money",                      objF19TData.F19T_Money == 0m ? System.DBNull.Value : (object)objF19TData.F19T_Money),
                    new SqlParameter("@Tekiyo",                          string.IsNullOrEmpty(objF19TData.F19T_Tekiyo) ? System.DBNull.Value : (object)objF19TData.F19T_Tekiyo),
                    new SqlParameter("@Number",                         string.IsNullOrEmpty(objF19TData.F19T_Number) ? System.DBNull.Value : (object)objF19TData.F19T_Number)
                };

                // The update result is returned unchanged when no exception occurs.
                bRet = dbCon.executeUpdateQuery(query, param);
            }
            catch
            {
                // Unlike the insert and delete in this class, errors here, including a null
                // objF19TData, become false.
                return false;
            }
            return bRet;
        }

        #endregion // UPDATE
    }
}

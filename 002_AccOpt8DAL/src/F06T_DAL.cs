/*
 * Static data-access helpers for the F06T table, following the same insert, delete, renumber and
 * overwrite pattern used for F05T. Each call builds parameterized SQL and creates its own
 * DBConnection. Each call returns that connection's bool, addressing a row by KDAT_No, UtiwakeID
 * and LineNo. Empty strings and zero numbers become SQL NULL. Volume and Price are sent as text
 * produced by double.ToString(), leaving conversion to the database. Only the update methods
 * convert exceptions into false.
 */
using System;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    public static class F06T_DAL
    {
        /// <summary>  
        /// 内訳データ（区分：有価証券）を登録する
        /// </summary>
        /// <param name="objF06TData"></param>
        /// <returns></returns>
        public static bool InsertByUtiwakeID(F06T objF06TData)
        {
            // Positional INSERT: the ten placeholders must follow the table's column order,
            // because no column list names them.
            string strSQL = "INSERT INTO F06T VALUES(" +
                                                    "@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Item, @Volume, @Price, @Money, @Tekiyo);";

            DBConnection dbConnection = new DBConnection();
            // Volume 2.5 is sent as the string "2.5", while Volume 0 becomes NULL. The same
            // applies to Price. Money stays a decimal object, and empty Kind, Item or Tekiyo
            // become NULL.
            SqlParameter[] objParam = {
                new SqlParameter("@KDAT_No", objF06TData.F06T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF06TData.F06T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF06TData.F06T_LineNo),
                new SqlParameter("@LastIndex", objF06TData.F06T_LastIndex),
                new SqlParameter("@Kind", string.IsNullOrEmpty(objF06TData.F06T_Kind) ? (object)DBNull.Value : objF06TData.F06T_Kind),
                new SqlParameter("@Item", string.IsNullOrEmpty(objF06TData.F06T_Item) ? (object) DBNull.Value : objF06TData.F06T_Item),
                new SqlParameter("@Volume", (objF06TData.F06T_Volume == 0) ? (object)DBNull.Value :  objF06TData.F06T_Volume.ToString()),
                new SqlParameter("@Price", (objF06TData.F06T_Price == 0) ? (object)DBNull.Value :  objF06TData.F06T_Price.ToString()),
                new SqlParameter("@Money", (objF06TData.F06T_Money == 0) ? (object)DBNull.Value : (object)objF06TData.F06T_Money),
                new SqlParameter("@Tekiyo", string.IsNullOrEmpty(objF06TData.F06T_Tekiyo) ? (object)DBNull.Value : objF06TData.F06T_Tekiyo)
            };

            // Exceptions are not caught here and reach the caller.
            return dbConnection.executeInsertQuery(strSQL, objParam);
        }

        /// <summary>  
        /// 内訳データ（区分：有価証券）を削除する
        /// </summary>
        /// <param name="nLineNo"></param>
        /// <returns></returns>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            // The three-part key limits the delete to one line. Remaining lines keep their
            // numbers, so any renumbering is left to separate UpdateLineNo calls.
            string strSQL = "DELETE FROM F06T WHERE F06T_KDAT_No = @KDAT_No AND F06T_KUIT_UtiwakeID = @UtiwakeID AND F06T_LineNo = @LineNo;";

            DBConnection dbConnection = new DBConnection();
            SqlParameter[] objParam = {
                new SqlParameter("@KDAT_No", nKDATNo),
                new SqlParameter("@UtiwakeID", nUtiwakeID),
                new SqlParameter("@LineNo", nLineNo)
            };

            return dbConnection.executeDeleteQuery(strSQL, objParam);
        }

        /// <summary>  
        /// 内訳データ（区分：有価証券）の行No更新
        /// </summary>
        /// <param name="objF06TData"></param>
        /// <param name="nLineNo">変更後の行No</param>
        /// <returns></returns>
        public static bool UpdateLineNo(F06T objF06TData, int nLineNo)
        {
            bool bResult = true;
            try
            {
                // The row is found by its current LineNo and moved to nLineNo. There is no check
                // that nLineNo is free, so shifting a block of rows needs the caller to update
                // them in an order that avoids collisions.
                string strSQL = "UPDATE F06T SET F06T_LineNo = @newLineNo WHERE F06T_KDAT_No = @KDAT_No AND F06T_KUIT_UtiwakeID = @UtiwakeID AND F06T_LineNo = @LineNo;";

                DBConnection dbConnection = new DBConnection();
                SqlParameter[] objParameters = {
                    new SqlParameter("@KDAT_No", objF06TData.F06T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF06TData.F06T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF06TData.F06T_LineNo),
                    new SqlParameter("@newLineNo", nLineNo)
                };

                bResult = dbConnection.executeUpdateQuery(strSQL, objParameters);
            }
            catch
            {
                // Any exception becomes false, which cannot be told apart from executeUpdateQuery
                // reporting failure.
                return false;
            }
            return bResult;
        }

        /// <summary>  
        /// 内訳データ（区分：有価証券）のデータ更新
        /// </summary>
        /// <param name="objF06TData"></param>
        /// <returns></returns>
        public static bool UpdateDataByLineNo(F06T objF06TData)
        {
            bool bResult = true;
            try
            {
                // All data columns are rewritten from the object, and empty or zero values
                // overwrite existing data with NULL. The key columns only select the row.
                string strSQL = "UPDATE F06T SET " +
                    "F06T_LastIndex = @LastIndex, " +
                    "F06T_Kind = @Kind, F06T_Item = @Item, F06T_Tekiyo = @Tekiyo, " +
                    " F06T_Volume = @Volume, F06T_Price = @Price, F06T_Money = @Money WHERE F06T_KDAT_No = @KDAT_No AND F06T_KUIT_UtiwakeID = @UtiwakeID AND F06T_LineNo = @LineNo;";

                DBConnection dbConnection = new DBConnection();
                // Same NULL and string mapping as the insert, bound by name.
                SqlParameter[] objParameters = {
                    new SqlParameter("@KDAT_No", objF06TData.F06T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF06TData.F06T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF06TData.F06T_LineNo),
                    new SqlParameter("@LastIndex", objF06TData.F06T_LastIndex),
                    new SqlParameter("@Kind", string.IsNullOrEmpty(objF06TData.F06T_Kind) ? (object)DBNull.Value : objF06TData.F06T_Kind),
                    new SqlParameter("@Item", string.IsNullOrEmpty(objF06TData.F06T_Item) ? (object)DBNull.Value : objF06TData.F06T_Item),
                    new SqlParameter("@Volume", (objF06TData.F06T_Volume == 0) ? (object)DBNull.Value : objF06TData.F06T_Volume.ToString()),
                    new SqlParameter("@Price", (objF06TData.F06T_Price == 0) ? (object)DBNull.Value : objF06TData.F06T_Price.ToString()),
                    new SqlParameter("@Money", (objF06TData.F06T_Money == 0) ? (object)DBNull.Value : (object)objF06TData.F06T_Money),
                    new SqlParameter("@Tekiyo", string.IsNullOrEmpty(objF06TData.F06T_Tekiyo) ? (object)DBNull.Value : objF06TData.F06T_Tekiyo)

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

/*
 * Saves F08T detail rows by inserting, rewriting or deleting one row of the F08T table, keyed by
 * KDAT_No, UtiwakeID and LineNo. Each call builds a parameterised SQL string, creates its own
 * SqlHelper.DBConnection and hands both to the helper, returning the helper's Boolean. Insert and
 * update convert an F08T object in the same way, sending NULL for numeric fields equal to zero and
 * for strings that are null or empty. Nothing is kept between calls.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace AccOpt8DAL
{
    public static class F08T_DAL
    {
        /// <summary>
        /// Adds objF08TData as a new row. Exceptions are not caught, so a null argument or a helper
        /// failure propagates to the caller instead of yielding false.
        /// </summary>
        public static Boolean InsertByUtiwakeID(F08T objF08TData)
        {
            /// 変　数　定　義
            String strInsertQuery = "INSERT INTO F08T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Use, @Area, @Place, @Money, @MoveDate, @Reason, @Price, @Book, @Name, @Address, @GetDate, @Number);";

            /// データベース接続
            SqlHelper.DBConnection objDBC = new SqlHelper.DBConnection();

            /// パラメータ設定
            SqlParameter[] objSqlParameter = new SqlParameter[17]
            {
                new SqlParameter("@KDAT_No", objF08TData.F08T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF08TData.F08T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF08TData.F08T_LineNo),
                new SqlParameter("@LastIndex", objF08TData.F08T_LastIndex),
                new SqlParameter("@Kind", !String.IsNullOrEmpty(objF08TData.F08T_Kind) ? objF08TData.F08T_Kind : (object)DBNull.Value),
                new SqlParameter("@Use", !String.IsNullOrEmpty(objF08TData.F08T_Use) ? objF08TData.F08T_Use : (object)DBNull.Value),
                new SqlParameter("@Area", objF08TData.F08T_Area == 0 ? (object)DBNull.Value : objF08TData.F08T_Area),
                new SqlParameter("@Place", !String.IsNullOrEmpty(objF08TData.F08T_Place) ? objF08TData.F08T_Place : (object)DBNull.Value),
                new SqlParameter("@Money", objF08TData.F08T_Money == 0 ? (object)DBNull.Value : objF08TData.F08T_Money),
                new SqlParameter("@MoveDate", objF08TData.F08T_MoveDate == 0 ? (object)DBNull.Value : objF08TData.F08T_MoveDate),
                new SqlParameter("@Reason", !String.IsNullOrEmpty(objF08TData.F08T_Reason) ? objF08TData.F08T_Reason : (object)DBNull.Value),
                new SqlParameter("@Price", objF08TData.F08T_Price == 0 ? (object)DBNull.Value : objF08TData.F08T_Price),
                new SqlParameter("@Book", objF08TData.F08T_Book == 0 ? (object)DBNull.Value : objF08TData.F08T_Book),
                new SqlParameter("@Name", !String.IsNullOrEmpty(objF08TData.F08T_Name) ? objF08TData.F08T_Name : (object)DBNull.Value),
                new SqlParameter("@Address", !String.IsNullOrEmpty(objF08TData.F08T_Address) ? objF08TData.F08T_Address : (object)DBNull.Value),
                new SqlParameter("@GetDate", objF08TData.F08T_GetDate == 0 ? (object)DBNull.Value : objF08TData.F08T_GetDate),
                new SqlParameter("@Number", !String.IsNullOrEmpty(objF08TData.F08T_Number) ? objF08TData.F08T_Number : (object)DBNull.Value),
            };

            // VALUES has no column list, so the seventeen placeholders must stay in the table's
            // column order even though parameters are matched by name. Area is a double compared
            // exactly with 0: 0.0 is stored as NULL, while 0.01 is stored as 0.01. MoveDate and
            // GetDate are ints, and 0 becomes NULL.
            return objDBC.executeInsertQuery(strInsertQuery, objSqlParameter);
        }

        /// <summary>
        /// Removes only rows that match KDAT_No, UtiwakeID and LineNo together, so a mismatch in
        /// any one of them deletes nothing.
        /// </summary>
        public static Boolean DeleteDataByLineNo(Int32 nKDATNo, Int32 nUtiwakeID, Int32 nLineNo)
        {
            /// 変　数　定　義
            String strDeleteQuery = "DELETE FROM F08T WHERE F08T_KDAT_No = @KDAT_No AND F08T_KUIT_UtiwakeID = @UtiwakeID AND F08T_LineNo = @LineNo;";

            /// データベース接続
            SqlHelper.DBConnection objDBC = new SqlHelper.DBConnection();

            /// パラメータ設定
            SqlParameter[] objSqlParameter = new SqlParameter[3]
            {
                    new SqlParameter("@KDAT_No", nKDATNo),
                    new SqlParameter("@UtiwakeID", nUtiwakeID),
                    new SqlParameter("@LineNo", nLineNo)
            };

            // Returns what the helper reports, without handling its exceptions.
            return objDBC.executeDeleteQuery(strDeleteQuery, objSqlParameter);
        }

        /// <summary>
        /// Overwrites LastIndex and the thirteen data columns of the row matching the object's key,
        /// and never changes the key columns themselves. It issues no INSERT, so it only affects a
        /// row that already exists.
        /// </summary>
        public static bool UpdateDataByLineNo(F08T objF08TData)
        {
            /// 変　数　定　義
            bool bRet = true;

            // Wraps the whole update so that any exception, including one from a null argument, is
            // reported as false.
            try
            {
                /// 変　数　定　義
                String strUpdateQuery = "UPDATE F08T SET F08T_LastIndex = @LastIndex, F08T_Kind = @Kind, F08T_Use = @Use, F08T_Area = @Area, F08T_Place = @Place, F08T_Money = @Money, F08T_MoveDate = @MoveDate, F08T_Reason = @Reason, F08T_Price = @Price, F08T_Book = @Book, F08T_Name = @Name, F08T_Address = @Address, F08T_GetDate = @GetDate ,F08T_Number = @Number WHERE F08T_KDAT_No = @KDAT_No AND F08T_KUIT_UtiwakeID = @UtiwakeID AND F08T_LineNo = @LineNo;";

                /// データベース接続
                SqlHelper.DBConnection objDBC = new SqlHelper.DBConnection();

                /// パラメータ設定
                SqlParameter[] objSqlParameter = new SqlParameter[17]
                {
                new SqlParameter("@KDAT_No", objF08TData.F08T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF08TData.F08T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF08TData.F08T_LineNo),
                new SqlParameter("@LastIndex", objF08TData.F08T_LastIndex),
                new SqlParameter("@Kind", !String.IsNullOrEmpty(objF08TData.F08T_Kind) ? objF08TData.F08T_Kind : (object)DBNull.Value),
                new SqlParameter("@Use", !String.IsNullOrEmpty(objF08TData.F08T_Use) ? objF08TData.F08T_Use : (object)DBNull.Value),
                new SqlParameter("@Area", objF08TData.F08T_Area == 0 ? (object)DBNull.Value : objF08TData.F08T_Area),
                new SqlParameter("@Place", !String.IsNullOrEmpty(objF08TData.F08T_Place) ? objF08TData.F08T_Place : (object)DBNull.Value),
                new SqlParameter("@Money", objF08TData.F08T_Money == 0 ? (object)DBNull.Value : objF08TData.F08T_Money),
                new SqlParameter("@MoveDate", objF08TData.F08T_MoveDate == 0 ? (object)DBNull.Value : objF08TData.F08T_MoveDate),
                new SqlParameter("@Reason", !String.IsNullOrEmpty(objF08TData.F08T_Reason) ? objF08TData.F08T_Reason : (object)DBNull.Value),
                new SqlParameter("@Price", objF08TData.F08T_Price == 0 ? (object)DBNull.Value : objF08TData.F08T_Price),
                new SqlParameter("@Book", objF08TData.F08T_Book == 0 ? (object)DBNull.Value : objF08TData.F08T_Book),
                new SqlParameter("@Name", !String.IsNullOrEmpty(objF08TData.F08T_Name) ? objF08TData.F08T_Name : (object)DBNull.Value),
                new SqlParameter("@Address", !String.IsNullOrEmpty(objF08TData.F08T_Address) ? objF08TData.F08T_Address : (object)DBNull.Value),
                new SqlParameter("@GetDate", objF08TData.F08T_GetDate == 0 ? (object)DBNull.Value : objF08TData.F08T_GetDate),
                new SqlParameter("@Number", !String.IsNullOrEmpty(objF08TData.F08T_Number) ? objF08TData.F08T_Number : (object)DBNull.Value)
                };

                // Parameters are built by the same rules as in InsertByUtiwakeID, so setting a
                // field to 0 or to an empty string clears that column to NULL.
                bRet = objDBC.executeUpdateQuery(strUpdateQuery, objSqlParameter);
            }
            catch
            {
                // The caught exception is dropped, so this false cannot be told apart from a false
                // returned by the helper.
                return false;
            }
            return bRet;
        }
    }
}

/*
 * Inserts, rewrites or deletes single rows of the F07T table, each row named by the three values
 * KDAT_No, UtiwakeID and LineNo. Every method builds a fixed parameterised SQL string, creates its
 * own SqlHelper.DBConnection, and returns the Boolean that the helper's execute method gives back.
 * Insert and update map an F07T object to parameters in the same way: numeric fields equal to 0
 * and strings that are null or empty are sent as database NULL. No state is kept between calls.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace AccOpt8DAL
{
    public static class F07T_DAL
    {
        /// <summary>
        /// Adds one F07T row built from objF07TData. Nothing here catches exceptions, so a null
        /// argument or a failure inside the helper reaches the caller instead of becoming false.
        /// </summary>
        public static Boolean InsertByUtiwakeID(F07T objF07TData)
        {
            /// 変　数　定　義
            String strInsertQuery = "INSERT INTO F07T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kubun, @Kind, @Brand, @Volume, @JikaMoney, @Money, @MoveDate, @Reason, @MoveVolume, @MoveMoney, @Name, @Address, @Tekiyo);";

            /// データベース接続
            SqlHelper.DBConnection objDBC = new SqlHelper.DBConnection();

            /// パラメータ設定
            SqlParameter[] objSqlParameter = new SqlParameter[17]
            {
                new SqlParameter("@KDAT_No", objF07TData.F07T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF07TData.F07T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF07TData.F07T_LineNo),
                new SqlParameter("@LastIndex", objF07TData.F07T_LastIndex),
                new SqlParameter("@Kubun", !String.IsNullOrEmpty(objF07TData.F07T_Kubun) ? objF07TData.F07T_Kubun : (object)DBNull.Value),
                new SqlParameter("@Kind", !String.IsNullOrEmpty(objF07TData.F07T_Kind) ? objF07TData.F07T_Kind : (object)DBNull.Value),
                new SqlParameter("@Brand", !String.IsNullOrEmpty(objF07TData.F07T_Brand) ? objF07TData.F07T_Brand : (object)DBNull.Value),
                new SqlParameter("@Volume", objF07TData.F07T_Volume == 0 ? (object)DBNull.Value : objF07TData.F07T_Volume),
                new SqlParameter("@JikaMoney", objF07TData.F07T_JikaMoney == 0 ? (object)DBNull.Value : objF07TData.F07T_JikaMoney),
                new SqlParameter("@Money", objF07TData.F07T_Money == 0 ? (object)DBNull.Value : objF07TData.F07T_Money),
                new SqlParameter("@MoveDate", objF07TData.F07T_MoveDate == 0 ? (object)DBNull.Value : objF07TData.F07T_MoveDate),
                new SqlParameter("@Reason", !String.IsNullOrEmpty(objF07TData.F07T_Reason) ? objF07TData.F07T_Reason : (object)DBNull.Value),
                new SqlParameter("@MoveVolume", objF07TData.F07T_MoveVolume == 0 ? (object)DBNull.Value : objF07TData.F07T_MoveVolume),
                new SqlParameter("@MoveMoney", objF07TData.F07T_MoveMoney == 0 ? (object)DBNull.Value : objF07TData.F07T_MoveMoney),
                new SqlParameter("@Name", !String.IsNullOrEmpty(objF07TData.F07T_Name) ? objF07TData.F07T_Name : (object)DBNull.Value),
                new SqlParameter("@Address", !String.IsNullOrEmpty(objF07TData.F07T_Address) ? objF07TData.F07T_Address : (object)DBNull.Value),
                new SqlParameter("@Tekiyo", !String.IsNullOrEmpty(objF07TData.F07T_Tekiyo) ? objF07TData.F07T_Tekiyo : (object)DBNull.Value)
            };

            // The INSERT has no column list, so the database places values by their position in
            // VALUES. Parameters are bound by name, so the array order does not matter, but the
            // placeholder order in the string must follow the table's column order. Zero numbers
            // become NULL, so Volume 0 is stored as NULL while Volume 150 is stored as 150.
            return objDBC.executeInsertQuery(strInsertQuery, objSqlParameter);
        }

        /// <summary>
        /// Removes only rows that match all three key values, which are bound as parameters rather
        /// than written into the SQL text.
        /// </summary>
        public static Boolean DeleteDataByLineNo(Int32 nKDATNo, Int32 nUtiwakeID, Int32 nLineNo)
        {
            /// 変　数　定　義
            String strDeleteQuery = "DELETE FROM F07T WHERE F07T_KDAT_No = @KDAT_No AND F07T_KUIT_UtiwakeID = @UtiwakeID AND F07T_LineNo = @LineNo;";

            /// データベース接続
            SqlHelper.DBConnection objDBC = new SqlHelper.DBConnection();

            /// パラメータ設定
            SqlParameter[] objSqlParameter = new SqlParameter[3]
            {
                new SqlParameter("@KDAT_No", nKDATNo),
                new SqlParameter("@UtiwakeID", nUtiwakeID),
                new SqlParameter("@LineNo", nLineNo)
            };

            // The helper's Boolean is passed on unchanged, and its exceptions are not handled
            // here.
            return objDBC.executeDeleteQuery(strDeleteQuery, objSqlParameter);
        }

        /// <summary>
        /// Rewrites LastIndex and every data column of the row whose key matches objF07TData.
        /// KDAT_No, UtiwakeID and LineNo appear only in the WHERE clause, so this never moves a row
        /// to another key.
        /// </summary>
        public static bool UpdateDataByLineNo(F07T objF07TData)
        {
            /// 変　数　定　義
            bool bRet = true;

            // Any exception in the block, including one from a null objF07TData, is turned into
            // false, unlike the insert and delete methods.
            try
            {
                /// 変　数　定　義
                String strUpdateQuery = "UPDATE F07T SET F07T_LastIndex = @LastIndex, F07T_Kubun = @Kubun, F07T_Kind = @Kind, F07T_Brand = @Brand, F07T_Volume = @Volume, F07T_JikaMoney = @JikaMoney, F07T_Money = @Money, F07T_MoveDate = @MoveDate, F07T_Reason = @Reason, F07T_MoveVolume = @MoveVolume,F07T_MoveMoney = @MoveMoney, F07T_Name = @Name, F07T_Address = @Address, F07T_Tekiyo = @Tekiyo WHERE F07T_KDAT_No = @KDAT_No AND F07T_KUIT_UtiwakeID = @UtiwakeID AND F07T_LineNo = @LineNo;";

                /// データベース接続
                SqlHelper.DBConnection objDBC = new SqlHelper.DBConnection();

                /// パラメータ設定
                SqlParameter[] objSqlParameter = new SqlParameter[17]
                {
                new SqlParameter("@KDAT_No", objF07TData.F07T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF07TData.F07T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF07TData.F07T_LineNo),
                new SqlParameter("@LastIndex", objF07TData.F07T_LastIndex),
                new SqlParameter("@Kubun", !String.IsNullOrEmpty(objF07TData.F07T_Kubun) ? objF07TData.F07T_Kubun : (object)DBNull.Value),
                new SqlParameter("@Kind", !String.IsNullOrEmpty(objF07TData.F07T_Kind) ? objF07TData.F07T_Kind : (object)DBNull.Value),
                new SqlParameter("@Brand", !String.IsNullOrEmpty(objF07TData.F07T_Brand) ? objF07TData.F07T_Brand : (object)DBNull.Value),
                new SqlParameter("@Volume", objF07TData.F07T_Volume == 0 ? (object)DBNull.Value : objF07TData.F07T_Volume),
                new SqlParameter("@JikaMoney", objF07TData.F07T_JikaMoney == 0 ? (object)DBNull.Value : objF07TData.F07T_JikaMoney),
                new SqlParameter("@Money", objF07TData.F07T_Money == 0 ? (object)DBNull.Value : objF07TData.F07T_Money),
                new SqlParameter("@MoveDate", objF07TData.F07T_MoveDate == 0 ? (object)DBNull.Value : objF07TData.F07T_MoveDate),
                new SqlParameter("@Reason", !String.IsNullOrEmpty(objF07TData.F07T_Reason) ? objF07TData.F07T_Reason : (object)DBNull.Value),
                new SqlParameter("@MoveVolume", objF07TData.F07T_MoveVolume == 0 ? (object)DBNull.Value : objF07TData.F07T_MoveVolume),
                new SqlParameter("@MoveMoney", objF07TData.F07T_MoveMoney == 0 ? (object)DBNull.Value : objF07TData.F07T_MoveMoney),
                new SqlParameter("@Name", !String.IsNullOrEmpty(objF07TData.F07T_Name) ? objF07TData.F07T_Name : (object)DBNull.Value),
                new SqlParameter("@Address", !String.IsNullOrEmpty(objF07TData.F07T_Address) ? objF07TData.F07T_Address : (object)DBNull.Value),
                new SqlParameter("@Tekiyo", !String.IsNullOrEmpty(objF07TData.F07T_Tekiyo) ? objF07TData.F07T_Tekiyo : (object)DBNull.Value)
                };

                // Parameters follow the same zero-to-NULL and empty-to-NULL rules as
                // InsertByUtiwakeID, so setting Money to 0 in the object clears that column to
                // NULL.
                bRet = objDBC.executeUpdateQuery(strUpdateQuery, objSqlParameter);
            }
            catch
            {
                // The exception is discarded, so the caller gets only false and no detail.
                return false;
            }
            return bRet;
        }
    }
}

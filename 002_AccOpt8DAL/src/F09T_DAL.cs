/*
 * Writes single rows of table F09T through DBConnection. InsertByUtiwakeID adds a row,
 * DeleteDataByLineNo removes the row matching a KDAT_No, UtiwakeID and LineNo triple, and
 * UpdateDataByLineNo rewrites every non-key column of the row matching that same triple. Each
 * method builds its own DBConnection and parameter array, so calls share no state and can be made
 * in any order. Insert and update send empty strings and zero numbers as database NULL. Only the
 * update catches exceptions and reports them as false; insert and delete let them reach the
 * caller.
 */
using AccOpt8DAL.SqlHelper;
using System;
using System.Data.SqlClient;

namespace AccOpt8DAL
{
    public static class F09T_DAL
    {
        /// <summary>
        /// Adds one row built from objF09TData and returns whatever executeInsertQuery reports. The
        /// three key values and LastIndex are sent exactly as they are and are never turned into
        /// NULL.
        /// </summary>
        public static bool InsertByUtiwakeID(F09T objF09TData)
        {
            // VALUES has no column list, so the thirteen parameters fill the table's columns by
            // position and must stay in the table's defined column order.
            string sqlQuery = @"INSERT INTO F09T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Drawer, @DrawDate, @PayDate, @Bank, @Branch, @Money, @Tekiyo, @Number);";

            DBConnection connection = new DBConnection();
            // Optional fields become DBNull.Value when they are empty or zero. A null or empty
            // F09T_Bank is stored as NULL, and an F09T_Money of 0 is also stored as NULL, so a
            // stored NULL covers both an unset amount and a zero one. DrawDate and PayDate follow
            // the same zero rule.
            SqlParameter[] arrPara =
            {
                new SqlParameter("@KDAT_No",objF09TData.F09T_KDAT_No),
                new SqlParameter("@UtiwakeID",objF09TData.F09T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF09TData.F09T_LineNo),
                new SqlParameter("@LastIndex", objF09TData.F09T_LastIndex),
                new SqlParameter("@Kind",!string.IsNullOrEmpty(objF09TData.F09T_Kind) ? objF09TData.F09T_Kind : (object)DBNull.Value),
                new SqlParameter("@Drawer",!string.IsNullOrEmpty(objF09TData.F09T_Drawer) ? objF09TData.F09T_Drawer : (object)DBNull.Value),
                new SqlParameter("@DrawDate", objF09TData.F09T_DrawDate == 0 ? (object)DBNull.Value : objF09TData.F09T_DrawDate),
                new SqlParameter("@PayDate", objF09TData.F09T_PayDate == 0 ? (object)DBNull.Value : objF09TData.F09T_PayDate),
                new SqlParameter("@Bank",!string.IsNullOrEmpty(objF09TData.F09T_Bank) ? objF09TData.F09T_Bank : (object)DBNull.Value),
                new SqlParameter("@Branch",!string.IsNullOrEmpty(objF09TData.F09T_Branch) ? objF09TData.F09T_Branch : (object)DBNull.Value),
                new SqlParameter("@Money", objF09TData.F09T_Money == 0 ? (object)DBNull.Value : objF09TData.F09T_Money),
                new SqlParameter("@Tekiyo", !string.IsNullOrEmpty(objF09TData.F09T_Tekiyo) ? objF09TData.F09T_Tekiyo : (object)DBNull.Value),
                new SqlParameter("@Number",!string.IsNullOrEmpty(objF09TData.F09T_Number) ? objF09TData.F09T_Number : (object)DBNull.Value)
            };

            return connection.executeInsertQuery(sqlQuery, arrPara);
        }

        /// <summary>
        /// Deletes by the full three-part key. There is no try block, so an exception thrown while
        /// building or running the query reaches the caller.
        /// </summary>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            string sqlQuery = @"DELETE FROM F09T WHERE F09T_KDAT_No = @KDAT_No AND F09T_KUIT_UtiwakeID = @UtiwakeID AND F09T_LineNo = @LineNo;";

            DBConnection connection = new DBConnection();
            SqlParameter[] arrPara =
            {
                new SqlParameter("@KDAT_No",nKDATNo),
                new SqlParameter("@UtiwakeID",nUtiwakeID),
                new SqlParameter("@LineNo", nLineNo)
            };

            return connection.executeDeleteQuery(sqlQuery, arrPara);
        }

        /// <summary>
        /// Overwrites LastIndex and the nine data columns of the row found by KDAT_No, UtiwakeID
        /// and LineNo. The key columns are only matched and are never changed.
        /// </summary>
        public static bool UpdateDataByLineNo(F09T objF09TData)
        {
            bool b = true;
            // Any exception raised inside, including one from DBConnection, is caught and returned
            // as false. Callers therefore see an exception and a failed update the same way.
            try
            {
                string sqlQuery = @"UPDATE F09T SET F09T_LastIndex = @LastIndex, F09T_Kind = @Kind, F09T_Drawer = @Drawer, F09T_DrawDate = @DrawDate, F09T_PayDate = @PayDate, F09T_Bank = @Bank, F09T_Branch = @Branch, F09T_Money = @Money, F09T_Tekiyo = @Tekiyo, F09T_Number = @Number  WHERE F09T_KDAT_No = @KDAT_No AND F09T_KUIT_UtiwakeID = @UtiwakeID AND F09T_LineNo = @LineNo;";

                DBConnection connection = new DBConnection();
                // Uses the same NULL rules as the insert, so an updated row and a newly inserted
                // row store empty and zero values alike.
                SqlParameter[] arrPara =
                {
                    new SqlParameter("@KDAT_No",objF09TData.F09T_KDAT_No),
                    new SqlParameter("@UtiwakeID",objF09TData.F09T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF09TData.F09T_LineNo),
                    new SqlParameter("@LastIndex", objF09TData.F09T_LastIndex),
                    new SqlParameter("@Kind", !string.IsNullOrEmpty(objF09TData.F09T_Kind) ? objF09TData.F09T_Kind : (object)DBNull.Value),
                    new SqlParameter("@Drawer",!string.IsNullOrEmpty(objF09TData.F09T_Drawer) ? objF09TData.F09T_Drawer : (object)DBNull.Value),
                    new SqlParameter("@DrawDate", objF09TData.F09T_DrawDate == 0 ? (object)DBNull.Value : objF09TData.F09T_DrawDate),
                    new SqlParameter("@PayDate", objF09TData.F09T_PayDate == 0 ? (object)DBNull.Value : objF09TData.F09T_PayDate),
                    new SqlParameter("@Bank",!string.IsNullOrEmpty(objF09TData.F09T_Bank) ? objF09TData.F09T_Bank : (object)DBNull.Value),
                    new SqlParameter("@Branch",!string.IsNullOrEmpty(objF09TData.F09T_Branch) ? objF09TData.F09T_Branch : (object)DBNull.Value),
                    new SqlParameter("@Money",objF09TData.F09T_Money == 0 ? (object)DBNull.Value : objF09TData.F09T_Money),
                    new SqlParameter("@Tekiyo", !string.IsNullOrEmpty(objF09TData.F09T_Tekiyo) ? objF09TData.F09T_Tekiyo : (object)DBNull.Value),
                    new SqlParameter("@Number",!string.IsNullOrEmpty(objF09TData.F09T_Number) ? objF09TData.F09T_Number : (object)DBNull.Value)
                };

                b = connection.executeUpdateQuery(sqlQuery, arrPara);
            }
            catch
            {
                return false;
            }
            return b;
        }
    }
}

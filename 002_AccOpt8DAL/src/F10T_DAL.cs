/*
 * Inserts, deletes and updates single F10T rows identified by KDAT_No, UtiwakeID and LineNo. Each
 * call reads values from an F10T object and passes them as SQL parameters to a new DBConnection.
 * Insert and update both write empty strings and a zero Money as NULL. Insert and delete leave
 * exceptions to the caller, while update catches them and returns false.
 */
using System;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    public static class F10T_DAL
    {
        /// <summary>
        /// VALUES has no column names, so its ten parameters must follow the table's F10T column
        /// order. The result is whatever executeInsertQuery returns.
        /// </summary>
        public static bool InsertByUtiwakeID(F10T objF10TData)
        {
            string sqlQuery = @"INSERT INTO F10T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Name, @Address, @Money, @Tekiyo, @Number);";

            DBConnection connection = new DBConnection();
            // Key fields and LastIndex are sent unchanged. Any string field that is null or empty
            // becomes DBNull.Value, and a Money of 0 becomes NULL. So 0m and an unset amount are
            // stored the same way, while 250.5m is stored as 250.5.
            SqlParameter[] arrPara =
            {
                new SqlParameter("@KDAT_No",objF10TData.F10T_KDAT_No),
                new SqlParameter("@UtiwakeID",objF10TData.F10T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF10TData.F10T_LineNo),
                new SqlParameter("@LastIndex", objF10TData.F10T_LastIndex),
                new SqlParameter("@Kind", !string.IsNullOrEmpty(objF10TData.F10T_Kind) ? objF10TData.F10T_Kind : (object)DBNull.Value),
                new SqlParameter("@Name",!string.IsNullOrEmpty(objF10TData.F10T_Name) ? objF10TData.F10T_Name : (object)DBNull.Value),
                new SqlParameter("@Address",!string.IsNullOrEmpty(objF10TData.F10T_Address) ? objF10TData.F10T_Address : (object)DBNull.Value),
                new SqlParameter("@Money", objF10TData.F10T_Money == 0 ? (object)DBNull.Value : objF10TData.F10T_Money),
                new SqlParameter("@Tekiyo", !string.IsNullOrEmpty(objF10TData.F10T_Tekiyo) ? objF10TData.F10T_Tekiyo : (object)DBNull.Value),
                new SqlParameter("@Number",!string.IsNullOrEmpty(objF10TData.F10T_Number) ? objF10TData.F10T_Number : (object)DBNull.Value)
            };

            return connection.executeInsertQuery(sqlQuery, arrPara);
        }

        /// <summary>
        /// Removes only rows that match all three key values. There is no try block, so failures
        /// surface as exceptions.
        /// </summary>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            string sqlQuery = @"DELETE FROM F10T WHERE F10T_KDAT_No = @KDAT_No AND F10T_KUIT_UtiwakeID = @UtiwakeID AND F10T_LineNo = @LineNo;";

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
        /// Overwrites LastIndex, Kind, Name, Address, Money, Tekiyo and Number of the matched row.
        /// The key columns serve only as the filter. A caught exception returns false, the same
        /// result as a failed update.
        /// </summary>
        public static bool UpdateDataByLineNo(F10T objF10TData)
        {
            bool b = true;
            try
            {
                string sqlQuery = @"UPDATE F10T SET F10T_LastIndex = @LastIndex, F10T_Kind = @Kind, F10T_Name = @Name, F10T_Address = @Address,F10T_Money = @Money, F10T_Tekiyo = @Tekiyo, F10T_Number = @Number  WHERE F10T_KDAT_No = @KDAT_No AND F10T_KUIT_UtiwakeID = @UtiwakeID AND F10T_LineNo = @LineNo;";

                DBConnection connection = new DBConnection();
                // Uses the same NULL mapping as InsertByUtiwakeID, so updates and inserts store
                // blank values identically.
                SqlParameter[] arrPara =
                {
                    new SqlParameter("@KDAT_No",objF10TData.F10T_KDAT_No),
                    new SqlParameter("@UtiwakeID",objF10TData.F10T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF10TData.F10T_LineNo),
                    new SqlParameter("@LastIndex", objF10TData.F10T_LastIndex),
                    new SqlParameter("@Kind", !string.IsNullOrEmpty(objF10TData.F10T_Kind) ? objF10TData.F10T_Kind : (object)DBNull.Value),
                    new SqlParameter("@Name",!string.IsNullOrEmpty(objF10TData.F10T_Name) ? objF10TData.F10T_Name : (object)DBNull.Value),
                    new SqlParameter("@Address",!string.IsNullOrEmpty(objF10TData.F10T_Address) ? objF10TData.F10T_Address : (object)DBNull.Value),
                    new SqlParameter("@Money",objF10TData.F10T_Money == 0 ? (object)DBNull.Value : objF10TData.F10T_Money),
                    new SqlParameter("@Tekiyo", !string.IsNullOrEmpty(objF10TData.F10T_Tekiyo) ? objF10TData.F10T_Tekiyo : (object)DBNull.Value),
                    new SqlParameter("@Number",!string.IsNullOrEmpty(objF10TData.F10T_Number) ? objF10TData.F10T_Number : (object)DBNull.Value)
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

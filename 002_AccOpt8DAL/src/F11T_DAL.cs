/*
 * Writes single F11T rows keyed by KDAT_No, UtiwakeID and LineNo. It offers insert, delete, a full
 * update of the non-key columns, and UpdateLineNo, which changes only a row's LineNo. Every method
 * opens its own DBConnection and passes values as parameters, sending empty strings and a zero
 * Money as NULL. The two update methods catch exceptions and return false, while insert and delete
 * let them propagate. To move a line and then edit it, pass the new LineNo to UpdateDataByLineNo,
 * because UpdateLineNo only reads the object it is given.
 */
using AccOpt8DAL.SqlHelper;
using System;
using System.Data.SqlClient;


namespace AccOpt8DAL
{
    public static class F11T_DAL
    {
        /// <summary>
        /// The eleven VALUES are positional with no column list, so they must match the table's
        /// column order. LastIndex and the key values are never sent as NULL.
        /// </summary>
        public static bool InsertByUtiwakeID(F11T objF11TData)
        {
            string sqlQuery = @"INSERT INTO F11T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Name, @Address, @Relate, @Money, @Deal, @Number);";

            DBConnection connection = new DBConnection();
            // A null or empty Kind, Name, Address, Relate, Deal or Number becomes DBNull.Value. A
            // Money of 0 becomes NULL, while 1200m is stored as 1200.
            SqlParameter[] arrPara =
            {
                new SqlParameter("@KDAT_No",objF11TData.F11T_KDAT_No),
                new SqlParameter("@UtiwakeID",objF11TData.F11T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF11TData.F11T_LineNo),
                new SqlParameter("@LastIndex", objF11TData.F11T_LastIndex),
                new SqlParameter("@Kind", !string.IsNullOrEmpty(objF11TData.F11T_Kind) ? objF11TData.F11T_Kind : (object)DBNull.Value),
                new SqlParameter("@Name",!string.IsNullOrEmpty(objF11TData.F11T_Name) ? objF11TData.F11T_Name : (object)DBNull.Value),
                new SqlParameter("@Address",!string.IsNullOrEmpty(objF11TData.F11T_Address) ? objF11TData.F11T_Address : (object)DBNull.Value),
                new SqlParameter("@Relate", !string.IsNullOrEmpty(objF11TData.F11T_Relate) ? objF11TData.F11T_Relate : (object)DBNull.Value),
                new SqlParameter("@Money",objF11TData.F11T_Money == 0 ? (object)DBNull.Value : objF11TData.F11T_Money),
                new SqlParameter("@Deal", !string.IsNullOrEmpty(objF11TData.F11T_Deal) ? objF11TData.F11T_Deal : (object)DBNull.Value),
                new SqlParameter("@Number",!string.IsNullOrEmpty(objF11TData.F11T_Number) ? objF11TData.F11T_Number : (object)DBNull.Value)
            };

            return connection.executeInsertQuery(sqlQuery, arrPara);
        }

        /// <summary>
        /// Matches all three key parts. Exceptions are not caught here.
        /// </summary>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            string sqlQuery = @"DELETE FROM F11T WHERE F11T_KDAT_No = @KDAT_No AND F11T_KUIT_UtiwakeID = @UtiwakeID AND F11T_LineNo = @LineNo;";

            DBConnection connection = new DBConnection();
            SqlParameter[] arrPara =
            {
                new SqlParameter("@KDAT_No",nKDATNo),
                new SqlParameter("@UtiwakeID",nUtiwakeID),
                new SqlParameter("@LineNo", nLineNo)
            };

            return connection.executeDeleteQuery(sqlQuery, arrPara);
        }
        public static bool UpdateLineNo(F11T objF11TData, int nLineNo)
        {
            bool b = true;
            try
            {
                string sqlQuery = @"UPDATE F11T SET F11T_LineNo = @newLineNo WHERE F11T_KDAT_No = @KDAT_No AND F11T_KUIT_UtiwakeID = @UtiwakeID AND F11T_LineNo = @LineNo;";

                DBConnection connection = new DBConnection();
                // @LineNo is the old number used for matching, and @newLineNo is the value
                // written.
                SqlParameter[] arrPara =
                {
                    new SqlParameter("@KDAT_No",objF11TData.F11T_KDAT_No),
                    new SqlParameter("@UtiwakeID",objF11TData.F11T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF11TData.F11T_LineNo),
                    new SqlParameter("@newLineNo", nLineNo)
                };

                b = connection.executeUpdateQuery(sqlQuery, arrPara);
            }
            catch
            {
                return false;
            }
            return b;
        }

        /// <summary>
        /// Overwrites LastIndex and every data column of the matched row. The key columns act only
        /// as the filter, and a caught exception returns false.
        /// </summary>
        public static bool UpdateDataByLineNo(F11T objF11TData)
        {
            bool b = true;
            try
            {
                string sqlQuery = @"UPDATE F11T SET F11T_LastIndex = @LastIndex, F11T_Kind = @Kind, F11T_Name = @Name,  F11T_Address = @Address, F11T_Relate = @Relate, F11T_Money = @Money, F11T_Deal = @Deal, F11T_Number = @Number  WHERE F11T_KDAT_No = @KDAT_No AND F11T_KUIT_UtiwakeID = @UtiwakeID AND F11T_LineNo = @LineNo;";

                DBConnection connection = new DBConnection();
                // Uses the same NULL mapping as InsertByUtiwakeID, so blanks and a zero Money are
                // written the same way by both methods.
                SqlParameter[] arrPara =
                {
                    new SqlParameter("@KDAT_No",objF11TData.F11T_KDAT_No),
                    new SqlParameter("@UtiwakeID",objF11TData.F11T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF11TData.F11T_LineNo),
                    new SqlParameter("@LastIndex", objF11TData.F11T_LastIndex),
                    new SqlParameter("@Kind", !string.IsNullOrEmpty(objF11TData.F11T_Kind) ? objF11TData.F11T_Kind : (object)DBNull.Value),
                    new SqlParameter("@Name",!string.IsNullOrEmpty(objF11TData.F11T_Name) ? objF11TData.F11T_Name : (object)DBNull.Value),
                    new SqlParameter("@Address",!string.IsNullOrEmpty(objF11TData.F11T_Address) ? objF11TData.F11T_Address : (object)DBNull.Value),
                    new SqlParameter("@Relate",!string.IsNullOrEmpty(objF11TData.F11T_Relate) ? objF11TData.F11T_Relate : (object)DBNull.Value),
                    new SqlParameter("@Money", objF11TData.F11T_Money == 0 ? (object)DBNull.Value : objF11TData.F11T_Money),
                    new SqlParameter("@Deal", !string.IsNullOrEmpty(objF11TData.F11T_Deal) ? objF11TData.F11T_Deal : (object)DBNull.Value),
                    new SqlParameter("@Number",!string.IsNullOrEmpty(objF11TData.F11T_Number) ? objF11TData.F11T_Number : (object)DBNull.Value)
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

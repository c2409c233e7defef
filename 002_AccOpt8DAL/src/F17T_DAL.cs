/*
 * Writes rows of the F17T table through DBConnection using parameterized SQL: an insert, a delete
 * by the three keys, and an update of every non-key column. Null or empty strings are sent as
 * NULL, and so are P_Start, P_End and Money when they are zero. LastIndex and the keys are sent
 * unchanged. Insert lets exceptions reach the caller, while update turns them into false.
 */
using System;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    public static class F17T_DAL
    {
        /// <summary>
        /// Expects an F17T whose three keys are already set. Nothing here checks for an existing
        /// row with the same keys, so the outcome on a duplicate depends on the table's
        /// constraints.
        /// </summary>
        public static bool InsertByUtiwakeID(F17T objF17TData)
        {

            // The fourteen values are matched by position with no column list, in the order the
            // F17T properties are declared: keys, LastIndex, Kind, Use, Place, Name, Address,
            // P_Start, P_End, Money, Tekiyo, Number. The table's column order must match this.
            string strSQL = "INSERT INTO F17T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Use, @Place, @Name, @Address, @P_Start, @P_End, @Money, @Tekiyo, @Number);";
            DBConnection conn = new DBConnection();
            // Example: a row with P_Start 0 and Money 2500 stores NULL in P_Start and 2500 in
            // Money.
            SqlParameter[] spArr = new SqlParameter[]
            {
                new SqlParameter("@KDAT_No", objF17TData.F17T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF17TData.F17T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF17TData.F17T_LineNo),
                new SqlParameter("@LastIndex", objF17TData.F17T_LastIndex),
                new SqlParameter("@Kind", !string.IsNullOrEmpty(objF17TData.F17T_Kind)? objF17TData.F17T_Kind : (object)DBNull.Value),
                new SqlParameter("@Use", !string.IsNullOrEmpty(objF17TData.F17T_Use) ? objF17TData.F17T_Use : (object)DBNull.Value),
                new SqlParameter("@Place", !string.IsNullOrEmpty(objF17TData.F17T_Place) ? objF17TData.F17T_Place : (object)DBNull.Value),
                new SqlParameter("@Name", !string.IsNullOrEmpty(objF17TData.F17T_Name) ? objF17TData.F17T_Name : (object)DBNull.Value),
                new SqlParameter("@Address", !string.IsNullOrEmpty(objF17TData.F17T_Address) ? objF17TData.F17T_Address : (object)DBNull.Value),
                new SqlParameter("@P_Start", objF17TData.F17T_P_Start == 0 ? (object)DBNull.Value : objF17TData.F17T_P_Start),
                new SqlParameter("@P_End", objF17TData.F17T_P_End == 0 ? (object)DBNull.Value : objF17TData.F17T_P_End),
                new SqlParameter("@Money", objF17TData.F17T_Money == 0 ? (object)DBNull.Value : objF17TData.F17T_Money),
                new SqlParameter("@Tekiyo", !string.IsNullOrEmpty(objF17TData.F17T_Tekiyo) ? objF17TData.F17T_Tekiyo : (object)DBNull.Value),
                new SqlParameter("@Number", !string.IsNullOrEmpty(objF17TData.F17T_Number) ? objF17TData.F17T_Number : (object)DBNull.Value)
            };

            return conn.executeInsertQuery(strSQL, spArr);
        }

        ///<summary>
        ///<para>Type: Function</para>
        ///<para>Name: DeleteDataByLineNo</para>
        ///<para>Discription: Delete data by line number.</para>
        ///</summary>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            // Removes only rows matching all three keys. Other lines with the same KDAT_No and
            // UtiwakeID are left alone, and LineNo and LastIndex of the remaining rows are not
            // touched here.
            string strSQL = "DELETE FROM F17T WHERE F17T_KDAT_No = @KDAT_No AND F17T_KUIT_UtiwakeID = @UtiwakeID AND F17T_LineNo = @LineNo;";
            DBConnection conn = new DBConnection();
            SqlParameter[] spArr = new SqlParameter[]
            {
                new SqlParameter("@KDAT_No", nKDATNo),
                new SqlParameter("@UtiwakeID", nUtiwakeID),
                new SqlParameter("@LineNo", nLineNo)
            };

            return conn.executeDeleteQuery(strSQL, spArr);
        }

        ///<summary>
        ///<para>Type: Function</para>
        ///<para>Name: UpdateDataByLineNo</para>
        ///<para>Discription: Update data in edit mode by line number.</para>
        ///</summary>
        public static bool UpdateDataByLineNo(F17T objF17TData)
        {
            bool result = true;
            // Exceptions from DBConnection or the update become false. A caller cannot tell these
            // apart from a failed update reported by executeUpdateQuery.
            try
            {

                // SET covers LastIndex and every data column, while the keys only select the row,
                // so keys are never changed by this method.
                string strSQL = "UPDATE F17T SET F17T_LastIndex = @LastIndex, F17T_Kind = @Kind, F17T_Use = @Use, " +
                    "F17T_Place = @Place, F17T_Name = @Name, F17T_Address = @Address, F17T_P_Start = @P_Start, F17T_P_End = @P_End, " +
                    "F17T_Money = @Money, F17T_Tekiyo = @Tekiyo, F17T_Number = @Number " +
                    "WHERE F17T_KDAT_No = @KDAT_No AND F17T_KUIT_UtiwakeID = @UtiwakeID AND F17T_LineNo = @LineNo;";
                DBConnection conn = new DBConnection();
                SqlParameter[] spArr = new SqlParameter[]
                {
                    new SqlParameter("@KDAT_No", objF17TData.F17T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF17TData.F17T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF17TData.F17T_LineNo),
                    new SqlParameter("@LastIndex", objF17TData.F17T_LastIndex),
                    new SqlParameter("@Kind", !string.IsNullOrEmpty(objF17TData.F17T_Kind) ? objF17TData.F17T_Kind : (object)DBNull.Value),
                    new SqlParameter("@Use", !string.IsNullOrEmpty(objF17TData.F17T_Use) ? objF17TData.F17T_Use : (object)DBNull.Value),
                    new SqlParameter("@Place", !string.IsNullOrEmpty(objF17TData.F17T_Place) ? objF17TData.F17T_Place : (object)DBNull.Value),
                    new SqlParameter("@Name", !string.IsNullOrEmpty(objF17TData.F17T_Name) ? objF17TData.F17T_Name : (object)DBNull.Value),
                    new SqlParameter("@Address", !string.IsNullOrEmpty(objF17TData.F17T_Address) ? objF17TData.F17T_Address : (object)DBNull.Value),
                    new SqlParameter("@P_Start", objF17TData.F17T_P_Start == 0 ? (object)DBNull.Value : objF17TData.F17T_P_Start),
                    new SqlParameter("@P_End", objF17TData.F17T_P_End == 0 ? (object)DBNull.Value : objF17TData.F17T_P_End),
                    new SqlParameter("@Money", objF17TData.F17T_Money == 0 ? (object)DBNull.Value : objF17TData.F17T_Money),
                    new SqlParameter("@Tekiyo", !string.IsNullOrEmpty(objF17TData.F17T_Tekiyo) ? objF17TData.F17T_Tekiyo : (object)DBNull.Value),
                    new SqlParameter("@Number", !string.IsNullOrEmpty(objF17TData.F17T_Number) ? objF17TData.F17T_Number : (object)DBNull.Value)
                };

                result = conn.executeUpdateQuery(strSQL, spArr);
            }
            catch
            {
                return false;
            }
            return result;
        }
    }
}

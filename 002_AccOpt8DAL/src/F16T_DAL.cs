/*
 * Writes rows of the F16T table through DBConnection using parameterized SQL. It does one insert,
 * one delete and one update, and each addresses a row by the three keys KDAT_No, UtiwakeID and
 * LineNo. Insert and update share the same value mapping: a null or empty string and a numeric
 * zero are both sent as database NULL. Each method builds its own DBConnection and returns the
 * bool that the connection's execute method gives. Only the update catches exceptions.
 */
using System;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    /// <summary>
    /// Holds no state. Every method takes its data as arguments and creates a new DBConnection, so
    /// calls share nothing with each other.
    /// </summary>
    public static class F16T_DAL
    {
        /// <summary>
        /// Adds one F16T row built from objF16TData. Exceptions raised while building parameters or
        /// running the statement are not caught here and reach the caller, unlike in
        /// UpdateDataByLineNo.
        /// </summary>
        public static bool InsertByUtiwakeID(F16T objF16TData)
        {
            

            // The statement lists no column names, so the seventeen values are matched by
            // position. Their order must stay equal to the table's column order, and any change to
            // the table's columns means this list must change with it.
            string strSQL = "INSERT INTO F16T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Post, @Job, @Name, @Address, @Relate, @Work, @Return, @SyoyoCin, @SyoyoC, @SyoyoR, @Money, @TotalOut, @Taisyoku);";
            DBConnection conn = new DBConnection();
            // Numeric fields treat zero as nothing entered. For example, an F16T_Money of 0 is
            // written as NULL while 1500 is written as 1500. LastIndex and the three keys are
            // always sent as given.
            SqlParameter[] spArr = new SqlParameter[]
            {
                new SqlParameter("@KDAT_No", objF16TData.F16T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF16TData.F16T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF16TData.F16T_LineNo),
                new SqlParameter("@LastIndex", objF16TData.F16T_LastIndex),
                new SqlParameter("@Post", !string.IsNullOrEmpty(objF16TData.F16T_Post)? objF16TData.F16T_Post : (object)DBNull.Value),
                new SqlParameter("@Job", !string.IsNullOrEmpty(objF16TData.F16T_Job) ? objF16TData.F16T_Job : (object)DBNull.Value),
                new SqlParameter("@Name", !string.IsNullOrEmpty(objF16TData.F16T_Name) ? objF16TData.F16T_Name : (object)DBNull.Value),
                new SqlParameter("@Address", !string.IsNullOrEmpty(objF16TData.F16T_Address) ? objF16TData.F16T_Address : (object)DBNull.Value),
                new SqlParameter("@Relate", !string.IsNullOrEmpty(objF16TData.F16T_Relate) ? objF16TData.F16T_Relate : (object)DBNull.Value),
                new SqlParameter("@Work", !string.IsNullOrEmpty(objF16TData.F16T_Work) ? objF16TData.F16T_Work : (object)DBNull.Value),
                new SqlParameter("@Return", objF16TData.F16T_Return == 0 ? (object)DBNull.Value : objF16TData.F16T_Return),
                new SqlParameter("@SyoyoCin", objF16TData.F16T_SyoyoCin == 0 ? (object)DBNull.Value : objF16TData.F16T_SyoyoCin),
                new SqlParameter("@SyoyoC", objF16TData.F16T_SyoyoC == 0 ? (object)DBNull.Value : objF16TData.F16T_SyoyoC),
                new SqlParameter("@SyoyoR", objF16TData.F16T_SyoyoR == 0 ? (object)DBNull.Value : objF16TData.F16T_SyoyoR),
                new SqlParameter("@Money", objF16TData.F16T_Money == 0 ? (object)DBNull.Value : objF16TData.F16T_Money),
                new SqlParameter("@TotalOut", objF16TData.F16T_TotalOut == 0 ? (object)DBNull.Value : objF16TData.F16T_TotalOut),
                new SqlParameter("@Taisyoku", objF16TData.F16T_Taisyoku == 0 ? (object)DBNull.Value : objF16TData.F16T_Taisyoku)
            };

            // Returns whatever executeInsertQuery reports for this statement.
            return conn.executeInsertQuery(strSQL, spArr);
        }

        ///<summary>
        ///<para>Type: Function</para>
        ///<para>Name: DeleteDataByLineNo</para>
        ///<para>Discription: Delete data by line number.</para>
        ///</summary>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            // The three keys together select the row. If no row matches, nothing is deleted, and
            // the result is whatever executeDeleteQuery returns for that case.
            string strSQL = "DELETE FROM F16T WHERE F16T_KDAT_No = @KDAT_No AND F16T_KUIT_UtiwakeID = @UtiwakeID AND F16T_LineNo = @LineNo;";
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
        public static bool UpdateDataByLineNo(F16T objF16TData)
        {
            bool result = true;
            // Any exception from DBConnection or from running the update becomes false. A caller
            // therefore cannot tell an error apart from an update that executeUpdateQuery reported
            // as failed.
            try
            {

                // Only non-key columns are set, and the keys appear only in the WHERE clause. A
                // row's keys are never changed here, and keys that match no row update nothing.
                string strSQL = "UPDATE F16T SET F16T_LastIndex = @LastIndex, F16T_Post = @Post, " +
                    "F16T_Job = @Job, F16T_Name = @Name, F16T_Relate = @Relate, F16T_Address = @Address, F16T_Work = @Work, " +
                    "F16T_Money = @Money, F16T_SyoyoCin = @SyoyoCin, F16T_SyoyoC = @SyoyoC, F16T_SyoyoR = @SyoyoR, " +
                    "F16T_Return = @Return, F16T_TotalOut = @TotalOut, F16T_Taisyoku = @Taisyoku " +
                    "WHERE F16T_KDAT_No = @KDAT_No AND F16T_KUIT_UtiwakeID = @UtiwakeID AND F16T_LineNo = @LineNo;";
                DBConnection conn = new DBConnection();
                // The parameter order differs from the insert. This has no effect because each
                // parameter is bound by name and the UPDATE names each column. The same rules
                // turning empty strings and zero numbers into NULL apply.
                SqlParameter[] spArr = new SqlParameter[]
                {
                    new SqlParameter("@KDAT_No", objF16TData.F16T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF16TData.F16T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF16TData.F16T_LineNo),
                    new SqlParameter("@LastIndex", objF16TData.F16T_LastIndex),
                    new SqlParameter("@Post", !string.IsNullOrEmpty(objF16TData.F16T_Post)? objF16TData.F16T_Post : (object)DBNull.Value),
                    new SqlParameter("@Job", !string.IsNullOrEmpty(objF16TData.F16T_Job) ? objF16TData.F16T_Job : (object)DBNull.Value),
                    new SqlParameter("@Name", !string.IsNullOrEmpty(objF16TData.F16T_Name) ? objF16TData.F16T_Name : (object)DBNull.Value),
                    new SqlParameter("@Address", !string.IsNullOrEmpty(objF16TData.F16T_Address) ? objF16TData.F16T_Address : (object)DBNull.Value),
                    new SqlParameter("@Relate", !string.IsNullOrEmpty(objF16TData.F16T_Relate) ? objF16TData.F16T_Relate : (object)DBNull.Value),
                    new SqlParameter("@Work", !string.IsNullOrEmpty(objF16TData.F16T_Work) ? objF16TData.F16T_Work : (object)DBNull.Value),
                    new SqlParameter("@Money", objF16TData.F16T_Money == 0 ? (object)DBNull.Value : objF16TData.F16T_Money),
                    new SqlParameter("@SyoyoCin", objF16TData.F16T_SyoyoCin == 0 ? (object)DBNull.Value : objF16TData.F16T_SyoyoCin),
                    new SqlParameter("@SyoyoC", objF16TData.F16T_SyoyoC == 0 ? (object)DBNull.Value : objF16TData.F16T_SyoyoC),
                    new SqlParameter("@SyoyoR", objF16TData.F16T_SyoyoR == 0 ? (object)DBNull.Value : objF16TData.F16T_SyoyoR),
                    new SqlParameter("@Return", objF16TData.F16T_Return == 0 ? (object)DBNull.Value : objF16TData.F16T_Return),
                    new SqlParameter("@TotalOut", objF16TData.F16T_TotalOut == 0 ? (object)DBNull.Value : objF16TData.F16T_TotalOut),
                    new SqlParameter("@Taisyoku", objF16TData.F16T_Taisyoku == 0 ? (object)DBNull.Value : objF16TData.F16T_Taisyoku)
                };

                result = conn.executeUpdateQuery(strSQL, spArr);
            }
            catch
            {
                return false;
            }
            // Holds the value from executeUpdateQuery, since the starting true is overwritten
            // whenever the try block completes.
            return result;
        }
    }
}

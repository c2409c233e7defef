/*
 * Inserts, deletes and updates rows of table F15T through SqlHelper.DBConnection, each row found
 * by the triple KDAT_No, UtiwakeID and LineNo. Insert and update bind the same fifteen values from
 * an F15T object, sending an empty or null string or a zero decimal as DBNull. Both also send NULL
 * for the area column whatever F15T_Area holds. Each method creates its own DBConnection object
 * and wraps its work in a catch that turns any exception into false, so callers learn of a failure
 * only through the returned bool.
 */
using System;
using System.Data.SqlClient;

namespace AccOpt8DAL
{
    public static class F15T_DAL
    {
        /// <summary>
        /// Adds one row. With no column list in the INSERT, the fifteen placeholders must follow
        /// F15T's column order, so any change to that table's columns needs this list changed too.
        /// </summary>
        public static bool InsertByUtiwakeID(F15T objF15TData)
        {
            // This is returned only after executeInsertQuery has overwritten it, so its initial
            // true never reaches the caller.
            bool blnSuccess = true;

            try
            {
                string strQuery = "INSERT INTO F15T VALUES("
            + "@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Name,"
            + "@Address, @Chief, @Relate, @Job, @Money,"
            + " @Stock, @Worker, @Area, @TaxOffice, @Tekiyo);";

                SqlHelper.DBConnection objDBConnection = new SqlHelper.DBConnection();
                // Fifteen entries, one for each placeholder. SqlClient matches them by name, so
                // their slot order is free.
                SqlParameter[] arrParamter = new SqlParameter[15];
                arrParamter[0] = new SqlParameter("@KDAT_No", objF15TData.F15T_KDAT_No);
                arrParamter[1] = new SqlParameter("@UtiwakeID", objF15TData.F15T_KUIT_UtiwakeID);
                arrParamter[2] = new SqlParameter("@LineNo", objF15TData.F15T_LineNo);
                arrParamter[3] = new SqlParameter("@LastIndex", objF15TData.F15T_LastIndex);
                arrParamter[4] = new SqlParameter("@Name", string.IsNullOrEmpty(objF15TData.F15T_Name) ? System.DBNull.Value : (object)objF15TData.F15T_Name);
                arrParamter[5] = new SqlParameter("@Address", string.IsNullOrEmpty(objF15TData.F15T_Address) ? System.DBNull.Value : (object)objF15TData.F15T_Address);
                arrParamter[6] = new SqlParameter("@Chief", string.IsNullOrEmpty(objF15TData.F15T_Chief) ? System.DBNull.Value : (object)objF15TData.F15T_Chief);
                arrParamter[7] = new SqlParameter("@Relate", string.IsNullOrEmpty(objF15TData.F15T_Relate) ? System.DBNull.Value : (object)objF15TData.F15T_Relate);
                arrParamter[8] = new SqlParameter("@Job", string.IsNullOrEmpty(objF15TData.F15T_Job) ? System.DBNull.Value : (object)objF15TData.F15T_Job);
                // Zero amounts are stored as NULL: Money 0 becomes NULL, while Money 250 stays
                // 250. Stock and Worker follow the same rule.
                arrParamter[9] = new SqlParameter("@Money", objF15TData.F15T_Money == 0 ? DBNull.Value : (object)objF15TData.F15T_Money);
                arrParamter[10] = new SqlParameter("@Stock", objF15TData.F15T_Stock == 0 ? DBNull.Value : (object)objF15TData.F15T_Stock);
                arrParamter[11] = new SqlParameter("@Worker", objF15TData.F15T_Worker == 0 ? DBNull.Value : (object)objF15TData.F15T_Worker);
                // Area is bound to NULL every time, and this method never reads the string in
                // F15T_Area.
                arrParamter[12] = new SqlParameter("@Area", DBNull.Value);
                arrParamter[13] = new SqlParameter("@TaxOffice", string.IsNullOrEmpty(objF15TData.F15T_TaxOffice) ? System.DBNull.Value : (object)objF15TData.F15T_TaxOffice);
                arrParamter[14] = new SqlParameter("@Tekiyo", string.IsNullOrEmpty(objF15TData.F15T_Tekiyo) ? System.DBNull.Value : (object)objF15TData.F15T_Tekiyo);
                blnSuccess = (objDBConnection.executeInsertQuery(strQuery, arrParamter));
            }
            catch { return false; }
            return blnSuccess;
        }

        /// <summary>
        /// Removes only the row whose three key parts all match, so other lines under the same
        /// KDAT_No and UtiwakeID are untouched. Returns executeDeleteQuery's result, or false on
        /// any exception.
        /// </summary>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            bool blnSuccess = true;

            try
            {
                string strQuery = "DELETE FROM F15T" + " WHERE F15T_KDAT_No = @KDAT_No AND F15T_KUIT_UtiwakeID = @UtiwakeID AND F15T_LineNo = @LineNo;";
                SqlHelper.DBConnection objDBConnection = new SqlHelper.DBConnection();
                SqlParameter[] arrParamter = new SqlParameter[]{
            new SqlParameter("@KDAT_No", nKDATNo),
            new SqlParameter("@UtiwakeID", nUtiwakeID),
            new SqlParameter("@LineNo", nLineNo)
            };

                blnSuccess = (objDBConnection.executeDeleteQuery(strQuery, arrParamter));
            }
            catch { return false; }
            return blnSuccess;
        }

        /// <summary>
        /// Overwrites all non-key columns of the row matched by the three key values, using the
        /// insert's NULL rules, so an empty field on the object clears the stored value. The key
        /// columns appear only in WHERE, so they cannot be changed here.
        /// </summary>
        public static bool UpdateDataByLineNo(F15T objF15TData)
        {
            bool blnSuccess = true;

            try
            {
                string strQuery = "UPDATE F15T" +
                    " SET F15T_LastIndex = @LastIndex, F15T_Name = @Name, F15T_Address = @Address, F15T_Chief = @Chief"
                    + ", F15T_Relate = @Relate, F15T_Job = @Job, F15T_Money = @Money, F15T_Stock = @Stock, F15T_Worker = @Worker"
                    + " , F15T_Area = @Area, F15T_TaxOffice = @TaxOffice, F15T_Tekiyo = @Tekiyo"
                    + " WHERE F15T_KDAT_No = @KDAT_No AND F15T_KUIT_UtiwakeID = @UtiwakeID AND F15T_LineNo = @LineNo;";

                SqlHelper.DBConnection objDBConnection = new SqlHelper.DBConnection();
                SqlParameter[] arrParamter = new SqlParameter[15];
                arrParamter[0] = new SqlParameter("@KDAT_No", objF15TData.F15T_KDAT_No);
                arrParamter[1] = new SqlParameter("@UtiwakeID", objF15TData.F15T_KUIT_UtiwakeID);
                arrParamter[2] = new SqlParameter("@LineNo", objF15TData.F15T_LineNo);
                arrParamter[3] = new SqlParameter("@LastIndex", objF15TData.F15T_LastIndex);
                arrParamter[4] = new SqlParameter("@Name", string.IsNullOrEmpty(objF15TData.F15T_Name) ? System.DBNull.Value : (object)objF15TData.F15T_Name);
                arrParamter[5] = new SqlParameter("@Address", string.IsNullOrEmpty(objF15TData.F15T_Address) ? System.DBNull.Value : (object)objF15TData.F15T_Address);
                arrParamter[6] = new SqlParameter("@Chief", string.IsNullOrEmpty(objF15TData.F15T_Chief) ? System.DBNull.Value : (object)objF15TData.F15T_Chief);
                arrParamter[7] = new SqlParameter("@Relate", string.IsNullOrEmpty(objF15TData.F15T_Relate) ? System.DBNull.Value : (object)objF15TData.F15T_Relate);
                arrParamter[8] = new SqlParameter("@Job", string.IsNullOrEmpty(objF15TData.F15T_Job) ? System.DBNull.Value : (object)objF15TData.F15T_Job);
                arrParamter[9] = new SqlParameter("@Money", objF15TData.F15T_Money == 0 ? DBNull.Value : (object)objF15TData.F15T_Money);
                arrParamter[10] = new SqlParameter("@Stock", objF15TData.F15T_Stock == 0 ? DBNull.Value : (object)objF15TData.F15T_Stock);
                arrParamter[11] = new SqlParameter("@Worker", objF15TData.F15T_Worker == 0 ? DBNull.Value : (object)objF15TData.F15T_Worker);
                // As in the insert, Area gets NULL regardless of F15T_Area. Since the SET list
                // names F15T_Area, every update leaves that column NULL.
                arrParamter[12] = new SqlParameter("@Area", DBNull.Value);
                arrParamter[13] = new SqlParameter("@TaxOffice", string.IsNullOrEmpty(objF15TData.F15T_TaxOffice) ? System.DBNull.Value : (object)objF15TData.F15T_TaxOffice);
                arrParamter[14] = new SqlParameter("@Tekiyo", string.IsNullOrEmpty(objF15TData.F15T_Tekiyo) ? System.DBNull.Value : (object)objF15TData.F15T_Tekiyo);
                blnSuccess = (objDBConnection.executeUpdateQuery(strQuery, arrParamter));
            }
            catch { return false; }
            return blnSuccess;
        }

    }
}

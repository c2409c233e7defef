/*
 * Writes rows of table F14T through SqlHelper.DBConnection, each row found by the triple KDAT_No,
 * UtiwakeID and LineNo, which the insert supplies and the delete and update match on. Insert and
 * update bind the same sixteen values from an F14T object and share one rule: an empty or null
 * string and a numeric zero are sent as DBNull, so a zero written here is later read back as NULL.
 * Each call creates its own DBConnection object, and the static class keeps no state between
 * calls. Insert and delete let exceptions reach the caller, while update turns any exception into
 * false.
 */
using System;
using System.Data.SqlClient;

namespace AccOpt8DAL
{
    public static class F14T_DAL
    {
        /// <summary>
        /// Adds one F14T row and returns what executeInsertQuery reports. The INSERT has no column
        /// list, so the sixteen placeholders must stay in the table's column order, and any change
        /// to F14T's columns needs this VALUES list changed to match.
        /// </summary>
        public static bool InsertByUtiwakeID(F14T objF14TData)
        {
            string strQuery = "INSERT INTO F14T VALUES("
            + "@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind,"
            + " @Place, @Item, @AllArea, @Date, @Name,"
            + " @Address, @Area, @Money, @AllMoney, @GetDate, @Number);";
            SqlHelper.DBConnection objDBConnection = new SqlHelper.DBConnection();
            // SqlClient binds parameters by name, so their array slots need not follow the VALUES
            // order. The array still needs one entry for each placeholder, which is 16 here.
            SqlParameter[] arrParamter = new SqlParameter[16];
            arrParamter[0] = new SqlParameter("@KDAT_No", objF14TData.F14T_KDAT_No);
            arrParamter[1] = new SqlParameter("@UtiwakeID", objF14TData.F14T_KUIT_UtiwakeID);
            arrParamter[2] = new SqlParameter("@LineNo", objF14TData.F14T_LineNo);
            arrParamter[3] = new SqlParameter("@LastIndex", objF14TData.F14T_LastIndex);
            // Empty text becomes NULL: a Kind of "" and a Kind of null both store NULL, never an
            // empty string. The three key values and LastIndex above are passed unchanged.
            arrParamter[4] = new SqlParameter("@Kind", string.IsNullOrEmpty(objF14TData.F14T_Kind) ? System.DBNull.Value : (object)objF14TData.F14T_Kind);
            arrParamter[5] = new SqlParameter("@Place", string.IsNullOrEmpty(objF14TData.F14T_Place) ? System.DBNull.Value : (object)objF14TData.F14T_Place);
            arrParamter[6] = new SqlParameter("@Item", string.IsNullOrEmpty(objF14TData.F14T_Item) ? System.DBNull.Value : (object)objF14TData.F14T_Item);
            // Numeric fields treat zero as absent: AllArea 0 is stored as NULL, and any other
            // value is stored as given. Date and GetDate follow the same rule, so a zero date also
            // becomes NULL.
            arrParamter[7] = new SqlParameter("@AllArea", objF14TData.F14T_AllArea == 0 ? System.DBNull.Value : (object)objF14TData.F14T_AllArea);
            arrParamter[8] = new SqlParameter("@Date", objF14TData.F14T_Date == 0 ? System.DBNull.Value : (object)objF14TData.F14T_Date);
            arrParamter[9] = new SqlParameter("@Name", string.IsNullOrEmpty(objF14TData.F14T_Name) ? System.DBNull.Value : (object)objF14TData.F14T_Name);
            arrParamter[10] = new SqlParameter("@Address", string.IsNullOrEmpty(objF14TData.F14T_Address) ? System.DBNull.Value : (object)objF14TData.F14T_Address);
            arrParamter[11] = new SqlParameter("@Area", objF14TData.F14T_Area == 0 ? System.DBNull.Value : (object)objF14TData.F14T_Area);
            arrParamter[12] = new SqlParameter("@Money", objF14TData.F14T_Money == 0 ? System.DBNull.Value : (object)objF14TData.F14T_Money);
            arrParamter[13] = new SqlParameter("@AllMoney", objF14TData.F14T_AllMoney == 0 ? System.DBNull.Value : (object)objF14TData.F14T_AllMoney);
            arrParamter[14] = new SqlParameter("@GetDate", objF14TData.F14T_GetDate == 0 ? System.DBNull.Value : (object)objF14TData.F14T_GetDate);
            arrParamter[15] = new SqlParameter("@Number", string.IsNullOrEmpty(objF14TData.F14T_Number) ? System.DBNull.Value : (object)objF14TData.F14T_Number);
            // There is no try/catch here, so any exception from building the parameters or from
            // executeInsertQuery goes to the caller. A null objF14TData throws as well.
            return objDBConnection.executeInsertQuery(strQuery, arrParamter);
        }

        /// <summary>
        /// Removes only the row whose three key parts all match, so other lines under the same
        /// KDAT_No and UtiwakeID stay. Returns executeDeleteQuery's result unchanged, and
        /// exceptions propagate as in the insert.
        /// </summary>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            string strQuery = "DELETE FROM F14T" + " WHERE F14T_KDAT_No = @KDAT_No AND F14T_KUIT_UtiwakeID = @UtiwakeID AND F14T_LineNo = @LineNo;";
            SqlHelper.DBConnection objDBConnection = new SqlHelper.DBConnection();
            SqlParameter[] arrParamter = new SqlParameter[]{
            new SqlParameter("@KDAT_No", nKDATNo),
            new SqlParameter("@UtiwakeID", nUtiwakeID),
            new SqlParameter("@LineNo", nLineNo)
            };

            return (objDBConnection.executeDeleteQuery(strQuery, arrParamter));
        }

        /// <summary>
        /// Rewrites every non-key column of the row picked by the three key values, using the
        /// insert's empty-to-NULL and zero-to-NULL rules, so a field cleared on the object is
        /// cleared in the table. The key columns appear only in WHERE and cannot be changed here.
        /// </summary>
        public static bool UpdateDataByLineNo(F14T objF14TData)
        {
            // This is returned only after executeUpdateQuery has overwritten it, so its initial
            // true never reaches the caller.
            bool blnSuccess = true;

            try
            {
                string strQuery = "UPDATE F14T" +
                    " SET F14T_LastIndex = @LastIndex, F14T_Kind = @Kind, F14T_Place = @Place, F14T_Item = @Item,"
                    + " F14T_AllArea = @AllArea, F14T_Date = @Date, F14T_Name = @Name, F14T_Address = @Address,"
                    + " F14T_Area = @Area, F14T_Money = @Money, F14T_AllMoney = @AllMoney, F14T_GetDate = @GetDate, F14T_Number = @Number"
                    + " WHERE F14T_KDAT_No = @KDAT_No AND F14T_KUIT_UtiwakeID = @UtiwakeID AND F14T_LineNo = @LineNo;";

                SqlHelper.DBConnection objDBConnection = new SqlHelper.DBConnection();
                // Sixteen entries, one for each placeholder: the three key values go to WHERE and
                // the other thirteen go to SET.
                SqlParameter[] arrParamter = new SqlParameter[16];
                arrParamter[0] = new SqlParameter("@KDAT_No", objF14TData.F14T_KDAT_No);
                arrParamter[1] = new SqlParameter("@UtiwakeID", objF14TData.F14T_KUIT_UtiwakeID);
                arrParamter[2] = new SqlParameter("@LineNo", objF14TData.F14T_LineNo);
                arrParamter[3] = new SqlParameter("@LastIndex", objF14TData.F14T_LastIndex);
                arrParamter[4] = new SqlParameter("@Kind", string.IsNullOrEmpty(objF14TData.F14T_Kind) ? System.DBNull.Value : (object)objF14TData.F14T_Kind);
                arrParamter[5] = new SqlParameter("@Place", string.IsNullOrEmpty(objF14TData.F14T_Place) ? System.DBNull.Value : (object)objF14TData.F14T_Place);
                arrParamter[6] = new SqlParameter("@Item", string.IsNullOrEmpty(objF14TData.F14T_Item) ? System.DBNull.Value : (object)objF14TData.F14T_Item);
                arrParamter[7] = new SqlParameter("@AllArea", objF14TData.F14T_AllArea == 0 ? System.DBNull.Value : (object)objF14TData.F14T_AllArea);
                arrParamter[8] = new SqlParameter("@Date", objF14TData.F14T_Date == 0 ? System.DBNull.Value : (object)objF14TData.F14T_Date);
                arrParamter[9] = new SqlParameter("@Name", string.IsNullOrEmpty(objF14TData.F14T_Name) ? System.DBNull.Value : (object)objF14TData.F14T_Name);
                arrParamter[10] = new SqlParameter("@Address", string.IsNullOrEmpty(objF14TData.F14T_Address) ? System.DBNull.Value : (object)objF14TData.F14T_Address);
                arrParamter[11] = new SqlParameter("@Area", objF14TData.F14T_Area == 0 ? System.DBNull.Value : (object)objF14TData.F14T_Area);
                arrParamter[12] = new SqlParameter("@Money", objF14TData.F14T_Money == 0 ? System.DBNull.Value : (object)objF14TData.F14T_Money);
                arrParamter[13] = new SqlParameter("@AllMoney", objF14TData.F14T_AllMoney == 0 ? System.DBNull.Value : (object)objF14TData.F14T_AllMoney);
                arrParamter[14] = new SqlParameter("@GetDate", objF14TData.F14T_GetDate == 0 ? System.DBNull.Value : (object)objF14TData.F14T_GetDate);
                arrParamter[15] = new SqlParameter("@Number", string.IsNullOrEmpty(objF14TData.F14T_Number) ? System.DBNull.Value : (object)objF14TData.F14T_Number);
                blnSuccess = (objDBConnection.executeUpdateQuery(strQuery, arrParamter));
            }
            catch { return false; }
            return blnSuccess;
        }
    }
}

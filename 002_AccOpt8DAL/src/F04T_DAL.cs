/*
 * Persists F04T objects into the F04T table through a new DBConnection per call and parameterised
 * SQL. Rows are addressed by the composite of KDAT_No, UtiwakeID and LineNo. Insert, delete and
 * the full update use that key as given, while UpdateLineNo rewrites only the LineNo part, so a
 * row can be moved to another line position. On insert and update, empty or null strings and a
 * zero Money are stored as NULL. The two update methods convert any exception into false, while
 * insert and delete leave exceptions to the caller.
 */
using AccOpt8DAL.SqlHelper;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace AccOpt8DAL
{
    public static class F04T_DAL
    {
        public static bool InsertByUtiwakeID(F04T objF04TData)
        {
            // Positional VALUES list: the eleven values must match the F04T column order exactly,
            // from KDAT_No through Number.
            String strSql = "INSERT INTO F04T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Name, @Address, @Relate, @Money, @Deal, @Number);";

            DBConnection dataBaseConnector = new DBConnection();
            // For example, a Relate of "" and a Money of 0m both become DBNull, while a Money of
            // 0.5m and a LastIndex of false are sent unchanged, because only the optional columns
            // are checked.
            SqlParameter[] param =
            {
                new SqlParameter("@KDAT_No", objF04TData.F04T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF04TData.F04T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF04TData.F04T_LineNo),
                new SqlParameter("@LastIndex", objF04TData.F04T_LastIndex),
                new SqlParameter("@Kind",!String.IsNullOrEmpty(objF04TData.F04T_Kind)?objF04TData.F04T_Kind:(object)DBNull.Value),
                new SqlParameter("@Name",!String.IsNullOrEmpty(objF04TData.F04T_Name)?objF04TData.F04T_Name:(object)DBNull.Value),
                new SqlParameter("@Address",!String.IsNullOrEmpty(objF04TData.F04T_Address)?objF04TData.F04T_Address:(object)DBNull.Value),
                new SqlParameter("@Relate",!String.IsNullOrEmpty(objF04TData.F04T_Relate)?objF04TData.F04T_Relate:(object)DBNull.Value),
                new SqlParameter("@Money",(objF04TData.F04T_Money == 0) ? DBNull.Value : (object)objF04TData.F04T_Money),
                new SqlParameter("@Deal",!String.IsNullOrEmpty(objF04TData.F04T_Deal)?objF04TData.F04T_Deal:(object)DBNull.Value),
                new SqlParameter("@Number",!String.IsNullOrEmpty(objF04TData.F04T_Number)?objF04TData.F04T_Number:(object)DBNull.Value),
            };

            return dataBaseConnector.executeInsertQuery(strSql, param);
        }

        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            // Removes the line with this exact key; lines after it keep their old numbers unless
            // the caller shifts them with UpdateLineNo.
            String strSql = "DELETE FROM F04T WHERE F04T_KDAT_No = @KDAT_No AND F04T_KUIT_UtiwakeID = @UtiwakeID AND F04T_LineNo = @LineNo;";

            DBConnection dataBaseConnector = new DBConnection();

            SqlParameter[] param =
            {
                new SqlParameter("@KDAT_No", nKDATNo),
                new SqlParameter("@UtiwakeID", nUtiwakeID),
                new SqlParameter("@LineNo",nLineNo)
            };

            return dataBaseConnector.executeDeleteQuery(strSql, param);
        }

        public static bool UpdateLineNo(F04T objF04TData, int nLineNo)
        {
            bool bRtn = true;
            try
            {
                // @LineNo selects the current row and @newLineNo is its replacement; swapping
                // these two parameters would move the wrong row.
                String strSql = "UPDATE F04T SET F04T_LineNo = @newLineNo WHERE F04T_KDAT_No = @KDAT_No AND F04T_KUIT_UtiwakeID = @UtiwakeID AND F04T_LineNo = @LineNo;";
                DBConnection dataBaseConnector = new DBConnection();
                SqlParameter[] param =
                {
                new SqlParameter("@KDAT_No", objF04TData.F04T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF04TData.F04T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF04TData.F04T_LineNo),
                new SqlParameter("@newLineNo", nLineNo),
                };
                bRtn = dataBaseConnector.executeUpdateQuery(strSql, param);
            }
            catch
            {
                return false;
            }
            return bRtn;
        }

        public static bool UpdateDataByLineNo(F04T objF04TData)
        {
            bool bRtn = true;
            try
            {
                // Same column set as the insert except the key, which only selects the row and is
                // never changed here; changing the position is left to UpdateLineNo.
                String strSql = "UPDATE F04T SET F04T_LastIndex = @LastIndex, F04T_Kind = @Kind, F04T_Name = @Name,  F04T_Address = @Address, F04T_Relate = @Relate, F04T_Money = @Money, F04T_Deal = @Deal, F04T_Number = @Number  WHERE F04T_KDAT_No = @KDAT_No AND F04T_KUIT_UtiwakeID = @UtiwakeID AND F04T_LineNo = @LineNo;";
                DBConnection dataBaseConnector = new DBConnection();
                SqlParameter[] param =
                {
                new SqlParameter("@KDAT_No", objF04TData.F04T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF04TData.F04T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF04TData.F04T_LineNo),
                new SqlParameter("@LastIndex", objF04TData.F04T_LastIndex),
                new SqlParameter("@Kind",!String.IsNullOrEmpty(objF04TData.F04T_Kind)?objF04TData.F04T_Kind:(object)DBNull.Value),
                new SqlParameter("@Name",!String.IsNullOrEmpty(objF04TData.F04T_Name)?objF04TData.F04T_Name:(object)DBNull.Value),
                new SqlParameter("@Address",!String.IsNullOrEmpty(objF04TData.F04T_Address)?objF04TData.F04T_Address:(object)DBNull.Value),
                new SqlParameter("@Relate",!String.IsNullOrEmpty(objF04TData.F04T_Relate)?objF04TData.F04T_Relate:(object)DBNull.Value),
                new SqlParameter("@Money",(objF04TData.F04T_Money == 0) ? DBNull.Value : (object)objF04TData.F04T_Money),
                new SqlParameter("@Deal",!String.IsNullOrEmpty(objF04TData.F04T_Deal)?objF04TData.F04T_Deal:(object)DBNull.Value),
                new SqlParameter("@Number",!String.IsNullOrEmpty(objF04TData.F04T_Number)?objF04TData.F04T_Number:(object)DBNull.Value),
                };
                // The execute call's result is returned as is; false comes either from the
                // connector or from the catch below.
                bRtn = dataBaseConnector.executeUpdateQuery(strSql, param);
            }
            catch
            {
                return false;
            }
            return bRtn;
        }
    }
}

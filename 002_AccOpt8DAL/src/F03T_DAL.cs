/*
 * Writes rows of the F03T table from F03T objects. Each call builds its own DBConnection, binds
 * the row key (KDAT_No, UtiwakeID, LineNo) and the data columns as SqlParameters, and passes a
 * parameterised statement to the matching execute method. Insert and update treat empty values the
 * same way: a null or empty string, or a Money of zero, is sent as DBNull, so reading such a row
 * back yields NULL rather than "" or 0. Only the update method catches exceptions and turns them
 * into false; insert and delete let them reach the caller.
 */
using AccOpt8DAL.SqlHelper;
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace AccOpt8DAL
{
    public static class F03T_DAL
    {
        public static bool InsertByUtiwakeID(F03T objF03TData)
        {
            // The INSERT names no columns, so the ten values must follow the table's column order;
            // adding or reordering a column in F03T breaks this statement.
            String strSql = "INSERT INTO F03T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Name, @Address, @Money, @Tekiyo, @Number);";

            DBConnection dataBaseConnector = new DBConnection();
            // The three key values are always sent as given, while the optional columns map null
            // or "" to DBNull. For example, a Name of "" and a Money of 0m both become NULL, so a
            // zero amount cannot be stored through this method.
            SqlParameter[] param =
            {
                new SqlParameter("@KDAT_No", objF03TData.F03T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF03TData.F03T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF03TData.F03T_LineNo),
                new SqlParameter("@LastIndex", objF03TData.F03T_LastIndex),
                new SqlParameter("@Kind",!String.IsNullOrEmpty(objF03TData.F03T_Kind)?objF03TData.F03T_Kind:(object)DBNull.Value),
                new SqlParameter("@Name",!String.IsNullOrEmpty(objF03TData.F03T_Name)?objF03TData.F03T_Name:(object)DBNull.Value),
                new SqlParameter("@Address",!String.IsNullOrEmpty(objF03TData.F03T_Address)?objF03TData.F03T_Address:(object)DBNull.Value),
                new SqlParameter("@Money",(objF03TData.F03T_Money == 0) ? DBNull.Value : (object)objF03TData.F03T_Money),
                new SqlParameter("@Tekiyo",!String.IsNullOrEmpty(objF03TData.F03T_Tekiyo)?objF03TData.F03T_Tekiyo:(object)DBNull.Value),
                new SqlParameter("@Number",!String.IsNullOrEmpty(objF03TData.F03T_Number)?objF03TData.F03T_Number:(object)DBNull.Value),
            };

            return dataBaseConnector.executeInsertQuery(strSql, param);
        }

        // 内訳IDと行番号から行を削除
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            // Removes only the row matching all three key parts; other lines of the same UtiwakeID
            // keep their LineNo, since nothing here renumbers them.
            String strSql = "DELETE FROM F03T WHERE F03T_KDAT_No = @KDAT_No AND F03T_KUIT_UtiwakeID = @UtiwakeID AND F03T_LineNo = @LineNo;";

            DBConnection dataBaseConnector = new DBConnection();

            
            SqlParameter[] param =
            {
                new SqlParameter("@KDAT_No", nKDATNo),
                new SqlParameter("@UtiwakeID", nUtiwakeID),
                new SqlParameter("@LineNo",nLineNo)
            };

            return dataBaseConnector.executeDeleteQuery(strSql, param);
        }

        //行番号からデータのアップデート
        public static bool UpdateDataByLineNo(F03T objF03TData)
        {
            bool bRtn = true;
            try
            {
                // Only LastIndex and the data columns are rewritten. The three key columns come
                // from the object and only select the row, so changing LineNo on the object
                // targets a different row instead of moving this one.
                String strSql = "UPDATE F03T SET F03T_LastIndex = @LastIndex, F03T_Kind = @Kind, F03T_Name = @Name, F03T_Address = @Address, F03T_Money = @Money, F03T_Tekiyo = @Tekiyo, F03T_Number = @Number WHERE F03T_KDAT_No = @KDAT_No AND F03T_KUIT_UtiwakeID = @UtiwakeID AND F03T_LineNo = @LineNo;";
                DBConnection dataBaseConnector = new DBConnection();
                SqlParameter[] param =
                {
                new SqlParameter("@KDAT_No", objF03TData.F03T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF03TData.F03T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF03TData.F03T_LineNo),
                new SqlParameter("@LastIndex", objF03TData.F03T_LastIndex),
                new SqlParameter("@Kind",!String.IsNullOrEmpty(objF03TData.F03T_Kind)?objF03TData.F03T_Kind:(object)DBNull.Value),
                new SqlParameter("@Name",!String.IsNullOrEmpty(objF03TData.F03T_Name)?objF03TData.F03T_Name:(object)DBNull.Value),
                new SqlParameter("@Address",!String.IsNullOrEmpty(objF03TData.F03T_Address)?objF03TData.F03T_Address:(object)DBNull.Value),
                new SqlParameter("@Money",(objF03TData.F03T_Money == 0) ? DBNull.Value : (object)objF03TData.F03T_Money),
                new SqlParameter("@Tekiyo",!String.IsNullOrEmpty(objF03TData.F03T_Tekiyo)?objF03TData.F03T_Tekiyo:(object)DBNull.Value),
                new SqlParameter("@Number",!String.IsNullOrEmpty(objF03TData.F03T_Number)?objF03TData.F03T_Number:(object)DBNull.Value),
                };
                // The initial true is always replaced by this result unless an exception jumps to
                // the catch, which reports false instead.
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

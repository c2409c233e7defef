/*
 * Reads, deletes and inserts rows of the CBIT table, each scoped by a save number (KDAT) and a
 * list ID. Every static method builds a parameterized SQL statement, creates a new DBConnection
 * for that call alone, and returns whatever the helper's select, delete or insert call gives back.
 * No state is kept between calls.
 */
using System.Data;
using AccOpt8DAL.SqlHelper;
using System.Data.SqlClient;

namespace AccOpt8DAL
{
    /// <summary>
    /// Holds one list entry: the same two values, number and name, that the select below returns.
    /// </summary>
    public class CBIT
    {
        private short nCBIT_ListNo;

        public short CBIT_ListNo
        {
            get { return nCBIT_ListNo; }
            set { nCBIT_ListNo = value; }
        }
        private string strCBIT_ListName;

        public string CBIT_ListName
        {
            get { return strCBIT_ListName; }
            set { strCBIT_ListName = value; }
        }
    }
    public class CBIT_DAL
    {
        public CBIT_DAL()
        {
        }

        /// <summary>
        /// CBITテーブルよりID指定でレコードを取得する。
        /// </summary>
        /// <param name="nKDATNo">保存No</param>
        /// <param name="nCBIT_ID">項目リストID番号</param>
        /// <returns>レコードデータ</returns>
        public static DataTable GetCBITDataByCBIT_ID(int nKDATNo, byte nCBIT_ID)
        {
            // Rows come back ordered by CBIT_ListNo, so callers get the entries of one list in
            // list-number order; an unknown KDAT/ID pair gives no rows.
            string strQuery = "Select CBIT_ListNo, CBIT_ListName From CBIT " +
                " WHERE CBIT_KDAT_No = @KDATNoValue AND CBIT_ID = @CBIT_ID ORDER BY CBIT_ListNo;";
            DBConnection objDB = new DBConnection();
            SqlParameter[] sqlparam = new SqlParameter[] {
                new SqlParameter("@KDATNoValue",nKDATNo),
                new SqlParameter("@CBIT_ID",nCBIT_ID)
            };

            return objDB.executeSelectQuery(strQuery, sqlparam);

        }

        /// <summary>
        /// CBITテーブルよりレコードを削除する。
        /// </summary>
        /// <param name="nKDATNo">保存No</param>
        /// <param name="nCBIT_ID">項目リストID番号</param>
        /// <returns>結果判定</returns>
        public static bool DeleteCBITByID(int nKDATNo, byte nCBIT_ID)
        {
            // Removes every row of the given list for that save number, not a single entry.
            string strQuery = "DELETE FROM CBIT WHERE CBIT_KDAT_No = @KDATNoValue AND CBIT_ID = @CBIT_ID;";
            DBConnection objDB = new DBConnection();
            SqlParameter[] sqlparam = new SqlParameter[]
            {
                new SqlParameter("@KDATNoValue",nKDATNo),
                new SqlParameter("@CBIT_ID",nCBIT_ID),
            };
            return objDB.executeDeleteQuery(strQuery, sqlparam);
        }

        /// <summary>
        /// CBITファイルに新規登録する
        /// </summary>
        /// <param name="nKDATNo">保存No</param>
        /// <param name="nCBIT_ID">項目リストID番号</param>
        /// <param name="nCBIT_No">項目NO</param>
        /// <param name="strName">項目名</param>
        /// <returns>結果判定</returns>
        public static bool InsertCBITByID(int nKDATNo, byte nCBIT_ID, byte nCBIT_No, string strName)
        {
            // No column list is given, so the five values fill the table's columns in its own
            // declared order; the parameter array below is bound by name, so its order does not
            // matter.
            string strQuery = "INSERT INTO CBIT VALUES(@KDATNoValue, @CBIT_ID, @CBIT_NO, @ListNO, @Name);";
            DBConnection objDB = new DBConnection();
            SqlParameter[] sqlparam = new SqlParameter[]
            {
                new SqlParameter("@KDATNoValue",nKDATNo),
                new SqlParameter("@CBIT_ID",nCBIT_ID),
                new SqlParameter("@CBIT_NO",nCBIT_No),
                new SqlParameter("@ListNO",nCBIT_No),
                new SqlParameter("@Name",strName)
            };
            return objDB.executeInsertQuery(strQuery, sqlparam);
        }
    }
}

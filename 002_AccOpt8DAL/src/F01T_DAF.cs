/*
 * Models one current-account check line (an F01T row) keyed by save number, debit/credit item ID
 * and line number, and writes such rows to the F01T table. The entity maps a numeric format
 * position to one field through GetValueByIFMTNo, and GetListData gives the same fields as strings
 * in the same order. Each static DAL method builds a parameterized statement over the three-part
 * key, creates a fresh DBConnection and turns any exception into false. On insert and update,
 * empty text and a zero amount are stored as NULL.
 */
using AccOpt8DAL.SqlHelper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace AccOpt8DAL
{
    /// <summary>
    /// '01'当座小切手テーブルを管理するクラス
    /// </summary>
    public class F01T
    {
        /// <summary>
        /// 保存No
        /// </summary>
        public int F01T_KDAT_No { get; set; }
        /// <summary>
        /// 行番号
        /// </summary>
        public int F01T_LineNo { get; set; }
        /// <summary>
        /// 貸借科目ID
        /// </summary>
        public int F01T_KUIT_UtiwakeID { get; set; }
        /// <summary>
        /// 最終行
        /// </summary>
        public bool F01T_LastIndex { get; set; }
        /// <summary>
        /// 銀行
        /// </summary>
        public string F01T_Bank { get; set; }
        /// <summary>
        /// 支店
        /// </summary>
        public string F01T_Branch { get; set; }
        /// <summary>
        /// 種類
        /// </summary>
        public string F01T_Kind { get; set; }
        /// <summary>
        /// 番号
        /// </summary>
        public string F01T_Number { get; set; }
        /// <summary>
        /// 金額
        /// </summary>
        public decimal F01T_Money { get; set; }
        /// <summary>
        /// 摘要
        /// </summary>
        public string F01T_Tekiyo { get; set; }

        /// <summary>
        /// Returns the field for position nIFMTNo, converted to T with Convert.ChangeType.
        /// Positions 1 to 6 select bank through summary. Any other number, such as 0 or 7, falls
        /// back to the save number. A null text field asked for as string stays null, while text
        /// that cannot convert to a numeric T, e.g. bank "ABC" as int, throws.
        /// </summary>
        public T GetValueByIFMTNo<T>(int nIFMTNo)
        {
            switch (nIFMTNo)
            {
                case 1: return (T)Convert.ChangeType(F01T_Bank, typeof(T));
                case 2: return (T)Convert.ChangeType(F01T_Branch, typeof(T));
                case 3: return (T)Convert.ChangeType(F01T_Kind, typeof(T));
                case 4: return (T)Convert.ChangeType(F01T_Number, typeof(T));
                // The amount is decimal, so asking for T as string yields its text in the current
                // culture, e.g. 1500 gives "1500".
                case 5: return (T)Convert.ChangeType(F01T_Money, typeof(T));
                case 6: return (T)Convert.ChangeType(F01T_Tekiyo, typeof(T));
                default: return (T)Convert.ChangeType(F01T_KDAT_No, typeof(T));
            }
        }

        /// <summary>
        /// Entries follow the same order as format positions 1 to 6, so list index i matches
        /// nIFMTNo i + 1. The amount becomes current-culture text, and null text fields stay null
        /// in the list.
        /// </summary>
        public List<string> GetListData()
        {
            return new List<string>(){
                F01T_Bank,
                F01T_Branch,
                F01T_Kind,
                F01T_Number,
                F01T_Money.ToString(),
                F01T_Tekiyo};
        }
    }

    /// <summary>
    /// '01'当座小切手テーブルのデータアクセスロジッククラス
    /// </summary>
    public static class F01T_DAL
    {
        /// <summary>
        /// 特定の貸借科目データの当座小切手行を挿入する
        /// </summary>
        /// <param name="objF01TData">格納するデータ</param>
        /// <returns>正否</returns>
        public static bool InsertByUtiwakeID(F01T objF01TData)
        {
            bool bIsSucceed = true;
            // The whole build and execute sits in this try, so a conversion or database exception
            // is swallowed and reported as false, the same as a false result from the helper.
            try
            {
                // With no column list, the ten values must match the table's column order: save
                // number, item ID, line number, last-line flag, then bank through summary.
                string strQuery = "INSERT INTO F01T VALUES(" +
                                                    "@KDAT_No, " +
                                                    "@UtiwakeID, " +
                                                    "@LineNo, " +
                                                    "@LastIndex, " +
                                                    "@Bank, " +
                                                    "@Branch, " +
                                                    "@Kind, " +
                                                    "@Number, " +
                                                    "@Money, " +
                                                    "@Tekiyo);";
                DBConnection objDB = new DBConnection();
                // Parameters bind by name, so their array order need not follow the VALUES list.
                // Empty or null text becomes DBNull, and a zero amount is stored as NULL, so an
                // amount of 0 cannot be told apart from a missing one when read back.
                SqlParameter[] sqlparam = new SqlParameter[] {
                    new SqlParameter("@KDAT_No", objF01TData.F01T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF01TData.F01T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF01TData.F01T_LineNo),
                    new SqlParameter("@LastIndex", objF01TData.F01T_LastIndex),
                    new SqlParameter("@Kind", !string.IsNullOrEmpty(objF01TData.F01T_Kind) ?
                        objF01TData.F01T_Kind : (object)DBNull.Value),
                    new SqlParameter("@Bank", !string.IsNullOrEmpty(objF01TData.F01T_Bank) ?
                        objF01TData.F01T_Bank : (object)DBNull.Value),
                    new SqlParameter("@Branch", !string.IsNullOrEmpty(objF01TData.F01T_Branch) ?
                        objF01TData.F01T_Branch : (object)DBNull.Value),
                    new SqlParameter("@Money", objF01TData.F01T_Money == 0 ?
                        (object)DBNull.Value : objF01TData.F01T_Money),
                    new SqlParameter("@Number", !string.IsNullOrEmpty(objF01TData.F01T_Number) ?
                        objF01TData.F01T_Number : (object)DBNull.Value),
                    new SqlParameter("@Tekiyo", !string.IsNullOrEmpty(objF01TData.F01T_Tekiyo) ?
                        objF01TData.F01T_Tekiyo : (object)DBNull.Value)
                };

                bIsSucceed = objDB.executeInsertQuery(strQuery, sqlparam);
            }
            catch
            {
                return false;
            }
            return bIsSucceed;
        }

        /// <summary>
        /// 特定の貸借科目データの小切手詳細行を削除する
        /// </summary>
        /// <param name="nKDATNo">保存No</param>
        /// <param name="nUtiwakeID">貸借科目ID</param>
        /// <param name="nLineNo">行番号</param>
        /// <returns>正否</returns>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            bool bIsSucceed = true;
            try
            {
                // Deletes the single line identified by save number, item ID and line number. The
                // lines after it keep their numbers; UpdateLineNo is the method that can renumber
                // them.
                string strQuery = "DELETE FROM F01T WHERE " +
                    "F01T_KDAT_No = @KDAT_No " +
                    "AND F01T_KUIT_UtiwakeID = @UtiwakeID " +
                    "AND F01T_LineNo = @LineNo;";
                DBConnection objDB = new DBConnection();
                SqlParameter[] sqlparam = new SqlParameter[] {
                    new SqlParameter("@KDAT_No", nKDATNo),
                    new SqlParameter("@UtiwakeID", nUtiwakeID),
                    new SqlParameter("@LineNo", nLineNo)
                };

                bIsSucceed = objDB.executeDeleteQuery(strQuery, sqlparam);
            }
            catch
            {
                return false;
            }
            return bIsSucceed;
        }

        /// <summary>
        /// 特定の貸借科目データの当座小切手の行番号情報を更新する
        /// </summary>
        /// <param name="objF01TData">格納するデータ</param>
        /// <param name="nLineNo">新たな行番号</param>
        /// <returns>正否</returns>
        public static bool UpdateLineNo(F01T objF01TData, int nLineNo)
        {
            bool bIsSucceed = true;
            try
            {
                string strQuery = "UPDATE F01T SET F01T_LineNo = @newLineNo WHERE " +
                    "F01T_KDAT_No = @KDAT_No AND " +
                    "F01T_KUIT_UtiwakeID = @UtiwakeID AND " +
                    "F01T_LineNo = @LineNo;";
                DBConnection objDB = new DBConnection();
                SqlParameter[] sqlparam = new SqlParameter[] {
                    new SqlParameter("@KDAT_No", objF01TData.F01T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF01TData.F01T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF01TData.F01T_LineNo),
                    new SqlParameter("@newLineNo", nLineNo),
                };

                bIsSucceed = objDB.executeUpdateQuery(strQuery, sqlparam);
            }
            catch
            {
                return false;
            }
            return bIsSucceed;
        }

        /// <summary>
        /// 特定の貸借科目データの当座小切手行を更新する
        /// </summary>
        /// <param name="objF01TData">格納するデータ</param>
        /// <returns>正否</returns>
        public static bool UpdateDataByLineNo(F01T objF01TData)
        {
            bool bIsSucceed = true;
            try
            {
                // Overwrites every non-key column of the matched row, so a caller must fill all
                // fields, not just the changed ones. The line number appears only in the WHERE
                // clause and is never changed here.
                string strQuery = "UPDATE F01T " +
                                    "SET F01T_LastIndex = @LastIndex, " +
                                        "F01T_Bank = @Bank, " +
                                        "F01T_Branch = @Branch, " +
                                        "F01T_Kind = @Kind, " +
                                        "F01T_Number = @Number, " +
                                        "F01T_Money = @Money, " +
                                        "F01T_Tekiyo = @Tekiyo " +
                                     "WHERE F01T_KDAT_No = @KDAT_No " +
                                        "AND F01T_KUIT_UtiwakeID = @UtiwakeID " +
                                        "AND F01T_LineNo = @LineNo;";
                DBConnection objDB = new DBConnection();
                // The same NULL rules as the insert apply here: empty text and a zero amount are
                // written as NULL, which clears any earlier value in that column.
                SqlParameter[] sqlparam = new SqlParameter[] {
                    new SqlParameter("@KDAT_No", objF01TData.F01T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF01TData.F01T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF01TData.F01T_LineNo),
                    new SqlParameter("@LastIndex", objF01TData.F01T_LastIndex),
                    new SqlParameter("@Kind", !string.IsNullOrEmpty(objF01TData.F01T_Kind) ?
                        objF01TData.F01T_Kind : (object)DBNull.Value),
                    new SqlParameter("@Bank", !string.IsNullOrEmpty(objF01TData.F01T_Bank) ?
                        objF01TData.F01T_Bank : (object)DBNull.Value),
                    new SqlParameter("@Branch", !string.IsNullOrEmpty(objF01TData.F01T_Branch) ?
                        objF01TData.F01T_Branch : (object)DBNull.Value),
                    new SqlParameter("@Money", objF01TData.F01T_Money == 0 ?
                        (object)DBNull.Value : objF01TData.F01T_Money),
                    new SqlParameter("@Tekiyo", !string.IsNullOrEmpty(objF01TData.F01T_Tekiyo) ?
                        objF01TData.F01T_Tekiyo : (object)DBNull.Value),
                    new SqlParameter("@Number", !string.IsNullOrEmpty(objF01TData.F01T_Number) ?
                        objF01TData.F01T_Number : (object)DBNull.Value)
                };

                bIsSucceed = objDB.executeUpdateQuery(strQuery, sqlparam);
            }
            catch
            {
                return false;
            }
            return bIsSucceed;
        }
    }
}

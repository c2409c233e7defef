/*
 * Models one promissory-note line (an F02T row) and writes it to the F02T table under the same
 * three-part key as the check lines: save number, item ID and line number. GetValueByIFMTNo maps a
 * format position to a field under one of two numbering schemes, chosen by the bR60301Format flag,
 * and GetListData gives the fields as strings. The DAL inserts, deletes and updates rows with
 * parameterized statements, using a fresh DBConnection per call. The update turns exceptions into
 * false, while the insert and delete let them reach the caller. Empty text and zero amounts or
 * dates are stored as NULL.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    /// <summary>
    /// '02'約束手形テーブルを管理するクラス
    /// </summary>
    public class F02T
    {
        /// <summary>
        /// 保存No
        /// </summary>
        public int F02T_KDAT_No { get; set; }
        /// <summary>
        /// 行番号
        /// </summary>
        public int F02T_LineNo { get; set; }
        /// <summary>
        /// 貸借科目ID
        /// </summary>
        public int F02T_KUIT_UtiwakeID { get; set; }
        /// <summary>
        /// 最終行
        /// </summary>
        public bool F02T_LastIndex { get; set; }
        /// <summary>
        /// 種類
        /// </summary>
        public string F02T_Kind { get; set; }
        /// <summary>
        /// 振出人
        /// </summary>
        public string F02T_Drawer { get; set; }
        /// <summary>
        /// 振出日
        /// </summary>
        public int F02T_DrawDate { get; set; }
        /// <summary>
        /// 支払日
        /// </summary>
        public int F02T_PayDate { get; set; }
        /// <summary>
        /// 銀行
        /// </summary>
        public string F02T_Bank { get; set; }
        /// <summary>
        /// 支店
        /// </summary>
        public string F02T_Branch { get; set; }
        /// <summary>
        /// 金額
        /// </summary>
        public decimal F02T_Money { get; set; }
        /// <summary>
        /// 振出人欄
        /// </summary>
        public string F02T_Other1 { get; set; }
        /// <summary>
        /// 受取人欄
        /// </summary>
        public string F02T_Other2 { get; set; }
        /// <summary>
        /// 摘要
        /// </summary>
        public string F02T_Tekiyo { get; set; }
        /// <summary>
        /// 番号
        /// </summary>
        public string F02T_Number { get; set; }
        /// <summary>
        /// Returns the field for format position nIFMTNo, converted to T via Convert.ChangeType.
        /// Any unlisted position falls back to the save number, and a text field that cannot
        /// convert to a numeric T throws.
        /// </summary>
        public T GetValueByIFMTNo<T>(int nIFMTNo, bool bR60301Format)
        {
            // With the flag set, the note number takes position 2 and every later field moves up
            // by one. For example, the amount is position 8 here and 7 otherwise, and the summary
            // is 11 versus 10.
            if (bR60301Format) { 
                switch (nIFMTNo)
                {
                    // In this scheme, positions 0 and 3 both return the drawer.
                    case 0:     return (T)Convert.ChangeType(F02T_Drawer, typeof(T));
                    case 1:     return (T)Convert.ChangeType(F02T_Kind, typeof(T));
                    case 2:     return (T)Convert.ChangeType(F02T_Number, typeof(T));
                    case 3:     return (T)Convert.ChangeType(F02T_Drawer, typeof(T));
                    // Dates are stored as int, so asking for a string T gives the plain number
                    // text, and a DateTime T throws instead of parsing it.
                    case 4:     return (T)Convert.ChangeType(F02T_DrawDate, typeof(T));
                    case 5:     return (T)Convert.ChangeType(F02T_PayDate, typeof(T));
                    case 6:     return (T)Convert.ChangeType(F02T_Bank, typeof(T));
                    case 7:     return (T)Convert.ChangeType(F02T_Branch, typeof(T));
                    case 8:     return (T)Convert.ChangeType(F02T_Money, typeof(T));
                    case 9:     return (T)Convert.ChangeType(F02T_Other1, typeof(T));
                    case 10:    return (T)Convert.ChangeType(F02T_Other2, typeof(T));
                    case 11:    return (T)Convert.ChangeType(F02T_Tekiyo, typeof(T));
                    // Any other number, e.g. 12 or -1, returns the save number instead of failing.
                    default:    return (T)Convert.ChangeType(F02T_KDAT_No, typeof(T));
                }
            }
            else
            {
                // Without the flag there is no note-number position: positions 0 and 2 both give
                // the drawer, and position 1 gives the kind.
                switch (nIFMTNo)
                {
                    case 0: return (T)Convert.ChangeType(F02T_Drawer, typeof(T));
                    case 1: return (T)Convert.ChangeType(F02T_Kind, typeof(T));
                    case 2: return (T)Convert.ChangeType(F02T_Drawer, typeof(T));
                    case 3: return (T)Convert.ChangeType(F02T_DrawDate, typeof(T));
                    case 4: return (T)Convert.ChangeType(F02T_PayDate, typeof(T));
                    case 5: return (T)Convert.ChangeType(F02T_Bank, typeof(T));
                    case 6: return (T)Convert.ChangeType(F02T_Branch, typeof(T));
                    // Position 7 returns the decimal amount; for T = string it becomes text in the
                    // current culture.
                    case 7: return (T)Convert.ChangeType(F02T_Money, typeof(T));
                    case 8: return (T)Convert.ChangeType(F02T_Other1, typeof(T));
                    case 9: return (T)Convert.ChangeType(F02T_Other2, typeof(T));
                    case 10: return (T)Convert.ChangeType(F02T_Tekiyo, typeof(T));
                    default: return (T)Convert.ChangeType(F02T_KDAT_No, typeof(T));
                }
            }
        }

        /// <summary>
        /// Leaves out the kind and appends the note number last. The first nine entries line up
        /// with the unflagged positions 2 to 10, so list index i matches nIFMTNo i + 2 in that
        /// scheme, e.g. index 5 is the amount at position 7.
        /// </summary>
        public List<string> GetListData()
        {
            // Numeric fields become text here, so a missing date shows as "0" rather than as an
            // empty entry, and null text fields stay null.
            return new List<string>(){
                F02T_Drawer,
                F02T_DrawDate.ToString(),
                F02T_PayDate.ToString(),
                F02T_Bank,
                F02T_Branch,
                F02T_Money.ToString(),
                F02T_Other1,
                F02T_Other2,
                F02T_Tekiyo,
                F02T_Number};
        }
    }

    /// <summary>
    /// '02'約束手形テーブルのデータアクセスロジッククラス
    /// </summary>
    public static class F02T_DAL
    {
        /// <summary>
        /// 特定の貸借科目データの約束手形行を挿入する
        /// </summary>
        /// <param name="objF02TData">格納するデータ</param>
        /// <returns>正否</returns>
        public static bool InsertByUtiwakeID(F02T objF02TData)
        {
            // There is no column list, so the fifteen values must follow the table's column order.
            // Unlike F01T, the kind comes right after the last-line flag and the number is last.
            string strQuery = "INSERT INTO F02T VALUES(" +
                                                "@KDAT_No, " +
                                                "@UtiwakeID, " +
                                                "@LineNo, " +
                                                "@LastIndex, " +
                                                "@Kind, " +
                                                "@Drawer, " +
                                                "@DrawDate, " +
                                                "@PayDate, " +
                                                "@Bank, " +
                                                "@Branch, " +
                                                "@Money, " +
                                                "@Other1, " +
                                                "@Other2, " +
                                                "@Tekiyo, " +
                                                "@Number);";
            // A new connection helper is created for each call, so nothing is shared across
            // inserts.
            DBConnection objDB = new DBConnection();
            // Empty or null text is sent as DBNull, and a zero date or amount is sent as NULL too,
            // so a DrawDate of 0 means no date. Parameters bind by name, not by array position.
            SqlParameter[] sqlparam = new SqlParameter[] {
                new SqlParameter("@KDAT_No", objF02TData.F02T_KDAT_No),
                new SqlParameter("@UtiwakeID", objF02TData.F02T_KUIT_UtiwakeID),
                new SqlParameter("@LineNo", objF02TData.F02T_LineNo),
                new SqlParameter("@LastIndex", objF02TData.F02T_LastIndex),
                new SqlParameter("@Kind", !string.IsNullOrEmpty(objF02TData.F02T_Kind) ?
                    objF02TData.F02T_Kind : (object)DBNull.Value),
                new SqlParameter("@Drawer", !string.IsNullOrEmpty(objF02TData.F02T_Drawer) ?
                    objF02TData.F02T_Drawer : (object)DBNull.Value),
                new SqlParameter("@DrawDate", objF02TData.F02T_DrawDate == 0 ? 
                    (object)DBNull.Value : objF02TData.F02T_DrawDate),
                new SqlParameter("@PayDate", objF02TData.F02T_PayDate == 0 ?
                    (object)DBNull.Value : objF02TData.F02T_PayDate),
                new SqlParameter("@Bank", !string.IsNullOrEmpty(objF02TData.F02T_Bank) ?
                    objF02TData.F02T_Bank : (object)DBNull.Value),
                new SqlParameter("@Branch", !string.IsNullOrEmpty(objF02TData.F02T_Branch) ?
                    objF02TData.F02T_Branch : (object)DBNull.Value),
                new SqlParameter("@Money", objF02TData.F02T_Money == 0 ?
                    (object)DBNull.Value : objF02TData.F02T_Money),
                new SqlParameter("@Other1", !string.IsNullOrEmpty(objF02TData.F02T_Other1) ?
                    objF02TData.F02T_Other1 : (object)DBNull.Value),
                new SqlParameter("@Other2", !string.IsNullOrEmpty(objF02TData.F02T_Other2) ?
                    objF02TData.F02T_Other2 : (object)DBNull.Value),
                new SqlParameter("@Tekiyo", !string.IsNullOrEmpty(objF02TData.F02T_Tekiyo) ?
                    objF02TData.F02T_Tekiyo : (object)DBNull.Value),
                new SqlParameter("@Number", !string.IsNullOrEmpty(objF02TData.F02T_Number) ?
                    objF02TData.F02T_Number : (object)DBNull.Value)
            };

            // There is no try here: a conversion or database exception goes to the caller instead
            // of becoming false.
            return objDB.executeInsertQuery(strQuery, sqlparam);
        }

        /// <summary>
        /// 特定の貸借科目データの約束手形行を削除する
        /// </summary>
        /// <param name="nKDATNo">保存No</param>
        /// <param name="nUtiwakeID">貸借科目ID</param>
        /// <param name="nLineNo">行番号</param>
        /// <returns>正否</returns>
        public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
        {
            // Removes just the one line on the three-part key; this call does not renumber later
            // lines.
            string strQuery = "DELETE FROM F02T WHERE " +
                "F02T_KDAT_No = @KDAT_No " +
                "AND F02T_KUIT_UtiwakeID = @UtiwakeID " +
                "AND F02T_LineNo = @LineNo;";
            DBConnection objDB = new DBConnection();
            SqlParameter[] sqlparam = new SqlParameter[] {
                new SqlParameter("@KDAT_No", nKDATNo),
                new SqlParameter("@UtiwakeID", nUtiwakeID),
                new SqlParameter("@LineNo", nLineNo)
            };

            return objDB.executeDeleteQuery(strQuery, sqlparam);
        }

        /// <summary>
        /// 特定の貸借科目データの約束手形行を更新する
        /// </summary>
        /// <param name="objF02TData">格納するデータ</param>
        /// <returns>正否</returns>
        public static bool UpdateDataByLineNo(F02T objF02TData)
        {
            bool bIsSucceed = true;
            // Any exception while building or running the update is swallowed and reported as
            // false, the same as a false result from the helper.
            try
            {
                // Every non-key column is overwritten from the object, so all fields must be
                // filled. The key columns only pick the row, and the line number is never changed
                // here.
                string strQuery = "UPDATE F02T " +
                                        "SET F02T_LastIndex = @LastIndex, " +
                                            "F02T_Kind = @Kind, " +
                                            "F02T_Drawer = @Drawer, " +
                                            "F02T_DrawDate = @DrawDate, " +
                                            "F02T_PayDate = @PayDate, " +
                                            "F02T_Bank = @Bank, " +
                                            "F02T_Branch = @Branch, " +
                                            "F02T_Money = @Money, " +
                                            "F02T_Other1 = @Other1, " +
                                            "F02T_Other2 = @Other2, " +
                                            "F02T_Tekiyo = @Tekiyo, " +
                                            "F02T_Number = @Number " +
                                          "WHERE F02T_KDAT_No = @KDAT_No " +
                                            "AND F02T_KUIT_UtiwakeID = @UtiwakeID " +
                                            "AND F02T_LineNo = @LineNo;";
                DBConnection objDB = new DBConnection();
                // The same NULL rules as the insert apply, so writing an empty field or a zero
                // date clears what the row held.
                SqlParameter[] sqlparam = new SqlParameter[] {
                    new SqlParameter("@KDAT_No", objF02TData.F02T_KDAT_No),
                    new SqlParameter("@UtiwakeID", objF02TData.F02T_KUIT_UtiwakeID),
                    new SqlParameter("@LineNo", objF02TData.F02T_LineNo),
                    new SqlParameter("@LastIndex", objF02TData.F02T_LastIndex),
                    new SqlParameter("@Kind", !string.IsNullOrEmpty(objF02TData.F02T_Kind) ?
                        objF02TData.F02T_Kind : (object)DBNull.Value),
                    new SqlParameter("@Drawer", !string.IsNullOrEmpty(objF02TData.F02T_Drawer) ?
                        objF02TData.F02T_Drawer : (object)DBNull.Value),
                    new SqlParameter("@DrawDate", objF02TData.F02T_DrawDate == 0 ?
                        (object)DBNull.Value : objF02TData.F02T_DrawDate ),
                    new SqlParameter("@PayDate", objF02TData.F02T_PayDate == 0 ? 
                        (object)DBNull.Value : objF02TData.F02T_PayDate),
                    new SqlParameter("@Bank", !string.IsNullOrEmpty(objF02TData.F02T_Bank) ?
                        objF02TData.F02T_Bank : (object)DBNull.Value),
                    new SqlParameter("@Branch", !string.IsNullOrEmpty(objF02TData.F02T_Branch) ?
                        objF02TData.F02T_Branch : (object)DBNull.Value),
                    new SqlParameter("@Money", objF02TData.F02T_Money == 0 ?
                        (object)DBNull.Value : objF02TData.F02T_Money),
                    new SqlParameter("@Other1", !string.IsNullOrEmpty(objF02TData.F02T_Other1) ?
                        objF02TData.F02T_Other1 : (object)DBNull.Value),
                    new SqlParameter("@Other2", !string.IsNullOrEmpty(objF02TData.F02T_Other2) ?
                        objF02TData.F02T_Other2 : (object)DBNull.Value),
                    new SqlParameter("@Tekiyo", !string.IsNullOrEmpty(objF02TData.F02T_Tekiyo) ?
                        objF02TData.F02T_Tekiyo : (object)DBNull.Value),
                    new SqlParameter("@Number", !string.IsNullOrEmpty(objF02TData.F02T_Number) ?
                        objF02TData.F02T_Number : (object)DBNull.Value)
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

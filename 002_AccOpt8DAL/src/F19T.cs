/*
 * Holds one line of the F19T table as plain properties and offers two views of it for output.
 * GetValueByIFMTNo picks a single field by item number and converts it to the requested type,
 * using a different numbering when the R60301 format flag is set. GetListData returns the output
 * fields as strings in a fixed order. Both read only the properties and change nothing, so the
 * object can be filled in any order before they are called.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
    /// <summary>
    /// F19Tの明細情報クラス
    /// </summary>
    /// <remarks>
    /// [機 能] F19Tを扱うクラスです。 <br />
    /// [備 考] <br />
    /// </remarks>
    public class F19T
    {
        /// <summary>
        /// KDAT_No属性
        /// </summary>
        public int F19T_KDAT_No { get; set; }
        /// <summary>
        /// UtiwakeID属性
        /// </summary>
        public int F19T_KUIT_UtiwakeID { get; set; }
        /// <summary>
        /// LineNo属性
        /// </summary>
        public int F19T_LineNo { get; set; }
        /// <summary>
        /// LastIndex属性
        /// </summary>
        public bool F19T_LastIndex { get; set; }
        /// <summary>
        /// Kind属性
        /// </summary>
        public string F19T_Kind { get; set; }
        /// <summary>
        /// Name属性
        /// </summary>
        public string F19T_Name { get; set; }
        /// <summary>
        /// Address属性
        /// </summary>
        public string F19T_Address { get; set; }
        /// <summary>
        /// K_Start属性
        /// </summary>
        public int F19T_K_Start { get; set; }
        /// <summary>
        /// K_End属性
        /// </summary>
        public int F19T_K_End { get; set; }
        /// <summary>
        /// P_Start属性
        /// </summary>
        public int F19T_P_Start { get; set; }
        /// <summary>
        /// P_End1属性
        /// </summary>
        public int F19T_P_End1 { get; set; }
        /// <summary>
        /// Money属性
        /// </summary>
        public decimal F19T_Money { get; set; }
        /// <summary>
        /// Tekiyo属性
        /// </summary>
        public string F19T_Tekiyo { get; set; }
        /// <summary>
        /// Number属性
        /// </summary>
        public string F19T_Number { get; set; }
        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        /// 　[引　数] なし
        /// 　[戻り値] なし
        public F19T()
        {
        }

        /// <summary>
        /// 項の値を取得する。
        /// </summary>
        /// 　[引　数] データ項番, 伝票出力区分
        /// 　[戻り値] 値
        public T GetValueByIFMTNo<T>(int nIFMTNo, bool bR60301Format)
        {
            // With the flag set, item 2 is Number and every later item shifts up by one, so the
            // same number selects different fields. For example, 3 gives Name here but Address in
            // the other branch.
            if (bR60301Format == true)
            {
                switch (nIFMTNo)
                {
                    // Convert.ChangeType throws InvalidCastException when a string property is
                    // null and T is a value type, and FormatException when a non-numeric string is
                    // requested as a number. When T is string, a null property comes back as null.
                    case 1:
                        return (T)Convert.ChangeType(this.F19T_Kind, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(this.F19T_Number, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(this.F19T_Name, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(this.F19T_Address, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(this.F19T_K_Start, typeof(T));
                    case 6:
                        return (T)Convert.ChangeType(this.F19T_K_End, typeof(T));
                    case 7:
                        return (T)Convert.ChangeType(this.F19T_P_Start, typeof(T));
                    case 8:
                        return (T)Convert.ChangeType(this.F19T_P_End1, typeof(T));
                    case 9:
                        return (T)Convert.ChangeType(this.F19T_Money, typeof(T));
                    case 10:
                        return (T)Convert.ChangeType(this.F19T_Tekiyo, typeof(T));
                    // Any number outside 1 to 10, including 0 and negatives, falls back to KDAT_No
                    // instead of failing.
                    default:
                        return (T)Convert.ChangeType(this.F19T_KDAT_No, typeof(T));
                }
            }
            else
            {
                // Without the flag there is no item for Number, so items run 1 to 9 and Number
                // cannot be reached by item number.
                switch (nIFMTNo)
                {
                    case 1:
                        return (T)Convert.ChangeType(this.F19T_Kind, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(this.F19T_Name, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(this.F19T_Address, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(this.F19T_K_Start, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(this.F19T_K_End, typeof(T));
                    case 6:
                        return (T)Convert.ChangeType(this.F19T_P_Start, typeof(T));
                    case 7:
                        return (T)Convert.ChangeType(this.F19T_P_End1, typeof(T));
                    case 8:
                        return (T)Convert.ChangeType(this.F19T_Money, typeof(T));
                    case 9:
                        return (T)Convert.ChangeType(this.F19T_Tekiyo, typeof(T));
                    // Numbers outside 1 to 9 return KDAT_No, so 10, which is Tekiyo in the other
                    // format, gives KDAT_No here.
                    default:
                        return (T)Convert.ChangeType(this.F19T_KDAT_No, typeof(T));
                }
            }
        }

        /// <summary>
        /// 1行分のデータをリストで取得する
        /// </summary>
        /// 　[引　数] なし
        /// 　[戻り値] F19Tの1行分のList<string>
        public List<string> GetListData()
        {
            // Returns ten entries in the order Kind, Name, Address, the four range values, Money,
            // Tekiyo, Number. This matches neither item numbering exactly, because Number is last
            // here but item 2 in the R60301 format. Numeric fields always yield text, with zero as
            // "0", while null string properties become null entries. Key fields and LastIndex are
            // left out.
            return new List<string>(
                new string[]
                {
                    this.F19T_Kind,
                    this.F19T_Name,
                    this.F19T_Address,
                    this.F19T_K_Start.ToString(),
                    this.F19T_K_End.ToString(),
                    this.F19T_P_Start.ToString(),
                    this.F19T_P_End1.ToString(),
                    this.F19T_Money.ToString(),
                    this.F19T_Tekiyo,
                    this.F19T_Number,
                }
            );
        }
    }
}

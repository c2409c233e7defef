/*
 * Holds one line of the F20T table. Its output fields can be read one at a time by item number,
 * converted to a requested type, or all together as a list of strings. The item numbering changes
 * with the R60301 format flag, and both methods only read the properties.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
    /// <summary>
    /// F20Tの明細情報クラス
    /// </summary>
    /// <remarks>
    /// [機 能] F20Tを扱うクラスです。 <br />
    /// [備 考] <br />
    /// </remarks>
    public class F20T
    {
        /// <summary>
        /// 伝票番号属性
        /// </summary>
        public int F20T_KDAT_No { get; set; }
        /// <summary>
        /// 伝票種区分属性
        /// </summary>
        public int F20T_KUIT_UtiwakeID { get; set; }
        /// <summary>
        /// LineNo属性
        /// </summary>
        public int F20T_LineNo { get; set; }
        /// <summary>
        /// LastIndex属性
        /// </summary>
        public bool F20T_LastIndex { get; set; }
        /// <summary>
        /// Kind属性
        /// </summary>
        public string F20T_Kind { get; set; }
        /// <summary>
        /// Deal属性
        /// </summary>
        public string F20T_Deal { get; set; }
        /// <summary>
        /// Name属性
        /// </summary>
        public string F20T_Name { get; set; }
        /// <summary>
        /// Address属性
        /// </summary>
        public string F20T_Address { get; set; }
        /// <summary>
        /// Money属性
        /// </summary>
        public decimal F20T_Money { get; set; }
        /// <summary>
        /// Number属性
        /// </summary>
        public string F20T_Number { get; set; }
        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        /// 　[引　数] なし
        /// 　[戻り値] なし
        public F20T()
        {
        }
        /// <summary>
        /// 項の値を取得する。
        /// </summary>
        /// 　[引　数] データ項番, 伝票出力区分
        /// 　[戻り値] 値
        public T GetValueByIFMTNo<T>(int nIFMTNo, bool bR60301Format)
        {
            // With the flag set, Number is item 3, between Deal and Name, so items 4 to 6 are
            // Name, Address and Money. Without it, Name, Address and Money are items 3 to 5 and
            // Number has no item. For example, item 5 gives Address here and Money otherwise.
            if (bR60301Format == true)
            {
                switch (nIFMTNo)
                {
                    // A null string property with a value-type T makes Convert.ChangeType throw
                    // InvalidCastException; with T as string the null is returned.
                    case 1:
                        return (T)Convert.ChangeType(this.F20T_Kind, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(this.F20T_Deal, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(this.F20T_Number, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(this.F20T_Name, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(this.F20T_Address, typeof(T));
                    case 6:
                        return (T)Convert.ChangeType(this.F20T_Money, typeof(T));
                    // Item numbers outside 1 to 6 return KDAT_No.
                    default:
                        return (T)Convert.ChangeType(this.F20T_KDAT_No, typeof(T));
                }
            }
            else
            {
                switch (nIFMTNo)
                {
                    case 1:
                        return (T)Convert.ChangeType(this.F20T_Kind, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(this.F20T_Deal, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(this.F20T_Name, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(this.F20T_Address, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(this.F20T_Money, typeof(T));
                    // Numbers outside 1 to 5 return KDAT_No, including 6, which is Money in the
                    // other format.
                    default:
                        return (T)Convert.ChangeType(this.F20T_KDAT_No, typeof(T));
                }
            }
        }

        /// <summary>
        /// 1行分のデータをリストで取得する
        /// </summary>
        /// 　[引　数] なし
        /// 　[戻り値] F20Tの1行分のList<string>
        public List<string> GetListData()
        {
            // Returns six entries ordered Kind, Deal, Name, Address, Money, Number, with Number
            // last, unlike in the R60301 numbering. Money always becomes text, string fields may
            // be null, and key fields and LastIndex are left out.
            return new List<string>(
                new string[]
                {
                    this.F20T_Kind,
                    this.F20T_Deal,
                    this.F20T_Name,
                    this.F20T_Address,
                    this.F20T_Money.ToString(),
                    this.F20T_Number
                }
            );
        }
    }
}

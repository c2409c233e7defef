/*
 * Holds one detail row of the F09T table and exposes it in two read-only ways. GetValueByIFMTNo
 * matches an IFMT number against IFMT_No_F09R3 or IFMT_No_F09R2, chosen by bR60301Format, and
 * returns one property converted to T. GetListData lists eight properties as strings for output.
 * Neither method changes the object.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
    public class F09T
    {
        // 会計年度
        public int F09T_KDAT_No { get; set; }

        /// @col 勘定科目受付ID
        public int F09T_KUIT_UtiwakeID { get; set; }

        /// @col 明細行番号
        public int F09T_LineNo { get; set; }

        /// @col 明細最終フラグ
        public bool F09T_LastIndex { get; set; }

        /// @col 種類
        public string F09T_Kind { get; set; }

        /// @col 振出（支払）人，名義人
        public string F09T_Drawer { get; set; }

        /// @col 振出年月日
        public int F09T_DrawDate { get; set; }

        /// @col 支払期日
        public int F09T_PayDate { get; set; }

        /// @col 銀行等の名称
        public string F09T_Bank { get; set; }

        /// @col 支店の名称
        public string F09T_Branch { get; set; }

        /// @col 金額または券面額（円）
        public decimal F09T_Money { get; set; }

        /// @col 摘要
        public string F09T_Tekiyo { get; set; }
        
        /// @col 番号
        public string F09T_Number { get; set; }

        // コンストラクタ
        public F09T() { }

        /// <summary>
        /// 抵抗明細番号から値を取得
        /// </summary>
        /// <param name="nIFMTNo">抵抗明細番号</param>
        /// <returns>値</returns>
        public T GetValueByIFMTNo<T>(Int32 nIFMTNo, Boolean bR60301Format)
        {
            // This branch has a Number case that the other branch lacks. Apart from that, both
            // branches map the same fields, each through its own enum.
            if(bR60301Format)
            {
                switch (nIFMTNo)
                {
                    // The Name and Drawer numbers both return F09T_Drawer, so either one gives the
                    // same value; the same holds in the other branch.
                    case (int)IFMT_No_F09R3.Name:
                        return (T)Convert.ChangeType(this.F09T_Drawer, typeof(T));
                    case (int)IFMT_No_F09R3.Kind:
                        return (T)Convert.ChangeType(this.F09T_Kind, typeof(T));
                    case (int)IFMT_No_F09R3.Number:
                        return (T)Convert.ChangeType(this.F09T_Number, typeof(T));
                    case (int)IFMT_No_F09R3.Drawer:
                        return (T)Convert.ChangeType(this.F09T_Drawer, typeof(T));
                    case (int)IFMT_No_F09R3.DrawDate:
                        // DrawDate and PayDate are ints. With T as string the digits come back as
                        // text, and with T as DateTime Convert.ChangeType throws, because an int
                        // cannot be converted to DateTime.
                        return (T)Convert.ChangeType(this.F09T_DrawDate, typeof(T));
                    case (int)IFMT_No_F09R3.PayDate:
                        return (T)Convert.ChangeType(this.F09T_PayDate, typeof(T));
                    case (int)IFMT_No_F09R3.Bank:
                        return (T)Convert.ChangeType(this.F09T_Bank, typeof(T));
                    case (int)IFMT_No_F09R3.Branch:
                        return (T)Convert.ChangeType(this.F09T_Branch, typeof(T));
                    case (int)IFMT_No_F09R3.Money:
                        return (T)Convert.ChangeType(this.F09T_Money, typeof(T));
                    case (int)IFMT_No_F09R3.Tekiyo:
                        return (T)Convert.ChangeType(this.F09T_Tekiyo, typeof(T));
                    default:
                        // Numbers not listed return F09T_KDAT_No converted to T, so an unknown
                        // number yields a value rather than an error.
                        return (T)Convert.ChangeType(this.F09T_KDAT_No, typeof(T));
                }
             }
            else
            {
                // With no Number case here, F09T_Number is reachable in this format only through
                // GetListData.
                switch (nIFMTNo)
                {
                    case (int)IFMT_No_F09R2.Name:
                        return (T)Convert.ChangeType(this.F09T_Drawer, typeof(T));
                    case (int)IFMT_No_F09R2.Kind:
                        return (T)Convert.ChangeType(this.F09T_Kind, typeof(T));
                    case (int)IFMT_No_F09R2.Drawer:
                        return (T)Convert.ChangeType(this.F09T_Drawer, typeof(T));
                    case (int)IFMT_No_F09R2.DrawDate:
                        return (T)Convert.ChangeType(this.F09T_DrawDate, typeof(T));
                    case (int)IFMT_No_F09R2.PayDate:
                        return (T)Convert.ChangeType(this.F09T_PayDate, typeof(T));
                    case (int)IFMT_No_F09R2.Bank:
                        return (T)Convert.ChangeType(this.F09T_Bank, typeof(T));
                    case (int)IFMT_No_F09R2.Branch:
                        return (T)Convert.ChangeType(this.F09T_Branch, typeof(T));
                    case (int)IFMT_No_F09R2.Money:
                        return (T)Convert.ChangeType(this.F09T_Money, typeof(T));
                    case (int)IFMT_No_F09R2.Tekiyo:
                        return (T)Convert.ChangeType(this.F09T_Tekiyo, typeof(T));
                    default:
                        return (T)Convert.ChangeType(this.F09T_KDAT_No, typeof(T));
                }
            }
        }

        /// <summary>
        /// 出力用のデータリストを取得
        /// </summary>
        /// <returns>List<string></returns>
        public List<string> GetListData()
        {
            // Returns eight strings, starting with Drawer and ending with Number; Kind and the key
            // fields are not included. Numeric fields go through ToString, so a zero date shows as
            // "0" and Money keeps its decimal scale.
            return new List<string>() {
                this.F09T_Drawer,
                this.F09T_DrawDate.ToString(),
                this.F09T_PayDate.ToString(),
                this.F09T_Bank,
                this.F09T_Branch,
                this.F09T_Money.ToString(),
                this.F09T_Tekiyo,
                this.F09T_Number
            };
        }
    }
}

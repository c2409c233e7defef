/*
 * Holds one detail row of the F08T table as plain properties and offers two read-only views of it.
 * GetValueByIFMTNo picks one property by an IFMT number and converts it to the caller's type T.
 * The set of numbers it accepts depends on bR60301Format. GetListData returns the output
 * properties as strings in a fixed order. F08T_DAL reads these same properties when it writes
 * rows, sending zero and empty values as NULL.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
    public class F08T
    {
        // 会計年度
        public int F08T_KDAT_No { get; set; }

        /// @col 勘定科目受付ID
        public int F08T_KUIT_UtiwakeID { get; set; }

        /// @col 明細行番号
        public int F08T_LineNo { get; set; }

        /// @col 明細最終フラグ
        public bool F08T_LastIndex { get; set; }

        /// @col 種類
        public string F08T_Kind { get; set; }

        /// @col 用途
        public string F08T_Use { get; set; }

        /// @col 面積
        public double F08T_Area { get; set; }

        /// @col 所在地
        public string F08T_Place { get; set; }

        /// @col 金額（円）
        public decimal F08T_Money { get; set; }

        /// @col 異動年月日
        public int F08T_MoveDate { get; set; }

        /// @col 事由
        public string F08T_Reason { get; set; }

        /// @col 時価価額
        public decimal F08T_Price { get; set; }

        /// @col 帳簿価額
        public decimal F08T_Book { get; set; }

        /// @col 氏名
        public string F08T_Name { get; set; }

        /// @col 住所
        public string F08T_Address { get; set; }

        /// @col 取得年月日
        public int F08T_GetDate { get; set; }

        /// @col 番号
        public string F08T_Number { get; set; }

        // コンストラクタ
        public F08T() { }

        /// <summary>
        /// 抵抗明細番号から値を取得
        /// </summary>
        /// <param name="nIFMTNo">抵抗明細番号</param>
        /// <returns>値</returns>
        public T GetValueByIFMTNo<T>(Int32 nIFMTNo, Boolean bR60301Format)
        {
            // The first nine fields use IFMT_No_F08 numbers in both branches. In this branch
            // Number, Name, Address and GetDate are matched through IFMT_No_F08R3, while the other
            // branch matches Name, Address and GetDate through IFMT_No_F08 and has no Number case.
            if(bR60301Format)
            {
                // Members of IFMT_No_F08 and IFMT_No_F08R3 share this switch. It compiles only
                // while all their integer values differ, because a repeated value becomes a
                // duplicate case label.
                switch (nIFMTNo)
                {
                    case (int)IFMT_No_F08.Kind:
                        // Convert.ChangeType uses the current culture. A null string field gives
                        // null when T is string but throws when T is a value type such as int.
                        return (T)Convert.ChangeType(this.F08T_Kind, typeof(T));
                    case (int)IFMT_No_F08.Use:
                        return (T)Convert.ChangeType(this.F08T_Use, typeof(T));
                    case (int)IFMT_No_F08.Area:
                        // Area is a double. With T as string, a value of 12.5 returns "12.5". With
                        // T as int, the same value is rounded to the even integer and returns 12.
                        return (T)Convert.ChangeType(this.F08T_Area, typeof(T));
                    case (int)IFMT_No_F08.Place:
                        return (T)Convert.ChangeType(this.F08T_Place, typeof(T));
                    case (int)IFMT_No_F08.Money:
                        return (T)Convert.ChangeType(this.F08T_Money, typeof(T));
                    case (int)IFMT_No_F08.MoveDate:
                        return (T)Convert.ChangeType(this.F08T_MoveDate, typeof(T));
                    case (int)IFMT_No_F08.Reason:
                        return (T)Convert.ChangeType(this.F08T_Reason, typeof(T));
                    case (int)IFMT_No_F08.Price:
                        return (T)Convert.ChangeType(this.F08T_Price, typeof(T));
                    case (int)IFMT_No_F08.Book:
                        return (T)Convert.ChangeType(this.F08T_Book, typeof(T));
                    case (int)IFMT_No_F08R3.Number:
                        return (T)Convert.ChangeType(this.F08T_Number, typeof(T));
                    case (int)IFMT_No_F08R3.Name:
                        return (T)Convert.ChangeType(this.F08T_Name, typeof(T));
                    case (int)IFMT_No_F08R3.Address:
                        return (T)Convert.ChangeType(this.F08T_Address, typeof(T));
                    case (int)IFMT_No_F08R3.GetDate:
                        return (T)Convert.ChangeType(this.F08T_GetDate, typeof(T));
                    default:
                        // Any number not listed above returns F08T_KDAT_No converted to T rather
                        // than raising an error.
                        return (T)Convert.ChangeType(this.F08T_KDAT_No, typeof(T));
                }
            }
            else
            {
                // Asking for Number with this format has no matching case and ends in the default.
                switch (nIFMTNo)
                {
                    case (int)IFMT_No_F08.Kind:
                        return (T)Convert.ChangeType(this.F08T_Kind, typeof(T));
                    case (int)IFMT_No_F08.Use:
                        return (T)Convert.ChangeType(this.F08T_Use, typeof(T));
                    case (int)IFMT_No_F08.Area:
                        return (T)Convert.ChangeType(this.F08T_Area, typeof(T));
                    case (int)IFMT_No_F08.Place:
                        return (T)Convert.ChangeType(this.F08T_Place, typeof(T));
                    case (int)IFMT_No_F08.Money:
                        return (T)Convert.ChangeType(this.F08T_Money, typeof(T));
                    case (int)IFMT_No_F08.MoveDate:
                        return (T)Convert.ChangeType(this.F08T_MoveDate, typeof(T));
                    case (int)IFMT_No_F08.Reason:
                        return (T)Convert.ChangeType(this.F08T_Reason, typeof(T));
                    case (int)IFMT_No_F08.Price:
                        return (T)Convert.ChangeType(this.F08T_Price, typeof(T));
                    case (int)IFMT_No_F08.Book:
                        return (T)Convert.ChangeType(this.F08T_Book, typeof(T));
                    case (int)IFMT_No_F08.Name:
                        return (T)Convert.ChangeType(this.F08T_Name, typeof(T));
                    case (int)IFMT_No_F08.Address:
                        return (T)Convert.ChangeType(this.F08T_Address, typeof(T));
                    case (int)IFMT_No_F08.GetDate:
                        return (T)Convert.ChangeType(this.F08T_GetDate, typeof(T));
                    default:
                        return (T)Convert.ChangeType(this.F08T_KDAT_No, typeof(T));
                }
            }
        }

        /// <summary>
        /// 出力用のデータリストを取得
        /// </summary>
        /// <returns>List<string></returns>
        public List<string> GetListData()
        {
            // Returns thirteen values in a fixed order, from Kind to Number. The key fields and
            // LastIndex are left out. Numbers go through ToString, so a 0 shows as "0" rather than
            // blank, and a decimal keeps its scale: Money 1500.00m gives "1500.00" while 1500m
            // gives "1500". Null string properties stay as null entries.
            return new List<string>() {
                this.F08T_Kind,
                this.F08T_Use,
                this.F08T_Area.ToString(),
                this.F08T_Place,
                this.F08T_Money.ToString(),
                this.F08T_MoveDate.ToString(),
                this.F08T_Reason,
                this.F08T_Price.ToString(),
                this.F08T_Book.ToString(),
                this.F08T_Name,
                this.F08T_Address,
                this.F08T_GetDate.ToString(),
                this.F08T_Number
            };
        }
    }
}

/*
 * Models one account-partner line (an F03T row), keyed like the other line tables by save number,
 * item ID and line number. GetValueByIFMTNo maps a format position to a field under one of two
 * numbering schemes, and GetListData lists the fields as strings.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
    /// <summary>
    /// '03'掛取引先テーブルを管理するクラス
    /// </summary>
    public class F03T
    {
        /// <summary>
        /// 保存No
        /// </summary>
        public int F03T_KDAT_No { get; set; }
        /// <summary>
        /// 行番号
        /// </summary>
        public int F03T_LineNo { get; set; }
        /// <summary>
        /// 貸借科目ID
        /// </summary>
        public int F03T_KUIT_UtiwakeID { get; set; }
        /// <summary>
        /// 最終行
        /// </summary>
        public bool F03T_LastIndex { get; set; }
        /// <summary>
        /// 種別
        /// </summary>
        public string F03T_Kind { get; set; }
        /// <summary>
        /// 取引先名
        /// </summary>
        public string F03T_Name { get; set; }
        /// <summary>
        /// 住所
        /// </summary>
        public string F03T_Address { get; set; }
        /// <summary>
        /// 金額
        /// </summary>
        public decimal F03T_Money { get; set; }
        /// <summary>
        /// 摘要
        /// </summary>
        public string F03T_Tekiyo { get; set; }
        /// <summary>
        /// 番号
        /// </summary>
        public string F03T_Number { get; set; }

        /// <summary>
        /// With bR60301Format set, the number takes position 2, and name through summary each shift
        /// up by one; for example, the amount is position 5 here and 4 otherwise. Any unlisted
        /// position, such as 0, returns the save number, and text that cannot convert to a numeric
        /// T throws.
        /// </summary>
        public T GetValueByIFMTNo<T>(int nIFMTNo, bool bR60301Format)
        {
            if (bR60301Format)
            {
                switch (nIFMTNo)
                {
                    case 1: return (T)Convert.ChangeType(F03T_Kind, typeof(T));
                    case 2: return (T)Convert.ChangeType(F03T_Number, typeof(T));
                    case 3: return (T)Convert.ChangeType(F03T_Name, typeof(T));
                    case 4: return (T)Convert.ChangeType(F03T_Address, typeof(T));
                    case 5: return (T)Convert.ChangeType(F03T_Money, typeof(T));
                    case 6: return (T)Convert.ChangeType(F03T_Tekiyo, typeof(T));
                    default: return (T)Convert.ChangeType(F03T_KDAT_No, typeof(T));
                }
            }
            else
            {
                switch (nIFMTNo)
                {
                    case 1: return (T)Convert.ChangeType(F03T_Kind, typeof(T));
                    case 2: return (T)Convert.ChangeType(F03T_Name, typeof(T));
                    case 3: return (T)Convert.ChangeType(F03T_Address, typeof(T));
                    case 4: return (T)Convert.ChangeType(F03T_Money, typeof(T));
                    case 5: return (T)Convert.ChangeType(F03T_Tekiyo, typeof(T));
                    default: return (T)Convert.ChangeType(F03T_KDAT_No, typeof(T));
                }
            }
        }
        
        /// <summary>
        /// The first five entries follow the unflagged positions 1 to 5, so list index i matches
        /// nIFMTNo i + 1, and the number is appended last. The amount becomes current-culture text.
        /// </summary>
        public List<string> GetListData()
        {
            return new List<string>(){
                F03T_Kind,
                F03T_Name,
                F03T_Address,
                F03T_Money.ToString(),
                F03T_Tekiyo,
                F03T_Number
            };
        }
    }
}

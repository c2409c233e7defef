/*
 * Holds one F07T row in memory: the three key fields, a last-line flag and thirteen data fields.
 * GetValueByIFMTNo maps numbers 1–13 to those data fields and converts the chosen value with
 * Convert.ChangeType. GetListData returns the same thirteen fields as strings in the same order,
 * so list index i corresponds to number i+1. Callers can read a field either by its number or by
 * its list position.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
    /* F07T_内訳データ⑦
     * 内訳データ（区分：棚卸資産）
     */
    public class F07T
    {
        #region 内訳データ⑦ ゲッター・セッター

        /// <summary>伝票(F01)データ番号</summary>
        public int F07T_KDAT_No { get; set; }
        /// <summary>会計(K09)勘定内訳ID</summary>
        public int F07T_KUIT_UtiwakeID { get; set; }
        /// <summary>行No</summary>
        public int F07T_LineNo { get; set; }
        /// <summary>最終行フラグ</summary>
        public bool F07T_LastIndex { get; set; }
        /// <summary>項目：区分</summary>
        public string F07T_Kubun { get; set; }
        /// <summary>項目：用途</summary>
        public string F07T_Kind { get; set; }
        /// <summary>項目：品{/銘}柄</summary>
        public string F07T_Brand { get; set; }
        /// <summary>項目：数量</summary>
        public double F07T_Volume { get; set; }
        /// <summary>項目：直接法評価額</summary>
        public decimal F07T_JikaMoney { get; set; }
        /// <summary>項目：仕入金額</summary>
        public decimal F07T_Money { get; set; }
        /// <summary>項目：移動年月日</summary>
        public int F07T_MoveDate { get; set; }
        /// <summary>項目：移動事由</summary>
        public string F07T_Reason { get; set; }
        /// <summary>項目：移動数量</summary>
        public double F07T_MoveVolume { get; set; }
        /// <summary>項目：金額</summary>
        public decimal F07T_MoveMoney { get; set; }
        /// <summary>項目：仕入先(名称)</summary>
        public string F07T_Name { get; set; }
        /// <summary>項目：(所在)地</summary>
        public string F07T_Address { get; set; }
        /// <summary>項目：摘要</summary>
        public string F07T_Tekiyo { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public F07T() { }

        /// <summary>
        /// 項目名から値を取得
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="nIFMTNo"></param>
        /// <returns></returns>
        public T GetValueByIFMTNo<T>(int nIFMTNo)
        {
            // Any number outside 1–13, including 0, falls to default and returns KDAT_No converted
            // to T. Convert.ChangeType throws when the value cannot become T, for example a text
            // field with non-numeric content requested as int, or a null string requested as a
            // value type.
            switch (nIFMTNo)
            {
                case 1:
                    return (T)Convert.ChangeType(F07T_Kubun, typeof(T));
                case 2:
                    return (T)Convert.ChangeType(F07T_Kind, typeof(T));
                case 3:
                    return (T)Convert.ChangeType(F07T_Brand, typeof(T));
                case 4:
                    return (T)Convert.ChangeType(F07T_Volume, typeof(T));
                case 5:
                    return (T)Convert.ChangeType(F07T_JikaMoney, typeof(T));
                case 6:
                    return (T)Convert.ChangeType(F07T_Money, typeof(T));
                case 7:
                    // MoveDate is an int, so asking for T = string yields its digits. Asking for
                    // DateTime makes Convert.ChangeType throw.
                    return (T)Convert.ChangeType(F07T_MoveDate, typeof(T));
                case 8:
                    return (T)Convert.ChangeType(F07T_Reason, typeof(T));
                case 9:
                    return (T)Convert.ChangeType(F07T_MoveVolume, typeof(T));
                case 10:
                    return (T)Convert.ChangeType(F07T_MoveMoney, typeof(T));
                case 11:
                    return (T)Convert.ChangeType(F07T_Name, typeof(T));
                case 12:
                    return (T)Convert.ChangeType(F07T_Address, typeof(T));
                case 13:
                    return (T)Convert.ChangeType(F07T_Tekiyo, typeof(T));
                default:
                    return (T)Convert.ChangeType(F07T_KDAT_No, typeof(T));
            }
        }

        /// <summary>  
        /// リストに変換
        /// </summary>
        /// <returns></returns>
        public List<string> GetListData()
        {
            // Numeric fields go through their default ToString, so zero amounts, volumes and a
            // zero MoveDate appear as "0". Null text fields remain null entries in the list.
            return new List<string>
            {
                F07T_Kubun, F07T_Kind, F07T_Brand, F07T_Volume.ToString(), F07T_JikaMoney.ToString(), F07T_Money.ToString(),
                F07T_MoveDate.ToString(), F07T_Reason, F07T_MoveVolume.ToString(), F07T_MoveMoney.ToString(),
                F07T_Name, F07T_Address, F07T_Tekiyo
            };
        }
    }
}

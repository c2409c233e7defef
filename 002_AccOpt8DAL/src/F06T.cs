/*
 * Holds one F06T row in memory: three key fields (KDAT_No, UtiwakeID, LineNo), a last-line flag
 * and six data fields. GetValueByIFMTNo selects a data field by number 1–6 and converts it to the
 * caller's type. GetListData returns the same six fields as strings in that same order, so list
 * index i corresponds to number i+1.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
    /* F06T_内訳データ⑥
     * 内訳データ（区分：有価証券）
     */
    public class F06T
    {
        #region 内訳データ⑥ ゲッター・セッター

        /// <summary>伝票(F01)データ番号</summary>
        public int F06T_KDAT_No { get; set; }
        /// <summary>会計(K09)勘定内訳ID</summary>
        public int F06T_KUIT_UtiwakeID { get; set; }
        /// <summary>行No</summary>
        public int F06T_LineNo { get; set; }
        /// <summary>最終行フラグ</summary>
        public bool F06T_LastIndex { get; set; }
        /// <summary>項目：種類</summary>
        public string F06T_Kind { get; set; }
        /// <summary>項目：銘柄</summary>
        public string F06T_Item { get; set; }
        /// <summary>項目：数量</summary>
        public double F06T_Volume { get; set; }
        /// <summary>項目：単価</summary>
        public double F06T_Price { get; set; }
        /// <summary>項目：金額</summary>
        public decimal F06T_Money { get; set; }
        /// <summary>項目：摘要</summary>
        public string F06T_Tekiyo { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public F06T() { }

        /// <summary>
        /// 項目名から値を取得
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="nIFMTNo"></param>
        /// <returns></returns>
        public T GetValueByIFMTNo<T>(int nIFMTNo)
        {
            // Numbers outside 1–6, including 0 and negatives, fall to default and return KDAT_No.
            // Convert.ChangeType throws if the value cannot be turned into T, for example T = int
            // for a Kind of "ABC", or a null string requested as a value type.
            switch (nIFMTNo)
            {
                case 1:
                    return (T)Convert.ChangeType(F06T_Kind, typeof(T));
                case 2:
                    return (T)Convert.ChangeType(F06T_Item, typeof(T));
                case 3:
                    return (T)Convert.ChangeType(F06T_Volume, typeof(T));
                case 4:
                    return (T)Convert.ChangeType(F06T_Price, typeof(T));
                case 5:
                    return (T)Convert.ChangeType(F06T_Money, typeof(T));
                case 6:
                    return (T)Convert.ChangeType(F06T_Tekiyo, typeof(T));
                default:
                    return (T)Convert.ChangeType(F06T_KDAT_No, typeof(T));
            }
        }

        /// <summary>  
        /// リストに変換
        /// </summary>
        /// <returns></returns>
        public List<string> GetListData()
        {
            // Numbers use their default ToString, so a Money of 0 appears as "0" even though the
            // DAL stores it as NULL. Null string fields stay null in the list.
            return new List<string>
            {
                F06T_Kind, F06T_Item, F06T_Volume.ToString(), F06T_Price.ToString(), F06T_Money.ToString(), F06T_Tekiyo
            };
        }
    }
}

/*
 * Holds one F04T row in memory: the key properties KDAT_No, UtiwakeID and LineNo, the LastIndex
 * flag, several string columns and a decimal Money. GetValueByIFMTNo maps a numeric item position
 * to a property, with two different orderings selected by bR60301Format. GetListData flattens the
 * columns into strings. F04T_DAL reads these properties to build its SQL parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AccOpt8DAL.SqlHelper;


namespace AccOpt8DAL
{
    public class F04T
    {
        public int F04T_KDAT_No { get; set; }

        public int F04T_KUIT_UtiwakeID { get; set; }

        public int F04T_LineNo { get; set; }

        public bool F04T_LastIndex { get; set; }

        /**
    * <summary>種類</summary>
    */
        public string F04T_Kind { get; set; }

        /**
    * <summary>名称</summary>
    */
        public string F04T_Name { get; set; }

        /**
    * <summary>場所</summary>
    */
        public string F04T_Address { get; set; }

        /**
    * <summary>関係</summary>
    */
        public string F04T_Relate { get; set; }

        /**
    * <summary>金額</summary>
    */
        public decimal F04T_Money { get; set; }

        /**
    * <summary>取引</summary>
    */
        public string F04T_Deal { get; set; }

        /**
       * <summary>番号</summary>
       */
        public string F04T_Number { get; set; }

        #region コンストラクタ
        public F04T()
        {
        }
        #endregion

        #region メソッド

        /**
        * <summary>指定されたIFMTNoに対応する値を返す。</summary>
        * <param name="nIFMTNo">IFMTNo</param>
        * <param name="bR60301Format">R603形式の伝票かどうか</param>
        * <returns>指定されたIFMTNoに対応する値。</returns>
        */
        public T GetValueByIFMTNo<T>(int nIFMTNo, bool bR60301Format)
        {
            // Both layouts put Kind at 1. The R60301 layout inserts Number at 2 and shifts the
            // rest by one, so nIFMTNo 5 gives Relate here but Money in the other layout.
            if (bR60301Format)
            {
                switch (nIFMTNo)
                {
                    // Convert.ChangeType returns null for a null string when T is a reference
                    // type, but throws when T is a value type, e.g. asking for int while Kind is
                    // null.
                    case 1: return (T)Convert.ChangeType(F04T_Kind, typeof(T));
                    case 2: return (T)Convert.ChangeType(F04T_Number, typeof(T));
                    case 3: return (T)Convert.ChangeType(F04T_Name, typeof(T));
                    case 4: return (T)Convert.ChangeType(F04T_Address, typeof(T));
                    case 5: return (T)Convert.ChangeType(F04T_Relate, typeof(T));
                    case 6: return (T)Convert.ChangeType(F04T_Money, typeof(T));
                    case 7: return (T)Convert.ChangeType(F04T_Deal, typeof(T));
                    // Any position outside the listed cases, such as 0 or 8, falls back to KDAT_No
                    // converted to T.
                    default: return (T)Convert.ChangeType(F04T_KDAT_No, typeof(T));
                }
            }
            else
            {
                // In this layout Number has no position and is never returned; positions 1 to 6
                // cover the other text columns and Money.
                switch (nIFMTNo)
                {
                    case 1: return (T)Convert.ChangeType(F04T_Kind, typeof(T));
                    case 2: return (T)Convert.ChangeType(F04T_Name, typeof(T));
                    case 3: return (T)Convert.ChangeType(F04T_Address, typeof(T));
                    case 4: return (T)Convert.ChangeType(F04T_Relate, typeof(T));
                    case 5: return (T)Convert.ChangeType(F04T_Money, typeof(T));
                    case 6: return (T)Convert.ChangeType(F04T_Deal, typeof(T));
                    default: return (T)Convert.ChangeType(F04T_KDAT_No, typeof(T));
                }
            }
        }

        /**
        * <summary>項目リストを返す</summary>
        * <returns>項目リスト</returns>
        */
        public List<string> GetListData()
        {
            // Seven entries in the fixed order Kind, Name, Address, Relate, Money, Deal, Number.
            // Money is formatted by ToString with the current culture, and null strings are added
            // as null entries.
            List<string> listF04T = new List<string>();
            listF04T.Add(F04T_Kind);
            listF04T.Add(F04T_Name);
            listF04T.Add(F04T_Address);
            listF04T.Add(F04T_Relate);
            listF04T.Add(F04T_Money.ToString());
            listF04T.Add(F04T_Deal);
            listF04T.Add(F04T_Number);
            return listF04T;
        }

        #endregion

    }
}

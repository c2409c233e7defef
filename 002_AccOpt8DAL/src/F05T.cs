/*
 * Holds one F05T row: the key KDAT_No, UtiwakeID and LineNo, a LastIndex flag, text columns, two
 * decimal amounts (Money and Interest) and a double Rate. GetValueByIFMTNo picks a property by
 * item position in one of two layouts chosen by bR60301Format and converts it to T. GetListData
 * turns a subset of the columns into strings. The class itself does no database work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AccOpt8DAL.SqlHelper;


namespace AccOpt8DAL
{
    public class F05T
    {
        public int F05T_KDAT_No { get; set; }

        public int F05T_KUIT_UtiwakeID { get; set; }

        public int F05T_LineNo { get; set; }

        public bool F05T_LastIndex { get; set; }

        /**
        * <summary>種類</summary>
        */
        public string F05T_Kind { get; set; }

        /**
        * <summary>名称</summary>
        */
        public string F05T_Name { get; set; }

        /**
    * <summary>場所</summary>
    */
        public string F05T_Address { get; set; }

        /**
    * <summary>関係</summary>
    */
        public string F05T_Relate { get; set; }

        /**
    * <summary>金額</summary>
    */
        public decimal F05T_Money { get; set; }

        /**
    * <summary>利息</summary>
    */
        public decimal F05T_Interest { get; set; }

        /**
    * <summary>利率</summary>
    */
        public double F05T_Rate { get; set; }

        /**
     * <summary>理由</summary>
     */
        public string F05T_Reason { get; set; }

        /**
        * <summary>担保</summary>
        */
        public string F05T_Tanpo { get; set; }

        /**
      * <summary>番号</summary>
      */
        public string F05T_Number { get; set; }

        #region コンストラクタ
        public F05T()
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
            // The R60301 layout has nine positions with Number at 2; the other has eight without
            // Number, so each later item sits one position earlier, e.g. Tanpo is 9 here and 8
            // below. In both layouts Relate comes before Address, unlike F04T.
            if (bR60301Format)
            {
                switch (nIFMTNo)
                {
                    // Convert.ChangeType returns null for a null string when T is a reference
                    // type, but throws when T is a value type such as int.
                    case 1: return (T)Convert.ChangeType(F05T_Kind, typeof(T));
                    case 2: return (T)Convert.ChangeType(F05T_Number, typeof(T));
                    case 3: return (T)Convert.ChangeType(F05T_Name, typeof(T));
                    case 4: return (T)Convert.ChangeType(F05T_Relate, typeof(T));
                    case 5: return (T)Convert.ChangeType(F05T_Address, typeof(T));
                    case 6: return (T)Convert.ChangeType(F05T_Money, typeof(T));
                    case 7: return (T)Convert.ChangeType(F05T_Interest, typeof(T));
                    // Rate is a double, unlike the decimal Money and Interest, so T decides the
                    // conversion; for example, T string gives its text in the current culture.
                    case 8: return (T)Convert.ChangeType(F05T_Rate, typeof(T));
                    case 9: return (T)Convert.ChangeType(F05T_Tanpo, typeof(T));
                    // Unlisted positions, such as 0 or 10, return KDAT_No converted to T.
                    default: return (T)Convert.ChangeType(F05T_KDAT_No, typeof(T));
                }
            }
            else
            {
                switch (nIFMTNo)
                {
                    case 1: return (T)Convert.ChangeType(F05T_Kind, typeof(T));
                    case 2: return (T)Convert.ChangeType(F05T_Name, typeof(T));
                    case 3: return (T)Convert.ChangeType(F05T_Relate, typeof(T));
                    case 4: return (T)Convert.ChangeType(F05T_Address, typeof(T));
                    case 5: return (T)Convert.ChangeType(F05T_Money, typeof(T));
                    case 6: return (T)Convert.ChangeType(F05T_Interest, typeof(T));
                    case 7: return (T)Convert.ChangeType(F05T_Rate, typeof(T));
                    case 8: return (T)Convert.ChangeType(F05T_Tanpo, typeof(T));
                    // Here the default also catches 9, because this layout ends at Tanpo on 8.
                    default: return (T)Convert.ChangeType(F05T_KDAT_No, typeof(T));
                }
            }
        }

        /**
        * <summary>項目リストを返す</summary>
        * <returns>項目リスト</returns>
        */
        public List<string> GetListData()
        {
            // Eight entries, starting with Name rather than Kind, so index 0 here is Name while in
            // F04T's list it is Kind.
            List<string> listF05T = new List<string>();
            listF05T.Add(F05T_Name);
            listF05T.Add(F05T_Relate);
            listF05T.Add(F05T_Address);
            // Money, Interest and Rate go through ToString with the current culture, so a Rate of
            // 0.5 may appear as "0,5" under some cultures.
            listF05T.Add(F05T_Money.ToString());
            listF05T.Add(F05T_Interest.ToString());
            listF05T.Add(F05T_Rate.ToString());
            listF05T.Add(F05T_Tanpo);
            // Number is last, giving indices 0 to 7; a null Number or Tanpo is added as a null
            // entry.
            listF05T.Add(F05T_Number);

            return listF05T;
        }

        #endregion

    }
}

/*
 * Holds one F16T row in properties named after its columns. Its thirteen non-key values are
 * exposed in one fixed order, either by number through GetValueByIFMTNo or as strings through
 * GetListData, and numbers 1 to 13 match list positions 0 to 12. That order differs from the
 * property order: F16T_Return is declared before F16T_SyoyoCin, F16T_SyoyoC and F16T_SyoyoR, yet
 * it comes eleventh, after them, and F16T_Money comes seventh.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
    public class F16T
    {
        public int F16T_KDAT_No { get; set; }
        public int F16T_KUIT_UtiwakeID { get; set; }
        public int F16T_LineNo { get; set; }
        public Boolean F16T_LastIndex { get; set; }
        public string F16T_Post { get; set; }
        public string F16T_Job { get; set; }
        public string F16T_Name { get; set; }
        public string F16T_Address { get; set; }
        public string F16T_Relate { get; set; }
        public string F16T_Work { get; set; }
        public decimal F16T_Return { get; set; }
        public decimal F16T_SyoyoCin { get; set; }
        public decimal F16T_SyoyoC { get; set; }
        public decimal F16T_SyoyoR { get; set; }
        public decimal F16T_Money { get; set; }
        public decimal F16T_TotalOut { get; set; }
        public decimal F16T_Taisyoku { get; set; }

        //======================================
        // Query data with index no
        //======================================
        public T GetValueByIFMTNo<T>(int nIFMTNo)
        {
            // Numbers outside 1 to 13, such as 0 or 14, return F16T_KDAT_No. T must suit the
            // field: GetValueByIFMTNo<decimal>(7) returns F16T_Money as it is, and
            // GetValueByIFMTNo<string>(11) with Return 3000 gives "3000". A null text field
            // requested as a value type throws InvalidCastException.
            switch (nIFMTNo)
            {
                case 1:
                    return (T)Convert.ChangeType(F16T_Post, typeof(T));
                case 2:
                    return (T)Convert.ChangeType(F16T_Job, typeof(T));
                case 3:
                    return (T)Convert.ChangeType(F16T_Name, typeof(T));
                // As layouts 16 and 1600 order them: the relation before the address.
                case 4:
                    return (T)Convert.ChangeType(F16T_Relate, typeof(T));
                case 5:
                    return (T)Convert.ChangeType(F16T_Address, typeof(T));
                case 6:
                    return (T)Convert.ChangeType(F16T_Work, typeof(T));
                case 7:
                    return (T)Convert.ChangeType(F16T_Money, typeof(T));
                case 8:
                    return (T)Convert.ChangeType(F16T_SyoyoCin, typeof(T));
                case 9:
                    return (T)Convert.ChangeType(F16T_SyoyoC, typeof(T));
                case 10:
                    return (T)Convert.ChangeType(F16T_SyoyoR, typeof(T));
                case 11:
                    return (T)Convert.ChangeType(F16T_Return, typeof(T));
                case 12:
                    return (T)Convert.ChangeType(F16T_TotalOut, typeof(T));
                case 13:
                    return (T)Convert.ChangeType(F16T_Taisyoku, typeof(T));
                default:
                    return (T)Convert.ChangeType(F16T_KDAT_No, typeof(T));
            }
        }

        public List<string> GetListData()
        {
            // This keeps the same order as the numbered lookup, so a change to one needs the same
            // change to the other. Decimals are formatted with the current culture and a zero
            // gives "0". Null text stays null, and the list always has 13 entries.
            return new List<string>() {F16T_Post, F16T_Job, F16T_Name, F16T_Relate
, F16T_Address, F16T_Work, F16T_Money.ToString(), F16T_SyoyoCin.ToString()
, F16T_SyoyoC.ToString(), F16T_SyoyoR.ToString(), F16T_Return.ToString()
, F16T_TotalOut.ToString() ,F16T_Taisyoku.ToString()};
        }

    }
}

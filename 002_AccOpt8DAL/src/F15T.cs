/*
 * Holds one F15T row in properties named after its columns. Its eleven non-key values are exposed
 * in one fixed order, either one at a time by number through GetValueByIFMTNo or all at once as
 * strings through GetListData. Numbers 1 to 11 in the first match list positions 0 to 10 in the
 * second.
 */
using System;
using System.Collections.Generic;


namespace AccOpt8DAL
{
    public class F15T
    {
        public int F15T_KDAT_No { get; set; }
        public int F15T_KUIT_UtiwakeID { get; set; }
        public int F15T_LineNo { get; set; }
        public Boolean F15T_LastIndex { get; set; }
        public string F15T_Name { get; set; }
        public string F15T_Address { get; set; }
        public string F15T_Chief { get; set; }
        public string F15T_Relate { get; set; }
        public string F15T_Job { get; set; }
        public decimal F15T_Money { get; set; }
        public decimal F15T_Stock { get; set; }
        public decimal F15T_Worker { get; set; }
        public string F15T_Area { get; set; }
        public string F15T_TaxOffice { get; set; }
        public string F15T_Tekiyo { get; set; }

        //======================================
        // Query data with index no
        //======================================
        public T GetValueByIFMTNo<T>(int nIFMTNo)
        {
            // Any number outside 1 to 11, including 0, falls to the default and returns
            // F15T_KDAT_No. Convert.ChangeType turns the field into T: GetValueByIFMTNo<string>(6)
            // with Money 1500 gives "1500". A null text field gives null when T is string but
            // throws InvalidCastException when T is a value type.
            switch (nIFMTNo)
            {
                case 1:
                    return (T)Convert.ChangeType(F15T_Name, typeof(T));
                case 2:
                    return (T)Convert.ChangeType(F15T_Address, typeof(T));
                case 3:
                    return (T)Convert.ChangeType(F15T_Chief, typeof(T));
                case 4:
                    return (T)Convert.ChangeType(F15T_Relate, typeof(T));
                case 5:
                    return (T)Convert.ChangeType(F15T_Job, typeof(T));
                case 6:
                    return (T)Convert.ChangeType(F15T_Money, typeof(T));
                case 7:
                    return (T)Convert.ChangeType(F15T_Stock, typeof(T));
                case 8:
                    return (T)Convert.ChangeType(F15T_Worker, typeof(T));
                case 9:
                    return (T)Convert.ChangeType(F15T_Area, typeof(T));
                case 10:
                    return (T)Convert.ChangeType(F15T_TaxOffice, typeof(T));
                case 11:
                    return (T)Convert.ChangeType(F15T_Tekiyo, typeof(T));
                default:
                    return (T)Convert.ChangeType(F15T_KDAT_No, typeof(T));
            }
        }

        public List<string> GetListData()
        {
            // Decimals are formatted with the current culture, and a zero gives "0" rather than an
            // empty entry. Null text fields stay null in the list. The list always has 11 entries,
            // without the keys or LastIndex.
            return new List<string>() {F15T_Name, F15T_Address
, F15T_Chief, F15T_Relate, F15T_Job, F15T_Money.ToString()
, F15T_Stock.ToString(), F15T_Worker.ToString(), F15T_Area, F15T_TaxOffice
, F15T_Tekiyo};
        }

    }
}

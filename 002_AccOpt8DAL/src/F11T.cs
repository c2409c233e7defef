/*
 * Holds one F11T row and offers the same two views as F10T. One is a slot-numbered getter with two
 * layouts selected by bR60301Format. The other is an ordered string list of the data fields.
 * F11T_DAL reads these properties for insert, update and line renumbering.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
    public class F11T
    {
        //table field members
        public int F11T_KDAT_No { get; set; }
        public int F11T_KUIT_UtiwakeID { get; set; }
        public int F11T_LineNo { get; set; }
        public bool F11T_LastIndex { get; set; }
        public string F11T_Kind { get; set; }
        public string F11T_Name { get; set; }
        public string F11T_Address { get; set; }
        public string F11T_Relate { get; set; }
        public decimal F11T_Money { get; set; }
        public string F11T_Deal { get; set; }
        public string F11T_Number { get; set; }
        public F11T()
        {

        }

        /// <summary>
        /// Converts the chosen field to T with Convert.ChangeType. When bR60301Format is true,
        /// slots 1 to 7 are Kind, Number, Name, Address, Relate, Money, Deal. Otherwise Number is
        /// dropped and slots 1 to 6 are Kind, Name, Address, Relate, Money, Deal. So slot 6 gives
        /// F11T_Money in the first layout and F11T_Deal in the second. Unmatched slots return
        /// F11T_KDAT_No, and a null string requested as a value type throws.
        /// </summary>
        public T GetValueByIFMTNo<T>(int nIFMTNo, bool bR60301Format)
        {
            if (bR60301Format)
                switch (nIFMTNo)
                {
                    case 1:
                        return (T)Convert.ChangeType(F11T_Kind, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(F11T_Number, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(F11T_Name, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(F11T_Address, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(F11T_Relate, typeof(T));
                    case 6:
                        return (T)Convert.ChangeType(F11T_Money, typeof(T));
                    case 7:
                        return (T)Convert.ChangeType(F11T_Deal, typeof(T));
                    default:
                        return (T)Convert.ChangeType(F11T_KDAT_No, typeof(T));
                }
            else
                switch (nIFMTNo)
                {
                    case 1:
                        return (T)Convert.ChangeType(F11T_Kind, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(F11T_Name, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(F11T_Address, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(F11T_Relate, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(F11T_Money, typeof(T));
                    case 6:
                        return (T)Convert.ChangeType(F11T_Deal, typeof(T));
                    default:
                        return (T)Convert.ChangeType(F11T_KDAT_No, typeof(T));
                }
        }
        /// <summary>
        /// The fixed order is Kind, Name, Address, Relate, Money, Deal, Number, with Number last,
        /// unlike the R60301 slot layout. Null strings are kept as null items.
        /// </summary>
        public List<string> GetListData()
        {
            List<string> lstData = new List<string>();

            lstData.Add(F11T_Kind);
            lstData.Add(F11T_Name);
            lstData.Add(F11T_Address);
            lstData.Add(F11T_Relate);
            lstData.Add(F11T_Money.ToString());
            lstData.Add(F11T_Deal);
            lstData.Add(F11T_Number);

            return lstData;
        }
    }
}

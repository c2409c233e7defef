/*
 * Holds one F10T row as properties and exposes it in two ways. GetValueByIFMTNo returns a field by
 * numbered slot, using one of two slot layouts chosen by bR60301Format. GetListData returns the
 * data fields as strings in a fixed order. F10T_DAL reads these properties to build its SQL
 * parameters.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
    public class F10T
    {
        //table field members
        public int F10T_KDAT_No { get; set; }
        public int F10T_KUIT_UtiwakeID { get; set; }
        public int F10T_LineNo { get; set; }
        public bool F10T_LastIndex { get; set; }
        public string F10T_Kind { get; set; }
        public string F10T_Name { get; set; }
        public string F10T_Address { get; set; }
        public decimal F10T_Money { get; set; }
        public string F10T_Tekiyo { get; set; }
        public string F10T_Number { get; set; }
        public F10T()
        {

        }

        /// <summary>
        /// Returns the field in slot nIFMTNo, converted to T with Convert.ChangeType. For example,
        /// slot 2 gives F10T_Number when bR60301Format is true and F10T_Name when it is false. Any
        /// slot without a case, such as 0 or 7, returns F10T_KDAT_No. The conversion throws if a
        /// null string field is asked for as a value type, or if the text cannot be parsed as T.
        /// </summary>
        public T GetValueByIFMTNo<T>(int nIFMTNo, bool bR60301Format)
        {
            if (bR60301Format)
                switch (nIFMTNo)
                {
                    case 1:
                        return (T)Convert.ChangeType(F10T_Kind, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(F10T_Number, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(F10T_Name, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(F10T_Address, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(F10T_Money, typeof(T));
                    case 6:
                        return (T)Convert.ChangeType(F10T_Tekiyo, typeof(T));
                    default:
                        return (T)Convert.ChangeType(F10T_KDAT_No, typeof(T));
                }
            else
                switch (nIFMTNo)
                {
                    // This layout has no slot for F10T_Number, so every field after Kind sits one
                    // slot lower than in the R60301 layout.
                    case 1:
                        return (T)Convert.ChangeType(F10T_Kind, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(F10T_Name, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(F10T_Address, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(F10T_Money, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(F10T_Tekiyo, typeof(T));
                    default:
                        return (T)Convert.ChangeType(F10T_KDAT_No, typeof(T));
                }
        }

        /// <summary>
        /// The order is Kind, Name, Address, Money, Tekiyo, Number. Null strings are kept as null
        /// entries. Money is formatted with decimal.ToString, so a Money of 0 gives "0".
        /// </summary>
        public List<string> GetListData()
        {
            List<string> lstData = new List<string>();

            lstData.Add(F10T_Kind);
            lstData.Add(F10T_Name);
            lstData.Add(F10T_Address);
            lstData.Add(F10T_Money.ToString());
            lstData.Add(F10T_Tekiyo);
            lstData.Add(F10T_Number);

            return lstData;
        }
    }
}

/*
 * Holds one F18T row and exposes its fields for output in two ways. GetValueByIFMTNo returns a
 * field by 1-based item number, and bR60301Format chooses between a numbering that starts with
 * F18T_Number and one that leaves it out. GetListData returns every data field as text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    public class F18T
    {
        public int F18T_KDAT_No { set; get; }
        public int F18T_KUIT_UtiwakeID { set; get; }
        public int F18T_LineNo { set; get; }
        public bool F18T_LastIndex { set; get; }
        public string F18T_Name { set; get; }
        public string F18T_Address { set; get; }
        public int F18T_PayDate { set; get; }
        public decimal F18T_Money { set; get; }
        public string F18T_Deal { set; get; }
        public string F18T_Tekiyo { set; get; }
        public string F18T_Number { set; get; }

        public F18T()
        {
        }

        /// <summary>
        /// Example: item 1 is Number when bR60301Format is true and Name when false, so each later
        /// item shifts by one between the two branches. Any other number falls back to KDAT_No.
        /// Convert.ChangeType throws when a null string field is requested as a value type.
        /// </summary>
        public T GetValueByIFMTNo<T>(int nIFMTNo, bool bR60301Format)
        {
            if (bR60301Format)
            {
                switch (nIFMTNo)
                {
                    case 1:
                        return (T)Convert.ChangeType(this.F18T_Number, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(this.F18T_Name, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(this.F18T_Address, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(this.F18T_PayDate, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(this.F18T_Money, typeof(T));
                    case 6:
                        return (T)Convert.ChangeType(this.F18T_Deal, typeof(T));
                    case 7:
                        return (T)Convert.ChangeType(this.F18T_Tekiyo, typeof(T));
                    default:
                        return (T)Convert.ChangeType(this.F18T_KDAT_No, typeof(T));
                }
            }
            else
            {
                switch (nIFMTNo)
                {
                    case 1:
                        return (T)Convert.ChangeType(this.F18T_Name, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(this.F18T_Address, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(this.F18T_PayDate, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(this.F18T_Money, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(this.F18T_Deal, typeof(T));
                    case 6:
                        return (T)Convert.ChangeType(this.F18T_Tekiyo, typeof(T));
                    default:
                        return (T)Convert.ChangeType(this.F18T_KDAT_No, typeof(T));
                }
            }
        }
        /// <summary>
        /// PayDate and Money become text through ToString, so zero shows as "0". String fields pass
        /// through unchanged, nulls included, and Number is placed last.
        /// </summary>
        public List<string> GetListData()
        {
            return new List<string>()
            {
                this.F18T_Name,
                this.F18T_Address,
                F18T_PayDate.ToString(),
                this.F18T_Money.ToString(),
                this.F18T_Deal,
                this.F18T_Tekiyo,
                this.F18T_Number
            };
        }
    }
}

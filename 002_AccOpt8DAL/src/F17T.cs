/*
 * Holds one F17T row and exposes its fields in two shapes for output. GetValueByIFMTNo picks a
 * field by a 1-based item number under one of two numberings, chosen by bR60301Format. GetListData
 * returns all data fields as strings. The two numberings differ only in F17T_Number: it is item 4
 * when bR60301Format is true and absent otherwise, which pushes Name through Tekiyo up by one.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
    public class F17T
    {
        public int F17T_KDAT_No { set; get; }
        public int F17T_KUIT_UtiwakeID { set; get; }
        public int F17T_LineNo { set; get; }
        public bool F17T_LastIndex { set; get; }
        public string F17T_Kind { set; get; }
        public string F17T_Use { set; get; }
        public string F17T_Place { set; get; }
        public string F17T_Name { set; get; }
        public string F17T_Address { set; get; }
        public int F17T_P_Start { set; get; }
        public int F17T_P_End { set; get; }
        public decimal F17T_Money { set; get; }
        public string F17T_Tekiyo { set; get; }
        public string F17T_Number { set; get; }

        public F17T()
        {
        }

        /// <summary>
        /// Values go through Convert.ChangeType, so T must be a type the field converts to. A null
        /// string field gives null for a reference T but throws for a value type such as int. A
        /// non-numeric string requested as int throws FormatException.
        /// </summary>
        public T GetValueByIFMTNo<T>(int nIFMTNo, bool bR60301Format)
        {
            if (bR60301Format)
            {
                // Example: nIFMTNo 4 gives F17T_Number here and F17T_Name in the other branch, and
                // 9 gives Money here and Tekiyo there.
                switch (nIFMTNo)
                {
                    case 1:
                        return (T)Convert.ChangeType(this.F17T_Kind, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(this.F17T_Use, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(this.F17T_Place, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(this.F17T_Number, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(this.F17T_Name, typeof(T));
                    case 6:
                        return (T)Convert.ChangeType(this.F17T_Address, typeof(T));
                    case 7:
                        return (T)Convert.ChangeType(this.F17T_P_Start, typeof(T));
                    case 8:
                        return (T)Convert.ChangeType(this.F17T_P_End, typeof(T));
                    case 9:
                        return (T)Convert.ChangeType(this.F17T_Money, typeof(T));
                    case 10:
                        return (T)Convert.ChangeType(this.F17T_Tekiyo, typeof(T));

                    // Any number outside 1 to 10, including 0 and negatives, falls back to the
                    // KDAT_No key instead of throwing.
                    default:
                        return (T)Convert.ChangeType(this.F17T_KDAT_No, typeof(T));
                }
            }
            else
            {
                switch (nIFMTNo)
                {
                    case 1:
                        return (T)Convert.ChangeType(this.F17T_Kind, typeof(T));
                    case 2:
                        return (T)Convert.ChangeType(this.F17T_Use, typeof(T));
                    case 3:
                        return (T)Convert.ChangeType(this.F17T_Place, typeof(T));
                    case 4:
                        return (T)Convert.ChangeType(this.F17T_Name, typeof(T));
                    case 5:
                        return (T)Convert.ChangeType(this.F17T_Address, typeof(T));
                    case 6:
                        return (T)Convert.ChangeType(this.F17T_P_Start, typeof(T));
                    case 7:
                        return (T)Convert.ChangeType(this.F17T_P_End, typeof(T));
                    case 8:
                        return (T)Convert.ChangeType(this.F17T_Money, typeof(T));
                    case 9:
                        return (T)Convert.ChangeType(this.F17T_Tekiyo, typeof(T));

                    default:
                        return (T)Convert.ChangeType(this.F17T_KDAT_No, typeof(T));
                }
            }
        }

        /// <summary>
        /// Numbers become text through ToString, so a zero P_Start or Money appears as "0" here
        /// even though the data access class writes it as NULL. Null strings stay null in the list.
        /// F17T_Number comes last, so the first nine entries follow the non-R60301 item order.
        /// </summary>
        public List<string> GetListData()
        {
            return new List<string>()
            {
                this.F17T_Kind,
                this.F17T_Use,
                this.F17T_Place,
                this.F17T_Name,
                this.F17T_Address,
                this.F17T_P_Start.ToString(),
                this.F17T_P_End.ToString(),
                this.F17T_Money.ToString(),
                this.F17T_Tekiyo,
                this.F17T_Number
            };
        }
    }
}

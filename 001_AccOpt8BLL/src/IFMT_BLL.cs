using System;
using System.Collections.Generic;

namespace AccOpt8BLL
{
    /// <summary>
    /// Holds the field layout of one edit ID, read by the print title methods.
    /// </summary>
    public static class IFMT_BLL
    {
        public static List<AccOpt8DAL.IFMT> lstIFMT = new List<AccOpt8DAL.IFMT>();

        /// <summary>
        /// Fills lstIFMT with the layout's rows in IFMT_No order.
        /// </summary>
        public static void GetN010ListHeaderInfo(int nEditID)
        {
            lstIFMT = new List<AccOpt8DAL.IFMT>();

            System.Data.DataTable tb = AccOpt8DAL.IFMT_DAL.GetIFMTInfoByEditID(nEditID);

            foreach (System.Data.DataRow dr in tb.Rows)
            {
                AccOpt8DAL.IFMT item = new AccOpt8DAL.IFMT();
                item.IFMT_KUIT_EditID = Convert.ToInt32(dr["IFMT_KUIT_EditID"]);
                item.IFMT_No = Convert.ToInt32(dr["IFMT_No"]);
                item.IFMT_Name = Convert.ToString(dr["IFMT_Name"]);
                item.IFMT_Attribute1 = Convert.ToInt16(dr["IFMT_Attribute1"]);
                item.IFMT_Attribute3 = Convert.ToInt16(dr["IFMT_Attribute3"]);
                item.IFMT_Length = Convert.ToInt16(dr["IFMT_Length"]);
                lstIFMT.Add(item);
            }
        }
    }
}

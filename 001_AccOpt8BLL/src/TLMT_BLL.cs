/*
 * Reads TLMT rows through TLMT_DAL.GetTLMTInfoByTLMT_No, which every method here calls with an
 * edit ID and a TLMT number. LoadTLMT and GetTLMTCount pass 0 as the number. The two single-value
 * getters pass a real number and read only the first row.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8BLL
{
    public  static class TLMT_BLL
    {

        /// <summary>
        /// Returns null rather than an empty list when the query gives no rows.
        /// </summary>
        public  static List<AccOpt8DAL.TLMT> LoadTLMT(int nEditID )
        {
            List<AccOpt8DAL.TLMT> ls = new List<AccOpt8DAL.TLMT>();

            System.Data.DataTable tb = AccOpt8DAL.TLMT_DAL.GetTLMTInfoByTLMT_No(nEditID, 0);

            if (tb.Rows.Count == 0)
            {
                return null;
            }

            foreach (System.Data.DataRow dr in tb.Rows)
            {
                AccOpt8DAL.TLMT item = new AccOpt8DAL.TLMT();
                item.TLMT_KUIT_EditID = Convert.ToInt32(dr["TLMT_KUIT_EditID"]);
                item.TLMT_No = Convert.ToInt16(dr["TLMT_No"]);
                item.TLMT_ListName = Convert.ToString(dr["TLMT_ListName"]);
                item.TLMT_FieldNo = Convert.ToString(dr["TLMT_FieldNo"]);
                ls.Add(item);
            }

            return ls;

        }

        /// <summary>
        /// Unlike the STMT and KUIT single-value lookups, a missing row gives string.Empty here
        /// instead of an exception. Callers therefore cannot tell a missing row from an empty
        /// field.
        /// </summary>
        public static string GetTLMTFieldNo(int nEditID, short nTLMT_No)
        {
                        

            System.Data.DataTable tb = AccOpt8DAL.TLMT_DAL.GetTLMTInfoByTLMT_No(nEditID, nTLMT_No);

            if (tb.Rows.Count == 0)
            {
                return string.Empty;
            }

            AccOpt8DAL.TLMT item = new AccOpt8DAL.TLMT();
           
            item.TLMT_FieldNo = Convert.ToString(tb.Rows[0]["TLMT_FieldNo"]);

            return item.TLMT_FieldNo;

        }

        public static string GetTLMTListName(int nEditID, short nTLMT_No)
        {


            System.Data.DataTable tb = AccOpt8DAL.TLMT_DAL.GetTLMTInfoByTLMT_No(nEditID, nTLMT_No);

            if (tb.Rows.Count == 0)
            {
                return string.Empty;
            }

            AccOpt8DAL.TLMT item = new AccOpt8DAL.TLMT();
           
            item.TLMT_ListName = Convert.ToString(tb.Rows[0]["TLMT_ListName"]);

            return item.TLMT_ListName;

        }

        /// <summary>
        /// Runs the same query as LoadTLMT and returns its row count, so an edit ID without rows
        /// gives 0 where LoadTLMT gives null.
        /// </summary>
        public static int GetTLMTCount(int nEditID)
        {
            List<AccOpt8DAL.TLMT> ls = new List<AccOpt8DAL.TLMT>();

            System.Data.DataTable tb = AccOpt8DAL.TLMT_DAL.GetTLMTInfoByTLMT_No(nEditID, 0);

            return tb.Rows.Count;
        }
    }
}

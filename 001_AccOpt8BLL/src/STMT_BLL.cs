/*
 * Reads the STMT rows of one KUIT edit ID from STMT_DAL and maps them to STMT objects, or looks up
 * a single field number by edit ID and sort number.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8BLL
{
    public class STMT_BLL
    {
       
        private AccOpt8DAL.STMT_DAL _STMT_DAL;

        public STMT_BLL()
        {            
             _STMT_DAL = new AccOpt8DAL.STMT_DAL();
        }
        /// <summary>
        /// Returns null, not an empty list, when the edit ID has no rows. A DBNull in the numeric
        /// or bool columns makes Convert throw.
        /// </summary>
        public static List<AccOpt8DAL.STMT> GetAllSTMTInfo(int nSTMT_KUIT_EditID)
        {
            List<AccOpt8DAL.STMT> ls = new List<AccOpt8DAL.STMT>();
            System.Data.DataTable tb = AccOpt8DAL.STMT_DAL.DetailSTMT_DAL(nSTMT_KUIT_EditID);
            if (tb.Rows.Count == 0)
            {
                return null;
            }

            foreach (System.Data.DataRow dr in tb.Rows)
            {
                AccOpt8DAL.STMT ite = new AccOpt8DAL.STMT();
                ite.STMT_KUIT_EditID = Convert.ToInt32(dr["STMT_KUIT_EditID"]);
                ite.STMT_SortNo = Convert.ToInt16(dr["STMT_SortNo"]);
                ite.STMT_SortTitle = Convert.ToString(dr["STMT_SortTitle"]);
                ite.STMT_FieldNo = Convert.ToString(dr["STMT_FieldNo"]);
                ite.STMT_CurFieldBit = Convert.ToBoolean(dr["STMT_CurFieldBit"]);
                ls.Add(ite);
            }

            return ls;

        }

        /// <summary>
        /// Takes STMT_FieldNo from the first matching row. When no row matches, Rows[0] throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string GetFieldNoBySortNo(int nSTMT_KUIT_EditID, int nSTMT_SortNo)
        {
            AccOpt8DAL.STMT ite = new AccOpt8DAL.STMT();

            string strRet = Convert.ToString(AccOpt8DAL.STMT_DAL.DetailSTMT_DALBySortNo(nSTMT_KUIT_EditID, nSTMT_SortNo).Rows[0]["STMT_FieldNo"]);

            return strRet;

        }
    }
}

/*
 * Turns the rows returned by the static KUIT_DAL lookups into KUIT objects, adding two derived
 * settings along the way. It also passes the current database name, KDAT number and updates
 * straight through to KUIT_DAL. The list loader returns null, not an empty list, when no rows are
 * found, so callers must check for null before iterating.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8BLL
{
    public class KUIT_BLL
    {
       
        private AccOpt8DAL.KUIT_DAL _KUIT_DAL;

        public KUIT_BLL()
        {            
             _KUIT_DAL = new AccOpt8DAL.KUIT_DAL();
        }
        /// <summary>
        /// Loads every KUIT row for one KDAT number by passing 0 as the UtiwakeID to
        /// DetailKUIT_DAL, the same method GetTableNameByUtiwakeID calls with a real ID. A DBNull
        /// in any numeric or bool column other than KUIT_ZeiFormNo makes Convert throw
        /// InvalidCastException.
        /// </summary>
        public static List<AccOpt8DAL.KUIT> GetAllKUITInfo(int nKDAT_No)
        {
            List<AccOpt8DAL.KUIT> ls = new List<AccOpt8DAL.KUIT>();
            System.Data.DataTable tb = AccOpt8DAL.KUIT_DAL.DetailKUIT_DAL( nKDAT_No ,0);
            if (tb.Rows.Count == 0)
            {
                return null;
            }

            foreach (System.Data.DataRow dr in tb.Rows)
            {
                AccOpt8DAL.KUIT ite = new AccOpt8DAL.KUIT();

                ite.KUIT_KDAT_No = Convert.ToInt32(dr["KUIT_KDAT_No"]);
                ite.KUIT_UtiwakeID = Convert.ToInt32(dr["KUIT_UtiwakeID"]);
                ite.KUIT_EditID = Convert.ToInt32(dr["KUIT_EditID"]);
                // An empty or DBNull value has an empty ToString(), so it is read as "0" instead
                // of failing the conversion.
                ite.KUIT_ZeiFormNo = Convert.ToInt16(string.IsNullOrEmpty(dr["KUIT_ZeiFormNo"].ToString()) ? "0" : dr["KUIT_ZeiFormNo"].ToString());
                ite.KUIT_ZeiFormDisp = Convert.ToString(dr["KUIT_ZeiFormDisp"]);
                ite.KUIT_TableName = Convert.ToString(dr["KUIT_TableName"]);
                ite.KUIT_DetailName = Convert.ToString(dr["KUIT_DetailName"]);
                ite.KUIT_UtiwakeName = Convert.ToString(dr["KUIT_UtiwakeName"]);
                ite.KUIT_STMT_No = Convert.ToInt16(dr["KUIT_STMT_No"]);
                ite.KUIT_MoneySort = Convert.ToBoolean(dr["KUIT_MoneySort"]);
                ite.KUIT_TLMT_No = Convert.ToInt16(dr["KUIT_TLMT_No"]);
                ite.KUIT_Print = Convert.ToBoolean(dr["KUIT_Print"]);
                ite.KUIT_PrintTitle = Convert.ToString(dr["KUIT_PrintTitle"]);
                ite.KUIT_AllTotalOPT = Convert.ToBoolean(dr["KUIT_AllTotalOPT"]);
                ite.KUIT_MiniTotalOPT = Convert.ToBoolean(dr["KUIT_MiniTotalOPT"]);
                ite.KUIT_CrlfOPT = Convert.ToByte(dr["KUIT_CrlfOPT"]);
                ite.KUIT_ZeroLineOPT = Convert.ToByte(dr["KUIT_ZeroLineOPT"]);
                ite.KUIT_SameLineOPT = Convert.ToByte(dr["KUIT_SameLineOPT"]);
                ite.KUIT_MaxLineCnt = Convert.ToInt16(dr["KUIT_MaxLineCnt"]);
                ite.KUIT_TotalLine = Convert.ToBoolean(dr["KUIT_TotalLine"]);
                ite.KUIT_JiveFormName = Convert.ToString(dr["KUIT_JiveFormName"]);

                // UtiwakeID 3 always gets a max line count of 26 and UtiwakeID 6 always gets 24,
                // whatever the table holds. All other IDs keep the stored value.
                switch (ite.KUIT_UtiwakeID)
                {
                    case 3:
                        if (ite.KUIT_MaxLineCnt != 26 )
                        {
                            ite.KUIT_MaxLineCnt = 26;
                        }
                        break;
                    case 6:
                        if (ite.KUIT_MaxLineCnt != 24 )
                        {
                            ite.KUIT_MaxLineCnt = 24;
                        }                            
                        break;
                }

                // KUIT_RecordNo becomes a 1/0 flag from CheckRecordNo, queried with the row's own
                // table name, KDAT number and UtiwakeID. This means one extra DAL call is made for
                // each row.
                if (AccOpt8DAL.KUIT_DAL.CheckRecordNo(ite.KUIT_TableName, ite.KUIT_KDAT_No, ite.KUIT_UtiwakeID) == true)
                {
                    ite.KUIT_RecordNo = 1;
                }
                else
                {
                    ite.KUIT_RecordNo = 0;

                }
                                
                ls.Add(ite);
            }

            return ls;

        }

        /// <summary>
        /// Returns KUIT_TableName from the first row the DAL finds for this KDAT number and
        /// UtiwakeID. When none is found, Rows[0] throws IndexOutOfRangeException rather than
        /// returning null or an empty string.
        /// </summary>
        public static string GetTableNameByUtiwakeID(int nKDATNo, int nUtiwakeID)
        {
            AccOpt8DAL.KUIT ite = new AccOpt8DAL.KUIT();

            string strRet = Convert.ToString(AccOpt8DAL.KUIT_DAL.DetailKUIT_DAL(nKDATNo , nUtiwakeID).Rows[0]["KUIT_TableName"]);
            
            return strRet;

        }

        /// <summary>
        /// Both getters return static values held by KUIT_DAL, so every KUIT_BLL instance sees the
        /// same database name and KDAT number.
        /// </summary>
        public string GetCurDBName()
        {
            return AccOpt8DAL.KUIT_DAL.CurDB ;
        }
        
        public int GetKDATNo()
        {
            return AccOpt8DAL.KUIT_DAL.KDATNo;
        }

        /// <summary>
        /// The success flag comes straight from UpdateKUIT_DAL, and nothing is checked here first.
        /// </summary>
        public static bool UpdateKUIT(AccOpt8DAL.KUIT kUIT)
        {
            return  AccOpt8DAL.KUIT_DAL.UpdateKUIT_DAL( kUIT);
        }

    }
}

/*
 * Holds record state for the data access layer in two shapes. KDATDB keeps one current KDAT record
 * in static fields, so there is a single copy per process, every reader sees the same values, and
 * the last writer wins. KUITDB is a value-type holder whose properties carry the same KUIT_ names
 * as the columns that KUIT_DAL writes. KUIT_DAL copies KDATDB.KDAT_No into its own static state
 * when it is constructed, so that number has to be set before a KUIT_DAL is created.
 */
using System;
using AccOpt8DAL.SqlHelper;
using System.Data.SqlClient;

namespace AccOpt8DAL
{
    /// <summary>
    /// KDAT DB Class
    /// </summary>
    public class KDATDB
    {
        /// <summary>
        /// Every field here is static, so creating a KDATDB instance gives no separate record; all
        /// code reads and writes the one shared set.
        /// </summary>
        static private long kDAT_No;
        static private long kDAT_UseStatus;
        static private String kDAT_DATT_ID;
        static private String kDAT_KSHT_DatSaishinName;
        static private String kDAT_DATT_DatkaishaName;
        static private long kDAT_DATT_DatAtStart;
        static private long kDAT_DATT_DatAtEnd;
        static private String kDAT_DATT_DatBiko;
        static private int kDAT_DATT_Datkessanki;
        static private String kDAT_AccountOffice;
        /// <summary>
        /// KDAT_No is a long, but KUIT_DAL and KUITDB keep the same number as an int, and the
        /// KUIT_DAL constructor narrows it with an explicit cast.
        /// </summary>
        static public long KDAT_No { get => kDAT_No; set => kDAT_No = value; }
        static public long KDAT_UseStatus { get => kDAT_UseStatus; set => kDAT_UseStatus = value; }
        static public String KDAT_DATT_ID { get => kDAT_DATT_ID; set => kDAT_DATT_ID = value;}
        static public String KDAT_KSHT_DatSaishinName { get => kDAT_KSHT_DatSaishinName; set => kDAT_KSHT_DatSaishinName = value;}
        static public String KDAT_DATT_DatkaishaName { get => kDAT_DATT_DatkaishaName; set => kDAT_DATT_DatkaishaName = value;}
        static public long KDAT_DATT_DatAtStart { get => kDAT_DATT_DatAtStart; set => kDAT_DATT_DatAtStart = value;}
        static public long KDAT_DATT_DatAtEnd { get => kDAT_DATT_DatAtEnd; set => kDAT_DATT_DatAtEnd = value;}
        static public String KDAT_DATT_DatBiko { get => kDAT_DATT_DatBiko; set => kDAT_DATT_DatBiko = value;}
        static public int KDAT_DATT_Datkessanki { get => kDAT_DATT_Datkessanki; set => kDAT_DATT_Datkessanki = value;}
        static public String KDAT_AccountOffice { get => kDAT_AccountOffice; set => kDAT_AccountOffice = value;}
    }

    /// <summary>
    /// KUIT DB Struct
    /// </summary>
    public struct KUITDB
    {
        /// <summary>
        /// KUITDB is a struct, so assigning or passing it copies every field, and a property set on
        /// a copy leaves the original unchanged.
        /// </summary>
        private int nKUIT_KDAT_No;              // 税通番号
        /// <summary>
        /// This is the only public field, so it can be set directly or through KUIT_UtiwakeID, and
        /// both reach the same storage.
        /// </summary>
        public int nKUIT_UtiwakeID;             // 内訳書ID
        private int nKUIT_EditID;               // 雛型ID
        private int nKUIT_ZeiFormNo;            // 表番号
        private string strKUIT_ZeiFormDisp;     // 表示名
        private string strKUIT_TableName;       // テーブル名
        private string strKUIT_DetailName;      // 詳細名
        private string strKUIT_UtiwakeName;     // 内訳書名
        private int nKUIT_STMT_No;              // 試算表号
        private bool bKUIT_MoneySort;           // 科目ソート
        private int nKUIT_TLMT_No;              // 期間推移表№
        private bool bKUIT_Print;               // 試算表印字
        private string strKUIT_PrintTitle;      // 印刷外科目
        private bool bKUIT_AllTotalOPT;         // 合計内訳書作成
        private bool bKUIT_MiniTotalOPT;        // 小計内訳書作成
        /// <summary>
        /// The three OPT settings are bytes rather than bools, so each can hold any value from 0 to
        /// 255, not just on or off.
        /// </summary>
        private byte nKUIT_CrlfOPT;             // 改行出力
        private byte nKUIT_ZeroLineOPT;         // 0行振討
        private byte nKUIT_SameLineOPT;         // 同行印字
        private int nKUIT_MaxLineCnt;           // 最大行数
        private bool bKUIT_TotalLine;           // 集計行振替
        private string strKUIT_JiveFormName;    // 絆し鑑雛型
        private int nKUIT_RecordNo;             // レコード№

        /// <summary>
        /// The properties only pass values through and check no range or null, so a string left
        /// unset stays null.
        /// </summary>
        public int KUIT_KDAT_No { get => nKUIT_KDAT_No; set => nKUIT_KDAT_No = value; }
        public int KUIT_UtiwakeID { get => nKUIT_UtiwakeID; set => nKUIT_UtiwakeID = value; }
        public int KUIT_EditID { get => nKUIT_EditID; set => nKUIT_EditID = value; }
        public int KUIT_ZeiFormNo { get => nKUIT_ZeiFormNo; set => nKUIT_ZeiFormNo = value; }
        public string KUIT_ZeiFormDisp { get => strKUIT_ZeiFormDisp; set => strKUIT_ZeiFormDisp = value; }
        public string KUIT_TableName { get => strKUIT_TableName; set => strKUIT_TableName = value; }
        public string KUIT_DetailName { get => strKUIT_DetailName; set => strKUIT_DetailName = value; }
        public string KUIT_UtiwakeName { get => strKUIT_UtiwakeName; set => strKUIT_UtiwakeName = value; }
        public int KUIT_STMT_No { get => nKUIT_STMT_No; set => nKUIT_STMT_No = value; }
        public bool KUIT_MoneySort { get => bKUIT_MoneySort; set => bKUIT_MoneySort = value; }
        public int KUIT_TLMT_No { get => nKUIT_TLMT_No; set => nKUIT_TLMT_No = value; }
        public bool KUIT_Print { get => bKUIT_Print; set => bKUIT_Print = value; }
        public string KUIT_PrintTitle { get => strKUIT_PrintTitle; set => strKUIT_PrintTitle = value; }
        public bool KUIT_AllTotalOPT { get => bKUIT_AllTotalOPT; set => bKUIT_AllTotalOPT = value; }
        public bool KUIT_MiniTotalOPT { get => bKUIT_MiniTotalOPT; set => bKUIT_MiniTotalOPT = value; }
        public byte KUIT_CrlfOPT { get => nKUIT_CrlfOPT; set => nKUIT_CrlfOPT = value; }
        public byte KUIT_ZeroLineOPT { get => nKUIT_ZeroLineOPT; set => nKUIT_ZeroLineOPT = value; }
        public byte KUIT_SameLineOPT { get => nKUIT_SameLineOPT; set => nKUIT_SameLineOPT = value; }
        public int KUIT_MaxLineCnt { get => nKUIT_MaxLineCnt; set => nKUIT_MaxLineCnt = value; }
        public bool KUIT_TotalLine { get => bKUIT_TotalLine; set => bKUIT_TotalLine = value; }
        public string KUIT_JiveFormName { get => strKUIT_JiveFormName; set => strKUIT_JiveFormName = value; }
        public int KUIT_RecordNo { get => nKUIT_RecordNo; set => nKUIT_RecordNo = value; }
    }
}

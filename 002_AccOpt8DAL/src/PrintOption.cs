namespace AccOpt8DAL
{
    /// <summary>
    /// Holds one print job's settings as plain auto-properties with no validation, so page ranges,
    /// copy counts and margins are accepted as given and any checks fall to the caller.
    /// Reference-typed members such as printer, driver, port and export file names start as null
    /// until assigned.
    /// </summary>
    public class PrintOption
    {
        /// <summary>
        /// プリンタ名
        /// </summary>
        public string PrinterName { get; set; }

        /// <summary>
        /// プリンタcomtextHDC
        /// </summary>
        public int Printerhdc { get; set; }

        /// <summary>
        /// フォーム
        /// </summary>
        public int Formhdc { get; set; }

        /// <summary>
        /// 全頁／指定頁指定
        /// </summary>
        public bool AllPage { get; set; }

        /// <summary>
        /// 部数
        /// </summary>
        public short PrintPageNum { get; set; }


        /// <summary>
        /// 丁合印刷
        /// </summary>
        public bool PrintCollate { get; set; }

        /// <summary>
        /// 開始頁
        /// </summary>
        public int StartPage { get; set; }
        /// <summary>
        /// 終了頁
        /// </summary>
        public int Endpage { get; set; }
        /// <summary>
        /// 最大頁
        /// </summary>
        public int MaxPage { get; set; }

        /// <summary>
        /// 印刷方向
        /// </summary>
        public int Oriantation { get; set; }

        /// <summary>
        /// ミル単位サイズ
        /// </summary>
        public int RituSmall { get; set; }

        /// <summary>
        /// 給紙段指定
        /// </summary>
        public short PaperBin { get; set; }

        /// <summary>
        /// 月表示モード
        /// </summary>
        public short DateMode { get; set; }

        /// <summary>
        /// 印刷日
        /// </summary>
        public string DatePrint { get; set; }

        /// <summary>
        /// 用紙サイズ
        /// </summary>
        public short Size { get; set; }

        /// <summary>
        /// プリンタドライバー
        /// </summary>
        public string DriverName { get; set; }
        /// <summary>
        /// ベース名
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// 都度印刷
        /// </summary>
        public bool PagePrint { get; set; }

        /// <summary>
        /// 左余白
        /// </summary>
        public float LeftMargin { get; set; }

        /// <summary>
        /// 上余白
        /// </summary>
        public float TopMargin { get; set; }



        /// <summary>
        /// 企業名
        /// </summary>
        public string KaishaName { get; set; }

        /// <summary>
        /// 申告書名
        /// </summary>
        public string AccoutOffice { get; set; }


        /// <summary>
        /// エクスポートファイル名
        /// </summary>
        public string LOGEXPORTFILE { get; set; }

        /// <summary>
        /// インポートファイル名
        /// </summary>
        public string LOGIMPORTFILE { get; set; }


        /// <summary>
        /// エクセルファイル名
        /// </summary>
        public string LOGEXCELFILE { get; set; }


        /// <summary>
        /// 要求
        /// </summary>
        public short LOGEXPORTREQ { get; set; }

        /// <summary>
        /// 個別出力
        /// </summary>
        public bool LOGEXCELEACH { get; set; }

    }
}

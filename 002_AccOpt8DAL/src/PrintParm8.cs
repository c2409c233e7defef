namespace AccOpt8DAL
{
    /// <summary>
    /// Carries the parameters for printing one report; every member is a plain auto-property, so
    /// the string members stay null until set and the numeric options default to zero or false.
    /// </summary>
    public class PrintParm8
    {
        /// <summary>
        /// 帳表種類
        /// </summary>
        public int UtiwakeID { get; set; }

        /// <summary>
        /// 明細書番号
        /// </summary>
        public int EditID { get; set; }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// オールトータル表示
        /// </summary>
        public bool AllTotalOPT { get; set; }

        /// <summary>
        /// ミニ帳表総量部表示オプション
        /// </summary>
        public bool MiniTotalOPT { get; set; }

        /// <summary>
        /// 制御フィールド設定
        /// </summary>
        public short CtlfOPT { get; set; }

        /// <summary>
        /// 摘用欄未記入
        /// </summary>
        public short ZeroLineOPT { get; set; }

        /// <summary>
        /// 縁故摘用欄同一
        /// </summary>
        public short SameLineOPT { get; set; }

        /// <summary>
        /// 印刷枚数合計を印刷する。
        /// </summary>
        public bool TotalLine { get; set; }


        /// <summary>
        /// 最大摘用印字行数（摘用欄）
        /// </summary>
        public short MaxLineCnt { get; set; }

        /// <summary>
        /// ミニ帳表の部門別集計科目(DB設定速度向上目的)
        /// </summary>
        public string MiniDBFieldNo { get; set; }
    }
}

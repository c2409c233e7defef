namespace AccOpt8DAL
{
    /// <summary>
    /// OPT8FILE_DAL
    /// </summary>
    public class OPT8FILE_DAL
    {
        // 各画面表示用ステータスフラグ
        private static int mAINSTATUS;
        /// <summary>
        /// MAINSTATUS
        /// </summary>
        public static int MAINSTATUS { get => mAINSTATUS; set => mAINSTATUS = value; }

        /// <summary>
        /// OPT8FILE_DAL
        /// </summary>
        public OPT8FILE_DAL()
        {
        }
    }
}

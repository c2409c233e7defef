namespace AccOpt8DAL
{
    /// <summary>
    /// Carries no fields yet, so every DATT_DAL method ignores its argument.
    /// </summary>
    public class DATT
    {
    }
    /// <summary>
    /// Every method here returns a fixed result without touching the database: false for writes and
    /// null for the detail lookup.
    /// </summary>
    public class DATT_DAL
    {
        /// <summary>
        /// 伝票情報を新規登録する
        /// </summary>
        /// <param name="dATT">一時的な伝票情報</param>
        /// <returns>登録の正否</returns>
        public static bool InsertDATT_DAL(DATT dATT)
        {
            return false;
        }

        /// <summary>
        /// 伝票情報を上書きする
        /// </summary>
        /// <param name="dATT">新たな伝票情報</param>
        /// <returns>更新の正否</returns>
        public static bool UpdateDATT_DAL(DATT dATT)
        {
            return false;
        }

        /// <summary>
        /// 伝票情報を削除する
        /// </summary>
        /// <param name="sDATT_Id">削除対象の伝票ID</param>
        /// <returns>削除の正否</returns>
        public static bool DeleteDATT_DAL(string sDATT_Id)
        {
            return false;
        }

        /// <summary>
        /// 新たな伝票情報を詳しく取得する
        /// </summary>
        /// <param name="sDATT_Id">取得したい伝票DATT情報ID</param>
        /// <returns>詳細な伝票情報</returns>
        public static DATT DetailDATT_DAL(string sDATT_Id)
        {
            return null;
        }
    }
}

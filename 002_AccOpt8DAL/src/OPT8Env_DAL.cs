namespace AccOpt8DAL
{
    /// <summary>
    /// OPT8ENV_DAL
    /// </summary>
    public class OPT8ENV_DAL
    {
        /// <summary>
        /// OPT8ENV_DAL
        /// </summary>
        public OPT8ENV_DAL()
        {
        }
    }
}

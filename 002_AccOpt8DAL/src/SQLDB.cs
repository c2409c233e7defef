/*
 * Carries SQL Server connection settings as plain instance properties: a server name, a user, a
 * password, a directory, a database name and four more database names. Unlike the static KDATDB,
 * each instance has its own values, all of which start as null and are neither checked nor
 * combined here.
 */
using System;

namespace AccOpt8DAL
{
    /// <summary>
    /// SQLDB Class
    /// </summary>
    public class SQLDB
    {
        private string strSQLSVRNAME;
        private string strSQLSVRUSER;
        private string strSQLSVRPASS;
        private string strSQLDBDIR;
        private string strSQLDBNAME;
        private string strSQLDBLPRMDB;
        private string strSQLDBLLOGDB;
        /// <summary>
        /// String and string name the same type, so these two fields differ from the others only in
        /// spelling.
        /// </summary>
        private String strSQLDBPPRMDB;
        private String strSQLDBPLOGDB;
        public string SQLSVRNAME { get => strSQLSVRNAME; set => strSQLSVRNAME = value; }
        public string SQLSVRUSER { get => strSQLSVRUSER; set => strSQLSVRUSER = value; }
        public string SQLSVRPASS { get => strSQLSVRPASS; set => strSQLSVRPASS = value; }
        public string SQLDBDIR { get => strSQLDBDIR; set => strSQLDBDIR = value; }
        public string SQLDBNAME { get => strSQLDBNAME; set => strSQLDBNAME = value; }
        public string SQLDBLPRMDB { get => strSQLDBLPRMDB; set => strSQLDBLPRMDB = value; }
        public string SQLDBLLOGDB { get => strSQLDBLLOGDB; set => strSQLDBLLOGDB = value; }
        public string SQLDBPPRMDB { get => strSQLDBPPRMDB; set => strSQLDBPPRMDB = value; }
        public string SQLDBPLOGDB { get => strSQLDBPLOGDB; set => strSQLDBPLOGDB = value; }
    }
}

/*
 * Holds program-wide names, version, paths and file names in static fields, exposed through
 * instance properties. Because the fields are static, every PRG instance reads and writes the same
 * values: setting PRGDIR on one instance changes it for all, and a value never set stays null, or
 * 0 for PRGSCMVERNUM.
 */
namespace AccOpt8DAL
{
	public class PRG
	{
		/// <summary>
		/// Static backing fields shared by every instance; each property below wraps one of them.
		/// </summary>
		static string strPRGNAME;
		static string strPRGVER;
		static string strPRGSCMVER;
		static long nPRGSCMVERNUM;
		static string strPRGHELP;
		static string strPRGDIR;
		static string strPRGWORKDIR;
		static string strPRGFORMDIR;
		static string strPRGPRTFILE;
		static string strPRGDATFILE;
		static string strPRGEXCELFILE;
		static string strPRGLOCALFILE;
		static string strPRGEXIMFILE;
		static string strPRGIMPORTFILE;

		public string PRGNAME { get => strPRGNAME; set => strPRGNAME = value; }
		public string PRGVER { get => strPRGVER; set => strPRGVER = value; }
		public string PRGSCMVER { get => strPRGSCMVER; set => strPRGSCMVER = value; }
		public long PRGSCMVERNUM { get => nPRGSCMVERNUM; set => nPRGSCMVERNUM = value; }
		public string PRGHELP { get => strPRGHELP; set => strPRGHELP = value; }
		public string PRGDIR { get => strPRGDIR; set => strPRGDIR = value; }
		public string PRGWORKDIR { get => strPRGWORKDIR; set => strPRGWORKDIR = value; }
		public string PRGFORMDIR { get => strPRGFORMDIR; set => strPRGFORMDIR = value; }
		public string PRGPRTFILE { get => strPRGPRTFILE; set => strPRGPRTFILE = value; }
		public string PRGDATFILE { get => strPRGDATFILE; set => strPRGDATFILE = value; }
		public string PRGEXCELFILE { get => strPRGEXCELFILE; set => strPRGEXCELFILE = value; }
		public string PRGLOCALFILE { get => strPRGLOCALFILE; set => strPRGLOCALFILE = value; }
		public string PRGEXIMFILE { get => strPRGEXIMFILE; set => strPRGEXIMFILE = value; }
		public string PRGIMPORTFILE { get => strPRGIMPORTFILE; set => strPRGIMPORTFILE = value; }

		/// <summary>
		/// Nothing is set here, so constructing a PRG leaves the shared values as they are.
		/// </summary>
		public PRG()
		{
		}
	}
}

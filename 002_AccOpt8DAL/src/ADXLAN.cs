/*
 * Groups connection and package settings as plain read-write properties, each stored and returned
 * unchanged.
 */
namespace AccOpt8DAL
{
	public class ADXLAN
	{
		private int _PackageType;
		private string _SQLServer;
		private string _User;
		private string _PassWord;
		private string _LicenseKey;
		private string _DataPath;


		public int PackageType { get { return _PackageType; } set { _PackageType = value; } }
		public string SQLServer { get { return _SQLServer; } set { _SQLServer = value; } }
		public string User { get { return _User; } set { _User = value; } }
		/// <summary>
		/// PassWord and LicenseKey are kept as ordinary strings and, like every string here, are
		/// null until set.
		/// </summary>
		public string PassWord { get { return _PassWord; } set { _PassWord = value; } }
		public string LicenseKey { get { return _LicenseKey; } set { _LicenseKey = value; } }
		public string DataPath { get { return _DataPath; } set { _DataPath = value; } }
	}
}

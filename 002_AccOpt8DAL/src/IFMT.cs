using System;

namespace AccOpt8DAL
{
	public class IFMT
	{
		/// <summary>
		/// Property types follow the IFMT columns that the print layout reads.
		/// </summary>
		public Int32 IFMT_KUIT_EditID { get; set; }
		public Int32 IFMT_No { get; set; }
		public string IFMT_Name { get; set; }
		public Int16 IFMT_Attribute1 { get; set; }
		public Int16 IFMT_Attribute3 { get; set; }
		public Int16 IFMT_Length { get; set; }
	}
}

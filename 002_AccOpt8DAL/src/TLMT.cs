/*
 * Holds one TLMT row: edit id, number, list name, field number text.
 */
using System;

namespace AccOpt8DAL
{
	public class TLMT
	{
		public Int32 TLMT_KUIT_EditID { get; set; }
		public Int16 TLMT_No { get; set; }
		public string TLMT_ListName { get; set; }
		public string TLMT_FieldNo { get; set; }
	}
}

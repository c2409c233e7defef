/*
 * Holds one STMT row as plain properties: an edit id, a sort number and title, a field number kept
 * as text, and a flag. Setters store values as given, with no checks; STMT_KUIT_EditID and
 * STMT_SortNo carry the column names STMT_DAL filters and sorts on.
 */
using System;

namespace AccOpt8DAL
{
    /// <summary>
    /// STMT
    /// </summary>
    public class STMT
    {
		private int nSTMT_KUIT_EditID;
		private Int16 nSTMT_SortNo;
		private string strSTMT_SortTitle;
		private string strSTMT_FieldNo;
		private bool bSTMT_CurFieldBit;
		/// <summary>
		/// STMT_KUIT_EditID
		/// </summary>
		public int STMT_KUIT_EditID { get => nSTMT_KUIT_EditID; set => nSTMT_KUIT_EditID = value; }
		/// <summary>
		/// STMT_SortNo
		/// </summary>
		public Int16 STMT_SortNo { get => nSTMT_SortNo; set => nSTMT_SortNo = value; }
		/// <summary>
		/// STMT_SortTitle
		/// </summary>
		public string STMT_SortTitle { get => strSTMT_SortTitle; set => strSTMT_SortTitle = value; }
		/// <summary>
		/// STMT_FieldNo
		/// </summary>
		public string STMT_FieldNo { get => strSTMT_FieldNo; set => strSTMT_FieldNo = value; }
		/// <summary>
		/// STMT_CurFieldBit
		/// </summary>
		public bool STMT_CurFieldBit { get => bSTMT_CurFieldBit; set => bSTMT_CurFieldBit = value; }
	}
}

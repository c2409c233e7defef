/*
 * Carries one data record's identifiers, names, range values and note as a serializable value
 * type. Each property wraps one private field with no checks.
 */
using System;

namespace AccOpt8DAL
{
	/// <summary>
	/// The runtime serializer writes these private fields by name, so renaming or retyping one
	/// changes what serialized copies contain.
	/// </summary>
	[Serializable]
	public struct ADXDATA
	{
		/// <summary>
		/// default(ADXDATA) gives 0 for every numeric field and null for the array and the strings.
		/// </summary>
		private int _DatSrvNo;
		/// <summary>
		/// Copying the struct copies only this array reference, so two copies share the same bytes.
		/// </summary>
		private byte[] _DatDataID;
		/// <summary>
		/// Neither setter updates the other, so callers must keep DatDataIDStr and DatDataID in
		/// step.
		/// </summary>
		private string _DatDataIDStr;
		private int _DatCode;
		private int _DatKshtNo;
		private int _DatKshtHontenNo;
		private int _DatKshtSitenNo;
		private string _DatSaishinName;
		private string _DatkaishaName;
		private int _DatAtStart;
		private int _DatAtEnd;
		private string _DatBiko;
		private short _Datkessanki;
		private short _DatReserve;
		private int _DatNo;


		
		
		public int DatSrvNo { get { return _DatSrvNo; } set { _DatSrvNo = value; } }
		public byte[] DatDataID { get { return _DatDataID; } set { _DatDataID = value; } }
		public string DatDataIDStr { get { return _DatDataIDStr; } set { _DatDataIDStr = value; } }
		public int DatCode { get { return _DatCode; } set { _DatCode = value; } }
		public int DatKshtNo { get { return _DatKshtNo; } set { _DatKshtNo = value; } }
		public int DatKshtHontenNo { get { return _DatKshtHontenNo; } set { _DatKshtHontenNo = value; } }
		public int DatKshtSitenNo { get { return _DatKshtSitenNo; } set { _DatKshtSitenNo = value; } }
		public string DatSaishinName { get { return _DatSaishinName; } set { _DatSaishinName = value; } }
		public string DatkaishaName { get { return _DatkaishaName; } set { _DatkaishaName = value; } }
		/// <summary>
		/// No check keeps DatAtStart at or below DatAtEnd.
		/// </summary>
		public int DatAtStart { get { return _DatAtStart; } set { _DatAtStart = value; } }
		public int DatAtEnd { get { return _DatAtEnd; } set { _DatAtEnd = value; } }
		public string DatBiko { get { return _DatBiko; } set { _DatBiko = value; } }
		public short Datkessanki { get { return _Datkessanki; } set { _Datkessanki = value; } }
		public short DatReserve { get { return _DatReserve; } set { _DatReserve = value; } }
		/* Holding DataNo */
		public int DatNo { get { return _DatNo; } set { _DatNo = value; } }
	
	}
}

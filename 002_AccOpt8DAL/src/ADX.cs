/*
 * Holds one set of session and display settings in private fields. Each field is exposed through a
 * read-write property that stores and returns the value unchanged. No member checks, converts or
 * derives anything, so a caller must set every property it later reads.
 */
using System;

namespace AccOpt8DAL
{
	public class ADX
	{
		private string strADXDIR;
		private string strADXMNGDBNAME;
		private string strADXSRVDBNAME;
		/// <summary>
		/// Kept as a plain int, so ADXhwnd accepts any 32-bit value without a range check.
		/// </summary>
		private int nADXhwnd;
		private string strADXUSERID;
		private int nADXCurSrvNo;
		private string strBaseName;
		private int nADXDataNo;		/* Holding DataNo */

		private int nADXWinColorKisugyo;
		private int nADXWinColorGusuGyo;

		private string strADXFontName; 		/* フォント名称 */
		/// <summary>
		/// Bold and italic are ints, not bools, so any integer is stored as given, and nothing here
		/// decides which values mean on or off.
		/// </summary>
		private int nADXFontBold;			/* フォント Bold Status */
		private int nADXFontItalic;		/* フォント Italic Status */
		private int nADXFontSize;			/* Font Size */
		/// <summary>
		/// These Byte fields hold only 0 to 255, so a wider int must be cast by the caller before
		/// it can be assigned.
		/// </summary>
		private Byte nADXGengoHyoji;		/* 元号 or 西暦 表示 */
		private Byte nADXKengen;			/* 会計1上での権限 */
		private Byte nADXReserve;
		private int nADXTOWMMSG;			/* 元帳入力画面のフォント変更の通知用ウィンドウハンドル */



		/// <summary>
		/// Assigns nothing, so a new instance reads null for every string property and 0 for every
		/// int or Byte property until a caller sets it.
		/// </summary>
		public ADX()
		{
		}



		public string ADXDIR
		{
			set
			{
				strADXDIR = value;
			}
			get
			{
				return strADXDIR;
			}
		}

		public string ADXMNGDBNAME
		{
			set
			{
				strADXMNGDBNAME = value;
			}
			get
			{
				return strADXMNGDBNAME;
			}
		}

		public string ADXSRVDBNAME
		{
			set
			{
				strADXSRVDBNAME = value;
			}
			get
			{
				return strADXSRVDBNAME;
			}
		}

		public int ADXhwnd
		{
			set
			{
				nADXhwnd = value;
			}
			get
			{
				return nADXhwnd;
			}
		}

		public string ADXUSERID
		{
			set
			{
				strADXUSERID = value;
			}
			get
			{
				return strADXUSERID;
			}
		}

		public int ADXCurSrvNo
		{
			set
			{
				nADXCurSrvNo = value;
			}
			get
			{
				return nADXCurSrvNo;
			}
		}

		/// <summary>
		/// BASENAME reads and writes strBaseName; its name is the only one here that does not match
		/// its field's suffix.
		/// </summary>
		public string BASENAME
		{
			set
			{
				strBaseName = value;
			}
			get
			{
				return strBaseName;
			}
		}

		/* Holding DataNo */
		public int ADXDataNo
		{
			set
			{
				nADXDataNo = value;
			}
			get
			{
				return nADXDataNo;
			}
		}

		public int ADXWinColorKisugyo
		{
			set
			{
				nADXWinColorKisugyo = value;
			}
			get 
			{
				return nADXWinColorKisugyo;
			}
		}

		public int ADXWinColorGusuGyo
		{
			set
			{
				nADXWinColorGusuGyo = value;
			}
			get
			{
				return nADXWinColorGusuGyo;
			}
		}

		public string ADXFontName
		{
			set
			{
				strADXFontName = value; 
			}
			get
			{
				return strADXFontName;
			}
		}

		public int ADXFontBold
		{
			get
			{
				return nADXFontBold;
			}
			set
			{
				nADXFontBold = value; 
			}				
		}

		public int ADXFontItalic
		{
			set
			{
				nADXFontItalic = value; 
			}
			get
			{
				return nADXFontItalic;
			}			
		}

		public int ADXFontSize
		{
			set
			{
				nADXFontSize = value; 
			}
			get
			{
				return nADXFontSize;
			}
		}

		public Byte ADXGengoHyoji
		{
			set
			{
				nADXGengoHyoji = value; 
			}
			get
			{
				return nADXGengoHyoji;
			}
		}

		public Byte ADXKengen
		{
			set
			{
				nADXKengen = value; 
			}
			get
			{
				return nADXKengen;
			}
		}
		/// <summary>
		/// ADXReserve is stored and returned like the others, and nothing in this class reads it.
		/// </summary>
		public Byte ADXReserve
		{
			set
			{
				nADXReserve = value; 
			}
			get
			{
				return nADXReserve;
			}
		}
		public int ADXTOWMMSG
		{
			set
			{
				nADXTOWMMSG = value; 
			}
			get
			{
				return nADXTOWMMSG;
			}
		}
	}
}

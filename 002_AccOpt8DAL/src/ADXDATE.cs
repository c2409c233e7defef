using System;

namespace AccOpt8DAL
{
	/// <summary>
	/// The type code decides how DateNumber is read; for example, type 4 keeps only the last two
	/// digits, as a month, while types 1 to 3 keep the last four. Type 0 means no date.
	/// </summary>
	public class ADXDATE
	{
		/* 年月タイプ	0:無し 1:西暦年 2:平成年 3:昭和年 4:月 */
		/* 西暦年		下４桁を返す */
		/* 平成年		下４桁を返す */
		/* 昭和年		下４桁を返す */
		/* 月			下２桁を返す */
		private int _Type;
		
		/* 年月数値 */
		private int _DateNumber;
		/* 曜日,言語置換で作る文字 */
		private string _DateString;


		public int Type { get { return _Type; } set { _Type = value; } }
		public int DateNumber { get { return _DateNumber; } set { _DateNumber = value; } }
		public string DateString { get { return _DateString; } set { _DateString = value; } }
	}
}

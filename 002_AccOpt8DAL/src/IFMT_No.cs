namespace AccOpt8DAL
{
	/// <summary>
	/// IFMT_No of the fields of form 8 (its base layout, EditID 8).
	/// </summary>
	public enum IFMT_No_F08
	{
		Kind = 1, Use, Area, Place, Money, MoveDate, Reason, Price, Book, Name, Address, GetDate
	}

	/// <summary>
	/// IFMT_No of the fields of form 8 that move in the newer layout (3000).
	/// </summary>
	public enum IFMT_No_F08R3
	{
		Number = 10, Name, Address, GetDate
	}

	/// <summary>
	/// IFMT_No of the fields of form 9 (layout 900).
	/// </summary>
	public enum IFMT_No_F09R2
	{
		Name = 0, Kind, Drawer, DrawDate, PayDate, Bank, Branch, Money, Tekiyo
	}

	/// <summary>
	/// IFMT_No of the fields of form 9 in the newer layout (3100).
	/// </summary>
	public enum IFMT_No_F09R3
	{
		Name = 0, Kind, Number, Drawer, DrawDate, PayDate, Bank, Branch, Money, Tekiyo
	}
}

/*
 * Holds the data-access layer's shared constants and three interop structures for current data,
 * user and LAN settings. The string constants are templates, file and folder names, dialog filters
 * and message texts that callers combine with string.Format or concatenation. The numeric
 * constants are return and error codes that callers compare against method results. Every member
 * of Common is const, so its values are copied into each calling assembly at compile time, and a
 * changed value reaches a caller only when that caller is recompiled. The structs carry MarshalAs
 * attributes for passing to unmanaged code, so their field order and attributes fix their binary
 * form.
 */
using System;
using System.Runtime.InteropServices;

namespace AccOpt8DAL
{
	//---------------------------------------------------------------------
	// 共通 定義
	//---------------------------------------------------------------------
	public static class Common
	{
       /// <summary>
       /// Composite format with four slots filled in order: server, catalog, user ID, password. For
       /// example, string.Format with "srv" and OPT8_DBNAME as the first two arguments starts "Data
       /// Source=srv;Initial Catalog=SACCOPT8DB;".
       /// </summary>
       public const string DBCnctStr = @"Data Source={0};Initial Catalog={1};User ID={2};Password={3};";
       /// <summary>
       /// Has no Initial Catalog, so its three slots are server, user ID and password, and SQL
       /// Server connects to the login's default database.
       /// </summary>
       public const string DBIniCnctStr = @"Data Source={0};User ID={1};Password={2};";
       public const string NEW_FIELDNAME = "F16T_Taisyoku";
       public const string ALT_SPNAME = @"Create Procedure sp_DAT_copy";

		public const string OPT8_DBNAME	= "SACCOPT8DB";			// データベースファイル
		/// <summary>
		/// Sentinel for a missing number, so a genuine value of -10 cannot be told apart from "no
		/// value" by callers that test against it.
		/// </summary>
		public const long	 NullNumber= -10;					// NUll値
		/// <summary>
		/// Sentinel text for a missing string, compared by value, so real data equal to "Null"
		/// reads as missing.
		/// </summary>
		public const string NullString = "Null" ;				// NUll値

		// プログラム情報
		private const string	OPT_REGNAME		= "Name";
		private const string	OPT_REGHELP		= "HFileName";
		private const string	OPT_REGVER		= "Version";
		private const string	OPT_REGSCMVER	= "SchemaVersion";
		private const string	OPT8_NAME		= "勘定科目内訳書";
		private const string	OPT8_VER       	= "1.00.00";
		private const string	OPT8_SCMVER    	= "1.00.00";
		private const string	OPT8_HELP    	= "ADXITLST.chm";		// ﾍﾙﾌﾟﾌｧｲﾙ

		// プログラムファイル
		private const string	OPT8_FORMDIR    = "Pform";						// 帳票ﾌｫｰﾑﾃﾞｨﾚｸﾄﾘ
		private const string	OPT8_PRTFILE   	= "SACCOPT8PT";					// 帳票⽤CLISTﾌｧｲﾙ名
		/// <summary>
		/// These base names carry no extension; a FORMAT_ constant supplies one when it is
		/// appended.
		/// </summary>
		public const string	OPT8_DATFILE   	= "SACCOPT8DT";					// ﾃﾞｰﾀﾌｧｲﾙ名
		public const string	OPT8_EXCELFILE   	= "saccopt8XS";					// Excelﾌｧｲﾙ名
		public const string	OPT8_LOCALFILE 	= "SACCOPT8LG";					// ﾛｰｶﾙ定義ﾌｧｲﾙ名
		public const string	OPT8_EXIMFILE  	= "SACCOPT8TMP";				// ｲﾝﾎﾟｰﾄ／ｴｸｽﾎﾟｰﾄﾌｧｲﾙ
		public const string	OPT8_IMPORTFILE = "SACCOPT8IMTMP";				// ｲﾝﾎﾟｰﾄ／ｴｸｽﾎﾟｰﾄﾌｧｲﾙ     

		public const string OPT8_PRGTAG		= "SAEF";						// ソフトタグ

		// 和暦設定
		private const int nDayErr = -1;  // 0 =< 日 <= 31
		private const int nMonthErr = -2; // 0 =< 月 <= 12
		private const int nEraNameErr = -3;
		private const int nEraNameErr1 = -4; 
		private const int nYearErr = -5;

		private const int nEraNameErr2 = -7;  

		public const string CAPTION_ERROR = "勘定科目内訳書";
		public const string CAPTION_ERROR_CHAR_EMPTY = "文字区切り値";

		public const string MSG_CHAR_EMPTY = "区切りを半角文字で指定してください。";
		public const string MSG_FILENAME_EMPTY = "ファイル名を指定して下さい。";
		public const string MSG_PATH_EMPTY = "フルパスを指定して下さい。";
		public const string MSG_THERE_IS_NO_FOLDER = "フォルダーがありません。作成してよろしいですか？";
		

		/// <summary>
		/// {0} and {1} are string.Format slots. "\n" in these regular (non-verbatim) literals is a
		/// real line break in the shown message.
		/// </summary>
		public const string MSG_OVERWRITE_ALL_FILES = "' {0} '+ No +' {1} 'の名前でファイルが作成されます。\n同名のファイルはすべて上書きされます。\n\nよろしいですか？";
		/// <summary>
		/// {0} receives the file path, which appears on its own line above the question.
		/// </summary>
		public const string MSG_OVERWRITE_FILE = "{0}\nこのﾌｧｲﾙはすでに存在します。\n\n上書きしますか？";
		public const string MSG_FILE_OPEN = "指定されたファイルを作成できません。\n同じ名前のファイルを開いている場合は、ファイルを閉じてください。";

		/// <summary>
		/// Each extension includes its leading dot, so it can be appended directly to a base name
		/// such as OPT8_DATFILE.
		/// </summary>
		public const string FORMAT_XLS = ".xls";
		public const string FORMAT_CSV = ".csv";
		public const string FORMAT_TSV = ".tsv";
		public const string FORMAT_CHR = ".chr";

		/// <summary>
		/// Each filter is a "label|pattern" pair in FileDialog.Filter form. Pairs can be joined
		/// with "|"; for example, FILTER_CSV + "|" + FILTER_TSV offers two choices.
		/// </summary>
		public const string SAVEFILE_DIALOG_FILTER_EXCEL = "Excel (*.xls)|*.xls";
		public const string SAVEFILE_DIALOG_FILTER_CSV = "カンマ区切り (*.csv)|*.csv";
		public const string SAVEFILE_DIALOG_FILTER_TSV = "タブ区切り (*.tsv)|*.tsv";
		public const string SAVEFILE_DIALOG_FILTER_CHR = "文字区切り (*.chr)|*.chr";

		public const string NAME_DEFAULT_FILE_EXCEL = "data.xls";
		public const string NAME_FILEA_TEMPLATE_EXCEL = "adx8xls2.xlt";
		public const string NAME_FILEB_TEMPLATE_EXCEL = "adx8xls3.xlt";
		public const string NAME_FILE_OUTPUT_EXCEL = "adx8xls2.xls";
		/// <summary>
		/// The trailing backslash lets a file name be appended directly: NAME_FOLDER_TEMPLATE_EXCEL
		/// + NAME_FILEA_TEMPLATE_EXCEL gives "Excel\adx8xls2.xlt".
		/// </summary>
		public const string NAME_FOLDER_TEMPLATE_EXCEL = @"Excel\";


		/// <summary>
		/// General return codes. SYSCOMPETE below shares the value -2 with SYSCHKERR, so only the
		/// returning function's context tells those two apart.
		/// </summary>
		public const int SYSOK = 0;  			//'関数が正常に終了した

		public const int SYSNG = -1;  			//'関数が異常終了した

		public const int SYSCHKERR = -2;  			//'チェックエラー

		public const string SYSNULL = "";  			//'文字列として NULL を代入する際の定数

		public const int SYSON = 1;  			//'フラグ論理値 ON の場合のを表す

		public const int SYSZERO = 0;  			//'フラグ論理値 OFF の場合のを表す

		public const int SYSCOMPETE = -2;  			//'完全一致

		public const int SYSCNCTERR = -5;  			//'正常な接続が行われなかった



		/// <summary>
		/// Because it starts with ".\", this path resolves against the process's current working
		/// directory, not the executable's folder. The trailing backslash lets a file name follow
		/// directly.
		/// </summary>
		public const string REPORT_PATH = @".\PForm\";
		public const int OPT8_MAXFORMNO = 26; 	// 出⼒可能フォーム数
		public const int OPT8_MAXFIELDNO = 15;			// 出⼒可能フィールド数
		public const string PAGESURA = "/";
		public const string PATHSURA = @"\";




		//---------------------------------------------------------------------
		// DBインストール時設定用定数（パッケージ区分）
		//---------------------------------------------------------------------
		public const int PACKAGE_STAND			= 0;	// スタンドアローン
		/// <summary>
		/// These three values match the 0/1/2 coding noted on StACCLANINFO.PackageType.
		/// </summary>
		public const int PACKAGE_SERVER			= 1;	// ＬＡＮ複数ユーザ（サーバ側）
		public const int PACKAGE_CLIENT			= 2;	// ＬＡＮ複数ユーザ（クライアント側）


		//---------------------------------------------------------------------
		// エラー判別用定数
		//---------------------------------------------------------------------
		public const int ERR_LAN_CLSERVER			= 801;		// サーバ側未起動/クライアントで選択したデータベースが削除されているとき
		/// <summary>
		/// Codes 801 to 814 are LAN errors, most paired with a _STR message. Codes 803, 804 and 809
		/// have no message constant, so any lookup of text by code must allow for a missing one.
		/// </summary>
		public const string ERR_LAN_CLSERVER_STR	= "選択中のデータを他のユーザーも利用しているため、エラーが発生した可能性があります｡ \n先にサーバー側の勘定科目内訳書を起動してデータベースを作成してください。\n勘定科目内訳書を終了します。";
		public const int ERR_LAN_CREATEDBEXIST		= 802;		// データベースが作成されていない場合
		public const string ERR_LAN_CREATEDBEXIST_STR = "データベースが作成されていません。\n他のユーザーが利用していないことを確認の上で､再度起動してください。\n勘定科目内訳書を終了します。";
		public const int ERR_LAN_CREATETABLEEXIST	= 803;		// データベースが作成されていない場合
		public const int ERR_LAN_KDATNONE			= 804;		// 勘定科目内訳書データが配置されていない場合
		public const int ERR_LAN_CURDATANONE		= 805;		// 利用者情報ファイルに存在する(見つけたデータベースのDatDataIDと
																// 利用者情報ファイルのCurDataIDが一致するものが存在しない）
		public const string ERR_LAN_CURDATANONE_STR	= "現在選択中のデータが削除されました。\nデータ選択で、再度データを選択してください。";
		public const int ERR_LAN_SELECTDATANONE		= 806;      // データ選択で選択したデータが存在しない
		public const string ERR_LAN_SELECTDATANONE_STR = "選択したデータが削除されています。\n他のデータを選択してください。";
		public const int ERR_LAN_SELECTDATAUSE		= 807;		// 選択したデータを他者が現在利用中の場合
		public const string ERR_LAN_SELECTDATAUSE_STR = "選択されたデータは、他のユーザーが現在利用しているため、使用することはできません。\n他のユーザーが終了してから、再度選択してください。";
		public const int ERR_LAN_ADDCOMPETE			= 808;		// 新規作成で同時に同じ名前で作成したとき
		public const string ERR_LAN_ADDCOMPETE_STR	= "勘定科目内訳書データ新規登録を他のユーザーが同時に行った可能性があります。\n他のユーザーが利用していないことを確認の上で､再度起動してください。\n勘定科目内訳書を終了します。";
		public const int ERR_LAN_CREATEDBNOEXIST	= 809;      // ユーザ管理DBは作成されているが,データベースが作成されていない場合
															// データコピーでのチェックで使用
		public const int ERR_LAN_ONLYCURDATA		= 810;      // 選択可能データ無し
		public const string ERR_LAN_ONLYCURDATA_STR = "コピー元として選択できるデータがありません。データコピーを終了します。";
		public const int ERR_LAN_SELECTDATAUSEDELETENG = 811;	// 選択したデータを他者が現在利用中のため削除できない場合
		public const string ERR_LAN_SELECTDATAUSEDELETENG_STR = "選択されたデータは、他のユーザーが現在利用しているため、削除することはできません。\n他のユーザーが終了してから、再度選択してください。";
		public const int ERR_LAN_DBCNCTERR			= 812;		// DBへの接続に失敗
		public const string ERR_LAN_DBCNCTERR_STR	= "データベースへの接続に失敗しました。";
		public const int ERR_LAN_DBTEXTFILENONE		= 813;		// DB作成のためのファイルが無い
		public const string ERR_LAN_DBTEXTFILENONE_STR	= "データベース作成のためのファイルがありません。";
		public const int ERR_LAN_DBACCESSERR		= 814;		// DBアクセスに失敗（データベース一括読み込み）
		public const string ERR_LAN_DBACCESSERR_STR	= "データベースアクセスに失敗しました。\n勘定科目内訳書を終了します。";

	}

	//---------------------------------------------------------------------
	// 構造体
	//---------------------------------------------------------------------
	public struct StACCCURDATAINFO
	{
		/// <summary>
		/// Without a StructLayout attribute, C# lays out a struct sequentially. Field order is
		/// therefore the order unmanaged code sees, and inserting or reordering fields shifts every
		/// later offset.
		/// </summary>
		public int				SrvNo;					// 代⾏チェック⽤サーバ番号
		/// <summary>
		/// Marshaled as 16 bytes inline in the structure, not as a pointer; the array must hold
		/// exactly 16 elements when the struct is marshaled to native code.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[]			DatDataID;
		/// <summary>
		/// BStr fields marshal as length-prefixed Unicode COM strings, while the LPStr field
		/// OPTSrting marshals as a pointer to null-terminated ANSI text. The native side must read
		/// each field in its matching form.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string			DatDataIDStr;
		public int				Datcode;				// 顧問先ｺｰﾄﾞ
		public int				DatKshtNo;
		public int				DatKshHontenNo;
		public int				DatKshShitenNo;
		[MarshalAs(UnmanagedType.BStr)]
		public string			DatSaishinName;
		[MarshalAs(UnmanagedType.BStr)]
		public string				DatkaishaName;
		public int				DatAtStart;
		public int				DatAtEnd;
		[MarshalAs(UnmanagedType.BStr)]
		public string			DatBiko;
		public short			Datkessanki;
		public short			Reserve;
		public int				OPTdatNo;				// 内訳書データNo
		[MarshalAs(UnmanagedType.LPStr)]
		public string			OPTSrting;				// 文字列
	};

	/// <summary>
	/// This struct also mixes LPStr path and name fields with a BStr font name. Its three trailing
	/// byte fields sit adjacent, each one byte wide.
	/// </summary>
	public struct StACCCURUSERINFO
	{
		[MarshalAs( UnmanagedType.LPStr)]
		public string			DIR;					// folder name
		[MarshalAs( UnmanagedType.LPStr)]
		public string			MNGDBNAME;				// member name
		[MarshalAs( UnmanagedType.LPStr)]
		public string			SRVDBNAME;				// member name
		public int 				hWnd;					// Handle
		[MarshalAs( UnmanagedType.LPStr)]
		public string			UserID;					// user name ol data
		public int				CurSrvNo;
		public int				DataNo;
		public int				WinColorKisugyo;
		public int				WinColorGusuGyo;
		[MarshalAs(UnmanagedType.BStr)]
		public string			FontName;				// フォント名
		public int				FontBold;				// フォント・太字
		public int				FontItalic;				// フォント・斜体
		public int				FontSize;				// フォント・サイズ
		public byte				GengoHyoji;				// 元号表示区分
		public byte				Kengen;
		public byte				Reserve;
	};


	/// <summary>
	/// Every string field here marshals as a BSTR.
	/// </summary>
	public struct StACCLANINFO
	{
		//---------------------------------------------------------------------
		// LAN用情報構造体
		//---------------------------------------------------------------------
		public int				PackageType;			// パッケージ区分 0:stanndalon, 1:Server, 2:Client
		[MarshalAs(UnmanagedType.BStr)]
		public string			SQLServer;				// SQLサーバ名（Stanndaloneの場合はlocalhostを設定）
		[MarshalAs(UnmanagedType.BStr)]
		public string			User;					// DBログイン時のユーザー名
		[MarshalAs(UnmanagedType.BStr)]
		public string			PassWord;				// DBパスワード
		[MarshalAs(UnmanagedType.BStr)]
		public string			LicenseKey;				// LIC
		[MarshalAs(UnmanagedType.BStr)]
		public string			DataPath;				// SQL DBファイルが配置されているパス
	}
}

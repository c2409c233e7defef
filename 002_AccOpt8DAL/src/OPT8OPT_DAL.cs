/*
 * Holds the library's shared constants: Win32 message and show-window ids, field type, display
 * mode, date and amount format codes, option codes, screen states, result codes and error numbers,
 * all compile-time values that callers compare against. Two static methods turn values into
 * user-facing output. MyHelpContext maps a form name to a private help context id and returns 0
 * when no name matches. Err_Message picks a message by the hundreds band of an error number and
 * shows it in a MessageBox, with separate texts for most of the 800s. No state is kept, so the
 * calls need no order.
 */
using System;
using System.Windows.Forms;


namespace AccOpt8DAL
{
    /// <summary>
    /// OPT8OPT_DAL
    /// </summary>
    public static class OPT8OPT_DAL
    {
        /// <summary>
        /// OPT8_NAME
        /// </summary>
        public const string OPT8_NAME = "勘定科目内訳書";
        /// <summary>
        /// OPT8_FORM
        /// </summary>
        public const short OPT8_FORM = 1;
        /// <summary>
        /// OPT8_MAXFORMNO
        /// </summary>
        public const short OPT8_MAXFORMNO = 26;
        /// <summary>
        /// OPT8_MAXFIELDNO
        /// </summary>
        public const short OPT8_MAXFIELDNO = 15;
        /// <summary>
        /// OPT8_MAXTBLNO
        /// </summary>
        public const short OPT8_MAXTBLNO = 3;		//2004.09.10 30/512 3に変更


        /// <summary>
        /// These match the standard Win32 window message ids, so they equal the Message.Msg values
        /// that Windows Forms passes for close, key-down and middle-button events.
        /// </summary>
        public const int WM_CLOSE				= 0x0010; 					// 閉じる
        public const int WM_KEYDOWN				= 0x0100; 					// キーボード押下時
        public const int WM_MBUTTONDOWN			= 0x0207; 					// ﾏｳｽ中央ﾎﾞﾀﾝ押下時
		public const int WM_MBUTTONUP			= 0x0208;  					// ﾏｳｽ中央ﾎﾞﾀﾝ押下解除時
		/// <summary>
		/// Program-defined message id for the progress bar: WM_APP (0x8000) + 0x7F, kept apart from
		/// the standard WM_ values such as WM_GETICON (0x007F).
		/// </summary>
		public const int PRGBAR_MSG				= 0x807F;


        /// 画面項目ﾀｲﾌﾟ
        public const short FLDTYPE_TEXT		= 1;							// TEXT
		/// <summary>
		/// Together with FLDTYPE_TEXT the field type codes run 1 to 5 and none is 0, so a field
		/// type of 0 matches no constant here.
		/// </summary>
		public const short FLDTYPE_CURRENCY	= 2;							// 数値
		public const short FLDTYPE_DATE		= 3;							// 日付
		public const short FLDTYPE_COMBO	= 4;							// ｺﾝﾎﾞﾎﾞｯｸｽ
		public const short FLDTYPE_NUMBER	= 5;							// 数値テキスト
		//明細纏め金額合計用

		public const int F02T_EDITID	= 	2;							// 一覧表_入力フィールド数
		/// <summary>
		/// Each edit id equals the number in its name, e.g. F13T_EDITID is 13; the list skips
		/// numbers such as 7, 8 and 12, so not every edit id has a constant here.
		/// </summary>
		public const int F03T_EDITID	= 	3;							// 未収金入金状況一覧表
		public const int F04T_EDITID	= 	4;							// 仮払金明細表
		public const int F05T_EDITID	= 	5;							// 棚卸資産明細書
		public const int F06T_EDITID	= 	6;							// 租税公課明細書
		public const int F09T_EDITID	= 	9;							// 土地・建物等売却状況表
		public const int F10T_EDITID	= 	10;							// 土地・建物等購入状況表
		public const int F11T_EDITID	= 	11;							// 短期借入金明細書
		public const int F13T_EDITID	= 	13;							// 不動産収入明細表
		public const int F15T_EDITID	= 	15;							// 土地・建物等の固定資産及び繰延資産の明細
		public const int F17T_EDITID	= 	17;							// 生命保険料・損害保険料の内訳表
		public const int F20T_EDITID	= 	20;							// 支払利子割引料の内訳表
		public const int F21T_EDITID	= 	21;							// 事業（業務）-地代・家料等
		public const int F22T_EDITID	= 	22;							// 専従者給与の内訳表

		// 金額表示書式
		public const short DISP_MODE	= 0;							// 通常
		/// <summary>
		/// With DISP_MODE these four amount display modes run 0 to 3.
		/// </summary>
		public const short MASK_MODE	= 1;							// ﾏｽｸ
		public const short PRT_MODE		= 2;							// 印刷
		public const short HYO_MODE		= 3;							// 表示
		// 日付表示書式
		public const string DISP_YYMMDD	= "yy/mm/dd";
		/// <summary>
		/// The DISP_, MASK_ and PRT_ date sets line up by position as YYMMDD, YYMM, MMDD and YY;
		/// PRT_ uses spaces where DISP_ uses slashes.
		/// </summary>
		public const string DISP_YYMM	= "yy/mm";
		public const string DISP_MMDD	= "mm/dd";
		public const string DISP_YY		= "yy";
		public const string SEIREKI_HEAD = "YY";
		public const string WAREKI_HEAD	= "G.";

		// 日付ﾏｽｸ書式
		public const string MASK_YYMMDD	= "99/99/99";
		/// <summary>
		/// Each mask has a 9 for every digit place of the matching display pattern, so both are
		/// eight characters for YYMMDD; MASK_YYMM and MASK_MMDD hold the same text, so a mask alone
		/// can't tell year-month from month-day.
		/// </summary>
		public const string MASK_YYMM	= "99/99";
		public const string MASK_MMDD	= "99/99";
		public const string MASK_YY		= "99";
		// 日付印刷書式
		public const string PRT_YYMMDD	= "yy mm dd";
		public const string PRT_YYMM	= "yy mm";
		public const string PRT_MMDD	= "mm dd";
		public const string PRT_YY		= "yy";
		// 金額ｴﾃﾞｨｯﾄ文字列
		public const string FNUM_TOTAL	= "###,###,###,##0";
		public const string FNUM_EACH	= "##,###,###,##0";
		public const string FNUM_OVER	= "************";
		public const string FNUM_OVERDISP = "***************";
		/// <summary>
		/// Each of the three option groups here (CtrlOPT_, ZeroLineOPT_, SameLineOPT_) uses 0 for
		/// no option, then 1 and 2.
		/// </summary>
		public const short CtrlOPT_NONE		= 0;						// 明細纏め金額の区切り印なし
		public const short CtrlOPT_CTRL		= 1;						// ＣＯＮＴＲＯＬキー
		public const short CtrlOPT_PAGE		= 2;						// 改ページ
		public const short ZeroLineOPT_NONE	= 0;						// 空白行GRID合計処理なし
		public const short ZeroLineOPT_ZERO	= 1;						// 0を出力して合計処理
        public const short ZeroLineOPT_SPACE = 2;						// 空白行は、合計処理せず
        public const short SameLineOPT_NONE = 0;						// 連記式編集オプションなし
        public const short SameLineOPT_SAME = 1;						// 数量等桁数分割
        public const short SameLineOPT_TEN = 2;						// 連記式10進数編集

        public const string HYOSI_JIVE			= "C09004P";			// 罫線のﾌｫﾝﾄ

        /// <summary>
        /// Orientation codes and paper codes share values (TATE and A4 are both 1), so a code only
        /// has meaning within its own setting.
        /// </summary>
        public const short TATE = 1;									// 縦書き
		public const short YOKO = 2;									// 横書き
		public const short A4	= 1;									// 帳票印用紙
		public const short B4	= 2;
		public const short A3	= 3;
		public const short B5	= 4;
		public const short A5	= 5;
		/// <summary>
		/// PACKAGE_ and LANUSE_ number the roles differently: server is 1 here but 2 in LANUSE_,
		/// and client 2 here but 1 there, so the two sets must not be mixed.
		/// </summary>
		public const int PACKAGE_STAND = 0;								// ｽﾀﾝﾄﾞｱﾛﾝ
		public const int PACKAGE_SERVER = 1;								// ﾈｯﾄﾜｰｸｻｰﾊﾞ
		public const int PACKAGE_CLIENT = 2;								// ﾈｯﾄﾜｰｸｸﾗｲｱﾝﾄ
		/// <summary>
		/// Font size codes are bytes 0 to 3; FontSize_SYSTEM is 0 and the others count up from
		/// small to large.
		/// </summary>
		public const byte FontSize_SYSTEM = 0;							// 文字表示指定
		public const byte FontSize_SMALL  = 1;
		public const byte FontSize_NORMAL = 2;
		public const byte FontSize_LARGE  = 3;
		/// <summary>
		/// GengoHyoji_ counts from 1 (SEIREKI 1, WAREKI 2), while the Gengo_ codes below start at 0
		/// with Seireki, so the two sets are not interchangeable.
		/// </summary>
		public const byte GengoHyoji_SEIREKI = 1;
		public const byte GengoHyoji_WAREKI = 2;
		/// <summary>
		/// Kengen_ADM is 255, the largest byte value, leaving 2 to 254 without a named role here.
		/// </summary>
		public const byte Kengen_IPPAN = 0;								// 0:一般ユーザー
		public const byte Kengen_SYSTEM = 1;								// 1:システム管理者
		public const byte Kengen_ADM = 255;							// 255:権限ｺｰﾄﾞ管理者

		/// <summary>
		/// In pairs from 0 to 5, even codes are Seireki and odd codes Wareki, for the Number,
		/// String and StringP forms; 6 and 7 name Number and String without Seireki or Wareki.
		/// </summary>
		public const int Gengo_SeirekiNumber = 0;
		public const int Gengo_WarekiNumber = 1;
		public const int Gengo_SeirekiString = 2;
		public const int Gengo_WarekiString = 3;
		public const int Gengo_SeirekiStringP = 4;
		public const int Gengo_WarekiStringP = 5;
		public const int Gengo_Number = 6;
		public const int Gengo_String = 7;

		public const int LANUSE_NO = 0;									// ﾈｯﾄﾜｰｸ未使用
		public const int LANUSE_CLIENT = 1;								// ﾈｯﾄﾜｰｸ使用（クライアント）
		public const int LANUSE_SERVER = 2;								// ﾈｯﾄﾜｰｸ使用（サーバ）
		public const int LANUSE_CL_SERVER = 3;							// ﾈｯﾄﾜｰｸｸﾗｲｱﾝﾄｻｰﾊﾞ

        /// 画面状態
        public const short FRMLOAD = 1;
		/// <summary>
		/// With FRMLOAD the screen states run 1 to 10 in declaration order; none is 0.
		/// </summary>
		public const short FRMINIT = 2;
		public const short FRMPAINT = 3;
		public const short FRMEXECUTE = 4;
		public const short FRMQCLOSE = 5;
		public const short FRMCLOSE = 6;
		public const short FRMADXCLOSE = 7;
		public const short FRMCANCEL = 8;
        public const short FRMERROR = 9;
		public const short FRMPREVCOPY = 10;


        /// ﾒｯｾｰｼﾞｺｰﾄﾞ
        /// 成功・失敗
        public const short SYSOK = 0;
		public const short SYSNG = -1;
        public const short SYSCHKERR = -2;
        /// 処理用符号(HIT系)
        public const short SYSZERO = 0;									// 0
		public const short SYSCOMPETE = -2;								// 処理完了
		public const short SYSCNCTERR = -5;								// DB接続失敗
		public const short SYSUSE = -2;									// ﾛｯｸｴﾗｰ(ﾌｧｲﾙ使用中)
        public const short SYSON = 1;										// 1
        public const string SYSNULL = "";
		/// <summary>
		/// SYSCNCTERR, SYSSPACE and SYSTBLNONE (-5, -3, -4) are the negative codes no other
		/// constant here shares.
		/// </summary>
		public const short SYSSPACE = -3;									// -3 ｽﾍﾟｰｽ項目
		public const short SYSTBLNONE = -4;								// -4	 該当ﾚｺｰﾄﾞなし

		/// 該当日付エラー
		public const short DATERR_HEAD = 1;								// 元号不正
		/// <summary>
		/// With DATERR_HEAD the date error codes run 1 to 4 in the order era, year, month, day.
		/// </summary>
		public const short DATERR_YEAR = 2;								// 年不正
		public const short DATERR_MONTH = 3;								// 月不正
		public const short DATERR_DATE = 4;								// 日不正

		/// 処理区分
		public const short SYSENTER = 0;									// データ入力時
		public const short SYSEND = 1;									// 処理終了時
		public const short SYSCANCEL = -2;								// 処理ｷｬﾝｾﾙ時
		public const short SYSERROR = -1;									// 処理ｴﾗｰ終了時

		/// ファイル処理エラー
		public const int FILEERR_CURDATANONE = 1;
		/// <summary>
		/// File error codes are int, unlike the short codes around them, and run 1 to 5.
		/// </summary>
		public const int FILEERR_COPYFILENONE = 2 ;
		public const int FILEERR_DELETEDATAUSE = 3;
		public const int FILEERR_EXPORTDATANONE = 4;
		public const int FILEERR_EXPORTKUITNONE = 5;

		/// Window指定コード的な
		public const short SW_HIDE = 0;
		/// <summary>
		/// These are the standard Win32 ShowWindow command values; SW_MAXIMIZE and SW_SHOWMAXIMIZED
		/// are both 3, as in Win32.
		/// </summary>
		public const short SW_MAXIMIZE = 3;
		public const short SW_MINIMIZE = 6;
		public const short SW_SHOW = 5;
		public const short SW_RESTORE = 9;
		public const short SW_SHOWDEFAULT = 10;
		public const short SW_SHOWMAXIMIZED = 3;
		public const short SW_SHOWMINIMIZED = 2;
		public const short SW_SHOWMINNOACTIVE = 7;
		public const short SW_SHOWNA = 8;
		public const short SW_SHOWNOACTIVATE = 4;
		public const short SW_SHOWNORMAL = 1;

		//ﾍﾙﾌﾟ用用定数
		//　HelpContextIDに用いる、定数です。
		private const short ADX8Dlg_HelpId = 1;                //ADX8Dlg.frm
        /// <summary>
        /// Help ids are private and run 1 to 43 in declaration order; each has exactly one case in
        /// MyHelpContext, the only way callers reach them, so a new screen needs both a constant
        /// here and a case there.
        /// </summary>
        private const short ADX8DLG1_HelpId = 2;				// アドオン修正確認
        private const short ADX8DLG2_HelpId = 3;				// アドオン修正完了確認
        private const short ADX8DLG3_HelpId = 4;            //印刷中
        private const short ADX8DLG4_HelpId = 5;				// 印刷区分選択
        private const short N010Win1_HelpId = 6;            //N010Win1.frm
        private const short N010Win2_HelpId = 7;            //N010Win2.frm
        private const short N010Win3_HelpId = 8;            //N010Win3.frm
        private const short N010Win4_HelpId = 9;            //N010Win4.frm
        private const short N010Win5_HelpId = 10;				// 入力画面
        private const short N010Win6_HelpId = 11;				// 一覧表_入力画面
        private const short N010Win7_HelpId = 12;               //N010Win7.frm
        private const short N010Win8_HelpId = 13;				// 未収金入金状況一覧表_入力画面
		private const short N010Win9_HelpId = 14;               //N010Win9.frm
		private const short N010Win10_HelpId = 15;				// 仮払金明細表_入力画面
		private const short N010Win11_HelpId = 16;              //N010win11.frm
		private const short N010Win12_HelpId = 17;				// 租税公課明細書_入力画面
		private const short N010Win13_HelpId = 18;              //N010Win13.frm
		private const short N010Win14_HelpId = 19;              //N010Win14.frm
		private const short N010Win15_HelpId = 20;				// 土地・建物等売却状況表入力画面
		private const short N010Win16_HelpId = 21;				// 土地・建物等購入状況表入力画面
		private const short N010Win17_HelpId = 22;				// 短期借入金明細書_入力画面
		private const short N010Win18_HelpId = 23;              //N010Win18.frm
		private const short N010Win19_HelpId = 24;              //N010Win19.frm
		private const short N010Win20_HelpId = 25;				// 不動産収入明細表_入力画面
		private const short N010Win21_HelpId = 26;				// 土地・建物等の固定資産及び繰延資産の明細
		private const short N010Win22_HelpId = 27;				// 生命保険料・損害保険料の内訳表
		private const short N011Dlg_HelpId = 28;				// 未入力項目チェック
		private const short N012Dlg_HelpId = 29;				// 入力終了の確認
		private const short N013Dlg_HelpId = 30;				// 資料請求番号入力
		private const short N020Dlg_HelpId = 31;				// 一括印刷区分
		private const short N030Dlg_HelpId = 32;				// 入力印刷対象
		private const short N040Dlg_HelpId = 33;				// データ印刷
		private const short N051Dlg_HelpId = 34;				// 合計額の取得
		private const short N060Dlg_HelpId = 35;				// 様式取得
		private const short F010Dlg_HelpId = 36;				// データコピー
		private const short F020Dlg_HelpId = 37;				// データ削除
		private const short F030Dlg_HelpId = 38;				// データエクスポート
		private const short F040Dlg_HelpId = 39;				// データインポート
		private const short P020Dlg_HelpId = 40;				// エクセル様式取得画面
		private const short N050Dlg_HelpId = 41;				// 入力データチェック
		private const short N031Dlg_HelpId = 42;				// あおいろ申告（連携アプリ）入力データ取得確認画面
		private const short N061Dlg_HelpId = 43;				// あおいろ申告（連携アプリ）様式取得確認画面

		/// エラー番号
		public const short ERR_ENV_ADXPARM = 100;
        /// <summary>
        /// The hundreds digit of an error number picks its message group in Err_Message, so
        /// ERR_DBIF_OPEN (106) through ERR_DBIF_LOADCURDATA (109) and ERR_DBIF_ADDDATA (114) get
        /// the startup text, not the database text. Numbers 801 to 814 each have their own text
        /// there.
        /// </summary>
        public const short ERR_ENV_ADXCURINFO = 101;
        public const short ERR_ENV_ADXGENGOINI = 102;
        public const short ERR_ENV_ADXWALK = 103;
        public const short ERR_ENV_ADXSENDSTART = 104;
        public const short ERR_OPT_MAINLOAD = 105;
        public const short ERR_DBIF_OPEN = 106;
        public const short ERR_DBIF_CREATE = 107;
        public const short ERR_DBIF_CREATETABLE = 108;
        public const short ERR_DBIF_LOADCURDATA = 109;
        public const short ERR_OPT_MAINPAINT = 110;
        public const short ERR_OPT_QUNLOAD = 111;
        public const short ERR_OPT_UNLOAD = 112;
		public const short ERR_ENV_ADXLANINFO = 113;
        public const short ERR_DBIF_ADDDATA = 114;
        public const short ERR_DBIF_EXECUTE = 201;
        public const short ERR_DBIF_COPY = 202;
        public const short ERR_DBIF_DELETE = 203;
        public const short ERR_DBIF_UPDATEUTIWAKE = 204;
        public const short ERR_DBIF_TLMTFIELD = 205;
        public const short ERR_DBIF_UPDATEDATA = 206;
		public const short ERR_DBIF_MASTERCOPY = 207;
		public const short ERR_DBIF_SELECTDATA = 208;
		public const short ERR_DBIF_GETDATACOUNT = 209;
		public const short ERR_DBIF_RESET = 210;
        public const short ERR_DBIF_GETUTIWAKECOUNT = 211;
        public const short ERR_DBIF_ADDTABLE = 212;
        public const short ERR_DBIF_GETUTIWAKEDEF = 213;
        public const short ERR_DBIF_SELECTUTIWAKE = 214;
        public const short ERR_DBIF_GETSTATUS = 215;
        public const short ERR_N010_LOAD = 301;
        public const short ERR_N010_INIINPUT = 302;
        public const short ERR_N010_LOADCOMBO = 303;
        public const short ERR_N010_TGRIDFORMAT = 304;
        public const short ERR_N010_KEYDOWN = 305;
        public const short ERR_N010_FUNCCLICK = 306;
        public const short ERR_N010_GETNEWLINE = 307;
        public const short ERR_N010_DELETE = 308;
        public const short ERR_N010_ADDNEWLINE = 309;
        public const short ERR_N010_SEQUPDATE = 310;
        public const short ERR_N010_TGRIDFETCH = 311;
        public const short ERR_N010_INPUTCLICK = 312;
        public const short ERR_N010_UPDATECOMBO = 313;
        public const short ERR_N010_FORMRESIZE = 314;
        public const short ERR_N010_RESIZEINPUT = 315;
        public const short ERR_N010_GETINPUTDATA = 316;
		/// <summary>
		/// ERR_N050_TGRIDFORMAT, 351, lies in the 300s with the N010 codes and so gets the
		/// input-processing text.
		/// </summary>
		public const short ERR_N050_TGRIDFORMAT = 351;		//入力データチェック処理-TGrid-フォーマット
        public const short ERR_PCLS_INI = 410;
        public const short ERR_PCLS_FORM = 411;
        public const short ERR_PCLS_PARM = 412;
        public const short ERR_PCOM_MAKE = 420;
        public const short ERR_PCOM_JIVEOUT = 421;
		/// <summary>
		/// ERR_P020_EXCEL, 440, falls in the print band, so it shows the print-processing text.
		/// </summary>
		public const short ERR_P020_EXCEL = 440;
		public const short ERR_F010_LOAD = 510;
        public const short ERR_F010_OKBUT = 511;
        public const short ERR_F010_COPY = 512;
		public const short ERR_F010_MASTERCOPY = 513;
		public const short ERR_F020_LOAD = 520;
        public const short ERR_F020_OKBUT = 521;
        public const short ERR_F020_DELETE = 522;
        public const short ERR_F030_LOAD = 530;
        public const short ERR_F030_OKBUT = 531;
        public const short ERR_F030_EXPORT = 532;
        public const short ERR_F030_CAB = 533;
        public const short ERR_F030_FCOPY = 534;
        public const short ERR_F040_LOAD = 540;
        public const short ERR_F040_OKBUT = 541;
        public const short ERR_F040_IMPORT = 542;
        public const short ERR_F040_CAB = 543;
        public const short ERR_F040_FCOPY = 544;
        public const short ERR_ENV_ADXCREATE = 701;
        public const short ERR_ENV_ADXRELEASE = 702;
        public const short ERR_ENV_ADXGENGO = 703;
        public const short ERR_ENV_ADXGETGENGOCRE = 704;
        public const short ERR_ENV_ADXGETGENGOREL = 705;
        public const short ERR_ENV_ADXUNENABLE = 706;
        public const short ERR_LAN_CLSERVER = 801;
        public const short ERR_LAN_CREATEDBEXIST = 802;
        public const short ERR_LAN_CREATETABLEEXIST = 803;
        public const short ERR_LAN_KDATNONE = 804;
        public const short ERR_LAN_CURDATANONE = 805;
        public const short ERR_LAN_SELECTDATANONE = 806;
        public const short ERR_LAN_SELECTDATAUSE = 807;
        public const short ERR_LAN_ADDCOMPETE = 808;
        public const short ERR_LAN_CREATEDBNOEXIST = 809;
		public const short ERR_LAN_ONLYCURDATA = 810;
		public const short ERR_LAN_SELECTDATAUSEDELETENG = 811;
		public const short ERR_LAN_DBCNCTERR = 812;				// DB接続失敗
		public const short ERR_LAN_DBTEXTFILENONE = 813;			// データベーステキストファイル無し
		public const short ERR_LAN_DBACCESSERR = 814;			// データベースアクセス失敗
        /// <summary>
        /// 900 and up take the last branch of Err_Message, the termination text.
        /// </summary>
        public const short ERR_ENV_ADXSENDEND = 900;
        public const short ERR_DBIF_CLOSE = 901;
        /// <summary>
        /// ERR_DBIF_CLOSE and ERR_DBIF_DETTACH are 901 and 902, so despite their DBIF names they
        /// get the termination text, not the database text.
        /// </summary>
        public const short ERR_DBIF_DETTACH = 902;
		#region メソッド
		/// <summary>
		/// HelpContext
		/// </summary>
		/// <param name="szFormName"></param>
		/// <returns></returns>
		public static int MyHelpContext(string szFormName)
        {
            // Stays 0 when no case matches, so an unknown form name, a name in other casing, or
            // null all give 0.
            int ret = 0;
            // Cases compare the whole name exactly and case-sensitively; e.g. "N010Win5" gives 10
            // while "n010win5" gives 0.
            switch (szFormName)
            {
                // ADX8Dlg gives 1 while ADX8Dlg1 to ADX8Dlg4 give 2 to 5.
                case "ADX8Dlg":
                    ret = ADX8Dlg_HelpId;
                    break;
                case "ADX8Dlg1":
                    ret = ADX8DLG1_HelpId;
                    break;
                case "ADX8Dlg2":
                    ret = ADX8DLG2_HelpId;
                    break;
                case "ADX8Dlg3":
                    ret = ADX8DLG3_HelpId;
                    break;
                case "ADX8Dlg4":
                    ret = ADX8DLG4_HelpId;
                    break;
                case "N010Win1":
                    ret = N010Win1_HelpId;
                    break;
                case "N010Win2":
                    ret = N010Win2_HelpId;
                    break;
                case "N010Win3":
                    ret = N010Win3_HelpId;
                    break;
				case "N010Win4":
					ret = N010Win4_HelpId;
					break;
				case "N010Win5":
					ret = N010Win5_HelpId;
					break;
				case "N010Win6":
					ret = N010Win6_HelpId;
					break;
				case "N010Win7":
					ret = N010Win7_HelpId;
					break;
				case "N010Win8":
					ret = N010Win8_HelpId;
					break;
				case "N010Win9":
					ret = N010Win9_HelpId;
					break;
				case "N010Win10":
					ret = N010Win10_HelpId;
					break;
				case "N010Win11":
					ret = N010Win11_HelpId;
					break;
				case "N010Win12":
					ret = N010Win12_HelpId;
					break;
				case "N010Win13":
					ret = N010Win13_HelpId;
					break;
				case "N010Win14":
					ret = N010Win14_HelpId;
					break;
				case "N010Win15":
					ret = N010Win15_HelpId;
					break;
				case "N010Win16":
					ret = N010Win16_HelpId;
					break;
				case "N010Win17":
					ret = N010Win17_HelpId;
					break;
				case "N010Win18":
					ret = N010Win18_HelpId;
					break;
				case "N010Win19":
					ret = N010Win19_HelpId;
					break;
				case "N010Win20":
					ret = N010Win20_HelpId;
					break;
				case "N010Win21":
					ret = N010Win21_HelpId;
					break;
				case "N010Win22":
					ret = N010Win22_HelpId;
					break;
				case "N011Dlg":
                    ret = N011Dlg_HelpId;
                    break;
                case "N012Dlg":
                    ret = N012Dlg_HelpId;
                    break;
                case "N013Dlg":
                    ret = N013Dlg_HelpId;
                    break;
                case "N020Dlg":
                    ret = N020Dlg_HelpId;
                    break;
                case "N030Dlg":
                    ret = N030Dlg_HelpId;
                    break;
                case "N040Dlg":
                    ret = N040Dlg_HelpId;
                    break;
                case "N051Dlg":
                    ret = N051Dlg_HelpId;
                    break;
                case "N060Dlg":
                    ret = N060Dlg_HelpId;
                    break;
                case "F010Dlg":
                    ret = F010Dlg_HelpId;
                    break;
                case "F020Dlg":
                    ret = F020Dlg_HelpId;
                    break;
                case "F030Dlg":
                    ret = F030Dlg_HelpId;
                    break;
                case "F040Dlg":
                    ret = F040Dlg_HelpId;
                    break;
                case "P020Dlg":
                    ret = P020Dlg_HelpId;
                    break;
				// N050Dlg, N031Dlg and N061Dlg map to 41, 42 and 43, the last ids declared.
				case "N050Dlg":
					ret = N050Dlg_HelpId;
					break;
				case "N031Dlg":
					ret = N031Dlg_HelpId;
					break;
				case "N061Dlg":
					ret = N061Dlg_HelpId;
					break;
			}
            // The result is int although the ids are short; each case widens its short id.
            return ret;
        }

        /// <summary>
        /// Err_Message
        /// </summary>
        /// <param name="nMsgno"></param>
        /// <param name="szTitle"></param>
        public static void Err_Message(short nMsgno, string szTitle)
        {
            string szMsg = "";
            // szSql stays empty except in the 200s band, so only database errors show the extra
            // line.
            string szSql = "";
            string szErrf = "";

			try {
				// Bands are tested from the bottom, so any number under 200, negatives included,
				// gets the startup text.
				if (nMsgno < 200) {
					//起動処理系
					szMsg = "起動中にエラーが発生しました。";
				}
				else if (nMsgno < 300) {
					//ＤＢ処理系
					szMsg = "ＤＢアクセス時にエラーが発生しました。";
					// szTitle serves both as the dialog caption and as the SQL Server error number
					// text; e.g. Err_Message(201, "2627") puts 2627 on this line and in the
					// caption.
					szSql = "   (ＳＱＬ ＳＥＲＶＥＲエラー番号 = " + szTitle + ")\r\n";
				}
				else if (nMsgno < 400) {
					//入力処理系
					szMsg = "入力処理でエラーが発生しました。";
				}
				else if (nMsgno < 500) {
					//印刷処理系
					szMsg = "印刷処理でエラーが発生しました。";
				}
				else if (nMsgno < 600) {
					//ファイル処理系
					szMsg = "ファイル処理でエラーが発生しました。";
				}
				else if (nMsgno < 700) {
					//その他処理系
					szMsg = "その他処理でエラーが発生しました。";
				}
				else if (nMsgno < 800) {
					//共通処理系
					szMsg = "共通処理でエラーが発生しました。";
				}
				else if (nMsgno < 900) {
					//共通処理系
					switch (nMsgno) {
						// 801 and 808 show an exclamation icon and end with the shutdown line,
						// like the generic path; the other cased codes use an information icon and
						// no shutdown line.
						case 801:
							szMsg = "選択中のデータを他のユーザーも利用しているため、エラーが発生した可能性があります｡ \r\n他のユーザーが利用していないことを確認の上で､再度起動してください。\r\r" +
										"勘定科目内訳書を終了します。";
							// Each cased code returns right after its own dialog, skipping the
							// generic number line and the composition below.
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						case 808:
							szMsg = "勘定科目内訳書データ新規登録を他のユーザーが同時に行った可能性があります。 \r\n他のユーザーが利用していないことを確認の上で､再度起動してください。\r\r" +
								"勘定科目内訳書を終了します。";
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						case 805:
							szMsg = "現在選択中のデータが削除されました。 \r\nデータ選択で、再度データを選択してください。";
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						case 806:
							szMsg = "選択したデータが削除されています。 \r\n他のデータを選択してください。";
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						case 807:
							szMsg = "選択されたデータは、他のユーザーが現在利用しているため、使用することはできません。 \r\n他のユーザーが終了してから、再度選択してください。";
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						case 811:
							szMsg = "選択されたデータは、他のユーザーが現在利用しているため、削除することはできません。 \r\n他のユーザーが終了してから、再度選択してください。";
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						// These four codes share one text, so the user can't tell which of them
						// occurred.
						case 802:
						case 803:
						case 804:
						case 809:
							szMsg = "データベースが作成されていません。 \r\n先にサーバー側の勘定科目内訳書を起動してデータベースを作成してください。";
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						case 810:
							szMsg = "コピー元として選択できるデータがありません。データコピーを終了します。";
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						case 812:
							szMsg = "データベースへの接続に失敗しました。";
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						case 813:
							szMsg = "データベース作成のためのファイルがありません。";
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						case 814:
							szMsg = "データベースアクセスに失敗しました。";
							MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
					}
					// An 8xx number with no case, e.g. 800 or 815, returns here without showing
					// any dialog.
					return;
				}
				else {
					//終了処理系
					szMsg = "終了処理でエラーが発生しました。";
				}

				// Worked example: Err_Message(106, "T") takes the startup band and shows the
				// startup line, a line with error number 106 and the closing shutdown line,
				// captioned T. The shutdown text is a literal, not OPT8_NAME, so changing that
				// constant doesn't change it.
				szMsg = szMsg + "\r\n" +
							"   (エラー番号 = " + nMsgno.ToString() + ")\r\n" +
								szErrf + szSql + "勘定科目内訳書を終了します。";
				// The generic message always uses an exclamation icon, whatever the band.
				MessageBox.Show(szMsg, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			catch (Exception ex) {
				// A failure while showing the message falls back to a bare MessageBox with the
				// exception text and no caption.
				MessageBox.Show(ex.ToString());
			}
		}
		#endregion メソッド
	}

}

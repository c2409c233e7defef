using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace AccOpt8DAL
{
    /// <summary>
    /// Instances keep their own connection, adapter and settings, but the connection strings and
    /// CurDB are static, so every instance uses the values from the most recent InitDB call.
    /// </summary>
    public class OPT8DBIF_DAL
    {
        #region 変数宣言
        //データベース文字列
        public static string DBCnctStr = "";
        //データベース文字列InitialCatalog抜き
        public static string DBIniCnctStr = "";
        /// <summary>
        /// Holds the padded database name built in InitDB, such as BaseName plus "005", and is
        /// static like the connection strings above it.
        /// </summary>
        public static string CurDB = "";

        //SQLサーバー
        private SqlConnection conn;
        /// <summary>
        /// One adapter is shared by all select helpers; each helper assigns its own command to
        /// SelectCommand right before Fill, so the adapter keeps only the last command it ran.
        /// </summary>
        SqlDataAdapter myAdapter = new SqlDataAdapter();

        //ADXクラス
        OPT8ADX_DAL DBADX;

        // 共通ルーチンクラス
        private SQLDB objSQLDB = new SQLDB();

        //共通変数
        public String strPRGDIR = "";

        /// <summary>
        /// Controls whether OpenDB calls CreateTable after connecting; it starts true and OpenDB
        /// sets it true again after CreateDB succeeds, so the retried connection also builds the
        /// tables.
        /// </summary>
        private bool DBCreateflg = true;  // テーブル作成処理を行うか
        /// <summary>
        /// Only GetUtiwakeDefault passes this field to Err_Message; the other methods pass the same
        /// text as a literal.
        /// </summary>
        private static String strPRGNAME = "勘定科目内訳書";
        #endregion

        #region 共通

        /// <summary>
        /// 変数初期化
        /// </summary>
        /// <param name="ADX">ADXクラス</param>
        /// <returns>成功0　失敗-1</returns>
        public int InitDB(ref OPT8ADX_DAL ADX)
        {
            // lret first receives the server number from ADX and is then used as text to build the
            // database name suffix.
            long lret = 0;
            //ADXクラス
            DBADX = ADX;

            // Any exception in the block, including a null or empty DataPath, makes InitDB return
            // -1 without setting the connection strings.
            try
            {
                // These objSQLDB properties are read later by CreateDB, DettachDB, OpenDB and the
                // migration methods, so they must be set before any of them run.
                objSQLDB.SQLSVRNAME = ADX.SQLServer;
                objSQLDB.SQLSVRUSER = ADX.User;
                objSQLDB.SQLSVRPASS = ADX.PassWord;
                objSQLDB.SQLDBDIR = ADX.DataPath;
                // Substring(Length - 1) takes the last character; an empty DataPath makes Length -
                // 1 equal -1, which throws and ends InitDB with -1.
                if (objSQLDB.SQLDBDIR.Substring(objSQLDB.SQLDBDIR.Length - 1) != "\\")
                {
                    // Guaranteeing the trailing backslash lets OpenDB join SQLDBDIR directly with
                    // file names when it deletes files.
                    objSQLDB.SQLDBDIR = objSQLDB.SQLDBDIR + "\\";
                }

                // The server number is widened into the long lret so its digit count can be read
                // from its string form.
                lret = ADX.ADXCurSrvNo;

                //データベースの名前を編集
                objSQLDB.SQLDBNAME = ADX.BaseName;
                // Pads the number to three digits with leading zeros: number 5 has length 1, so
                // two "0" are appended before "5", giving BaseName + "005"; 42 gives "042"; 1234
                // is longer than three, so no zeros are added and "1234" is used as is.
                if ((3 - lret.ToString().Trim().Length) > 0)
                {
                    for (int i = 1; i <= 3 - lret.ToString().Trim().Length; i++)
                        objSQLDB.SQLDBNAME = objSQLDB.SQLDBNAME + "0";
                }
                // The number is appended after any padding zeros, completing a name such as
                // BaseName + "005".
                objSQLDB.SQLDBNAME = objSQLDB.SQLDBNAME + lret.ToString().Trim();
                // CurDB records the same name used as Initial Catalog below, so other code can
                // read the current database name.
                CurDB = objSQLDB.SQLDBNAME;
                // DBCnctStr names the database; openConnection uses it, so every ordinary query
                // runs against this database.
                DBCnctStr = String.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};",
                objSQLDB.SQLSVRNAME, objSQLDB.SQLDBNAME, objSQLDB.SQLSVRUSER, objSQLDB.SQLSVRPASS);

                // DBIniCnctStr omits Initial Catalog, so it can connect when the database does not
                // exist yet; CreateDB and executeDettachDB use it.
                DBIniCnctStr = string.Format("Data Source={0};User ID={1};Password={2};",
                objSQLDB.SQLSVRNAME, objSQLDB.SQLSVRUSER, objSQLDB.SQLSVRPASS);

            }
            catch
            {
                return -1;
            }
            // Reached only when every assignment above succeeded.
            return 0;
        }

        /// <summary>
        /// SQLServer オープン
        /// </summary>
        /// <returns>SqlConnection</returns>
        private SqlConnection openConnection()
        {
            // The conn field is replaced on every call, so it refers to the connection from the
            // most recent openConnection or executeDettachDB, and OpenDB closes whatever it holds.
            conn = new SqlConnection(DBCnctStr);
            //sqlセッションが接続していないかエラーが発生しているなら、接続する
            if (conn.State == System.Data.ConnectionState.Closed | conn.State == System.Data.ConnectionState.Broken)
            {
                // A newly constructed SqlConnection is in the Closed state, so this Open runs on
                // every call; an Open failure is thrown to the caller as a SqlException.
                conn.Open();
            }
            return conn;
        }

        /// <summary>
        /// データベースデタッチ
        /// </summary>
        /// <returns>成功0/失敗-1</returns>
        public int DettachDB()
        {
            // DettachDB runs two statements through executeDettachDB, each on a new connection
            // opened with DBIniCnctStr.
            string sqlStr = "";
            try
            {
                // This statement runs on its own connection, which executeDettachDB closes before
                // the detach statement runs.
                sqlStr = string.Format("use master");
                executeDettachDB(sqlStr);
                // The database name is appended to the sp_detach_db call without brackets or
                // quotes, so it must be a plain identifier such as BaseName + "005".
                sqlStr = string.Format("exec sp_detach_db " + objSQLDB.SQLDBNAME);
                // executeDettachDB catches its own exceptions and does not rethrow, so this method
                // reaches return 0 even when one of the statements fails.
                executeDettachDB(sqlStr);
                return 0;
            }
            catch
            {
                // Reached only if something outside executeDettachDB throws.
                return -1;
            }
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <returns>成功0/失敗-1</returns>
        public int FileDelete(string ifilename)
        {
            // A missing file is not an error: File.Exists is false, nothing is deleted and the
            // result is still 0.
            try
            {
                if (System.IO.File.Exists(ifilename))
                {
                    // A file that exists but cannot be deleted, for example because it is locked
                    // or access is denied, throws here and the method returns -1.
                    System.IO.File.Delete(ifilename);
                }
                // Callers such as OpenDB ignore this result, so a failed delete does not stop
                // their cleanup.
                return 0;
            }
            catch
            {
                // Any exception from File.Exists or File.Delete ends here as -1.
                return -1;
            }
        }

        /// <summary>
        /// SQLServerオープン
        /// </summary>
        /// <returns>成功0　失敗-1　データ領域使用不可-2</returns>
        public int OpenDB()
        {
            // irc holds the result of CreateTable, DettachDB or CreateDB, depending on which
            // branch ran last.
            int irc = 0;

            // The loop repeats only after CreateDB succeeds in the catch block; every other path
            // returns, so it runs at most twice in normal use.
            while (true)
            {
                //エラートラップ
                try
                {
                    // データベース接続
                    openConnection();

                    // When DBCreateflg is true, the tables are checked or built on each open,
                    // which also runs the migration methods for an existing database.
                    if (DBCreateflg)
                    {
                        // テーブル存在チェック
                        irc = CreateTable();
                        // A failed CreateTable means the table build failed, so the database is
                        // detached and its files are deleted before returning -1.
                        if (irc == -1)
                        {
                            // The connection is closed before detaching; the finally block closes
                            // and disposes it again, which is harmless for SqlConnection.
                            conn.Close();
                            conn.Dispose();
                            // irc is overwritten with the detach result, but the method returns -1
                            // in any case.
                            irc = DettachDB();
                            // SQLDBDIR ends with a backslash because of InitDB, so the file name
                            // is simply appended.
                            FileDelete(objSQLDB.SQLDBDIR + objSQLDB.SQLDBPPRMDB);
                            FileDelete(objSQLDB.SQLDBDIR + objSQLDB.SQLDBPLOGDB);
                            // Returning from inside try still runs the finally block below.
                            return -1;
                        }
                    }
                    // Success: connected, and the tables were built or migrated when DBCreateflg
                    // was set.
                    return 0;
                }
                catch (SqlException Sqlerr)
                {
                    //接続エラー
                    if (Sqlerr.Number == 4060)
                    {
                        // When PackageType is 2, the database is not created and -2 tells the
                        // caller the data area cannot be used.
                        if (DBADX.PackageType == 2)
                        {
                            // The finally block still closes conn before -2 is returned.
                            return -2;
                        }
                        else
                        {
                            // For any other package type, the database is created with
                            // DBIniCnctStr; a success leads to another pass of the loop.
                            irc = CreateDB();
                        }
                    }
                    else
                    {
                        // Any other SQL error, such as a login or network failure, is reported
                        // with code 812 and ends OpenDB with -1.
                        OPT8OPT_DAL.Err_Message(812, "勘定科目内訳書");
                        irc = -1;
                    }
                    //データベース作成
                    if (irc == -1)
                    {
                        {
                            // Returns -1 when CreateDB failed or when the error was not 4060.
                            return irc;
                        }
                    }
                    else
                    {
                        // Ensures the next pass builds the tables inside the newly created
                        // database.
                        DBCreateflg = true;
                    }
                }
                finally
                {
                    // Runs on every exit from the try, including the returns above, so conn is
                    // always closed when this method ends; exceptions other than SqlException
                    // still pass through after this runs.
                    conn.Close();
                    conn.Dispose();
                }
            }
        }


        /// <summary>
        /// データベース作成
        /// </summary>
        /// <returns>成功0/失敗-1</returns>
        private int CreateDB()
        {
            // Returns 0 after creating the database and -1 if opening the catalog-less connection
            // or running CREATE DATABASE throws.
            try
            {
                // データベース名を指定しないコネクションで作成する
                using (SqlConnection iniConn = new SqlConnection(DBIniCnctStr))
                using (SqlCommand createCommand = new SqlCommand("CREATE DATABASE [" + objSQLDB.SQLDBNAME + "]", iniConn))
                {
                    // This connection has no Initial Catalog, so it can open even though the
                    // target database does not exist yet.
                    iniConn.Open();
                    // The using blocks close and dispose both the command and the connection even
                    // if ExecuteNonQuery throws.
                    createCommand.ExecuteNonQuery();
                }
                // プールに残った接続エラーを捨てて、作成したデータベースを開けるようにする
                SqlConnection.ClearPool(conn);
                // OpenDB then sets DBCreateflg and loops back to connect to the new database.
                return 0;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// テーブル作成
        /// </summary>
        /// <returns>成功0/失敗-1</returns>
        public int CreateTable()
        {
            // strSql accumulates lines until a full quoted block is read, and is reset after each
            // block runs.
            string strSql = "";
            // sr stays null when the migration branch returns early, which is why the finally
            // block checks it before closing.
            System.IO.StreamReader sr = null;

            try
            {
                // CheckExistTable returns 0 only when a SELECT on KDAT returned a table; any
                // failure makes it -1 and sends control to the script build below.
                if (CheckExistTable() == 0)
                {
                    // The migration methods run in this order, each catching its own errors, so a
                    // failure in one does not stop the next and CreateTable still returns 0.
                    AlterF16T();
                    // Each of these insert methods first checks for its own marker row and does
                    // nothing when that row is present, so running them on every open is
                    // repeatable.
                    IntertIFMT();
                    AddIFMT();
                    // 令和6年4月制度改正に対する対応
                    AddIFMT_R6();
                    AddSTMT_R6();
                    AddTLMT_R6();
                    // Returns 0 even if a migration step failed, because those methods report
                    // nothing back.
                    return 0;
                }

                // The script is read from the application's base directory as Shift_JIS text; a
                // missing file throws an IOException that is not caught here and leaves
                // CreateTable, after the finally block runs.
                sr = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory  + @"\SACCOPT8DB", System.Text.Encoding.GetEncoding("Shift_JIS"));  // プログラムと同じところのSACCOPT8DBファイルを使用する

                //ファイルを読み込み、strSqlに格納
                while (true)
                {
                    // ReadLine appends the next line to any unfinished block, so one statement may
                    // span many lines.
                    strSql += sr.ReadLine();
                    // The end marker is compared with the whole accumulated text, so a line
                    // reading "END" with its quotes only stops the loop when it starts a fresh
                    // block, right after a completed statement.
                    if (strSql == "\"END\"")
                        break;

                    //終わり "でテーブルの作成開始
                    if (strSql.StartsWith("\"") && strSql.EndsWith("\""))
                    {
                        // Every double quote in the block is removed, not just the outer pair, so
                        // statements in the script cannot contain a literal double quote.
                        strSql = strSql.Replace("\"", "");
                        // This helper rethrows SQL errors, so the first failing statement stops
                        // the build and jumps to the catch below.
                        executeExceptionSelectNonQuery(strSql);
                        strSql = "";
                    }
                    else
                    {
                        // Lines inside an unfinished block are joined with CRLF, keeping the
                        // script's line structure in the SQL text sent to the server.
                        strSql += "\r\n";
                    }
                }
                // The reader is also closed in finally; closing a StreamReader twice does no harm.
                sr.Close();
                return 0;

            }
            catch (SqlException sqlerr)
            {
                //テーブルがすでに存在しているならば
                if (DBADX.PackageType != 0)
                {
                    // SQL Server error 2714 means an object with that name already exists, so it
                    // gets its own message code, 803.
                    if (sqlerr.Number == 2714)
                    {
                        OPT8OPT_DAL.Err_Message(803, "勘定科目内訳書");
                    }
                    else
                    {
                        // Other SQL errors during the build are reported with code 108.
                        OPT8OPT_DAL.Err_Message(108, "勘定科目内訳書");
                    }
                }
                else
                {
                    OPT8OPT_DAL.Err_Message(108, "勘定科目内訳書");
                }
                // OpenDB sees -1, detaches the database and deletes its files.
                return -1;
            }
            finally
            {
                // Ensures the script file is released even when a statement throws.
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// F17T_P_StartとF17T_P_Endを更新（22.02.07[Mantis:5451]ベース改正対応）
        /// Newフォームで指定している日付から日にちを00に変更
        /// </summary>
        public void UpdateF17T(bool bSkipCheck)
        {
            // isExistRecord and isNewData together decide whether the F17T dates are rewritten;
            // any exception leaves them unchanged without a message.
            bool isExistRecord = false;
            bool isNewData = false;
            string strSql = "";
            // dt is replaced by the query result; executeSelectQuery returns null on failure,
            // which the check below treats as no record.
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // 既存データがあるか確認
                strSql = "select * FROM F17T WHERE F17T_KDAT_No=" + KDATDB.KDAT_No.ToString() + ";";
                // The query only tests whether the current company, KDATDB.KDAT_No, has F17T rows.
                dt = executeSelectQuery(strSql);
                // A null result, meaning the query failed, counts the same as no rows.
                if (dt != null && dt.Rows.Count > 0)
                {
                    isExistRecord = true;
                }
                // Releases the table reference; only the flag is needed from here on.
                dt = null;

                // New形式データかどうか確認
                isNewData = IsNewData();

                // 既存データであり、更新が必要 or bSkipCheck == true(21.12.27[Mantis:5728]対応 RestoreF16Tから呼んだ場合) and IsNewDataはTrue
                if ((isExistRecord && !isNewData) || (bSkipCheck && isNewData != false))
                {
                    // 既存データであり、データを更新する場合はここで対応
                    strSql = "UPDATE F17T SET F17T_P_Start=STUFF(F17T_P_Start, 7, 2, '00') WHERE F17T_KDAT_No=" + KDATDB.KDAT_No.ToString() + ";";
                    // STUFF replaces two characters starting at position 7 with '00'; for a stored
                    // value "20240415" the result is "20240400", so only the last two characters
                    // of an eight-character date change.
                    executeSelectNonQuery(strSql);

                    // The same rewrite is applied to the end date, as a separate statement through
                    // a separate connection.
                    strSql = "UPDATE F17T SET F17T_P_End=STUFF(F17T_P_End, 7, 2, '00') WHERE F17T_KDAT_No=" + KDATDB.KDAT_No.ToString() + ";";
                    // executeSelectNonQuery swallows failures, so an error in either UPDATE is not
                    // reported to the caller.
                    executeSelectNonQuery(strSql);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// New形式データかどうかの判定
        /// </summary>
        public bool IsNewData()
        {

            // dt receives the query result; a null or empty result means the current company has
            // no matching row.
            System.Data.DataTable dt = new System.Data.DataTable();
            string sqlStr = "";


            try
            {
                // Looks for a KUIT row of the current company with UtiwakeID 16 and form name
                // 'C0AE04P'; ConvertKUITJFName produces names of this shape by putting '0A' at
                // positions 2 and 3.
                sqlStr = string.Format("select * FROM KUIT WHERE KUIT_KDAT_No = {0} AND KUIT_UtiwakeID = 16  AND KUIT_JiveFormName = 'C0AE04P';", KDATDB.KDAT_No);
                dt = executeSelectQuery(sqlStr);
                // A null result, meaning the query failed, is treated as not new data.
                if (dt != null && dt.Rows.Count > 0)
                {
                    dt = null;
                    return true;
                }

                return false;
            }
            catch
            {
                // Any exception also yields false, so callers cannot tell a failure from an
                // old-format record.
                return false;
            }
        }

        /// <summary>
        /// IFMTアップデート文作成（22.12.23　[Mantis:8076]対応）
        /// </summary>
        private string IFMTUpdateSQL(int iNo, string iName, int iLength, int iAtt4, int iShare, int iDBFieldNo, int iJive = 0)
        {
            // Builds an UPDATE for one IFMT row of edit ID 16; for example IFMTUpdateSQL(7,
            // "役員給与計", 12, 0, 13, 14) gives "UPDATE IFMT SET
            // IFMT_Share=13,IFMT_Name='役員給与計',IFMT_Length='12',IFMT_DBFieldNo='14' WHERE
            // (IFMT_KUIT_EditID=16) AND (IFMT_No=7) ;".
            string strSql = "";

            // IFMT_Share is always set, so every statement this helper builds has at least one
            // assignment.
            strSql = "UPDATE IFMT SET IFMT_Share=" + iShare.ToString();

            // Zero means leave the column as it is, so this helper cannot write 0 to JiveGrid,
            // Attribute4, Length or DBFieldNo; an empty name likewise leaves IFMT_Name unchanged.
            if (iJive != 0) strSql = strSql + ",IFMT_JiveGrid='" + iJive.ToString() + "'";

            // Non-share values are written as quoted strings and converted by the server to the
            // column's type.
            if (iAtt4 != 0) strSql = strSql + ",IFMT_Attribute4='" + iAtt4.ToString() + "'";

            // The name is placed between single quotes as is, so it must not contain a single
            // quote itself.
            if (iName != "") strSql = strSql + ",IFMT_Name='" + iName + "'";

            if (iLength != 0) strSql = strSql + ",IFMT_Length='" + iLength.ToString() + "'";

            if (iDBFieldNo != 0) strSql = strSql + ",IFMT_DBFieldNo='" + iDBFieldNo.ToString() + "'";


            // The WHERE clause fixes the edit ID at 16, so this helper only changes the layout
            // rows of that edit ID.
            strSql = strSql + " WHERE (IFMT_KUIT_EditID=16) AND (IFMT_No=" + iNo.ToString() + ") ;";

            // The caller runs the returned text through executeSelectNonQuery.
            return strSql;
        }

        //登録されているか(21.09.03)
        //登録されていないとき退職給与を追加
        public void IntertIFMT()
        {
            // The row (16,13) serves as the marker: when it exists the layout of edit ID 16 is
            // taken as already updated and nothing runs.
            bool RetirementIns = false; // 退職給与登録済みか
            string strSql = ""; //SQL文
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // 退職給与があるか確認する
                //SQL文の作成
                strSql = "select * FROM IFMT WHERE IFMT_KUIT_EditID=16 AND IFMT_No=13;";
                //SQLの実行
                dt = executeSelectQuery(strSql);
                // The flag is reset before the check so that a null result, meaning the query
                // failed, counts as not registered.
                RetirementIns = false;
                //レコード確認
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Any row found, even more than one, marks the layout as done.
                    RetirementIns = true;
                }
                // Only the flag is needed from here on.
                dt = null;

                // Rows 2 to 12 of edit ID 16 are updated first and the marker row 13 is inserted
                // last, so the marker appears only after the other statements have been sent.
                if (!RetirementIns)  // 退職給与が無いときは退職給与を登録する
                {
                    //使用データベース
                    strSql = string.Format("use " + objSQLDB.SQLDBNAME);
                    executeSelectNonQuery(strSql);

                    // 退職給与以外のフォーマット変更
                    strSql = IFMTUpdateSQL(2, "", 0, 208, 26, 0);
                    // Each update runs on its own connection and any failure is swallowed, so the
                    // remaining steps still run.
                    executeSelectNonQuery(strSql);

                    strSql = IFMTUpdateSQL(3, "", 0, 0, 13, 0);
                    executeSelectNonQuery(strSql);

                    strSql = IFMTUpdateSQL(4, "", 0, 0, 13, 0);
                    executeSelectNonQuery(strSql);

                    strSql = IFMTUpdateSQL(5, "", 0, 211, 35, 0);
                    executeSelectNonQuery(strSql);

                    // This call sets name, length, share and DB field number; zero arguments leave
                    // the other columns unchanged, as IFMTUpdateSQL shows.
                    strSql = IFMTUpdateSQL(7, "役員給与計", 12, 0, 13, 14);
                    executeSelectNonQuery(strSql);

                    // The seventh argument, 11100, is written to IFMT_JiveGrid; calls without it
                    // pass the default 0, which leaves that column unchanged.
                    strSql = IFMTUpdateSQL(8, "使用人職務分", 0, 0, 13, 0, 11100);
                    executeSelectNonQuery(strSql);

                    strSql = IFMTUpdateSQL(9, "定期同額給与", 0, 0, 13, 0, 11100);
                    executeSelectNonQuery(strSql);

                    strSql = IFMTUpdateSQL(10, "事前確定届出給与", 0, 104, 13, 0);
                    executeSelectNonQuery(strSql);

                    strSql = IFMTUpdateSQL(11, "利益連動給与", 11, 105, 13, 10, 11100);
                    executeSelectNonQuery(strSql);

                    strSql = IFMTUpdateSQL(12, "その他", 0, 0, 13, 15, 11100);
                    executeSelectNonQuery(strSql);

                    //退職給与
                    strSql = "INSERT INTO IFMT VALUES (16,13,'退職給与',2,0,1,105,11,9,16,11100);";
                    // The insert lists eleven values by position, so it depends on IFMT's column
                    // order; the last value, 11100, is unquoted here, while the AddIFMT inserts
                    // quote theirs.
                    executeSelectNonQuery(strSql);

                }
            }
            catch
            {
                // Any exception ends the method quietly; callers such as CreateTable get no result
                // back.
                return;
            }

            return;
        }

        //登録されているか(22.12.01)
        //登録されていないとき追加科目を追加
        //[Mantis:7815]対応
        public void AddIFMT()
        {
            // Ins becomes true when the marker row (400,0) exists, and then nothing is inserted.
            bool Ins = false; // 区分登録済みか
            string strSql = ""; //SQL文
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // 区分が無いか確認する
                //SQL文の作成
                strSql = "select * FROM IFMT WHERE IFMT_KUIT_EditID=400 AND IFMT_No=0;";
                //SQLの実行
                dt = executeSelectQuery(strSql);
                // Reset before the check, so a failed query, which returns null, is treated as not
                // registered and the inserts run.
                Ins = false;
                //レコード確認
                if (dt != null && dt.Rows.Count > 0)
                {
                    Ins = true;
                }
                dt = null;

                // Each group below is keyed by edit ID in the first value and row number in the
                // second.
                if (!Ins)  // 区分が無いときは
                {
                    //使用データベース
                    strSql = string.Format("use " + objSQLDB.SQLDBNAME);
                    executeSelectNonQuery(strSql);

                    //IFMTに追加分の科目を追加する
                    strSql = "INSERT INTO IFMT VALUES (400,0,'相手先',0,0,0,0,0,5,3,Null) ;";
                    // The marker row (400,0) is inserted first, so once it exists the presence
                    // check treats the whole batch as done; rows added to this list later will not
                    // reach a database that already has the marker.
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (400,1,'科目',4,4,1,0,0,12,4,'11100,21110') ;";
                    // Every insert supplies eleven positional values, matching the eleven used in
                    // IntertIFMT.
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (400,2,'相手先名称（氏名）',1,0,1,0,0,20,5,'11100,21124') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (400,3,'相手先所在地（住所）',1,0,1,0,0,25,6,'12200,21130') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (400,4,'法人代表者との関係',4,27,1,0,0,13,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (400,5,'期末現在高',2,0,1,0,11,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (400,6,'摘要',1,0,1,0,0,10,9,'12200') ;";
                    executeSelectNonQuery(strSql);

                    // The groups 400, 500, 900, 1100 and 1300 each begin with a row numbered 0
                    // whose remaining values are zeros with Null last.
                    strSql = "INSERT INTO IFMT VALUES (500,0,'貸付先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (500,1,'区分',4,5,0,205,0,10,4,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (500,2,'貸付先',1,0,1,206,0,30,5,'12200,21126') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (500,4,'貸付先所在地（住所）',1,0,1,209,0,35,6, 13300) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (500,3,'法人代表者との関係',4,27,1,208,0,20,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (500,5,'期末現在高',2,0,1,101,11,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (500,6,'期中受取利息額',2,0,1,102,11,15,9,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (500,7,'利率',5,0,1,102,23,15,10,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (500,8,'担保の内容',1,0,1,104,0,55,12,'12200') ;";
                    executeSelectNonQuery(strSql);

                    // Edit ID 900 has the same row layout that AddIFMT_R6 repeats under 3100,
                    // where a registration-number row is added at No 2.
                    strSql = "INSERT INTO IFMT VALUES (900,0,'支払先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (900,1,'種類',4,11,0,206,0,15,4,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (900,2,'支払先',1,0,1,207,0,40,5,'12200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (900,3,'振出年月日',3,0,1,208,11,10,6,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (900,4,'支払期日',3,0,1,208,11,10,7,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (900,5,'支払銀行名',4,23,1,208,0,20,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (900,6,'支払銀行支店名',4,24,1,101,0,20,9,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (900,7,'金額',2,0,1,102,11,20,10,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (900,8,'摘要',1,0,1,103,0,60,11,'12200') ;";
                    executeSelectNonQuery(strSql);

                    // Edit ID 1100 matches the 400 group except for the value 13 in row 1 where
                    // 400 has 4.
                    strSql = "INSERT INTO IFMT VALUES (1100,0,'相手先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1100,1,'科目',4,13,1,0,0,12,4,'11100,21110') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1100,2,'相手先名称（氏名）',1,0,1,0,0,20,5,'11100,21124') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1100,3,'相手先所在地（住所）',1,0,1,0,0,25,6,'12200,21130') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1100,4,'法人代表者との関係',4,27,1,0,0,13,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1100,5,'期末現在高',2,0,1,0,11,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1100,6,'摘要',1,0,1,0,0,10,9,'12200') ;";
                    executeSelectNonQuery(strSql);

                    // Edit ID 1300 lists No 3 before No 4, so the insert order does not follow the
                    // row numbers; statements run one by one, so order only matters if one of them
                    // fails.
                    strSql = "INSERT INTO IFMT VALUES (1300,0,'借入先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1300,1,'種類',4,15,0,205,0,10,4,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1300,2,'借入先',1,0,1,206,0,30,5,'12200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1300,3,'法人代表者との関係',4,27,1,208,0,20,7,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1300,4,'借入先所在地（住所）',1,0,1,209,0,35,6,'13300') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1300,5,'期末現在高',2,0,1,101,11,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1300,6,'期中の支払利子額',2,0,1,102,11,15,9,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1300,7,'利率',5,0,1,102,23,15,10,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1300,8,'担保の内容',1,0,1,104,0,55,12,'12200') ;";
                    executeSelectNonQuery(strSql);

                    // The groups 1400, 1500, 1600 and 1700 start at No 1 and have no row numbered
                    // 0.
                    strSql = "INSERT INTO IFMT VALUES (1400,1,'区分',4,16,1,206,0,20,4,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1400,2,'商品の所在地',1,0,1,207,0,40,5,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1400,3,'地目',1,0,1,209,0,15,6,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1400,4,'総面積(㎡)',5,0,1,210,72,15,7,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1400,5,'売上（仲介）年月',3,0,1,211,12,10,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1400,6,'売上（仲介）先 名称（氏名）',1,0,1,101,0,20,9,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1400,7,'売上（仲介）先 所在地（住所）',1,0,1,102,0,25,10,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1400,8,'売上（仲介）面積(㎡)',5,0,1,102,72,15,11,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1400,9,'売上金額',2,0,1,103,11,15,12,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1400,10,'仲介手数料',2,0,1,104,11,15,13,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1400,11,'取得年',3,0,1,105,14,10,14,'11100') ;";
                    executeSelectNonQuery(strSql);

                    // Each row still supplies eleven values; the last is a quoted list of one or
                    // more numbers.
                    strSql = "INSERT INTO IFMT VALUES (1500,1,'事業所の名称',1,0,1,206,0,18,4,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1500,2,'事業所の所在地',1,0,1,207,0,32,5,'13200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1500,3,'責任者氏名',1,0,1,209,0,20,6,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1500,4,'代表者との関係',4,27,1,210,0,15,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1500,5,'事業等の内容',1,0,1,211,0,15,8,'12200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1500,6,'売上高',2,0,1,101,11,18,9,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1500,7,'期末棚卸高',2,0,1,102,11,18,10,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1500,8,'期末従業員数',5,0,1,102,50,14,11,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1500,9,'源泉所得税納付署',1,0,1,104,0,20,13,'12200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1500,10,'摘要',1,0,1,105,0,30,14,'12200') ;";
                    executeSelectNonQuery(strSql);

                    // 役員給与等の内訳
                    strSql = "INSERT INTO IFMT VALUES (1600,1,'役職名',4,25,1,206,0,13,4,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,2,'担当業務',4,26,1,208,0,26,5,'12100,22112') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,3,'氏名',1,0,1,209,0,13,6,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,4,'代表者との関係',4,27,1,210,0,13,8,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,5,'住所',1,0,1,211,0,35,7,'13200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,6,'常勤・非常勤の別',4,17,1,101,0,13,9,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,7,'役員給与計',2,0,1,102,12,13,14,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,8,'使用人職務分',2,0,1,102,11,13,11,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,9,'定期同額給与',2,0,1,103,11,13,12,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,10,'事前確定届出給与',2,0,1,104,11,13,13,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,11,'業績連動給与',2,0,1,105,11,13,10,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,12,'その他',2,0,1,105,11,13,15,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1600,13,'退職給与',2,0,1,105,11,9,16,'11100') ;";
                    executeSelectNonQuery(strSql);

                    // 地代・家賃の内訳
                    strSql = "INSERT INTO IFMT VALUES (1700,1,'地代・家賃の区分',4,18,1,205,0,15,4,'12200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1700,2,'借地（借家）物件の用途',1,0,1,205,0,20,5,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1700,3,'借地（借家）物件の所在地',1,0,1,206,0,45,6,'13200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1700,4,'貸主の名称（氏名）',1,0,1,209,0,20,7,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1700,5,'貸主の所在地（住所）',1,0,1,101,0,35,8,'13200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1700,6,'支払開始年月日',3,0,1,103,11,15,9,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1700,7,'支払終了年月日',3,0,1,103,11,15,10,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1700,8,'支払賃借料',2,0,1,103,11,15,11,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (1700,9,'摘要',1,0,1,104,0,20,12,'12200') ;";
                    executeSelectNonQuery(strSql);
                }
            }
            catch
            {
                // A failure stops the remaining inserts; those already sent stay in the table.
                return;
            }

            return;
        }

        /// <summary>
        /// IFMT登録(24.01.22)
        /// </summary>
        public void AddIFMT_R6()
        {
            // The marker for this batch is IFMT row (2400,0), checked the same way as in AddIFMT.
            bool Ins = false; // 区分登録済みか
            string strSql = ""; //SQL文
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // 区分が無いか確認する
                //SQL文の作成
                strSql = "select * FROM IFMT WHERE IFMT_KUIT_EditID=2400 AND IFMT_No=0;";
                //SQLの実行
                dt = executeSelectQuery(strSql);
                // A failed query counts as not registered, so the inserts run.
                Ins = false;
                //レコード確認
                if (dt != null && dt.Rows.Count > 0)
                {
                    Ins = true;
                }
                dt = null;

                if (!Ins)  // 区分が無いときは
                {
                    //使用データベース
                    strSql = string.Format("use " + objSQLDB.SQLDBNAME);
                    // As in the other migration methods, every statement after this runs on its
                    // own connection through executeSelectNonQuery.
                    executeSelectNonQuery(strSql);

                    // 科目を追加する
                    strSql = "INSERT INTO IFMT VALUES (2400,0,'振出人',0,0,0,0,0,5,3,Null) ;";
                    // The marker row is inserted first; if any later insert fails, the next run
                    // still finds the marker and skips the batch.
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2400,1,'種類',4,2,0,206,0,15,4,Null) ;";
                    executeSelectNonQuery(strSql);
                    // Each of the fourteen groups in this method includes a '登録番号(法人番号)' row.
                    strSql = "INSERT INTO IFMT VALUES (2400,2,'登録番号(法人番号)',1,0,1,207,0,40,14,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2400,3,'振出人',1,0,1,207,0,40,5,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2400,4,'振出年月日',3,0,1,209,11,10,6,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2400,5,'支払期日',3,0,1,209,11,10,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2400,6,'支払銀行名',4,23,1,210,0,20,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2400,7,'支払銀行支店名',4,24,1,101,0,20,9,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2400,8,'金額',2,0,1,102,11,20,10,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2400,9,'割引銀行名等',1,0,1,102,0,20,11,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2400,10,'割引銀行支店名等',1,0,1,103,0,20,12,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2400,11,'摘要',1,0,1,105,0,20,13,'12200') ;";
                    executeSelectNonQuery(strSql);
                    // Edit IDs 2400 to 4300 here are the fourteen IDs in ConvertKUITJFName's
                    // mapping table, each equal to its UtiwakeID times 100 plus 2200; for example
                    // UtiwakeID 3 gives 2500.
                    strSql = "INSERT INTO IFMT VALUES (2500,0,'相手先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2500,1,'科目',4,3,1,0,0,15,4,'11100,21110') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2500,2,'登録番号(法人番号)',1,0,1,0,0,20,9,'11100,21126') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2500,3,'相手先名称（氏名）',1,0,1,0,0,20,5,'11100,21126') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2500,4,'相手先所在地（住所）',1,0,1,0,0,25,6,'12200,21130') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2500,5,'期末現在高',2,0,1,0,11,15,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2500,6,'摘要',1,0,1,0,0,20,8,'12200') ;";
                    executeSelectNonQuery(strSql);
                    // The 2600 group repeats the 400 group from AddIFMT with a registration-number
                    // row at No 2 and later rows moved up one.
                    strSql = "INSERT INTO IFMT VALUES (2600,0,'相手先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2600,1,'科目',4,4,1,0,0,12,4,'11100,21110') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2600,2,'登録番号(法人番号)',1,0,1,0,0,20,10,'11100,21124') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2600,3,'相手先名称（氏名）',1,0,1,0,0,20,5,'11100,21124') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2600,4,'相手先所在地（住所）',1,0,1,0,0,25,6,'12200,21130') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2600,5,'法人代表者との関係',4,27,1,0,0,13,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2600,6,'期末現在高',2,0,1,0,11,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2600,7,'摘要',1,0,1,0,0,10,9,'12200') ;";
                    executeSelectNonQuery(strSql);
                    // The 2700 group repeats the 500 group with the registration-number row at No
                    // 2.
                    strSql = "INSERT INTO IFMT VALUES (2700,0,'貸付先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2700,1,'区分',4,5,0,205,0,10,4,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2700,2,'登録番号(法人番号)',1,0,1,206,0,30,13,'12200,21116') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2700,3,'貸付先',1,0,1,206,0,30,5,'12200,21116') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2700,4,'法人代表者との関係',4,27,1,208,0,20,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    // The last value of this row is written unquoted, as in row (500,4) of
                    // AddIFMT.
                    strSql = "INSERT INTO IFMT VALUES (2700,5,'貸付先所在地（住所）',1,0,1,209,0,35,6,13300) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2700,6,'期末現在高',2,0,1,101,11,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2700,7,'期中受取利息額',2,0,1,102,11,15,9,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2700,8,'利率',5,0,1,102,23,15,10,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (2700,9,'担保の内容',1,0,1,104,0,55,12,'12200') ;";
                    executeSelectNonQuery(strSql);
                    // The 3000 group starts at No 1 without a row 0, and its registration-number
                    // row is No 10.
                    strSql = "INSERT INTO IFMT VALUES (3000,1,'種類・構造',4,9,1,207,0,15,4,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,2,'用途',1,0,1,208,0,15,5,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,3,'面積(㎡)',5,0,1,209,72,15,6,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,4,'物件の所在地',1,0,1,210,0,30,7,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,5,'期末現在高',2,0,1,211,11,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,6,'異動年月日',3,0,1,212,11,10,9,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,7,'異動事由',4,10,1,101,0,15,10,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,8,'取得（処分）価額',2,0,1,102,11,15,11,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,9,'異動直前の帳簿価額',2,0,1,103,11,15,12,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,10,'登録番号(法人番号)',1,0,1,210,0,30,16,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,11,'売却（購入）先の名称（氏名）',1,0,1,104,0,20,13,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,12,'売却（購入）先の所在地（住所）',1,0,1,105,0,25,14,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3000,13,'取得年月',3,0,1,106,12,10,15,'11100') ;";
                    executeSelectNonQuery(strSql);
                    //支払手形
                    strSql = "INSERT INTO IFMT VALUES (3100,0,'支払先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3100,1,'種類',4,11,0,206,0,15,4,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3100,2,'登録番号(法人番号)',1,0,1,207,0,40,12,'12200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3100,3,'支払先',1,0,1,207,0,40,5,'12200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3100,4,'振出年月日',3,0,1,208,11,10,6,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3100,5,'支払期日',3,0,1,208,11,10,7,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3100,6,'支払銀行名',4,23,1,208,0,20,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3100,7,'支払銀行支店名',4,24,1,101,0,20,9,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3100,8,'金額',2,0,1,102,11,20,10,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3100,9,'摘要',1,0,1,103,0,60,11,'12200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3200,0,'相手先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3200,1,'科目',4,12,1,0,0,15,4,'11100,21110') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3200,2,'登録番号(法人番号)',1,0,1,0,0,20,9,'11100,21126') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3200,3,'相手先名称（氏名）',1,0,1,0,0,20,5,'11100,21126') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3200,4,'相手先所在地（住所）',1,0,1,0,0,25,6,'12200,21130') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3200,5,'期末現在高',2,0,1,0,11,15,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3200,6,'摘要',1,0,1,0,0,20,8,'12200') ;";
                    executeSelectNonQuery(strSql);
                    // The 3300 group repeats the 1100 group of AddIFMT in the same way the 2600
                    // group repeats 400.
                    strSql = "INSERT INTO IFMT VALUES (3300,0,'相手先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3300,1,'科目',4,13,1,0,0,12,4,'11100,21110') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3300,2,'登録番号(法人番号)',1,0,1,0,0,20,10,'11100,21124') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3300,3,'相手先名称（氏名）',1,0,1,0,0,20,5,'11100,21124') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3300,4,'相手先所在地（住所）',1,0,1,0,0,25,6,'12200,21130') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3300,5,'法人代表者との関係',4,27,1,0,0,13,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3300,6,'期末現在高',2,0,1,0,11,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3300,7,'摘要',1,0,1,0,0,10,9,'12200') ;";
                    executeSelectNonQuery(strSql);
                    // The 3600 group repeats the 1400 group with the registration-number row at No
                    // 6.
                    strSql = "INSERT INTO IFMT VALUES (3600,1,'区分',4,16,1,206,0,20,4,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,2,'商品の所在地',1,0,1,207,0,40,5,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,3,'地目',1,0,1,209,0,15,6,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,4,'総面積(㎡)',5,0,1,210,72,15,7,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,5,'売上（仲介）年月',3,0,1,211,12,10,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,6,'登録番号(法人番号)',1,0,1,101,0,20,15,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,7,'売上（仲介）先 名称（氏名）',1,0,1,101,0,20,9,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,8,'売上（仲介）先 所在地（住所）',1,0,1,102,0,25,10,'14200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,9,'売上（仲介）面積(㎡)',5,0,1,102,72,15,11,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,10,'売上金額',2,0,1,103,11,15,12,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,11,'仲介手数料',2,0,1,104,11,15,13,'12100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3600,12,'取得年',3,0,1,105,14,10,14,'11100') ;";
                    executeSelectNonQuery(strSql);
                    // 地代家賃の内訳
                    strSql = "INSERT INTO IFMT VALUES (3900,1,'地代・家賃の区分',4,18,1,205,0,15,4,'12200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3900,2,'借地（借家）物件の用途',1,0,1,205,0,20,5,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3900,3,'借地（借家）物件の所在地',1,0,1,206,0,45,6,'13200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3900,4,'登録番号(法人番号)',1,0,1,209,0,20,13,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3900,5,'貸主の名称（氏名）',1,0,1,209,0,20,7,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3900,6,'貸主の所在地（住所）',1,0,1,101,0,35,8,'13200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3900,7,'支払開始年月日',3,0,1,103,11,15,9,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3900,8,'支払終了年月日',3,0,1,103,11,15,10,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3900,9,'支払賃借料',2,0,1,103,11,15,11,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (3900,10,'摘要',1,0,1,104,0,20,12,'12200') ;";
                    executeSelectNonQuery(strSql);
                    //権利金等の内訳
                    strSql = "INSERT INTO IFMT VALUES (4000,1,'登録番号(法人番号)',1,0,1,0,0,15,10,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4000,2,'支払先の名称（氏名）',1,0,1,0,0,15,4,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4000,3,'支払先の所在地（住所）',1,0,1,0,0,20,5,'13200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4000,4,'支払年月日',3,0,1,0,11,10,6,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4000,5,'支払金額',2,0,1,0,11,15,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4000,6,'権利金等の内容',1,0,1,0,0,20,8,'12200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4000,7,'摘要',1,0,1,0,0,20,9,'12200') ;";
                    executeSelectNonQuery(strSql);
                    // Rows 1 and 2 of the 4100 group carry the same non-name values.
                    strSql = "INSERT INTO IFMT VALUES (4100,1,'名称',4,19,1,204,0,30,4,'12200,21112') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4100,2,'登録番号(法人番号)',4,19,1,204,0,30,13,'12200,21112') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4100,3,'支払先の名称（氏名）',1,0,1,206,0,30,5,'13100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4100,4,'支払先の所在地（住所）',1,0,1,208,0,40,6,'13200') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4100,5,'契約開始年月',3,0,1,101,12,15,7,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4100,6,'契約終了年月',3,0,1,101,12,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4100,7,'支払開始年月',3,0,1,102,12,15,9,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4100,8,'支払終了年月',3,0,1,102,12,15,10,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4100,9,'支払金額',2,0,1,103,11,20,11,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4100,10,'摘要',1,0,1,103,0,20,12,'12200') ;";
                    executeSelectNonQuery(strSql);
                    // The 4200 and 4300 groups differ only in their edit ID and the value 20 or 21
                    // in row 1.
                    strSql = "INSERT INTO IFMT VALUES (4200,0,'相手先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4200,1,'科目',4,20,1,0,0,15,4,'11100,21112') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4200,2,'取引の内容',1,0,1,0,0,20,5,'12200,21116') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4200,3,'登録番号(法人番号)',1,0,1,0,0,20,9,'12200,21116') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4200,4,'相手先',1,0,1,0,0,20,6,'12200,21116') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4200,5,'所在地（住所）',1,0,1,0,0,25,7,'12200,21130') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4200,6,'金額',2,0,1,0,11,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4300,0,'相手先',0,0,0,0,0,5,3,Null) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4300,1,'科目',4,21,1,0,0,15,4,'11100,21112') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4300,2,'取引の内容',1,0,1,0,0,20,5,'12200,21116') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4300,3,'登録番号(法人番号)',1,0,1,0,0,20,9,'12200,21116') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4300,4,'相手先',1,0,1,0,0,20,6,'12200,21116') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4300,5,'所在地（住所）',1,0,1,0,0,25,7,'12200,21130') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO IFMT VALUES (4300,6,'金額',2,0,1,0,11,15,8,'11100') ;";
                    executeSelectNonQuery(strSql);
                }
            }
            catch
            {
                // A failure stops the remaining inserts; rows already sent stay in the table.
                return;
            }

            return;
        }


        /// <summary>
        /// STMT登録(24.01.22)
        /// </summary>
        public void AddSTMT_R6()
        {
            // The marker is STMT row (2400, SortNo 0), tested in the same way as in the IFMT
            // methods.
            bool Ins = false; // 区分登録済みか
            string strSql = ""; //SQL文
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // 区分が無いか確認する
                //SQL文の作成
                strSql = "select * FROM STMT WHERE STMT_KUIT_EditID=2400 AND STMT_SortNo=0;";
                //SQLの実行
                dt = executeSelectQuery(strSql);
                // A failed query, which returns null, counts as not registered.
                Ins = false;
                //レコード確認
                if (dt != null && dt.Rows.Count > 0)
                {
                    Ins = true;
                }
                dt = null;

                if (!Ins)  // 区分が無いときは
                {
                    //使用データベース
                    strSql = string.Format("use " + objSQLDB.SQLDBNAME);
                    // Each STMT insert below supplies five positional values.
                    executeSelectNonQuery(strSql);

                    // 科目を追加する
                    strSql = "INSERT INTO STMT VALUES (2400,0,'（使用しない）','0',1) ;";
                    // The marker row is inserted first, so later rows in this batch are not
                    // retried once it exists.
                    executeSelectNonQuery(strSql);
                    // Each edit ID gets a SortNo 0 row followed by numbered rows; the fourth value
                    // is a quoted list such as '6,7'.
                    strSql = "INSERT INTO STMT VALUES (2400,1,'種類別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2400,2,'振出人別','3',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2400,3,'支払銀行別','6,7',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2500,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2500,1,'科目別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    // Rows whose last value is 0 have no matching row in AddTLMT_R6; each row
                    // ending in 1, other than SortNo 0, is repeated there with the same list.
                    strSql = "INSERT INTO STMT VALUES (2500,2,'科目別＋相手先別','1,3',0) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2600,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2600,1,'科目別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2600,2,'科目別＋相手先別','1,3',0) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2700,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2700,1,'長期／短期','1',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2700,2,'貸付先別','3',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2700,3,'長期／短期＋貸付先別','1,3',0) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (2700,4,'貸付先別＋長期／短期','3,1',0) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3000,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3000,1,'種類別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3000,2,'異動事由別','7',1) ;";
                    executeSelectNonQuery(strSql);
                    // 支払手形
                    strSql = "INSERT INTO STMT VALUES (3100,0,'（使用しない）','0',1) ;";
                    // The 3100 rows use the same lists as the 2400 rows.
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3100,1,'種類別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3100,2,'支払先別','3',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3100,3,'支払銀行別','6,7',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3200,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3200,1,'科目別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3200,2,'科目別＋相手先別','1,2',0) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3300,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3300,1,'科目別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3300,2,'科目別＋相手先別','1,3',0) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3600,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3600,1,'区分別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    // 地代・家賃
                    strSql = "INSERT INTO STMT VALUES (3900,0,'（使用しない）','0',1) ;";
                    // The 3900 rows are the first here whose list is '4'.
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3900,1,'区分別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (3900,2,'貸主別','4',1) ;";
                    executeSelectNonQuery(strSql);
                    // 権利金等の内容
                    strSql = "INSERT INTO STMT VALUES (4000,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (4000,1,'権利金等の内容','6',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (4100,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (4100,1,'名称別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (4200,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (4200,1,'科目別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    // The 4200 and 4300 rows list '1,4' for their combined sort, where the 2500
                    // and 2600 rows list '1,3'.
                    strSql = "INSERT INTO STMT VALUES (4200,2,'科目別＋相手先別','1,4',0) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (4300,0,'（使用しない）','0',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (4300,1,'科目別','1',1) ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO STMT VALUES (4300,2,'科目別＋相手先別','1,4',0) ;";
                    executeSelectNonQuery(strSql);
                }
            }
            catch
            {
                // A failure stops the remaining inserts without a message.
                return;
            }

            return;
        }

        /// <summary>
        /// TLMT登録(24.01.22)
        /// </summary>
        public void AddTLMT_R6()
        {
            // The marker is TLMT row (2400,1), since this table has no row 0 for any edit ID.
            bool Ins = false; // 区分登録済みか
            string strSql = ""; //SQL文
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // 区分が無いか確認する
                //SQL文の作成
                strSql = "select * FROM TLMT WHERE TLMT_KUIT_EditID=2400 AND TLMT_No=1;";
                //SQLの実行
                dt = executeSelectQuery(strSql);
                // A failed query, which returns null, counts as not registered.
                Ins = false;
                //レコード確認
                if (dt != null && dt.Rows.Count > 0)
                {
                    Ins = true;
                }
                dt = null;

                if (!Ins)  // 区分が無いときは
                {
                    //使用データベース
                    strSql = string.Format("use " + objSQLDB.SQLDBNAME);
                    // Each TLMT insert below supplies four positional values.
                    executeSelectNonQuery(strSql);

                    // 科目を追加する
                    strSql = "INSERT INTO TLMT VALUES (2400,1,'種類別','1') ;";
                    // The marker row goes in first, so once it exists the rest of the batch is
                    // skipped on later opens.
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (2400,2,'振出人別','3') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (2400,3,'支払銀行別','6,7') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (2500,1,'科目別','1') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (2600,1,'科目別','1') ;";
                    executeSelectNonQuery(strSql);
                    // The name here differs slightly from STMT row (2700,1), but the list '1' is
                    // the same.
                    strSql = "INSERT INTO TLMT VALUES (2700,1,'長期／短期別','1') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (2700,2,'貸付先別','3') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (3000,1,'種類別','1') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (3000,2,'異動事由別','7') ;";
                    executeSelectNonQuery(strSql);
                    // 支払手形
                    strSql = "INSERT INTO TLMT VALUES (3100,1,'種類別','1') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (3100,2,'支払先別','3') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (3100,3,'支払銀行別','6,7') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (3200,1,'科目別','1') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (3300,1,'科目別','1') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (3600,1,'区分別','1') ;";
                    executeSelectNonQuery(strSql);
                    // 地代・家賃
                    strSql = "INSERT INTO TLMT VALUES (3900,1,'区分別','1') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (3900,2,'貸主別','4') ;";
                    executeSelectNonQuery(strSql);
                    // 権利金等の内訳
                    strSql = "INSERT INTO TLMT VALUES (4000,1,'権利金等の内容','6') ;";
                    // For each edit ID, these rows match the STMT rows with a nonzero number whose
                    // last value is 1.
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (4100,1,'名称別','1') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (4200,1,'科目別','1') ;";
                    executeSelectNonQuery(strSql);
                    strSql = "INSERT INTO TLMT VALUES (4300,1,'科目別','1') ;";
                    executeSelectNonQuery(strSql);
                }
            }
            catch
            {
                // A failure stops the remaining inserts without a message.
                return;
            }

            return;
        }



        /// <summary>
        /// テーブル変更処理
        /// </summary>
        public void AlterF16T()
        {
            // lLoop walks the columns of the F16T result, and existColum records whether
            // F16T_Taisyoku is among them.
            int lLoop = 0;
            bool existColum = false;
            string strSql = "";
            // If the query fails, dt is null and dt.Columns throws, which the catch below turns
            // into no change.
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                //SQL文の作成
                strSql = "select * FROM F16T;";

                //SQLの実行
                dt = executeSelectQuery(strSql);

                existColum = false;
                // The SELECT is used only for its column list; a table with no rows still reports
                // its columns.
                if (dt.Columns.Count > 0)
                {
                    for (lLoop = 0; lLoop <= dt.Columns.Count - 1; lLoop++)
                    {
                        // DataColumn.ToString returns the column name, so this compares names
                        // exactly, including case.
                        if (dt.Columns[lLoop].ToString() == "F16T_Taisyoku")
                        {
                            existColum = true;
                        }
                    }
                }
                // Only the flag is needed from here on.
                dt = null;

                // The column's absence is the signal that this upgrade has not run yet; once it is
                // added, this whole block is skipped on later opens.
                if (!existColum)
                {
                    //使用データベース
                    strSql = string.Format("use " + objSQLDB.SQLDBNAME);
                    executeSelectNonQuery(strSql);

                    //項目追加: 退職給与
                    strSql = string.Format("ALTER TABLE F16T ADD F16T_Taisyoku money NULL");
                    // Adds F16T_Taisyoku as a nullable money column, so existing rows hold NULL in
                    // it.
                    executeSelectNonQuery(strSql);

                    //初期化
                    strSql = string.Format("UPDATE F16T SET F16T_Return=0,F16T_SyoyoCin=0,F16T_SyoyoC=0,F16T_SyoyoR=0,F16T_Money=0,F16T_TotalOut=0;");
                    // Sets these six columns to 0 in every F16T row, with no WHERE clause.
                    executeSelectNonQuery(strSql);

                    // Reads the same SACCOPT8DB script as CreateTable to get the current text of
                    // the sp_DAT_copy procedure.
                    System.IO.StreamReader sr = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory + @"\SACCOPT8DB", System.Text.Encoding.GetEncoding("Shift_JIS"));
                    strSql = "";
                    while (true)
                    {
                        // Blocks are gathered exactly as in CreateTable: lines are joined with
                        // CRLF until the text starts and ends with a double quote.
                        strSql += sr.ReadLine();
                        if (strSql == "\"END\"")
                            break;
                        //終わり "でテーブルの作成開始
                        if (strSql.StartsWith("\"") && strSql.EndsWith("\""))
                        {
                            strSql = strSql.Replace("\"", "");
                            // Only the block that defines sp_DAT_copy is used; all earlier blocks
                            // are discarded without running.
                            if (strSql.Contains("Create Procedure sp_DAT_copy"))
                            {
                                //ALTERに書き換える
                                strSql = "ALTER" + strSql.Substring("Create".Length, strSql.Length - "Create".Length);
                                executeSelectNonQuery(strSql);
                                // Stops reading after the procedure is altered, so blocks after it
                                // are not read.
                                break;
                            }
                            // Clears the finished block so the next line starts a fresh one.
                            strSql = "";
                        }
                        else
                        {
                            strSql += "\r\n";
                        }
                    }
                    // If the script has no sp_DAT_copy block, the loop ends at the END marker and
                    // the procedure is left as it is.
                    sr.Close();
                }
            }
            catch
            {
                // Any failure, including a failed read of the script, ends the method quietly.
                dt = null;
            }
        }

        /// <summary>
        /// テーブルが存在しているか確認
        /// </summary>
        public int CheckExistTable()
        {
            // Returns 0 when a SELECT on KDAT produced a result table and -1 otherwise, which
            // CreateTable reads as "tables exist".
            System.Data.DataTable dt = new System.Data.DataTable();
            string strSql = "";

            try
            {
                //SQL文の作成
                strSql = "select * FROM KDAT;";

                //SQLの実行
                dt = executeSelectQuery(strSql);

                // executeSelectQuery returns null on any failure, so a missing table, a lost
                // connection or a permission error all give -1.
                if (dt != null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            catch
            {
                // Reached only if something other than the query throws.
                return -1;
            }
        }

        /// <summary>
        /// 仕訳データを追加する
        /// </summary>
        /// <param name="iGUIDSTR">仕訳GUID</param>
        /// <param name="oDatNo">会社No【OUT】</param>
        /// <param name="iUsemode">使用状態</param>
        /// <param name="oUse">再使用可能か</param>
        /// <returns>成功0/失敗-1以下</returns>
        public long AddData(string iGUIDSTR, ref long oDatNo, long iUsemode, ref long oUse)
        {
            // JCRet holds the SelectData result used to decide whether the new row was found.
            long JCRet = 0;
            string strSql = "";
            long nRetValue = 0;
            // "Null" is the sentinel that tells SelectData not to fill the account output.
            string sAcc = "Null";
            // -10 is the sentinel that tells SelectData to leave an output untouched; now is
            // passed both as the use mode and as the ref output.
            long now = -10;

            try
            {
                nRetValue = 0;
                // iGUIDSTR is placed into the SQL text as is, so the caller must pass a ready SQL
                // literal, such as a quoted GUID; SelectData uses it the same way in its WHERE
                // clause.
                strSql = "INSERT INTO KDAT (KDAT_UseStatus,KDAT_DATT_ID) VALUES (" + iUsemode.ToString() + "," + iGUIDSTR + ") ;";
                // This helper rethrows, so a duplicate key reaches the SqlException catch below
                // with its error number.
                executeExceptionSelectNonQuery(strSql);

                // nRetValue is 0 at this point, so the first branch runs and reads back the new
                // row's KDAT_No into oDatNo.
                if (nRetValue == 0)
                {
                    // 登録したデータのKDAT_Noを取り出す
                    nRetValue = 0;
                    // Because now is -10, SelectData leaves the ref argument alone and oUse stays
                    // as the caller passed it.
                    JCRet = SelectData(iGUIDSTR, false, ref oDatNo, ref sAcc, now, ref now);
                }
                else
                {
                    JCRet = SelectData(iGUIDSTR, false, ref oDatNo, ref sAcc, now, ref oUse);
                }

                // Any SelectData result other than -1, including 0 for no row found, ends the
                // method with 0.
                if (JCRet != -1)
                {
                    return 0;
                }
            }
            catch (SqlException sqlerr)
            {
                //重複データが登録されているとき
                if (sqlerr.Number == 2627)
                {
                    // SQL Server error 2627 is a unique or primary key violation, meaning a KDAT
                    // row with this key already exists.
                    nRetValue = -2;
                }
                else
                {
                    nRetValue = -1;
                }
            }
            // For PackageType 0, every failure, duplicates included, is turned into -1 with a
            // message.
            if (DBADX.PackageType == 0)
            {
                nRetValue = -1;
            }
            // A duplicate is returned as -2 without a message, so the caller can handle it
            // separately.
            if (nRetValue == -2)
            {
                return nRetValue;
            }
            // All other failures, including a SelectData result of -1, are reported with code 114
            // and returned as -1.
            OPT8OPT_DAL.Err_Message(114, "勘定科目内訳書");
            return -1;
        }

        /// <summary>
        /// テーブルを追加
        /// </summary>
        /// <param name="nKDAT_No">追加するNo</param>
        /// <returns>成功0/失敗-1</returns>
        public long AddTable(long nKDAT_No)
        {
            // The company number is passed to the stored procedure as @no.
            string _szStoreName = "sp_DAT_add";

            try
            {
                // A new parameter array is built on each call, since a SqlParameter can belong to
                // only one command's collection at a time.
                System.Data.SqlClient.SqlParameter[] sqlParameter = new System.Data.SqlClient.SqlParameter[1]
                {
                            new System.Data.SqlClient.SqlParameter("@no",nKDAT_No)
                };
                // executeStoreProc rethrows, so any failure of the procedure lands in the catch
                // below as -1.
                executeStoreProc(_szStoreName, sqlParameter);
                return 0;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 仕訳データを再使用可能にする
        /// </summary>
        /// <returns>成功0/失敗-1</returns>
        public long ResetData()
        {
            // sp_DAT_reset is called without parameters.
            string _szStoreName = "sp_DAT_reset";

            try
            {
                // Passing null is allowed here because executeStoreProc only adds parameters when
                // the array is not null.
                executeStoreProc(_szStoreName, null);
                return 0;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 仕訳ファイル検索（GUID）
        /// </summary>
        /// <param name="iGUIDSTR">仕訳データのGUID</param>
        /// <param name="iUse">同じ仕訳があるかチェックするだけか</param>
        /// <param name="oDatNo">会社No</param>
        /// <param name="oAccount">会社名称</param>
        /// <param name="iUsemode">使用状態</param>
        /// <param name="oUse">再使用状態</param>
        /// <returns>1:仕訳データが既に登録済み 0:仕訳データがまだ登録されていない −1:エラー −4:テーブルが存在しない</returns>
        public long SelectData(string iGUIDSTR, bool iUse, ref long oDatNo, ref string oAccount, long iUsemode, ref long oUse)
        {
            // lret carries the result: 1 found, 0 not found, or -1 on error.
            long lret = 0;
            string strSql = "";
            // dt starts non-null so that ExecuteDB, in the iUse false branch, counts rows instead
            // of returning 0 at once.
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // nDATA_Noの確認
                strSql = string.Format("SELECT * FROM KDAT WHERE KDAT.KDAT_DATT_ID = " + iGUIDSTR + " ;");
                // When iUse is true, the row is looked up directly and its use status may be
                // updated; when false, only the outputs are filled through ExecuteDB.
                if (iUse == true)  //同じ仕訳があるかチェックするだけ
                {
                    // A null result, meaning the query failed, falls to the else branch and is
                    // reported as 0, not found.
                    dt = executeSelectQuery(strSql);
                    // 使用中のKDAT_Noが見つかった
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        lret = 1;
                        // Each output is filled only when the caller did not pass the sentinel:
                        // -10 for numbers, "Null" for the account.
                        if (oDatNo != -10)
                        {
                            oDatNo = int.Parse(dt.Rows[0]["KDAT_No"].ToString());
                        }

                        if (oAccount != "Null")
                        {
                            // An empty or DBNull account office becomes null in the output instead
                            // of an empty string.
                            oAccount = string.IsNullOrEmpty(dt.Rows[0]["KDAT_AccountOffice"].ToString()) ? null : dt.Rows[0]["KDAT_AccountOffice"].ToString();
                        }
                        if (oUse != -10)
                        {
                            oUse = int.Parse(dt.Rows[0]["KDAT_UseStatus"].ToString());
                        }
                        // A status of 0 is taken as free, so it is replaced with iUsemode;
                        // otherwise the status changes only when iUsemode is 3.
                        if (int.Parse(dt.Rows[0]["KDAT_UseStatus"].ToString()) == 0)
                        {
                            // Changing the local DataTable has no effect on the database; only the
                            // UPDATE below writes the new status.
                            dt.Rows[0]["KDAT_UseStatus"] = iUsemode;
                            // executeUpdateQuery returns false instead of throwing, and the result
                            // is not checked, so lret stays 1 even if the update fails.
                            strSql = "UPDATE KDAT SET KDAT_UseStatus= " + iUsemode.ToString() + "WHERE KDAT.KDAT_DATT_ID = " + iGUIDSTR + " ;";
                            executeUpdateQuery(strSql);
                        }
                        else if (iUsemode == 3)
                        {
                            // With iUsemode 3, the stored status is overwritten even when the row
                            // is already in use.
                            dt.Rows[0]["KDAT_UseStatus"] = iUsemode;
                            strSql = "UPDATE KDAT SET KDAT_UseStatus= " + iUsemode.ToString() + "WHERE KDAT.KDAT_DATT_ID = " + iGUIDSTR + " ;";
                            executeUpdateQuery(strSql);
                        }
                    }
                    else
                    {
                        // No matching row, or a failed query, yields 0.
                        lret = 0;
                    }
                    dt = null;
                }
                else
                {
                    // ExecuteDB returns 1 when rows exist, 0 when none, and -1 when the query
                    // failed, because dt is not null here.
                    lret = ExecuteDB(strSql, ref dt);

                    switch (lret)
                    {
                        // int.Parse on KDAT_No throws for a DBNull value, whose ToString is empty;
                        // such an exception is not a SqlException and leaves the method.
                        case 1: // 同じGUIDが登録されている
                            if (oDatNo != -10)
                            {
                                oDatNo = int.Parse(dt.Rows[0]["KDAT_No"].ToString());
                            }

                            if (oAccount != "Null")
                            {
                                oAccount = string.IsNullOrEmpty(dt.Rows[0]["KDAT_AccountOffice"].ToString()) ? null : dt.Rows[0]["KDAT_AccountOffice"].ToString();
                            }

                            if (oUse != -10)
                            {
                                oUse = int.Parse(dt.Rows[0]["KDAT_UseStatus"].ToString());
                            }
                            break;

                        // A failed query is reported with code 208 and returned as -1; a result of
                        // 0 falls through unchanged.
                        case -1:
                            OPT8OPT_DAL.Err_Message(208, "勘定科目内訳書");
                            return -1;

                    }

                    dt = null;
                }
                // Returns 1 or 0 from either branch.
                return lret;
            }
            catch (SqlException Sqlerr)
            {
                //テーブルが存在しない
                if (DBADX.PackageType != 0 && Sqlerr.Number == 208)
                {
                    // SQL Server error 208 is an invalid object name, meaning KDAT is missing;
                    // PackageType 2 gets -4 without a message.
                    if (DBADX.PackageType == 2)
                    {
                        return -4;
                    }
                    // Other package types report the missing table and return -1.
                    OPT8OPT_DAL.Err_Message(208, "勘定科目内訳書");
                    return -1;
                }
            }
            // Other SQL errors, and error 208 when PackageType is 0, are reported with code 208
            // and return -1.
            OPT8OPT_DAL.Err_Message(208, "勘定科目内訳書");
            return -1;
        }

        /// <summary>
        /// テーブルを再検索
        /// </summary>
        /// <param name="iSQL">SQL文</param>
        /// <param name="DataTable">DataTable</param>
        /// <returns>レコードあり1　なし0　失敗-1</returns>
        public long ExecuteDB(string iSQL, ref System.Data.DataTable DataTable)
        {
            // The meaning of the result depends on whether the caller passed a null DataTable.
            try
            {
                // With null passed in, the query runs and its table is returned through the ref
                // argument, but the result is 0 whatever the row count, even on failure.
                if (DataTable == null)
                {
                    // executeSelectQuery can still return null here, so callers using this branch
                    // must check the table themselves.
                    DataTable = executeSelectQuery(iSQL);
                    return 0;
                }
                else
                {
                    //レコード確認
                    DataTable = executeSelectQuery(iSQL);
                    // A null table means executeSelectQuery caught a failure.
                    if (DataTable == null)
                    {
                        return -1;
                    }
                    // For example, one matching KDAT row gives Rows.Count 1, and the method
                    // returns 1.
                    if (DataTable.Rows.Count == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }

            }
            catch
            {
                // Reached only for exceptions outside executeSelectQuery, which catches its own.
                return -1;
            }
        }

        /// <summary>
        /// データ変更処理
        /// </summary>
        /// <param name="bR60301Format">令和6年制度改正後の様式か</param>
        public void ConvertKUITJFName(bool bR60301Format)
        {
            // No exception is caught here and the bool results of executeUpdateQuery are not
            // checked, so a failed UPDATE is silent and the rest still run.
            String strSql = "";

            //ヘッダ行
            strSql = "UPDATE KUIT SET KUIT_JiveFormName=STUFF(KUIT_JiveFormName, 2, 2, '0A') ";
            // Applies to every KUIT row of the current company; STUFF replaces characters 2 and 3,
            // so 'C09E04P' becomes 'C0AE04P'.
            strSql = strSql + " WHERE KUIT_KDAT_No=" + KDATDB.KDAT_No.ToString();
            // NOT LIKE with no wildcard works as "not equal to", so only rows named exactly
            // 'C09H04P' keep their name.
            strSql = strSql + "   AND (KUIT_JiveFormName NOT LIKE 'C09H04P') ;";
            executeUpdateQuery(strSql);
            // 令和6年4月制度改正はここから
            if (bR60301Format)
            {
                // Each pair maps a UtiwakeID to a new edit ID, which is the UtiwakeID times 100
                // plus 2200; for example {8, 3000} sends UtiwakeID 8 to edit ID 3000.
                int[,] KuitAry = { { 2, 2400 }, { 3, 2500 }, { 4, 2600 }, { 5, 2700 }, { 8, 3000 }, { 9, 3100 }, { 10, 3200 }, { 11, 3300 }, { 14, 3600 }, { 17, 3900 }, { 18, 4000 }, { 19, 4100 }, { 20, 4200 }, { 21, 4300 } };
                // GetLength(0) is the number of pairs, 14 here.
                int KuitAryRowCnt = KuitAry.GetLength(0);

                for (int i = 0; i < KuitAryRowCnt; i++)
                {
                    // These rows get characters 2 and 3 set to '0B', overwriting the '0A' from the
                    // first statement; 'C0AE04P' becomes 'C0BE04P'.
                    strSql = "UPDATE KUIT SET KUIT_EditID = " + KuitAry[i, 1].ToString() + ", KUIT_JiveFormName = STUFF(KUIT_JiveFormName, 2, 2, '0B')";
                    strSql = strSql + " WHERE KUIT_KDAT_No = " + KDATDB.KDAT_No.ToString();
                    // The first loop matches rows by their UtiwakeID.
                    strSql = strSql + "   AND KUIT_UtiwakeID = " + KuitAry[i, 0].ToString();
                    strSql = strSql + "   AND (KUIT_JiveFormName NOT LIKE 'C09H04P') ;";
                    executeUpdateQuery(strSql);
                }

                //2行目//
                for (int i = 0; i < KuitAryRowCnt; i++)
                {
                    strSql = "UPDATE KUIT SET KUIT_EditID = " + KuitAry[i, 1].ToString() + ", KUIT_JiveFormName = STUFF(KUIT_JiveFormName, 2, 2, '0B')";
                    strSql = strSql + " WHERE KUIT_KDAT_No = " + KDATDB.KDAT_No.ToString();
                    // The second loop covers UtiwakeIDs 22 to 26, matched by their current edit ID
                    // instead.
                    strSql = strSql + "   AND (KUIT_UtiwakeID >= 22 AND KUIT_UtiwakeID <= 26)";
                    // A row whose edit ID is either the old number or the new one is matched, so
                    // rows already converted are rewritten to the same values and running this
                    // again is harmless; for example edit ID 8 or 3000 both become 3000.
                    strSql = strSql + "   AND (KUIT_EditID = " + KuitAry[i, 0].ToString() + " OR KUIT_EditID = " + KuitAry[i, 1].ToString() + ")";
                    strSql = strSql + "   AND (KUIT_JiveFormName NOT LIKE 'C09H04P') ;";
                    executeUpdateQuery(strSql);
                }
            }
            // 令和6年4月制度改正ここまで
        }
        /// <summary>
        /// Renames the heading and the print title of one statement type for the current company,
        /// changing only values equal to strOldName, so titles a user has changed are kept.
        /// </summary>
        public void ConvertKUITTitle(int nUtiwakeID, string strOldName, string strNewName)
        {
            String strSql = "";

            //ヘッダ行
            strSql = "UPDATE KUIT SET KUIT_UtiwakeName=@NewName";
            strSql = strSql + " WHERE KUIT_KDAT_No=" + KDATDB.KDAT_No.ToString();
            strSql = strSql + " AND KUIT_UtiwakeID=" + nUtiwakeID.ToString();
            strSql = strSql + " AND KUIT_UtiwakeName=@OldName";
            // Passing the names as parameters lets them hold any characters; a null name becomes
            // "", so a null strOldName matches only empty names.
            executeUpdateQuery(strSql, new SqlParameter[] { new SqlParameter("@NewName", strNewName ?? ""), new SqlParameter("@OldName", strOldName ?? "") });

            // The print title is changed by a separate statement, so each column is compared with
            // strOldName on its own.
            strSql = "UPDATE KUIT SET KUIT_PrintTitle=@NewName";
            strSql = strSql + " WHERE KUIT_KDAT_No=" + KDATDB.KDAT_No.ToString();
            strSql = strSql + " AND KUIT_UtiwakeID=" + nUtiwakeID.ToString();
            strSql = strSql + " AND KUIT_PrintTitle=@OldName";
            // New SqlParameter objects are created for this call, since those from the first call
            // still belong to the first command.
            executeUpdateQuery(strSql, new SqlParameter[] { new SqlParameter("@NewName", strNewName ?? ""), new SqlParameter("@OldName", strOldName ?? "") });
        }

        /// <summary>
        /// For CBIT_ID 1 to 28 of the current company, removes repeated list names by deleting that
        /// ID's rows and reinserting one row per distinct name.
        /// </summary>
        public void CBIT_DeleteDuplicate()
        {
            String strSQL = "";
            System.Data.DataTable dtDistinct = new System.Data.DataTable();
            System.Data.DataTable dtAll = new System.Data.DataTable();

            try
            {
                // 自由項目に同じ項目が重複していれば、その項目ID分を削除してから、
                // 重複を除いた項目だけを積み直す
                for (int i = 1; i <= 28; i++)
                {
                    // 該当項目の重複を除いた自由項目名を取得するSQL文
                    strSQL = "SELECT DISTINCT CBIT_ListName FROM CBIT WHERE CBIT_KDAT_No =" + KDATDB.KDAT_No.ToString() + " AND CBIT_ID=" + i.ToString() + ";";
                    // The distinct names have no ORDER BY, so the renumbered rows follow whatever
                    // order the server returns.
                    dtDistinct = executeSelectQuery(strSQL);


                    strSQL = "SELECT CBIT_ListName FROM CBIT WHERE CBIT_KDAT_No =" + KDATDB.KDAT_No.ToString() + " AND CBIT_ID=" + i.ToString() + ";";
                    // The full list is read only to compare its count with the distinct count.
                    dtAll = executeSelectQuery(strSQL);

                    if (dtDistinct != null && dtDistinct.Rows.Count > 0)
                    {
                        // Rows are rebuilt only when some name repeats; for example A, B, A gives
                        // 2 distinct names against 3 rows.
                        if (dtDistinct.Rows.Count < dtAll.Rows.Count)
                        {
                            // All rows of this ID are deleted first; if any reinsert below fails,
                            // the names after it are lost for this ID.
                            strSQL = "DELETE CBIT WHERE CBIT_KDAT_No=" + KDATDB.KDAT_No.ToString() + " AND CBIT_ID=" + i.ToString() + ";";
                            executeSelectNonQuery(strSQL);

                            for (int j = 1; j <= dtDistinct.Rows.Count; j++)
                            {
                                // Both number values are set to the 1-based position j, so the
                                // list A, B, A becomes rows (no, i, 1, 1, 'A') and (no, i, 2, 2,
                                // 'B').
                                strSQL = "INSERT INTO CBIT VALUES (" + KDATDB.KDAT_No.ToString() + "," + i.ToString() + "," + j.ToString() + "," + j.ToString() + ",@ListName);";
                                // The name goes in as a parameter, so it can hold quotes; this
                                // uses executeUpdateQuery because that helper takes parameters.
                                executeUpdateQuery(strSQL, new SqlParameter[] { new SqlParameter("@ListName", dtDistinct.Rows[j - 1][0].ToString()) });
                            }
                        }
                    }
                    // If dtAll were null while dtDistinct had rows, reading its Rows would throw
                    // and the catch would end the loop for the remaining IDs.
                    dtDistinct = null;
                    dtAll = null;
                }
            }
            catch
            {
            }
        }
        #endregion


        #region DB
        /// <summary>
        /// データ更新処理
        /// </summary>
        /// <returns>成功0/失敗-1</returns>
        public long UpdateData(bool bAllUpdate)
        {
            // Returns 0 when the row was updated or when no row exists, and -1 when an update
            // fails or a SQL error occurs.
            long lRet = 0;
            System.Data.DataTable dt = new System.Data.DataTable();

            //データ読み込み
            string strSql = "SELECT * FROM KDAT WHERE KDAT.KDAT_DATT_ID = " + KDATDB.KDAT_DATT_ID + " ;";
            try
            {
                // This variant throws SQL errors instead of returning null, so a missing KDAT
                // table reaches the catch with error 208.
                dt = executeExceptionSelectQuery(strSql);
                // レコードが有れば
                if (dt != null && dt.Rows.Count > 0)
                {
                    // 引継情報も更新するか判断
                    if (bAllUpdate == false)
                    {
                        // 使用状態だけ更新する
                        strSql = "UPDATE KDAT SET KDAT_UseStatus= " + KDATDB.KDAT_UseStatus + " WHERE KDAT.KDAT_DATT_ID = " + KDATDB.KDAT_DATT_ID + " ;";
                        // executeUpdateQuery returns false on any failure, which is turned into -1
                        // without a message.
                        if (!executeUpdateQuery(strSql))
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        // Nullable string properties are sent as DBNull.Value when null, since a
                        // parameter whose value is null is not sent at all.
                        SqlParameter[] sqlParameter = new SqlParameter[]
                        {
                            new SqlParameter("@nKDAT_UseStatus",KDATDB.KDAT_UseStatus),
                            new SqlParameter("@nKDAT_KSHT_SaishinName",KDATDB.KDAT_KSHT_DatSaishinName ?? (object)DBNull.Value),
                            new SqlParameter("@nKDAT_DATT_KaisyaName",KDATDB.KDAT_DATT_DatkaishaName),
                            new SqlParameter("@nKDAT_DATT_KishuDate",KDATDB.KDAT_DATT_DatAtStart),
                            new SqlParameter("@nKDAT_DATT_KimatuDate",KDATDB.KDAT_DATT_DatAtEnd),
                            new SqlParameter("@nKDAT_DATT_Kessanki",KDATDB.KDAT_DATT_Datkessanki),
                            new SqlParameter("@nKDAT_DATT_Biko",KDATDB.KDAT_DATT_DatBiko ?? (object)DBNull.Value),
                            new SqlParameter("@nKDAT_AccountOffice",KDATDB.KDAT_AccountOffice ?? (object)DBNull.Value),

                        };

                        // All eight columns are written from KDATDB in one statement; the row is
                        // still found by KDAT_DATT_ID placed in the text as a literal.
                        strSql = "UPDATE KDAT SET KDAT_UseStatus = @nKDAT_UseStatus, KDAT_KSHT_SaishinName = @nKDAT_KSHT_SaishinName, KDAT_DATT_KaisyaName = @nKDAT_DATT_KaisyaName, KDAT_DATT_KishuDate = @nKDAT_DATT_KishuDate, KDAT_DATT_KimatuDate = @nKDAT_DATT_KimatuDate, KDAT_DATT_Kessanki = @nKDAT_DATT_Kessanki, KDAT_DATT_Biko = @nKDAT_DATT_Biko, KDAT_AccountOffice = @nKDAT_AccountOffice ";
                        strSql = strSql + "WHERE KDAT.KDAT_DATT_ID = " + KDATDB.KDAT_DATT_ID + " ;";
                        if (!executeUpdateQuery(strSql, sqlParameter))
                        {
                            return -1;
                        }
                    }
                }
                else
                {
                    // No matching row is not an error; nothing is written and 0 is returned.
                    lRet = 0;
                    return lRet; // レコードが無かったので終了
                }
                lRet = 0;
            }
            catch (SqlException Sqlerr)
            {
                //テーブルが存在しない
                if (DBADX.PackageType != 0)
                {
                    // SQL Server error 208 means KDAT does not exist; for a nonzero PackageType
                    // this returns -1 without a message.
                    if (Sqlerr.Number == 208)
                    {
                        lRet = -1;
                        return lRet;
                    }
                    // Other SQL errors are reported with code 206.
                    OPT8OPT_DAL.Err_Message(206, "勘定科目内訳書");
                    lRet = -1;
                }
                else
                {
                    OPT8OPT_DAL.Err_Message(206, "勘定科目内訳書");
                    lRet = -1;
                }
            }

            // Exceptions other than SqlException are not caught and leave the method.
            return lRet;
        }

        /// <summary>
        /// データ状態取得
        /// </summary>
        /// <returns>レコードあり1　なし0　失敗-1　テーブルなし-4</returns>
        public long GetDataStatus(ref long nStatus)
        {
            // Returns 1 with nStatus set when the current company's row exists, 0 when it does
            // not, -4 when KDAT is missing for a nonzero PackageType, and -1 on other SQL errors.
            System.Data.DataTable dt = new System.Data.DataTable();
            long lRet = 0;
            string strSql = "SELECT * FROM KDAT WHERE KDAT_No = ";
            strSql += KDATDB.KDAT_No + "; ";

            try
            {
                dt = executeExceptionSelectQuery(strSql);
                // executeExceptionSelectQuery either returns a table or throws, so dt is not null
                // here.
                if (dt.Rows.Count > 0)
                {
                    // An empty or DBNull status is read as 0, so a row with no status looks the
                    // same as status 0.
                    nStatus = long.Parse(string.IsNullOrEmpty(dt.Rows[0]["KDAT_UseStatus"].ToString()) ? "0" : dt.Rows[0]["KDAT_UseStatus"].ToString());
                    lRet = 1;
                }
                else
                {
                    lRet = 0;
                }

            }
            catch (SqlException Sqlerr)
            {
                //テーブルが存在しない
                if (DBADX.PackageType != 0)
                {
                    if (Sqlerr.Number == 208)
                    {
                        // -4 lets the caller tell a missing table apart from a missing row.
                        lRet = -4;
                        return lRet;
                    }
                    OPT8OPT_DAL.Err_Message(215, "勘定科目内訳書");
                    lRet = -1;
                }
                else
                {
                    OPT8OPT_DAL.Err_Message(215, "勘定科目内訳書");
                    lRet = -1;
                }
            }
            return lRet;
        }

        /// <summary>
        /// デフォルト情報取得
        /// </summary>
        /// <param name="KUIT">内訳情報</param>
        /// <returns>成功0/失敗-1</returns>
        public long GetUtiwakeDefault(ref KUIT KUIT)
        {
            // Copies the KUMT row with UtiwakeID 9999 into the caller's KUIT; when that row is
            // missing, KUIT is left unchanged and 0 is still returned.
            string strSql = "";
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // 9999 selects the default row of KUMT.
                strSql = "SELECT * FROM KUMT WHERE KUMT_UtiwakeID = 9999 ;";
                // dt is not null, so ExecuteDB returns 1 only when a row was found.
                if (ExecuteDB(strSql, ref dt) == 1)
                {
                    // Empty or DBNull numbers and strings fall back to 0 or "", so a partly filled
                    // default row still copies.
                    KUIT.KUIT_UtiwakeID = int.Parse(string.IsNullOrEmpty(dt.Rows[0]["KUMT_UtiwakeID"].ToString()) ? "0" : dt.Rows[0]["KUMT_UtiwakeID"].ToString());
                    KUIT.KUIT_EditID = int.Parse(string.IsNullOrEmpty(dt.Rows[0]["KUMT_EditID"].ToString()) ? "0" : dt.Rows[0]["KUMT_EditID"].ToString());
                    KUIT.KUIT_ZeiFormNo = Int16.Parse(string.IsNullOrEmpty(dt.Rows[0]["KUMT_ZeiFormNo"].ToString()) ? "0" : dt.Rows[0]["KUMT_ZeiFormNo"].ToString());
                    KUIT.KUIT_ZeiFormDisp = string.IsNullOrEmpty(dt.Rows[0]["KUMT_ZeiFormDisp"].ToString()) ? "" : dt.Rows[0]["KUMT_ZeiFormDisp"].ToString();
                    KUIT.KUIT_TableName = string.IsNullOrEmpty(dt.Rows[0]["KUMT_TableName"].ToString()) ? "" : dt.Rows[0]["KUMT_TableName"].ToString();
                    KUIT.KUIT_DetailName = string.IsNullOrEmpty(dt.Rows[0]["KUMT_DetailName"].ToString()) ? "" : dt.Rows[0]["KUMT_DetailName"].ToString();
                    KUIT.KUIT_UtiwakeName = string.IsNullOrEmpty(dt.Rows[0]["KUMT_UtiwakeName"].ToString()) ? "" : dt.Rows[0]["KUMT_UtiwakeName"].ToString();
                    KUIT.KUIT_STMT_No = Int16.Parse(string.IsNullOrEmpty(dt.Rows[0]["KUMT_STMT_No"].ToString()) ? "0" : dt.Rows[0]["KUMT_STMT_No"].ToString());
                    // Boolean columns have no fallback: an empty value makes bool.Parse throw,
                    // which leads to the message and -1 with KUIT partly filled.
                    KUIT.KUIT_MoneySort = bool.Parse(dt.Rows[0]["KUMT_MoneySort"].ToString());
                    KUIT.KUIT_TLMT_No = Int16.Parse(string.IsNullOrEmpty(dt.Rows[0]["KUMT_TLMT_No"].ToString()) ? "0" : dt.Rows[0]["KUMT_TLMT_No"].ToString());
                    KUIT.KUIT_Print = bool.Parse(dt.Rows[0]["KUMT_Print"].ToString());
                    KUIT.KUIT_PrintTitle = string.IsNullOrEmpty(dt.Rows[0]["KUMT_PrintTitle"].ToString()) ? "" : dt.Rows[0]["KUMT_PrintTitle"].ToString();
                    KUIT.KUIT_AllTotalOPT = bool.Parse(dt.Rows[0]["KUMT_AllTotalOPT"].ToString());
                    KUIT.KUIT_MiniTotalOPT = bool.Parse(dt.Rows[0]["KUMT_MiniTotalOPT"].ToString());
                    KUIT.KUIT_CrlfOPT = byte.Parse(string.IsNullOrEmpty(dt.Rows[0]["KUMT_CrlfOPT"].ToString()) ? "0" : dt.Rows[0]["KUMT_CrlfOPT"].ToString());
                    KUIT.KUIT_ZeroLineOPT = byte.Parse(string.IsNullOrEmpty(dt.Rows[0]["KUMT_ZeroLineOPT"].ToString()) ? "0" : dt.Rows[0]["KUMT_ZeroLineOPT"].ToString());
                    KUIT.KUIT_SameLineOPT = byte.Parse(string.IsNullOrEmpty(dt.Rows[0]["KUMT_SameLineOPT"].ToString()) ? "0" : dt.Rows[0]["KUMT_SameLineOPT"].ToString());
                    KUIT.KUIT_MaxLineCnt = Int16.Parse(string.IsNullOrEmpty(dt.Rows[0]["KUMT_MaxLineCnt"].ToString()) ? "0" : dt.Rows[0]["KUMT_MaxLineCnt"].ToString());
                    KUIT.KUIT_TotalLine = bool.Parse(dt.Rows[0]["KUMT_TotalLine"].ToString());
                    KUIT.KUIT_JiveFormName = string.IsNullOrEmpty(dt.Rows[0]["KUMT_JiveFormName"].ToString()) ? "" : dt.Rows[0]["KUMT_JiveFormName"].ToString();
                    KUIT.KUIT_RecordNo = int.Parse(string.IsNullOrEmpty(dt.Rows[0]["KUMT_RecordNo"].ToString()) ? "0" : dt.Rows[0]["KUMT_RecordNo"].ToString());
                }
                dt = null;
                // Returns 0 whether the default row was found or not.
                return 0;
            }
            catch
            {
                // Any parse or query failure is reported with code 213.
                OPT8OPT_DAL.Err_Message(213, strPRGNAME);
                return -1;
            }
        }
        #endregion

        #region SQLServer関係処理

        /// <summary>
        /// UPDATE文
        /// </summary>
        /// <param name="_query">SQL文</param>
        /// <param name="sqlParameter">SqlParameter can be null</param>
        /// <returns>成功true/失敗false</returns>
        public bool executeUpdateQuery(string _query, SqlParameter[] sqlParameter = null)
        {
            // Runs a non-query statement, with optional parameters, on a new connection; returns
            // true on success and false on any exception, without a message.
            SqlCommand sqlcmd = new SqlCommand();
            try
            {
                //2.SQLSvrオープン
                sqlcmd.Connection = openConnection();
                sqlcmd.CommandText = _query;
                // For update command, Need to set values in parameters
                if (sqlParameter != null)
                {
                    // The parameters stay attached to this command after the call, so callers must
                    // not reuse the same SqlParameter objects with another command.
                    sqlcmd.Parameters.AddRange(sqlParameter);
                }
                // Setting the adapter's UpdateCommand has no effect on this call; ExecuteNonQuery
                // below runs the statement directly.
                myAdapter.UpdateCommand = sqlcmd;
                sqlcmd.ExecuteNonQuery();
            }
            catch
            {
                // Returning false from inside try still runs the finally block, which closes the
                // connection.
                return false;
            }
            finally
            {
                // Connection is null only if openConnection threw before assigning it, in which
                // case there is nothing to close.
                if (sqlcmd.Connection != null)
                    sqlcmd.Connection.Close();
                sqlcmd.Connection = null;
            }
            return true;
        }

        /// <summary>
        /// SELECT文
        /// </summary>
        /// <param name="_query">SQL文</param>
        /// <param name="sqlParameter">SqlParameter can be null</param>
        /// <returns>結果のDataTable、失敗時null</returns>
        public System.Data.DataTable executeSelectQuery(string _query, SqlParameter[] sqlParameter = null)
        {
            // Returns the first result table of a query, or null on any failure, so callers must
            // check for null.
            SqlCommand selectCommand = new SqlCommand();
            System.Data.DataTable dt = new System.Data.DataTable();
            // dt is set to null so that any path not reaching the assignment below returns null.
            dt = null;
            DataSet dsResult = new DataSet();

            try
            {
                //2.SQLSvrオープン
                selectCommand.Connection = openConnection();
                selectCommand.CommandText = _query;
                selectCommand.CommandType = System.Data.CommandType.Text;
                if (sqlParameter != null)
                {
                    selectCommand.Parameters.AddRange(sqlParameter);
                }
                //4.データベースを抜ける。
                myAdapter.SelectCommand = selectCommand;
                // Fill opens no new connection here because the command's connection is already
                // open, and leaves it open for the finally block to close.
                myAdapter.Fill(dsResult);
                // A statement that returns no result set leaves the DataSet empty, so Tables[0]
                // throws and the method returns null.
                dt = dsResult.Tables[0];
            }
            catch
            {
                // Every error is turned into null, so callers cannot tell a missing table from a
                // failed connection.
                return null;
            }
            finally
            {
                // The connection is closed even when Fill succeeds, and the command is detached
                // from it.
                if (selectCommand.Connection != null)
                    selectCommand.Connection.Close();
                selectCommand.Connection = null;
            }
            return dt;
        }

        /// <summary>
        ///【例外処理】SELECT文
        /// </summary>
        /// <param name="_query">SQL文</param>
        /// <param name="sqlParameter">SqlParameter can be null</param>
        /// <returns>結果のDataTable</returns>
        public System.Data.DataTable executeExceptionSelectQuery(string _query, SqlParameter[] sqlParameter = null)
        {
            // Same as executeSelectQuery but without a catch, so SqlException and other errors
            // reach the caller; used where the caller checks the error number.
            SqlCommand selectCommand = new SqlCommand();
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = null;
            DataSet dsResult = new DataSet();

            try
            {
                //2.SQLSvrオープン
                selectCommand.Connection = openConnection();
                selectCommand.CommandText = _query;
                selectCommand.CommandType = System.Data.CommandType.Text;
                if (sqlParameter != null)
                {
                    selectCommand.Parameters.AddRange(sqlParameter);
                }
                //4.データベースを抜ける。
                myAdapter.SelectCommand = selectCommand;
                // On any exception the finally block still closes the connection before the
                // exception leaves the method.
                myAdapter.Fill(dsResult);
                dt = dsResult.Tables[0];
            }
            finally
            {
                if (selectCommand.Connection != null)
                    selectCommand.Connection.Close();
                selectCommand.Connection = null;
            }
            return dt;
        }

        /// <summary>
        /// 【例外処理】SELECT文(NonQuery)
        /// </summary>
        /// <param name="_query">SQL文</param>
        public void executeExceptionSelectNonQuery(string _query)
        {
            // Runs a non-query statement and lets any exception reach the caller; CreateTable and
            // AddData rely on this to read SQL error numbers.
            SqlCommand selectCommand = new SqlCommand();

            try
            {
                //2.SQLSvrオープン
                selectCommand.Connection = openConnection();
                selectCommand.CommandText = _query;
                selectCommand.CommandType = System.Data.CommandType.Text;
                // The connection is closed in finally whether this succeeds or throws.
                selectCommand.ExecuteNonQuery();
            }
            finally
            {
                if (selectCommand.Connection != null)
                    selectCommand.Connection.Close();
                selectCommand.Connection = null;
            }
            return;
        }

        /// <summary>
        /// Runs a non-query statement and swallows any exception, so callers such as the migration
        /// methods continue after a failed statement.
        /// </summary>
        public void executeSelectNonQuery(string _query)
        {
            SqlCommand selectCommand = new SqlCommand();

            try
            {
                //2.SQLSvrオープン
                selectCommand.Connection = openConnection();
                selectCommand.CommandText = _query;
                selectCommand.CommandType = System.Data.CommandType.Text;
                selectCommand.ExecuteNonQuery();
            }
            catch
            {
                // The connection is still closed by the finally block after this return.
                return;
            }
            finally
            {
                if (selectCommand.Connection != null)
                    selectCommand.Connection.Close();
                selectCommand.Connection = null;
            }
            return;
        }

        /// <summary>
        /// データベースデタッチ用SQL文実行
        /// </summary>
        /// <param name="_query">SQL文</param>
        public void executeDettachDB(string _query)
        {
            // Runs a statement on a new connection built from DBIniCnctStr, which names no
            // database, and swallows any exception.
            SqlCommand selectCommand = new SqlCommand();

            try
            {
                // sp_detach_db を実行できる状態のコネクションを作る
                conn = new SqlConnection(DBIniCnctStr);
                // A newly constructed connection is Closed, so Open always runs here.
                if (conn.State == System.Data.ConnectionState.Closed | conn.State == System.Data.ConnectionState.Broken)
                {
                    conn.Open();
                }
                //2.SQLSvrオープン
                selectCommand.Connection = conn;
                selectCommand.CommandText = _query;
                selectCommand.CommandType = System.Data.CommandType.Text;
                // The connection is closed in finally, so each call to this method uses a separate
                // session.
                selectCommand.ExecuteNonQuery();
            }
            catch
            {
                return;
            }
            finally
            {
                if (selectCommand.Connection != null)
                    selectCommand.Connection.Close();
                selectCommand.Connection = null;
            }
            return;
        }

        /// <summary>
        /// Runs a stored procedure with optional parameters and lets any failure reach the caller.
        /// </summary>
        public void executeStoreProc(string _szStoreName, SqlParameter[] sqlParameter)
        {
            SqlCommand updateCommand = new SqlCommand();

            try
            {
                updateCommand.Connection = openConnection();
                updateCommand.CommandText = _szStoreName;
                // StoredProcedure type makes the command text a procedure name instead of SQL.
                updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
                if (sqlParameter != null)
                {
                    updateCommand.Parameters.AddRange(sqlParameter);
                }
                // Parameters are sent as input values; nothing is read back from them after the
                // call.
                updateCommand.ExecuteNonQuery();
            }
            catch
            {
                // 失敗は呼び出し元に返す（AddTable、ResetData、MasterCopyTableは-1を返す）
                throw;
            }
            finally
            {
                // Closes the connection whether the procedure succeeded or threw.
                if (updateCommand.Connection != null)
                    updateCommand.Connection.Close();
                updateCommand.Connection = null;
            }
            return;
        }

        /// <summary>
        /// ストアドプロシージャの結果を取得する
        /// </summary>
        /// <param name="_szStoreName">ストアドプロシージャ名</param>
        /// <returns>結果のDataTable、失敗時null</returns>
        public System.Data.DataTable executeSelectStoreProc(string _szStoreName, SqlParameter[] sqlParameter)
        {
            // Runs a stored procedure and returns its first result table, or null on any failure.
            SqlCommand selectCommand = new SqlCommand();
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = null;
            DataSet dsResult = new DataSet();

            try
            {
                //SQLサーバーオープン
                selectCommand.Connection = openConnection();
                selectCommand.CommandText = _szStoreName;
                selectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // Unlike executeStoreProc, parameters are added without a null check; a null array
                // throws and the method returns null.
                selectCommand.Parameters.AddRange(sqlParameter);
                //データベースを抜ける。
                myAdapter.SelectCommand = selectCommand;
                myAdapter.Fill(dsResult);
                dt = dsResult.Tables[0];
            }
            catch
            {
                // All errors, including a procedure that returns no result set, give null.
                return null;
            }
            finally
            {
                if (selectCommand.Connection != null)
                    selectCommand.Connection.Close();
                selectCommand.Connection = null;
            }
            return dt;
        }
        #endregion

        #region 関数

        /// <summary>
        /// プログラムディレクトリ
        /// </summary>
        public String PRGDIR
        {
            // Only a setter exists; the value is stored in the public strPRGDIR field.
            set
            {
                strPRGDIR = value;
            }  
        }

        /// <summary>
        /// データベースのデータ削除をする
        /// </summary>
        /// <param name="lKdatNo">削除する会社No</param>
        /// <param name="nKdatDelete">削除区分</param>
        /// <returns>ストアドプロシージャに渡した状態値</returns>
        public long deleteData(long lKdatNo, int nKdatDelete)
        {
            // defKILL starts at 0, so any nKdatDelete other than 0, 1 or 2 is sent as 0.
            int defKILL = 0;
            long lret = 0;
            //1.ストアドプロージャ名を変数に入れる
            string _szStoreName = "sp_DAT_delete";
            //パラメータ格納変数の定義
            switch (nKdatDelete)
            {
                // The switch passes 0, 1 and 2 through unchanged and leaves every other value at
                // the default 0.
                case 0:
                    defKILL = 0;
                    break;
                case 1:
                    defKILL = 1;
                    break;
                case 2:
                    defKILL = 2;
                    break;
            }

            // All three parameters are input values; lret is sent as 0 and is not changed by the
            // call.
            SqlParameter[] sqlParameter = new SqlParameter[3]
            {
                new SqlParameter("@no",lKdatNo),
                new SqlParameter("@kdatdel",defKILL),
                new SqlParameter("@kdatstatus",lret)
            };

            //ストアドプロージャ実行
            executeStoreProc(_szStoreName, sqlParameter);

            //4. リターン値のセット
            return lret;
        }

        /// <summary>
        /// データベースのデータをコピーする
        /// </summary>
        /// <param name="lFormKdatNo">コピー元の会社No</param>
        /// <param name="lToKdatNo">コピー先の会社No</param>
        /// <returns>ストアドプロシージャに渡した戻り値</returns>
        public long copyTable(long lFormKdatNo, long lToKdatNo)
        {
            //変数定義
            //1.ストアドプロージャ名を変数に入れる
            string _szStoreName = "sp_DAT_copy";
            // lret is 0 when passed as @copyretno and is returned as is, so a successful call
            // returns 0.
            int lret = 0;

            //パラメータ格納変数の定義
            SqlParameter[] sqlParameter = new SqlParameter[3]
            {
                new SqlParameter("@fromno",lFormKdatNo),
                new SqlParameter("@tono",lToKdatNo),
                new SqlParameter("@copyretno",lret)
            };

            //ストアドプロージャ実行
            executeStoreProc(_szStoreName, sqlParameter);

            //リターン値のセット
            return lret;
        }


        /// <summary>
        /// データベースの件数を返す
        /// </summary>
        /// <param name="nDataCount ">データ件数【OUT】</param>
        /// <returns>成功0 失敗-1</returns>
        public long GetDataCount(ref long nDataCount)
        {
            // Counts KDAT rows by loading the whole table and reading Rows.Count.
            string strSql;
            System.Data.DataTable dt = new System.Data.DataTable();

            strSql = "SELECT * FROM KDAT ;";

            //レコード確認
            try
            {
                // The exception variant is used so any failure reaches the catch and gives -1.
                dt = executeExceptionSelectQuery(strSql);
                // An empty table gives nDataCount 0; both branches return 0.
                if (dt.Rows.Count > 0)
                {
                    nDataCount = dt.Rows.Count;
                }
                else
                {
                    nDataCount = 0;
                }
                dt = null;
                return 0;
            }
            catch
            {
                return -1;
            }

        }


        /// <summary>
        /// マスタデータコピー処理
        /// </summary>
        /// <param name="lFromKDATNo">コピー元の会社No</param>
        /// <param name="lToKDATNo">コピー先の会社No</param>
        /// <returns>成功0　失敗-1</returns>
        public long MasterCopyTable(long lFromKDATNo, long lToKDATNo)
        {
            // Unlike copyTable, this wraps the procedure call so that a failure returns -1 instead
            // of throwing.
            try
            {
                //1.ストアドプロージャ名を変数に入れる
                string _szStoreName = "sp_MST_copy";
                // lRet is passed as an input value and returned unchanged, so success gives 0.
                int lRet = 0;

                //パラメータ格納変数の定義
                SqlParameter[] sqlParameter = new SqlParameter[3]
                {
                    new SqlParameter("@fromno",lFromKDATNo),
                    new SqlParameter("@tono",lToKDATNo),
                    new SqlParameter("@copyretno",lRet)
                };

                //ストアドプロージャ実行
                executeStoreProc(_szStoreName, sqlParameter);
                // Reached only when executeStoreProc did not throw.
                return lRet;

            }
            catch
            {
                // executeStoreProc rethrows, so any procedure failure becomes -1 here.
                return -1;
            }

        }

        /// <summary>
        /// 発行対象欄初期化
        /// </summary>
        public long InitKUIT_TotalLine(long lKDatNo)
        {
            // 【データベースのデフォルト情報を発行対象欄に設定する】
            String strSql = "";

            try
            {
                // Copies KUMT_TotalLine into KUIT_TotalLine for the given company, joining KUIT to
                // KUMT in an UPDATE ... FROM.
                strSql = "UPDATE KUIT SET KUIT_TotalLine = KUMT.KUMT_TotalLine";
                strSql = strSql + "  FROM KUMT ";
                //↓ 21.06.16更新
                strSql = strSql + "  WHERE (KUIT.KUIT_EditID = KUMT.KUMT_EditID OR KUIT.KUIT_EditID = (KUMT.KUMT_EditID * 100 + 2200))";
                // A KUIT row matches its KUMT row either by equal edit IDs or by the converted ID;
                // KUMT_EditID 8 matches KUIT_EditID 3000, as 8 × 100 + 2200 = 3000, the mapping
                // used in ConvertKUITJFName.
                strSql = strSql + "    AND KUIT_KDAT_No = " + lKDatNo.ToString() + ";";
                // executeSelectNonQuery does not report failures, so the method reaches return 0
                // even when the UPDATE fails.
                executeSelectNonQuery(strSql);

                return 0;
            }
            catch
            {
                // Reached only if building the SQL text throws.
                return -1;
            }
        }
        #endregion
    }
}

/*
 * Reads connection and company settings from the application configuration, opens the database,
 * finds or registers the company's data set and lists its forms. Each line of output goes through
 * Show, which counts it and queues it for the task, while the LineCounter put in place of standard
 * output counts the lines actually written. Main starts the task before Run and, once Run ends for
 * any reason, waits for the written count to reach nShown before ending the task. Run returns 0
 * when the forms are listed and 1 on a failure it detects.
 */
using System;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using AccOpt8BLL;
using AccOpt8DAL;
using Evnevo.VM1EX;

namespace AccOpt8
{
    /// <summary>
    /// The start: opens the current data set of the settings and shows its forms through the viewer
    /// task.
    /// </summary>
    static class Program
    {
        static CTask task = new CTask();
        static int nShown = 0;
        static LineCounter output;

        static int Main()
        {
            output = new LineCounter(Console.Out);
            Console.SetOut(output);
            task.Start();
            try
            {
                return Run();
            }
            finally
            {
                // Each message waits for the task's next pass, so the end waits until all are shown.
                for (int i = 0; i < 500 && output.Lines < nShown; i++)
                {
                    Thread.Sleep(10);
                }
                task.End();
            }
        }

        static int Run()
        {
            var settings = ConfigurationManager.AppSettings;

            OPT8ADX_DAL adx = new OPT8ADX_DAL();
            adx.SQLServer = settings["SQLServer"];
            adx.User = settings["User"];
            adx.PassWord = settings["PassWord"];
            adx.DataPath = settings["DataPath"];
            // int.Parse throws when a numeric setting is missing or malformed, so such a
            // configuration leaves Run by exception rather than with a return value of 1.
            adx.PackageType = int.Parse(settings["PackageType"]);
            adx.BaseName = settings["BaseName"];
            adx.ADXCurSrvNo = int.Parse(settings["ServerNo"]);

            KDATDB.KDAT_DATT_ID = "0x" + settings["DataID"];
            KDATDB.KDAT_DATT_DatkaishaName = settings["CompanyName"];
            KDATDB.KDAT_DATT_DatAtStart = long.Parse(settings["TermStart"]);
            KDATDB.KDAT_DATT_DatAtEnd = long.Parse(settings["TermEnd"]);
            KDATDB.KDAT_DATT_Datkessanki = int.Parse(settings["Term"]);
            KDATDB.KDAT_UseStatus = 1;

            Show("データベースを開きます: " + adx.SQLServer);
            OPT8DBIF_DAL db = new OPT8DBIF_DAL();
            int nOpen;
            try
            {
                // A nonzero InitDB result skips OpenDB and counts as failure; otherwise OpenDB's
                // result decides, with 0 meaning open.
                nOpen = db.InitDB(ref adx) != 0 ? -1 : db.OpenDB();
            }
            catch (Exception)
            {
                // Without a display OpenDB's own message box throws; the one below then tells why.
                nOpen = -1;
            }
            if (nOpen != 0)
            {
                Show("データベースを開けません: " + OPT8DBIF_DAL.CurDB);
                try
                {
                    OPT8OPT_DAL.Err_Message(OPT8OPT_DAL.ERR_DBIF_OPEN, "勘定科目内訳書");
                }
                catch (Exception ex)
                {
                    Show(ex.GetBaseException().Message);
                }
                return 1;
            }
            Show("データベース: " + OPT8DBIF_DAL.CurDB);

            long nDatNo = 0;
            long nUse = -10;
            string strAccount = "Null";
            // A result of 0 registers the data set below, 1 keeps the nDatNo that SelectData
            // filled in, and any other value ends Run with 1 and prints nothing.
            long lRet = db.SelectData(KDATDB.KDAT_DATT_ID, false, ref nDatNo, ref strAccount, -10, ref nUse);
            if (lRet == 0)
            {
                long nNow = -10;
                // The three steps run in order and stop at the first one that returns nonzero.
                if (db.AddData(KDATDB.KDAT_DATT_ID, ref nDatNo, KDATDB.KDAT_UseStatus, ref nNow) != 0
                    || db.AddTable(nDatNo) != 0 || db.InitKUIT_TotalLine(nDatNo) != 0)
                {
                    Show("データを登録できません");
                    return 1;
                }
                Show("データを登録しました: " + nDatNo);
            }
            else if (lRet != 1)
            {
                return 1;
            }
            KDATDB.KDAT_No = nDatNo;
            db.UpdateData(true);
            Show("会社: " + KDATDB.KDAT_DATT_DatkaishaName + " 第" + KDATDB.KDAT_DATT_Datkessanki + "期 (No " + nDatNo + ")");

            // The period is printed only when the era conversion starts with result 0; the bounds
            // are copied because GetADXComGengo takes them by reference.
            if (adx.ADXGetGengoCreate() == 0)
            {
                string strStart = "";
                string strEnd = "";
                long nStart = KDATDB.KDAT_DATT_DatAtStart;
                long nEnd = KDATDB.KDAT_DATT_DatAtEnd;
                adx.GetADXComGengo(OPT8OPT_DAL.Gengo_WarekiStringP, ref nStart, ref strStart);
                adx.GetADXComGengo(OPT8OPT_DAL.Gengo_WarekiStringP, ref nEnd, ref strEnd);
                adx.ADXGetGengoRelease();
                Show("期間: " + strStart + " ～ " + strEnd);
            }

            foreach (KUIT kuit in KUIT_BLL.GetAllKUITInfo((int)nDatNo))
            {
                // Tab-separated: ID, name, table name, then the first label when KUIT_RecordNo is
                // 1 and the second for any other value.
                Show(kuit.KUIT_UtiwakeID + "\t" + kuit.KUIT_UtiwakeName + "\t" + kuit.KUIT_TableName + "\t" + (kuit.KUIT_RecordNo == 1 ? "明細あり" : "明細なし"));
            }
            return 0;
        }

        static void Show(string text)
        {
            nShown++;
            task.AddTask(new MSG { data = Marshal.StringToHGlobalUni(text) });
        }

        /// <summary>
        /// Counts the lines that reach standard output.
        /// </summary>
        class LineCounter : TextWriter
        {
            private readonly TextWriter writer;
            public int Lines;
            public LineCounter(TextWriter writer) { this.writer = writer; }
            public override System.Text.Encoding Encoding => writer.Encoding;
            public override void Write(char value) => writer.Write(value);
            public override void WriteLine(string value)
            {
                writer.WriteLine(value);
                writer.Flush();
                // Atomic because the messages may be written on another thread while Main reads
                // Lines; only WriteLine(string) counts, as Write(char) passes through uncounted.
                Interlocked.Increment(ref Lines);
            }
        }
    }
}

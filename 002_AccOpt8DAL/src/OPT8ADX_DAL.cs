/*
 * Connects a native accounting component with a SQL Server table of data-set records. OPT8ADX_DAL
 * calls AccOpt8Com.dll through P/Invoke to read LAN settings, the current user and data set, and
 * Gengo dates, and to walk every data set. It copies the results into its pLAN, pADX and pData
 * fields and exposes them through properties. ADXWalk reconciles the KDAT table with that walk: it
 * appends newly added data sets to an XML work file in the temp folder and deletes KDAT rows the
 * walk did not find. KDAT and KUIT are row models, and KDAT_DAL runs parameterized insert, update,
 * delete and select statements on KDAT.
 */
using System;

using System.Data;
using System.Data.SqlClient;

using System.Runtime.InteropServices;


using System.Collections.Generic;

using System.Linq;
using System.Text;

namespace AccOpt8DAL
{
    /// <summary>
    /// Holds one set of LAN info (pLAN), user info (pADX) and current data set (pData). ADXLANINFO
    /// and ADXLoad fill these fields, so they must run before the properties, ADXCURINFO and
    /// ADXWalk read them.
    /// </summary>
    public class OPT8ADX_DAL
    {
        public const int ADXMSGID_START = 1;
        public const int ADXMSGID_END = 2;

        private const int WM_APP = 0x8000;
        /// <summary>
        /// Application-defined window message number: WM_APP (0x8000) plus 100 gives 0x8064.
        /// </summary>
        public const int WM_ADXOPT8MSG = (WM_APP + 100);

        /// <summary>
        /// ANSI entry point of the user32 PostMessage API, which queues a message to a window and
        /// returns nonzero on success.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessageA")]
        static extern int PostMessage(IntPtr hWnd, uint wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The wrappers below treat a nonzero result from these entry points as failure.
        /// ADXDataWalk is the exception: a result of 1 means another record was returned.
        /// </summary>
        [DllImport("AccOpt8Com.dll", EntryPoint = "ADXCreate")]
        private static extern int ADXComCreate();

        [DllImport("AccOpt8Com.dll", EntryPoint = "ADXRelease")]
        private static extern int ADXComRelease();

        [DllImport("AccOpt8Com.dll", EntryPoint = "ADXGetGengoCre")]
        private static extern int ADXComGetGengoCre(int nSrvNo);

        [DllImport("AccOpt8Com.dll", EntryPoint = "ADXGetGengo")]
        private static extern int ADXComGetGengo(int nType, ref long nDate, StringBuilder szDate);

        [DllImport("AccOpt8Com.dll", EntryPoint = "ADXGetGengoRel")]
        private static extern int ADXComGetGengoRel();

        [DllImport("AccOpt8Com.dll", EntryPoint = "ADXLANInfo")]
        public static extern int ADXLANInfo(ref StACCLANINFO pAccLanInfo);

        /// <summary>
        /// nNextFlag 0 fetches the first data set and 1 fetches the next one, as ADXWalk calls it.
        /// </summary>
        [DllImport("AccOpt8Com.dll", EntryPoint = "ADXDataWalk")]
        public static extern int ADXDataWalk(ref StACCCURDATAINFO pAccCurDataInfo, int nNextFlag);

        [DllImport("AccOpt8Com.dll", EntryPoint = "ADXCurInfo")]
        public static extern int ADXCurInfo(ref StACCCURUSERINFO pAccCurUserInfo, ref StACCCURDATAINFO pAccCurDataInfo);

        private const Int16 ADX_YEARNOW = 5;
        private const Int16 ADX_YEARRANGE = 11;

        /// <summary>
        /// These fields are set only through the write-only PRGDIR and PRGWORKDIR properties.
        /// </summary>
        private string strPRGDIR = "";
        private string strPRGWORKDIR = "";

        /// <summary>
        /// pADX holds the user info and pData the current data set; ADXLoad passes both by ref to
        /// ADXCURINFO, which fills them.
        /// </summary>
        private ADX pADX = new ADX();
        private ADXDATA pData;
        private ADXLAN pLAN = new ADXLAN();

        private byte[] nTempByte = new Byte[100];
        private byte[] nIDByte = new Byte[16];
        /// <summary>
        /// Counters set by ADXWalk. pDATACnt is the number of data sets added in the last walk, and
        /// ADXDatUnEnable lowers it by one for each entry it removes.
        /// </summary>
        public long pPrevDATACnt;
        public long pDATAEnableCnt;
        public long pDATACnt;

        // ----------------------------------
        public int ADXCreate()
        {
            // Maps the native result to 0 or -1. A nonzero code and any exception, such as a
            // DllNotFoundException, both give -1, so the native code is not passed on.
            try
            {
                if (ADXComCreate() != 0)
                {
                    return (-1);
                }
            }
            catch
            {
                return (-1);
            }

            return (0);
        }
        /// <summary>
        /// Same 0/-1 mapping as ADXCreate; it closes what a successful ADXCreate opened.
        /// </summary>
        public int ADXRelease()
        {
            try
            {
                if (ADXComRelease() != 0)
                {
                    return (-1);
                }
            }
            catch
            {
                return (-1);
            }

            return (0);

        }
        /// <summary>
        /// Passes the server number held in pADX, so ADXCURINFO should have filled pADX first, as
        /// ADXLoad does. Any nonzero native code becomes -1.
        /// </summary>
        public int ADXGetGengoCre()
        {
            int nErr = 0;

            try
            {
                nErr = ADXComGetGengoCre(pADX.ADXCurSrvNo);

                if (nErr != 0)
                {
                    return (-1);

                }

                return nErr;
            }
            catch
            {
                return (-1);
            }
        }
        // ----------------------------------
        public int ADXGetGengoRel()
        {
            // Undoes ADXGetGengoCre, with the same 0/-1 mapping.
            int nErr = 0;

            try
            {
                nErr = ADXComGetGengoRel();
                if (nErr != 0)
                {
                    return (-1);
                }

                return nErr;
            }
            catch
            {
                return (-1);

            }
        }
        /// <summary>
        /// Seeds a 100-character buffer with szDate and lets the native call rewrite it and nDate.
        /// The buffer is copied back into szDate before the result is checked, so szDate is
        /// reassigned even when -1 is returned.
        /// </summary>
        public int GetADXComGengo(int nType, ref long nDate, ref string szDate)
        {
            int nErr = 0;
            StringBuilder szTempDate = new StringBuilder(100);

            try
            {
                szTempDate.Append(szDate);
                nErr = ADXComGetGengo(nType, ref nDate, szTempDate);
                szDate = szTempDate.ToString();
                if (nErr != 0)
                {
                    return (-1);
                }

                return nErr;
            }
            catch
            {
                return (-1);
            }

        }
        // ----------------------------------
        public void GUIDConvert(byte[] pGUID, ref string sGUID)
        {
            // Writes 16 bytes as "0x" followed by 32 uppercase hex digits, high nibble first. For
            // example, byte 171 gives 171/16 = 10 → "A" and 171%16 = 11 → "B", so "AB". pGUID
            // needs at least 16 bytes; a shorter array throws IndexOutOfRangeException, and the
            // callers catch it in their own try blocks.
            int iNum;
            string BotStr;

            sGUID = "0x";

            for (iNum = 0; iNum <= 15; iNum++)
            {
                int temp1 = pGUID[iNum] / 16;
                int temp2 = pGUID[iNum] % 16;

                BotStr = CnvNumHexStr(temp1);
                sGUID += BotStr;

                BotStr = CnvNumHexStr(temp2);
                sGUID += BotStr;
            }
        }
        /// <summary>
        /// Gives the text of one hex digit: 0–9 become digits and 10–15 become A–F. Values above 15
        /// match no case and return an empty string, and a negative value takes the first branch,
        /// so -1 returns "-1".
        /// </summary>
        public string CnvNumHexStr(int pNum)
        {
            string HexStr = string.Empty;

            if (pNum < 10)
            {
                // pNum.ToString() serves as the format string. A single digit holds no
                // placeholders, so Format returns it unchanged.
                HexStr = string.Format(pNum.ToString(), pNum);
            }
            else
            {
                switch (pNum)
                {
                    case 10:
                        HexStr = "A";
                        break;
                    case 11:
                        HexStr = "B";
                        break;
                    case 12:
                        HexStr = "C";
                        break;
                    case 13:
                        HexStr = "D";
                        break;
                    case 14:
                        HexStr = "E";
                        break;
                    case 15:
                        HexStr = "F";
                        break;
                }
            }

            return (HexStr);
        }

        /// <summary>
        /// Fills pLAN, which backs the SQLServer, User, PassWord, DataPath and PackageType
        /// properties. Returns 0, or -1 on a nonzero native code or an exception.
        /// </summary>
        public int ADXLANINFO()
        {
            int nErr = 0;

            try
            {
                StACCLANINFO pAccLanInfo = new StACCLANINFO();

                nErr = ADXLANInfo(ref pAccLanInfo);

                // The copy happens before nErr is checked, so on a native failure pLAN still holds
                // whatever the call left in the struct.
                pLAN.PackageType = pAccLanInfo.PackageType;
                pLAN.SQLServer = pAccLanInfo.SQLServer;
                pLAN.User = pAccLanInfo.User;
                pLAN.PassWord = pAccLanInfo.PassWord;
                pLAN.LicenseKey = pAccLanInfo.LicenseKey;
                pLAN.DataPath = pAccLanInfo.DataPath;

                if (nErr != 0)
                {
                    return (-1);
                }

                return (0);
            }
            catch
            {
                return (-1);
            }

        }

        /// <summary>
        /// Fills the caller's ADXDATA from one native walk step and returns the native result
        /// unchanged: 1 while a record was returned, per ADXWalk's loop. It returns -1 only on an
        /// exception. DatNo is not set here; ADXWalk assigns it from the database.
        /// </summary>
        public int ADXDATAWALKINFO(ref ADXDATA objADXDATA, Int16 nNextFlg)
        {
            try
            {
                StACCCURDATAINFO pInfo = new StACCCURDATAINFO();

                int iMethodRet = ADXDataWalk(ref pInfo, nNextFlg);

                string wkBUF = string.Empty;

                // The hex text of the ID is what ADXWalk compares and passes to SelectData, and it
                // has the same format that DATTIDParameter parses.
                GUIDConvert(pInfo.DatDataID, ref wkBUF);

                objADXDATA.DatDataID = pInfo.DatDataID;
                objADXDATA.DatSaishinName = pInfo.DatSaishinName;
                objADXDATA.DatkaishaName = pInfo.DatkaishaName;
                objADXDATA.DatBiko = pInfo.DatBiko;
                objADXDATA.DatDataIDStr = wkBUF;
                objADXDATA.DatCode = pInfo.Datcode;

                objADXDATA.DatKshtNo = pInfo.DatKshtNo;
                objADXDATA.DatKshtHontenNo = pInfo.DatKshHontenNo;
                objADXDATA.DatKshtSitenNo = pInfo.DatKshShitenNo;
                objADXDATA.DatSrvNo = pInfo.SrvNo;
                objADXDATA.DatAtStart = pInfo.DatAtStart;
                objADXDATA.DatAtEnd = pInfo.DatAtEnd;
                objADXDATA.Datkessanki = pInfo.Datkessanki;
                objADXDATA.DatReserve = pInfo.Reserve;

                return (iMethodRet);

            }
            catch
            {
                return (-1);
            }

        }
        /// <summary>
        /// The request carries UserID from the User property (pLAN) and CurSrvNo from this
        /// instance's pADX, not from objADX. The native output then overwrites objADX and
        /// objADXDATA, and the native result is returned unchanged (-1 on an exception).
        /// </summary>
        public int ADXCURINFO(ref ADX objADX, ref ADXDATA objADXDATA)
        {
            try
            {
                StACCCURDATAINFO pData = new StACCCURDATAINFO();

                StACCCURUSERINFO pUserInfo = new StACCCURUSERINFO();

                pUserInfo.UserID = User;
                pUserInfo.CurSrvNo = ADXCurSrvNo;
                int iMethodRet = ADXCurInfo(ref pUserInfo, ref pData);

                string wkBUF = string.Empty;

                GUIDConvert(pData.DatDataID, ref wkBUF);

                // Only the hex text of the ID is stored here. Unlike ADXDATAWALKINFO, the raw
                // DatDataID bytes are not copied into objADXDATA.
                objADXDATA.DatSaishinName = pData.DatSaishinName;
                objADXDATA.DatkaishaName = pData.DatkaishaName;
                objADXDATA.DatBiko = pData.DatBiko;
                objADXDATA.DatDataIDStr = wkBUF;
                objADXDATA.DatCode = pData.Datcode;

                objADXDATA.DatKshtNo = pData.DatKshtNo;
                objADXDATA.DatKshtHontenNo = pData.DatKshHontenNo;
                objADXDATA.DatKshtSitenNo = pData.DatKshShitenNo;
                objADXDATA.DatSrvNo = pData.SrvNo;
                objADXDATA.DatAtStart = pData.DatAtStart;
                objADXDATA.DatAtEnd = pData.DatAtEnd;
                objADXDATA.Datkessanki = pData.Datkessanki;
                objADXDATA.DatReserve = pData.Reserve;

                objADX.ADXDIR = pUserInfo.DIR;
                objADX.ADXMNGDBNAME = pUserInfo.MNGDBNAME;
                objADX.ADXSRVDBNAME = pUserInfo.SRVDBNAME;
                objADX.ADXUSERID = pUserInfo.UserID;
                objADX.ADXFontName = pUserInfo.FontName;
                objADX.ADXhwnd = pUserInfo.hWnd;
                objADX.ADXCurSrvNo = pUserInfo.CurSrvNo;
                objADX.ADXDataNo = pUserInfo.DataNo;
                objADX.ADXWinColorGusuGyo = pUserInfo.WinColorGusuGyo;
                objADX.ADXWinColorKisugyo = pUserInfo.WinColorKisugyo;
                objADX.ADXFontBold = pUserInfo.FontBold;
                objADX.ADXFontItalic = pUserInfo.FontItalic;
                objADX.ADXFontSize = pUserInfo.FontSize;
                objADX.ADXGengoHyoji = pUserInfo.GengoHyoji;
                objADX.ADXKengen = pUserInfo.Kengen;
                objADX.ADXReserve = pUserInfo.Reserve;

                return (iMethodRet);
            }
            catch
            {
                return (-1);
            }

        }

        /// <summary>
        /// Removes the entry whose DatNo equals iNo from the work file written by ADXWalk. For
        /// example, with pDATACnt 3 and file entries with DatNo 5, 7 and 9, iNo 7 leaves 5 and 9,
        /// pDATACnt 2 and iCount 2. Returns 0 or -1 from the final write, and -1 at once if the
        /// count is negative.
        /// </summary>
        public long ADXDatUnEnable(long iNo, ref long iCount)
        {
            ADX pADX = new ADX();
            iCount = pDATACnt;
            if (iCount < 0)
            {
                return (-1);
            }

            ADXDATA[] wKDATA;
            // Same work-file path that ADXWalk builds: the temp folder plus "SACCOPT8DT". This
            // local hides the strPRGWORKDIR field.
            string strPRGWORKDIR = System.IO.Path.GetTempPath() + "SACCOPT8DT";
            wKDATA = new ADXDATA[iCount];

            // When the file cannot be read, wKDATA stays an array of iCount default entries.
            ADXDATAFileOutPut(strPRGWORKDIR, ref wKDATA);
            List<ADXDATA> list = new List<ADXDATA>(wKDATA);

            // Only the first matching entry is removed; the break stops the search there.
            for (int iWalkCnt = 0; iWalkCnt < iCount; iWalkCnt++)
            {
                if (wKDATA[iWalkCnt].DatNo == iNo)
                {
                    wKDATA[iWalkCnt].DatNo = 0;
                    pDATACnt--;
                    iCount = pDATACnt;
                    list.RemoveAt(iWalkCnt);
                    break;
                }
            }
            ADXDATAFileClose(strPRGWORKDIR);
            wKDATA = list.ToArray();
            // Trims the array to the updated count. When no DatNo matched, iCount is unchanged and
            // the same entries are written back.
            Array.Resize(ref wKDATA, (int)iCount);

            if (-1 != ADXDATAFilePut(strPRGWORKDIR, wKDATA))
            {
                return (0);
            }
            else
            {
                return (-1);

            }
        }


        /// <summary>
        /// Walks every native data set and reconciles the KDAT table with it. oCount gets the
        /// number of data sets added. oPrevno and nPrevDatAtEnd get the DatNo and DatAtEnd of the
        /// data set for the period before the current one. Returns 0 or -1.
        /// </summary>
        public int ADXWalk(OPT8DBIF_DAL iDB, ref long oCount, ref long oPrevno, ref int nPrevDatAtEnd)
        {
            try
            {
                long iMethodRet;
                ADXDATA pWork = new ADXDATA();
                ADXDATA pPrev;
                pPrev = default(ADXDATA);

                oCount = 0;
                oPrevno = 0;
                pPrevDATACnt = 0;
                nPrevDatAtEnd = 0;
                long iMaxCnt = 0;
                long[] iMasterNO;

                string pRecordID = "Null";
                long pRecordCount = 0;
                long pRtnID = 0;

                string strPRGWORKDIR = System.IO.Path.GetTempPath() + "SACCOPT8DT";
                int iMaxKDT = 1;
                ADXDATA[] wKDATA;

                DataTable wTable = new DataTable();


                // Every KDAT row is kept in wTable for the deletion pass after the walk.
                string pSQL = "SELECT * FROM KDAT ; ";
                iMethodRet = iDB.ExecuteDB(pSQL, ref wTable);

                if (iMethodRet == -1)
                {
                    return (-1);
                }

                // When ExecuteDB returns 0, the counters are zeroed and the method returns before
                // the native component is opened, so nothing is walked, written or deleted.
                if (iMethodRet == 0)
                {
                    pDATAEnableCnt = 0;
                    pDATACnt = 0;
                    oCount = pDATACnt;

                    wTable = null;
                    return (0);
                }

                // iMasterNO holds the DatNo of each data set added in this walk. Only the first
                // pDATACnt slots are in use, and the array starts at 100 slots and doubles as
                // needed.
                iMaxCnt = 100;
                iMasterNO = new long[iMaxCnt];

                // Opens the component through the native entry point directly; a nonzero result
                // returns -1 before anything is written.
                iMethodRet = ADXComCreate();
                if (iMethodRet != 0)
                {
                    return (-1);
                }
                pPrev.DatNo = 0;
                pDATACnt = 0;

                // Deletes the work file so this walk builds its list from empty. ADXDatUnEnable
                // later reads the list this walk writes.
                ADXDATAFileClose(strPRGWORKDIR);

                // Flag 0 fetches the first data set; the flag-1 call at the loop's end fetches
                // each next one until the walk stops returning 1.
                iMethodRet = ADXDATAWALKINFO(ref pWork, 0);

                while (iMethodRet == 1)
                {
                    // Applies only to the current data set (pData, filled by ADXLoad). pPrev is
                    // the last data set added before it in this walk.
                    if (string.Equals(pWork.DatDataIDStr, pData.DatDataIDStr, StringComparison.InvariantCulture))
                    {

                        // Requires the same DatKshtNo and DatSrvNo as pPrev. The oPrevno == 0 test
                        // makes the first match final.
                        if ((pPrev.DatNo != 0)
                            && (pWork.DatKshtNo == pPrev.DatKshtNo)
                            && (pWork.DatSrvNo == pPrev.DatSrvNo)
                            && oPrevno == 0)
                        {
                            if (pWork.Datkessanki > 1)
                            {
                                // For example, if pPrev has Datkessanki 4 and the current set has
                                // 5, oPrevno becomes pPrev.DatNo. A current Datkessanki of 1 never
                                // looks back.
                                if (pPrev.Datkessanki == (pWork.Datkessanki - 1))
                                {
                                    oPrevno = pPrev.DatNo;
                                    // pPrevDATACnt receives that same DatNo, not a count.
                                    pPrevDATACnt = oPrevno;
                                    nPrevDatAtEnd = pPrev.DatAtEnd;
                                }
                            }
                        }
                    }

                    // Looks up the walked set by its hex ID. Only a result of 1 takes the adding
                    // path, and pRtnID supplies the number stored as DatNo.
                    iMethodRet = iDB.SelectData(pWork.DatDataIDStr, false, ref pRtnID, ref pRecordID, pRecordCount, ref pRecordCount);
                    if (iMethodRet == 1)
                    {
                        // 新規追加
                        wKDATA = new ADXDATA[iMaxKDT];

                        iMethodRet = ADXDATAFileOutPut(strPRGWORKDIR, ref wKDATA);
                        if (wKDATA[0].DatDataIDStr != null)
                        {
                            iMaxKDT += 1;
                        }
                        else
                        {
                            pWork.DatNo = (Int32)pRtnID;
                            wKDATA[iMaxKDT - 1] = pWork;
                        }

                        if (iMaxKDT != 1)
                        {
                            Array.Resize(ref wKDATA, (int)iMaxKDT);
                            pWork.DatNo = (Int32)pRtnID;
                            wKDATA[iMaxKDT - 1] = pWork;
                        }
                        iMethodRet = ADXDATAFilePut(strPRGWORKDIR, wKDATA);


                        // When pDATACnt reaches 101, the 100-slot array doubles to 200 before slot
                        // 100 is written.
                        pDATACnt += 1;

                        if (pDATACnt > iMaxCnt)
                        {
                            iMaxCnt = iMaxCnt * 2;
                            Array.Resize(ref iMasterNO, (int)iMaxCnt);
                        }

                        pWork.DatNo = (Int32)pRtnID;
                        iMasterNO[pDATACnt - 1] = pWork.DatNo;
                        // pPrev moves only for added data sets, so walked sets that SelectData did
                        // not add never become the preceding data set.
                        pPrev = pWork;
                    }
                    //*********************************************************
                    // Bug Fix 2015/07/29
                    pWork.DatkaishaName = "";
                    pWork.DatSaishinName = "";
                    pWork.DatBiko = "";
                    //*********************************************************
                    iMethodRet = ADXDATAWALKINFO(ref pWork, 1);
                }

                // A walk that failed (-1) deletes nothing.
                if (iMethodRet == -1)
                {
                    ADXComRelease();
                    return (-1);
                }

                // Pairs with ADXComCreate above. Returns after it leave the component released.
                iMethodRet = ADXComRelease();
                if (iMethodRet != 0)
                {
                    return (-1);
                }

                long[] pERRNO;
                long ERRCNT = 3;
                pERRNO = new long[ERRCNT];
                long iERRCnt = 0;

                // 登録されていない、または無効化されている場合、企業DATAから削除
                // Collects every table row whose KDAT_No is not among the numbers found by the walk.
                foreach (DataRow row in wTable.Rows)
                {
                    // The cast needs KDAT_No to hold a boxed Int32. The search covers only the
                    // first pDATACnt slots; the unused slots hold 0, so a row with KDAT_No 0 would
                    // otherwise look found.
                    if (Array.IndexOf(iMasterNO, (long)(Int32)row["KDAT_No"], 0, (int)pDATACnt) < 0)
                    {
                        iERRCnt++;
                        // pERRNO starts with 3 slots and doubles on the 4th number, from 3 to 6.
                        if (iERRCnt > ERRCNT)
                        {
                            ERRCNT = ERRCNT * 2;
                            Array.Resize(ref pERRNO, (int)ERRCNT);

                        }
                        pERRNO[iERRCnt - 1] = (Int32)row["KDAT_No"];

                    }
                }

                // Deletes in reverse order of collection. Each deleteData result is overwritten by
                // the next, so a failed delete neither stops the loop nor changes the returned 0.
                while (iERRCnt > 0)
                {
                    iMethodRet = iDB.deleteData(pERRNO[iERRCnt - 1], 2);
                    iERRCnt--;
                }
                wTable = null;
                // 以上 条件を変更するために変更
                pDATAEnableCnt = pDATACnt;
                oCount = pDATACnt;
                return (0);
            }
            catch
            {
                return (-1);
            }
        }


        // ファイル出力メソッド(シリアライズ)
        public int ADXDATAFilePut(string strFileFullPath, ADXDATA[] wData)
        {
            // Serializes the array as XML. FileMode.Create makes a new file or truncates an
            // existing one. Any exception, such as a missing directory, gives -1.
            try
            {
                System.Xml.Serialization.XmlSerializer sw = new System.Xml.Serialization.XmlSerializer(typeof(ADXDATA[]));

                using (System.IO.Stream stW = new System.IO.FileStream(strFileFullPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    sw.Serialize(stW, wData);
                }
                return (0);

            }
            catch (Exception)
            {
                return (-1);
            }
        }

        // ファイル取得メソッド(デシリアライズ)
        public int ADXDATAFileOutPut(string strFileFullPath, ref ADXDATA[] wData)
        {
            // wData is replaced only when the read and deserialization succeed. A missing file or
            // invalid XML returns -1 and leaves the caller's array as it was.
            try
            {
                using (System.IO.FileStream stR = System.IO.File.OpenRead(strFileFullPath))
                {
                    System.Xml.Serialization.XmlSerializer sr = new System.Xml.Serialization.XmlSerializer(typeof(ADXDATA[]));
                    wData = (ADXDATA[])sr.Deserialize(stR);
                }
                return (0);
            }
            catch (Exception)
            {
                return (-1);
            }
        }


        /// <summary>
        /// File.Delete raises no error for a missing file, so this returns 0 in that case too.
        /// </summary>
        public int ADXDATAFileClose(string strLogFileFullPath)
        {

            try
            {
                System.IO.File.Delete(strLogFileFullPath);
                return (0);
            }
            catch (Exception)
            {
                return (-1);
            }

        }

        /// <summary>
        /// Write-only. ADXWalk and ADXDatUnEnable build their work path from the temp folder rather
        /// than reading strPRGWORKDIR.
        /// </summary>
        public string PRGDIR
        {
            set { strPRGDIR = value; }
        }
        public string PRGWORKDIR
        {
            set { strPRGWORKDIR = value; }
        }
        public string ADXUSERID
        {
            // Reads and writes the user ID in pADX, which ADXCURINFO overwrites with the native
            // value.
            get { return (pADX.ADXUSERID); }
            set { pADX.ADXUSERID = value; }
        }
        //---------------------------------------
        //ADXDATA情報
        //---------------------------------------
        public Int32 DatNo
        {
            // The Dat* properties read and write pData, the current data set that ADXLoad fills
            // and ADXWalk compares against.
            get { return (pData.DatNo); }
            set { pData.DatNo = value; }
        }
        public string DatDataIDStr
        {
            get { return (pData.DatDataIDStr); }
            set { pData.DatDataIDStr = value; }
        }

        public string DatSaishinName
        {
            get { return (pData.DatSaishinName); }
            set { pData.DatSaishinName = value; }
        }

        public string DatkaishaName
        {
            get { return (pData.DatkaishaName); }
            set { pData.DatkaishaName = value; }
        }
        public int DatAtStart
        {
            get { return (pData.DatAtStart); }
            set { pData.DatAtStart = value; }
        }
        public int DatAtEnd
        {
            get { return (pData.DatAtEnd); }
            set { pData.DatAtEnd = value; }
        }
        public string DatBiko
        {
            get { return (pData.DatBiko); }
            set { pData.DatBiko = value; }
        }
        public Int16 Datkessanki
        {
            get { return (pData.Datkessanki); }
            set { pData.Datkessanki = value; }
        }
        //---------------------------------------
        //ADXLAN情報
        //---------------------------------------
        public string SQLServer
        {
            // These properties read and write pLAN, which ADXLANINFO fills; ADXCURINFO sends User
            // to the native side.
            get { return (pLAN.SQLServer); }
            set { pLAN.SQLServer = value; }
        }
        public string User
        {
            get { return (pLAN.User); }
            set { pLAN.User = value; }
        }
        public string PassWord
        {
            get { return (pLAN.PassWord); }
            set { pLAN.PassWord = value; }
        }
        public string DataPath
        {
            get { return (pLAN.DataPath); }
            set { pLAN.DataPath = value; }
        }
        public int PackageType
        {
            get { return (pLAN.PackageType); }
            set { pLAN.PackageType = value; }
        }


        //---------------------------------------
        //ADX情報
        //---------------------------------------

        public int ADXTOWMMSG
        {
            // These properties read and write pADX, which ADXLoad overwrites through ADXCURINFO.
            get { return (pADX.ADXTOWMMSG); }
            set { pADX.ADXTOWMMSG = value; }
        }

        public int ADXCurSrvNo
        {
            get { return (pADX.ADXCurSrvNo); }
            set { pADX.ADXCurSrvNo = value; }
        }

        public string BaseName
        {
            get { return (pADX.BASENAME); }
            set { pADX.BASENAME = value; }
        }

        public int ADXWinColorKisugyo
        {
            get { return (pADX.ADXWinColorKisugyo); }
            set { pADX.ADXWinColorKisugyo = value; }
        }

        public int ADXWinColorGusuGyo
        {
            get { return (pADX.ADXWinColorGusuGyo); }
            set { pADX.ADXWinColorGusuGyo = value; }
        }

        public int ADXFontSize
        {
            get { return (pADX.ADXFontSize); }
            set { pADX.ADXFontSize = value; }
        }
        public string ADXFontName
        {
            get { return (pADX.ADXFontName); }
            set { pADX.ADXFontName = value; }
        }
        public int ADXFontBold
        {
            get { return (pADX.ADXFontBold); }
            set { pADX.ADXFontBold = value; }
        }

        public int ADXFontItalic
        {
            get { return (pADX.ADXFontItalic); }
            set { pADX.ADXFontItalic = value; }
        }
        public int ADXGengoHyoji
        {
            get { return (pADX.ADXGengoHyoji); }
            // Convert.ToByte throws OverflowException for any value outside 0–255.
            set { pADX.ADXGengoHyoji = Convert.ToByte(value); }

        }
        //***********************************************************
        // ADXロード
        //***********************************************************
        public Int32 ADXLoad()
        {

            // Runs in this order: open, current info, Gengo create, Gengo release, close. The
            // current-info call needs User and ADXCurSrvNo, and the Gengo create uses the server
            // number that call returns. Any nonzero ADXCURINFO result counts as failure. Each
            // failure after opening releases the component before returning -1; 0 means pADX and
            // pData are filled.
            try
            {

                if (-1 == ADXCreate())
                {
                    return (-1);
                }

                if (0 != ADXCURINFO(ref pADX, ref pData))
                {
                    ADXRelease();
                    return (-1);
                }

                if (-1 == ADXGetGengoCre())
                {
                    ADXRelease();
                    return (-1);
                }

                if (-1 == ADXGetGengoRel())
                {
                    ADXRelease();
                    return (-1);
                }

                if (-1 == ADXRelease())
                {
                    return (-1);
                }

                return (0);
            }
            catch
            {
                return (-1);
            }

        }
        //***********************************************************
        // 年号オブジェクト生成
        //***********************************************************
        public Int32 ADXGetGengoCreate()
        {

            // On success, both the component and the Gengo object stay open. ADXGetGengoRelease
            // releases them in reverse order.
            try
            {

                if (-1 == ADXCreate())
                {
                    return (-1);
                }

                if (-1 == ADXGetGengoCre())
                {
                    return (-1);
                }

                return (0);
            }
            catch
            {
                return (-1);
            }

        }
        //***********************************************************
        // 年号オブジェクト削除
        //***********************************************************
        public Int32 ADXGetGengoRelease()
        {
            // If the Gengo release fails, this returns -1 without releasing the component.
            try
            {


                if (-1 == ADXGetGengoRel())
                {
                    return (-1);
                }

                if (-1 == ADXRelease())
                {
                    return (-1);
                }

                return (0);
            }
            catch
            {
                return (-1);
            }
        }
    }


    /// <summary>
    /// In-memory row of the KDAT table. Its property names match the column names that
    /// DetailKDAT_DAL reads and KDATParameters binds.
    /// </summary>
    public class KDAT
    {
        private Int32 nKDAT_No;
        private Int32 nKDAT_UseStatus;
        /// <summary>
        /// The 16-byte data-set ID, the same bytes that GUIDConvert renders as hex text.
        /// </summary>
        private Byte[] nKDAT_DATT_ID;
        private string strKDAT_KSHT_SaishinName;
        private string strKDAT_DATT_KaisyaName;
        private Int32 nKDAT_DATT_KishuDate;
        private Int32 nKDAT_DATT_KimatuDate;
        private Int16 nKDAT_DATT_Kessanki;
        private string strKDAT_DATT_Biko;
        private string strKDAT_AccountOffice;

        public Int32 KDAT_No
        {
            get { return nKDAT_No; }
            set { nKDAT_No = value; }
        }
        public Int32 KDAT_UseStatus
        {
            get { return nKDAT_UseStatus; }
            set { nKDAT_UseStatus = value; }
        }
        public Byte[] KDAT_DATT_ID
        {
            get { return nKDAT_DATT_ID; }
            set { nKDAT_DATT_ID = value; }
        }
        public string KDAT_KSHT_SaishinName
        {
            get { return strKDAT_KSHT_SaishinName; }
            set { strKDAT_KSHT_SaishinName = value; }
        }
        public string KDAT_DATT_KaisyaName
        {
            get { return strKDAT_DATT_KaisyaName; }
            set { strKDAT_DATT_KaisyaName = value; }
        }
        public Int32 KDAT_DATT_KishuDate
        {
            get { return nKDAT_DATT_KishuDate; }
            set { nKDAT_DATT_KishuDate = value; }
        }
        public Int32 KDAT_DATT_KimatuDate
        {
            get { return nKDAT_DATT_KimatuDate; }
            set { nKDAT_DATT_KimatuDate = value; }
        }
        public Int16 KDAT_DATT_Kessanki
        {
            get { return nKDAT_DATT_Kessanki; }
            set { nKDAT_DATT_Kessanki = value; }
        }
        public string KDAT_DATT_Biko
        {
            get { return strKDAT_DATT_Biko; }
            set { strKDAT_DATT_Biko = value; }
        }
        public string KDAT_AccountOffice
        {
            get { return strKDAT_AccountOffice; }
            set { strKDAT_AccountOffice = value; }
        }
    }

    /// <summary>
    /// Static KDAT queries. Each call creates its own SqlHelper.DBConnection and returns that
    /// helper's result. Lookups by ID take the "0x" hex text and convert it to binary through
    /// DATTIDParameter.
    /// </summary>
    public class KDAT_DAL
    {
        #region "KDAT-CRUD"
        public static bool InsertKDAT_DAL(KDAT kDAT)
        {
            // KDAT_No is numbered by the server.
            string strQuery = "INSERT INTO KDAT (KDAT_UseStatus, KDAT_DATT_ID, KDAT_KSHT_SaishinName, KDAT_DATT_KaisyaName, " +
                              "KDAT_DATT_KishuDate, KDAT_DATT_KimatuDate, KDAT_DATT_Kessanki, KDAT_DATT_Biko, KDAT_AccountOffice) " +
                              "VALUES (@KDAT_UseStatus, @KDAT_DATT_ID, @KDAT_KSHT_SaishinName, @KDAT_DATT_KaisyaName, " +
                              "@KDAT_DATT_KishuDate, @KDAT_DATT_KimatuDate, @KDAT_DATT_Kessanki, @KDAT_DATT_Biko, @KDAT_AccountOffice);";

            return new SqlHelper.DBConnection().executeInsertQuery(strQuery, KDATParameters(kDAT));
        }
        public static bool UpdateKDAT_DAL(KDAT kDAT)
        {
            string strQuery = "UPDATE KDAT SET KDAT_UseStatus = @KDAT_UseStatus, KDAT_DATT_ID = @KDAT_DATT_ID, " +
                              "KDAT_KSHT_SaishinName = @KDAT_KSHT_SaishinName, KDAT_DATT_KaisyaName = @KDAT_DATT_KaisyaName, " +
                              "KDAT_DATT_KishuDate = @KDAT_DATT_KishuDate, KDAT_DATT_KimatuDate = @KDAT_DATT_KimatuDate, " +
                              "KDAT_DATT_Kessanki = @KDAT_DATT_Kessanki, KDAT_DATT_Biko = @KDAT_DATT_Biko, " +
                              "KDAT_AccountOffice = @KDAT_AccountOffice WHERE KDAT_No = @KDAT_No;";

            // Copies the parameter array into a list so @KDAT_No can be appended.
            List<SqlParameter> objSqlParameter = new List<SqlParameter>(KDATParameters(kDAT));
            objSqlParameter.Add(new SqlParameter("@KDAT_No", kDAT.KDAT_No));

            return new SqlHelper.DBConnection().executeUpdateQuery(strQuery, objSqlParameter.ToArray());
        }
        /// <summary>
        /// Deletes every row with that ID, not only the first one.
        /// </summary>
        public static bool DeleteKDAT_DAL(string sDATT_Id)
        {
            string strQuery = "DELETE FROM KDAT WHERE KDAT_DATT_ID = @KDAT_DATT_ID;";

            return new SqlHelper.DBConnection().executeDeleteQuery(strQuery, DATTIDParameter(sDATT_Id));
        }
        /// <summary>
        /// Returns only the first matching row, or null when the helper returns null or no rows.
        /// </summary>
        public static KDAT DetailKDAT_DAL(string sDATT_Id)
        {
            string strQuery = "SELECT * FROM KDAT WHERE KDAT_DATT_ID = @KDAT_DATT_ID;";

            DataTable tb = new SqlHelper.DBConnection().executeSelectQuery(strQuery, DATTIDParameter(sDATT_Id));
            if (tb == null || tb.Rows.Count == 0)
            {
                return null;
            }

            DataRow dr = tb.Rows[0];
            KDAT kDAT = new KDAT();
            // KDAT_No, KDAT_UseStatus and KDAT_DATT_ID are read without null checks, so DBNull in
            // them throws. The nullable columns are skipped when null, leaving null strings or 0.
            kDAT.KDAT_No = Convert.ToInt32(dr["KDAT_No"]);
            kDAT.KDAT_UseStatus = Convert.ToInt32(dr["KDAT_UseStatus"]);
            kDAT.KDAT_DATT_ID = (Byte[])dr["KDAT_DATT_ID"];
            if (!dr.IsNull("KDAT_KSHT_SaishinName")) kDAT.KDAT_KSHT_SaishinName = Convert.ToString(dr["KDAT_KSHT_SaishinName"]);
            if (!dr.IsNull("KDAT_DATT_KaisyaName")) kDAT.KDAT_DATT_KaisyaName = Convert.ToString(dr["KDAT_DATT_KaisyaName"]);
            if (!dr.IsNull("KDAT_DATT_KishuDate")) kDAT.KDAT_DATT_KishuDate = Convert.ToInt32(dr["KDAT_DATT_KishuDate"]);
            if (!dr.IsNull("KDAT_DATT_KimatuDate")) kDAT.KDAT_DATT_KimatuDate = Convert.ToInt32(dr["KDAT_DATT_KimatuDate"]);
            if (!dr.IsNull("KDAT_DATT_Kessanki")) kDAT.KDAT_DATT_Kessanki = Convert.ToInt16(dr["KDAT_DATT_Kessanki"]);
            if (!dr.IsNull("KDAT_DATT_Biko")) kDAT.KDAT_DATT_Biko = Convert.ToString(dr["KDAT_DATT_Biko"]);
            if (!dr.IsNull("KDAT_AccountOffice")) kDAT.KDAT_AccountOffice = Convert.ToString(dr["KDAT_AccountOffice"]);
            return kDAT;
        }

        private static SqlParameter[] KDATParameters(KDAT kDAT)
        {
            // Null strings are sent as DBNull.Value, because a SqlParameter whose Value is null
            // counts as not supplied. The ID is bound as a fixed 16-byte binary value.
            return new SqlParameter[] {
                    new SqlParameter("@KDAT_UseStatus", kDAT.KDAT_UseStatus),
                    new SqlParameter("@KDAT_DATT_ID", SqlDbType.Binary, 16) { Value = kDAT.KDAT_DATT_ID },
                    new SqlParameter("@KDAT_KSHT_SaishinName", (object)kDAT.KDAT_KSHT_SaishinName ?? DBNull.Value),
                    new SqlParameter("@KDAT_DATT_KaisyaName", (object)kDAT.KDAT_DATT_KaisyaName ?? DBNull.Value),
                    new SqlParameter("@KDAT_DATT_KishuDate", kDAT.KDAT_DATT_KishuDate),
                    new SqlParameter("@KDAT_DATT_KimatuDate", kDAT.KDAT_DATT_KimatuDate),
                    new SqlParameter("@KDAT_DATT_Kessanki", kDAT.KDAT_DATT_Kessanki),
                    new SqlParameter("@KDAT_DATT_Biko", (object)kDAT.KDAT_DATT_Biko ?? DBNull.Value),
                    new SqlParameter("@KDAT_AccountOffice", (object)kDAT.KDAT_AccountOffice ?? DBNull.Value)
                };
        }

        /// <summary>
        /// The data-set ID comes as "0x" and 32 hex digits, as GUIDConvert writes it.
        /// </summary>
        private static SqlParameter[] DATTIDParameter(string sDATT_Id)
        {
            // Parses two hex digits per byte after the "0x" prefix. For example, "0xAB…" gives
            // Substring(2, 2) = "AB" → 171. A string shorter than 34 characters throws
            // ArgumentOutOfRangeException, and non-hex digits throw FormatException.
            Byte[] id = new Byte[16];
            for (int i = 0; i < 16; i++)
            {
                id[i] = Convert.ToByte(sDATT_Id.Substring(2 + i * 2, 2), 16);
            }
            return new SqlParameter[] { new SqlParameter("@KDAT_DATT_ID", SqlDbType.Binary, 16) { Value = id } };
        }
        #endregion

        #region "KDAT-REPORT"

        public static DataTable GetKDATInfoByKDATNo(int nKDAT_No)
        {
            // Format with no arguments returns the text unchanged; the @KDAT_No parameter carries
            // the value.
            string strQuery = string.Format("SELECT * FROM KDAT WHERE KDAT_No = @KDAT_No ;");

            SqlHelper.DBConnection DB = new SqlHelper.DBConnection();

            SqlParameter[] objSqlParameter = new SqlParameter[] {
                    new SqlParameter("@KDAT_No", nKDAT_No)
                };

            return DB.executeSelectQuery(strQuery, objSqlParameter);
        }
        #endregion


    }

    /// <summary>
    /// In-memory row of the KUIT table; the comment above each field gives its column definition.
    /// Several SMALLINT columns are held as bool and the CHAR option columns as byte.
    /// </summary>
    public class KUIT
    {
        //  KUIT_KDAT_No INT NOT NULL INDEX PK1_KUIT CLUSTERED, -- 企業アイデンティティ@
        private Int32 nKUIT_KDAT_No;
        //  KUIT_UtiwakeID INT NOT NULL INDEX PK1_KUIT CLUSTERED, -- システム内部参照ID@
        private Int32 nKUIT_UtiwakeID;
        //  KUIT_EditID INT , -- 欄外印字用ID@
        private Int32 nKUIT_EditID;
        //  KUIT_ZeiFormNo SMALLINT , -- 税目ID@
        private Int16 nKUIT_ZeiFormNo;
        //  KUIT_ZeiFormDisp CHAR[16] , -- 税目表示名
        private string strKUIT_ZeiFormDisp;
        //  KUIT_TableName CHAR[32] , -- 科目-科目ファイル名@
        private string strKUIT_TableName;
        //  KUIT_DetailName CHAR[32] , -- 科目-補助科目ファイル名@
        private string strKUIT_DetailName;
        //  KUIT_UtiwakeName CHAR[32] , -- 科目または補助科目名称
        private string strKUIT_UtiwakeName;
        //  KUIT_STMT_No SMALLINT , -- 合計表示ID
        private Int16 nKUIT_STMT_No;
        //  KUIT_MoneySort SMALLINT , -- 金額表示符号
        private bool bKUIT_MoneySort;
        //  KUIT_TLMT_No SMALLINT , -- 試算表書式No@
        private Int16 nKUIT_TLMT_No;
        //  KUIT_Print SMALLINT , -- 印字対象@
        private bool bKUIT_Print;
        //  KUIT_PrintTitle CHAR[64] , -- 印字表示名
        private string strKUIT_PrintTitle;
        //  KUIT_AllTotalOPT SMALLINT , -- 総計行改ページ@
        private bool bKUIT_AllTotalOPT;
        //  KUIT_MiniTotalOPT SMALLINT , -- 小計行改ページ@
        private bool bKUIT_MiniTotalOPT;
        //  KUIT_CrlfOPT CHAR , -- 合計欄上下改行コード@
        private byte nKUIT_CrlfOPT;
        //  KUIT_ZeroLineOPT CHAR , -- 金額がゼロの行を印字@
        private byte nKUIT_ZeroLineOPT;
        //  KUIT_SameLineOPT CHAR , -- 同名科目行を統合@
        private byte nKUIT_SameLineOPT;
        //  KUIT_MaxLineCnt SMALLINT , -- 合計欄上下改行コード@
        private Int16 nKUIT_MaxLineCnt;
        //  KUIT_TotalLine SMALLINT , -- 試算表総合計行印字@
        private bool bKUIT_TotalLine;
        //  KUIT_JiveFormName CHAR[64] , -- 自由様式プラグイン名称
        private string strKUIT_JiveFormName;
        //  KUIT_RecordNo   INT     -- 固有レコードID@
        private int nKUIT_RecordNo;


        public Int32 KUIT_KDAT_No {
            get { return nKUIT_KDAT_No; }
            set { nKUIT_KDAT_No = value; }
        }
        public Int32 KUIT_UtiwakeID {
            get { return nKUIT_UtiwakeID; }
            set { nKUIT_UtiwakeID = value; }
        }
        public Int32 KUIT_EditID {
            get { return nKUIT_EditID; }
            set { nKUIT_EditID = value; }
        }
        public Int16 KUIT_ZeiFormNo {
            get { return nKUIT_ZeiFormNo; }
            set { nKUIT_ZeiFormNo = value; }
        }
        public string KUIT_ZeiFormDisp {
            get { return strKUIT_ZeiFormDisp; }
            set { strKUIT_ZeiFormDisp = value; }
        }
        public string KUIT_TableName {
            get { return strKUIT_TableName; }
            set { strKUIT_TableName = value; }
        }
        public string KUIT_DetailName {
            get { return strKUIT_DetailName; }
            set { strKUIT_DetailName = value; }
        }
        public string KUIT_UtiwakeName {
            get { return strKUIT_UtiwakeName; }
            set { strKUIT_UtiwakeName = value; }

        }
        public Int16 KUIT_STMT_No {
            get { return nKUIT_STMT_No; }
            set { nKUIT_STMT_No = value; }
        }
        public bool KUIT_MoneySort {
            get { return bKUIT_MoneySort; }
            set { bKUIT_MoneySort = value; }
        }
        public Int16 KUIT_TLMT_No {
            get { return nKUIT_TLMT_No; }
            set { nKUIT_TLMT_No = value; }
        }
        public bool KUIT_Print {
            get { return bKUIT_Print; }
            set { bKUIT_Print = value; }
        }
        public string KUIT_PrintTitle {
            get { return strKUIT_PrintTitle; }
            set { strKUIT_PrintTitle = value; }
        }
        public bool KUIT_AllTotalOPT {
            get { return bKUIT_AllTotalOPT; }
            set { bKUIT_AllTotalOPT = value; }
        }
        public bool KUIT_MiniTotalOPT {
            get { return bKUIT_MiniTotalOPT; }
            set { bKUIT_MiniTotalOPT = value; }
        }

        public byte KUIT_CrlfOPT {
            get { return nKUIT_CrlfOPT; }
            set { nKUIT_CrlfOPT = value; }
        }
        public byte KUIT_ZeroLineOPT {
            get { return nKUIT_ZeroLineOPT; }
            set { nKUIT_ZeroLineOPT = value; }
        }
        public byte KUIT_SameLineOPT {
            get { return nKUIT_SameLineOPT; }
            set { nKUIT_SameLineOPT = value; }
        }
        public Int16 KUIT_MaxLineCnt {
            get { return nKUIT_MaxLineCnt; }
            set { nKUIT_MaxLineCnt = value; }
        }
        public bool KUIT_TotalLine {
            get { return bKUIT_TotalLine; }
            set { bKUIT_TotalLine = value; }
        }
        public string KUIT_JiveFormName {
            get { return strKUIT_JiveFormName; }
            set { strKUIT_JiveFormName = value; }
        }
        public Int32 KUIT_RecordNo {
            get { return nKUIT_RecordNo; }
            set { nKUIT_RecordNo = value; }
        }

    }
}

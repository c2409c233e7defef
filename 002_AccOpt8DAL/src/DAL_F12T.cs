/*
 * Carries one F12T row and writes it to the F12T table. The F12T class holds a three-part key
 * (KDAT_No, UtiwakeID, LineNo), a LastIndex flag and three values, and hands out those values
 * either one at a time by form position or as an ordered string list. F12T_DAL turns a row or a
 * key into parameterized INSERT, DELETE and UPDATE statements, each run on a new DBConnection, and
 * reports the outcome as a bool; any exception becomes false. A zero Date, a zero Money and a null
 * or empty Kind are all written as NULL.
 */
using System;
using System.Collections.Generic;
using AccOpt8DAL.SqlHelper;
using System.Data.SqlClient;

namespace AccOpt8DAL
{
  public class F12T
  {
    #region column definition

    /// <summary>
    /// Kdat_No
    /// </summary>
    public int F12T_KDAT_No { get; set; }

    /// <summary>
    /// Kuit_UtiwakeID
    /// </summary>
    public int F12T_KUIT_UtiwakeID { get; set; }

    /// <summary>
    /// LineNo
    /// </summary>
    public int F12T_LineNo { get; set; }

    /// <summary>
    /// LastIndex
    /// </summary>
    public bool F12T_LastIndex { get; set; }

    /// <summary>
    /// 発生日
    /// </summary>
    public int F12T_Date { get; set; }

    /// <summary>
    /// 種類
    /// </summary>
    public string F12T_Kind { get; set; }

    /// <summary>
    /// 金額
    /// </summary>
    public decimal F12T_Money { get; set; }

    #endregion

    /// <summary>
    /// Maps form position 1 to Date, 2 to Kind and 4 to Money; 3, like every other unmapped number,
    /// falls through to F12T_KDAT_No. The value is converted to the caller's T, so asking for int
    /// at position 2 when Kind is "A" throws FormatException, and a null Kind with a value-type T
    /// throws as well.
    /// </summary>
    public T GetValueByIFMTNo<T>(int nIFMTNo)
    {
      {
        switch (nIFMTNo)
        {
          case 1: return (T) Convert.ChangeType(this.F12T_Date, typeof(T));
          case 2: return (T) Convert.ChangeType(this.F12T_Kind, typeof(T));
          case 4: return (T)Convert.ChangeType(this.F12T_Money, typeof(T));
          default: return (T) Convert.ChangeType(this.F12T_KDAT_No, typeof(T));
        }
      }
    }

    /// <summary>
    /// Values come out in form order Date, Kind, Money, so list index 2 matches position 4 of
    /// GetValueByIFMTNo; the key fields and LastIndex are left out. A zero Date gives "0" here even
    /// though it is stored as NULL, and a null Kind is added as null.
    /// </summary>
    public List<string> GetListData()
    {
      List<string> objListData = new List<string>();
      {
        objListData.Add(this.F12T_Date.ToString());
        objListData.Add(this.F12T_Kind);
        objListData.Add(this.F12T_Money.ToString());
      }

      return objListData;
    }
  }

  public static class F12T_DAL
  {
    public static bool InsertByUtiwakeID(F12T objF12TData)
    {
      bool bResult = true;
      {
        try
        {
          // VALUES has no column list, so the seven parameters must follow the table's column
          // order: KDAT_No, UtiwakeID, LineNo, LastIndex, Date, Kind, Money.
          string strQuery = @"INSERT INTO F12T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Date, @Kind,
                              @Money);";
          DBConnection objConn = new DBConnection();
          // Zero means no value: a row with Date 0 and Money 0 is inserted with both columns NULL,
          // and an empty Kind is stored as NULL rather than as "".
          SqlParameter[] paramInsertF12TData =
          {
            new SqlParameter("@KDAT_No", objF12TData.F12T_KDAT_No),
            new SqlParameter("@UtiwakeID", objF12TData.F12T_KUIT_UtiwakeID),
            new SqlParameter("@LineNo", objF12TData.F12T_LineNo),
            new SqlParameter("@LastIndex", objF12TData.F12T_LastIndex),
            new SqlParameter("@Date", objF12TData.F12T_Date == 0 ? (Object) DBNull.Value: (Object) objF12TData.F12T_Date),
            new SqlParameter("@Kind", !string.IsNullOrEmpty(objF12TData.F12T_Kind) ? (Object) objF12TData.F12T_Kind : (Object) DBNull.Value),
            new SqlParameter("@Money", objF12TData.F12T_Money == 0 ? (Object) DBNull.Value : (Object) objF12TData.F12T_Money)
          };

          bResult = objConn.executeInsertQuery(strQuery, paramInsertF12TData);
        }
        catch
        {
          // A thrown exception and a false result from executeInsertQuery both reach the caller as
          // false.
          return false;
        }

        return bResult;
      }
    }

    public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
    {
      bool bResult = true;
      {
        try
        {
          // Removes only the row that matches all three key values; no other row's LineNo changes
          // here.
          string strQuery = @"DELETE FROM F12T WHERE F12T_KDAT_No = @KDAT_No AND F12T_KUIT_UtiwakeID = @UtiwakeID
                              AND F12T_LineNo = @LineNo;";

          DBConnection objConn = new DBConnection();
          SqlParameter[] paramData =
          {
            new SqlParameter("@KDAT_No", nKDATNo),
            new SqlParameter("@UtiwakeID", nUtiwakeID),
            new SqlParameter("@LineNo", nLineNo)
          };

          bResult = objConn.executeDeleteQuery(strQuery, paramData);
        }
        catch
        {
          return false;
        }

        return bResult;
      }
    }

    /// <summary>
    /// The WHERE clause uses the LineNo still held in objF12TData, and SET writes nLineNo, so the
    /// object must carry the old number. For example, a row at LineNo 3 called with nLineNo 2
    /// becomes LineNo 2.
    /// </summary>
    public static bool UpdateLineNo(F12T objF12TData, int nLineNo)
    {
      bool bResult = true;
      {
        try
        {
          string strQuery = @"UPDATE F12T SET F12T_LineNo = @newLineNo WHERE F12T_KDAT_No = @KDAT_No
                              AND F12T_KUIT_UtiwakeID = @UtiwakeID AND F12T_LineNo = @LineNo;";

          DBConnection objConn = new DBConnection();
          SqlParameter[] paramUpdateF12TData =
          {
            new SqlParameter("@KDAT_No", objF12TData.F12T_KDAT_No),
            new SqlParameter("@UtiwakeID", objF12TData.F12T_KUIT_UtiwakeID),
            new SqlParameter("@LineNo", objF12TData.F12T_LineNo),
            new SqlParameter("@newLineNo", nLineNo)
          };

          bResult = objConn.executeUpdateQuery(strQuery, paramUpdateF12TData);
        }
        catch
        {
          return false;
        }

        return bResult;
      }
    }

    public static bool UpdateDataByLineNo(F12T objF12TData)
    {
      bool bResult = true;
      {
        try
        {
          // Matches on the three key values and overwrites LastIndex, Date, Kind and Money, so the
          // key columns never change here. Any Date, Money or Kind that is zero or empty replaces
          // the stored value with NULL.
          string strQuery = @"UPDATE F12T SET F12T_LastIndex = @LastIndex, F12T_Date = @Date, F12T_Kind= @Kind,
                             F12T_Money= @Money WHERE F12T_KDAT_No = @KDAT_No
                              AND F12T_KUIT_UtiwakeID = @UtiwakeID AND F12T_LineNo = @LineNo;";

          DBConnection objConn = new DBConnection();
          SqlParameter[] paramData =
          {
            new SqlParameter("@KDAT_No", objF12TData.F12T_KDAT_No),
            new SqlParameter("@UtiwakeID", objF12TData.F12T_KUIT_UtiwakeID),
            new SqlParameter("@LineNo", objF12TData.F12T_LineNo),
            new SqlParameter("@LastIndex", objF12TData.F12T_LastIndex),
            new SqlParameter("@Date", objF12TData.F12T_Date == 0 ? (Object) DBNull.Value: (Object) objF12TData.F12T_Date),
            new SqlParameter("@Kind", !string.IsNullOrEmpty(objF12TData.F12T_Kind) ? (Object) objF12TData.F12T_Kind : (Object) DBNull.Value),
            new SqlParameter("@Money", objF12TData.F12T_Money == 0 ? (Object) DBNull.Value : (Object) objF12TData.F12T_Money)
          };

          bResult = objConn.executeUpdateQuery(strQuery, paramData);
        }
        catch
        {
          return false;
        }

        return bResult;
      }
    }
  }
}

/*
 * Carries one F13T row and writes it to the F13T table. The class holds a three-part key (KDAT_No,
 * UtiwakeID, LineNo), a LastIndex flag and nine value fields, and hands out the values either by
 * form position or as a string list. F13T_DAL builds parameterized INSERT, DELETE and UPDATE
 * statements and runs each one on a new DBConnection. Empty strings, a zero Money, a zero Interest
 * and a zero Rate all go to the database as NULL. The two update methods turn any exception into
 * false, while the insert and the delete let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using AccOpt8DAL.SqlHelper;

namespace AccOpt8DAL
{
  public class F13T
  {
    #region column definition

    /// <summary>
    /// Kdat_No
    /// </summary>
    public int F13T_KDAT_No { get; set; }

    /// <summary>
    /// Kuit_UtiwakeID
    /// </summary>
    public int F13T_KUIT_UtiwakeID { get; set; }

    /// <summary>
    /// LineNo
    /// </summary>
    public int F13T_LineNo { get; set; }

    /// <summary>
    /// LastIndex
    /// </summary>
    public bool F13T_LastIndex { get; set; }

    /// <summary>
    /// 種類
    /// </summary>
    public string F13T_Kind { get; set; }

    /// <summary>
    /// 氏名又は商号
    /// </summary>
    public string F13T_Name { get; set; }

    /// <summary>
    /// 住所又は本店所在地
    /// </summary>
    public string F13T_Address { get; set; }

    /// <summary>
    /// 関係
    /// </summary>
    public string F13T_Relate { get; set; }

    /// <summary>
    /// 本年中における貸付金の額
    /// </summary>
    public decimal F13T_Money { get; set; }

    /// <summary>
    /// 本年中における利子の額
    /// </summary>
    public decimal F13T_Interst { get; set; }

    /// <summary>
    /// 本年中における利子の割合
    /// </summary>
    public double F13T_Rate { get; set; }

    /// <summary>
    /// 利子の割合が高い理由
    /// </summary>
    public string F13T_Reason { get; set; }

    /// <summary>
    /// 担保物
    /// </summary>
    public string F13T_Tanpo { get; set; }

    #endregion

    /// <summary>
    /// Form positions 3 and 4 are Relate and Address, the reverse of the column order.
    /// F13T_Reason has no position, and any unmapped number returns F13T_KDAT_No. A null string
    /// field throws when T is a value type.
    /// </summary>
    public T GetValueByIFMTNo<T>(int nIFMTNo)
    {
      {
        // Position 7 returns the double Rate converted to T. With T as decimal, a Rate of 0.5
        // comes back as 0.5m; with T as string, it comes back as culture-dependent text.
        switch (nIFMTNo)
        {
          case 1: return (T) Convert.ChangeType(this.F13T_Kind, typeof(T));
          case 2: return (T) Convert.ChangeType(this.F13T_Name, typeof(T));
          case 3: return (T) Convert.ChangeType(this.F13T_Relate, typeof(T));
          case 4: return (T) Convert.ChangeType(this.F13T_Address, typeof(T));
          case 5: return (T) Convert.ChangeType(this.F13T_Money, typeof(T));
          case 6: return (T) Convert.ChangeType(this.F13T_Interst, typeof(T));
          case 7: return (T) Convert.ChangeType(this.F13T_Rate, typeof(T));
          case 8: return (T) Convert.ChangeType(this.F13T_Tanpo, typeof(T));
          default: return (T) Convert.ChangeType(this.F13T_KDAT_No, typeof(T));
        }
      }
    }

    /// <summary>
    /// The list skips Kind and Reason and gives positions 2 to 8 in order, so index i holds
    /// position i + 2. Index 0 is Name, index 1 is Relate and index 6 is Tanpo. Numbers use
    /// current-culture ToString, and null strings stay null.
    /// </summary>
    public List<string> GetListData()
    {
      List<string> objListData = new List<string>();
      {
        objListData.Add(this.F13T_Name);
        objListData.Add(this.F13T_Relate);
        objListData.Add(this.F13T_Address);
        objListData.Add(this.F13T_Money.ToString());
        objListData.Add(this.F13T_Interst.ToString());
        objListData.Add(this.F13T_Rate.ToString());
        objListData.Add(this.F13T_Tanpo);
      }

      return objListData;
    }
  }

  public static class F13T_DAL
  {
    public static bool InsertByUtiwakeID(F13T objF13TData)
    {
      // VALUES is positional, with Address before Relate, so the parameter order must match the
      // table's column order. The UPDATE below names its columns instead.
      string strQuery = @"INSERT INTO F13T VALUES(@KDAT_No, @UtiwakeID, @LineNo, @LastIndex, @Kind, @Name, @Address,
                              @Relate, @Money, @Interest, @Rate, @Reason, @Tanpo);";

      DBConnection objConn = new DBConnection();
      // Each empty string, each zero Money or Interest, and a zero Rate becomes DBNull, so a row
      // with Interest 0 and Rate 0 is stored with both columns NULL.
      SqlParameter[] paramInsertF13TData =
      {
        new SqlParameter("@KDAT_No", objF13TData.F13T_KDAT_No),
        new SqlParameter("@UtiwakeID", objF13TData.F13T_KUIT_UtiwakeID),
        new SqlParameter("@LineNo", objF13TData.F13T_LineNo),
        new SqlParameter("@LastIndex", objF13TData.F13T_LastIndex),
        new SqlParameter("@Kind", !string.IsNullOrEmpty(objF13TData.F13T_Kind) ? (Object) objF13TData.F13T_Kind : (Object) DBNull.Value),
        new SqlParameter("@Name", !string.IsNullOrEmpty(objF13TData.F13T_Name) ? (Object) objF13TData.F13T_Name : (Object) DBNull.Value),
        new SqlParameter("@Address", !string.IsNullOrEmpty(objF13TData.F13T_Address) ? (Object) objF13TData.F13T_Address : (Object) DBNull.Value),
        new SqlParameter("@Relate", !string.IsNullOrEmpty(objF13TData.F13T_Relate) ? (Object) objF13TData.F13T_Relate : (Object) DBNull.Value),
        new SqlParameter("@Money", objF13TData.F13T_Money == 0 ? (Object) DBNull.Value : (Object) objF13TData.F13T_Money),
        new SqlParameter("@Interest", objF13TData.F13T_Interst == 0 ? (Object) DBNull.Value : (Object) objF13TData.F13T_Interst),
        new SqlParameter("@Rate", objF13TData.F13T_Rate == 0 ? (Object) DBNull.Value : (Object) objF13TData.F13T_Rate),
        new SqlParameter("@Reason", !string.IsNullOrEmpty(objF13TData.F13T_Reason) ? (Object) objF13TData.F13T_Reason : (Object) DBNull.Value),
        new SqlParameter("@Tanpo", !string.IsNullOrEmpty(objF13TData.F13T_Tanpo) ? (Object) objF13TData.F13T_Tanpo : (Object) DBNull.Value)
      };

      // There is no try/catch here, so an exception from DBConnection or from the query reaches
      // the caller instead of becoming false.
      return objConn.executeInsertQuery(strQuery, paramInsertF13TData);
    }

    public static bool DeleteDataByLineNo(int nKDATNo, int nUtiwakeID, int nLineNo)
    {
      // Deletes only the row that matches all three key values; other rows keep their LineNo, and
      // any exception reaches the caller.
      string strQuery = @"DELETE FROM F13T WHERE F13T_KDAT_No = @KDAT_No AND F13T_KUIT_UtiwakeID = @UtiwakeID
                              AND F13T_LineNo = @LineNo;";
      DBConnection objConn = new DBConnection();
      SqlParameter[] paramData =
      {
        new SqlParameter("@KDAT_No", nKDATNo),
        new SqlParameter("@UtiwakeID", nUtiwakeID),
        new SqlParameter("@LineNo", nLineNo)
      };

      return objConn.executeDeleteQuery(strQuery, paramData);
    }

    /// <summary>
    /// Moves one row: the WHERE clause matches the LineNo still held in objF13TData and SET writes
    /// nLineNo, so the object must carry the old number. For example, old 5 with nLineNo 4 moves
    /// the row from 5 to 4.
    /// </summary>
    public static bool UpdateLineNo(F13T objF13TData, int nLineNo)
    {
      bool bResult = true;
      {
        try
        {
          string strQuery = @"UPDATE F13T SET F13T_LineNo = @newLineNo WHERE F13T_KDAT_No = @KDAT_No
                              AND F13T_KUIT_UtiwakeID = @UtiwakeID AND F13T_LineNo = @LineNo;";

          DBConnection objConn = new DBConnection();
          SqlParameter[] paramUpdateF13TData =
          {
            new SqlParameter("@KDAT_No", objF13TData.F13T_KDAT_No),
            new SqlParameter("@UtiwakeID", objF13TData.F13T_KUIT_UtiwakeID),
            new SqlParameter("@LineNo", objF13TData.F13T_LineNo),
            new SqlParameter("@newLineNo", nLineNo)
          };

          bResult = objConn.executeUpdateQuery(strQuery, paramUpdateF13TData);
        }
        catch
        {
          return false;
        }

        return bResult;
      }
    }

    public static bool UpdateDataByLineNo(F13T objF13TData)
    {
      bool bResult = true;
      {
        try
        {
          // Matches on the three key values and rewrites every other column. Any field left empty
          // or zero on objF13TData clears that column to NULL instead of keeping its stored value.
          string strQuery = @"UPDATE F13T SET F13T_LastIndex = @LastIndex, F13T_Kind = @Kind,
                              F13T_Name = @Name, F13T_Relate = @Relate, F13T_Address = @Address,F13T_Money = @Money,
                              F13T_Interst = @Interest, F13T_Rate = @Rate, F13T_Reason = @Reason,
                              F13T_Tanpo = @Tanpo WHERE F13T_KDAT_No = @KDAT_No
                              AND F13T_KUIT_UtiwakeID = @UtiwakeID AND F13T_LineNo = @LineNo;";

          DBConnection objConn = new DBConnection();
          // Parameters are matched by name, so this array's order, with Relate before Address,
          // need not follow the SET list.
          SqlParameter[] paramData =
          {
            new SqlParameter("@KDAT_No", objF13TData.F13T_KDAT_No),
            new SqlParameter("@UtiwakeID", objF13TData.F13T_KUIT_UtiwakeID),
            new SqlParameter("@LineNo", objF13TData.F13T_LineNo),
            new SqlParameter("@LastIndex", objF13TData.F13T_LastIndex),
            new SqlParameter("@Kind", !string.IsNullOrEmpty(objF13TData.F13T_Kind) ? (Object) objF13TData.F13T_Kind : (Object) DBNull.Value),
            new SqlParameter("@Name", !string.IsNullOrEmpty(objF13TData.F13T_Name) ? (Object) objF13TData.F13T_Name : (Object) DBNull.Value),
            new SqlParameter("@Relate", !string.IsNullOrEmpty(objF13TData.F13T_Relate) ? (Object) objF13TData.F13T_Relate : (Object) DBNull.Value),
            new SqlParameter("@Address", !string.IsNullOrEmpty(objF13TData.F13T_Address) ? (Object) objF13TData.F13T_Address : (Object) DBNull.Value),
            new SqlParameter("@Money", objF13TData.F13T_Money == decimal.Zero ? (Object) DBNull.Value : (Object) objF13TData.F13T_Money),
            new SqlParameter("@Interest", objF13TData.F13T_Interst == decimal.Zero ? (Object) DBNull.Value : (Object) objF13TData.F13T_Interst),
            new SqlParameter("@Rate", objF13TData.F13T_Rate == 0 ? (Object) DBNull.Value : (Object) objF13TData.F13T_Rate),
            new SqlParameter("@Reason", !string.IsNullOrEmpty(objF13TData.F13T_Reason) ? (Object) objF13TData.F13T_Reason : (Object) DBNull.Value),
            new SqlParameter("@Tanpo", !string.IsNullOrEmpty(objF13TData.F13T_Tanpo) ? (Object) objF13TData.F13T_Tanpo : (Object) DBNull.Value)
          };

          bResult = objConn.executeUpdateQuery(strQuery, paramData);
        }
        catch
        {
          // An exception is reported as false, the same as a false result from executeUpdateQuery.
          return false;
        }

        return bResult;
      }
    }
  }
}

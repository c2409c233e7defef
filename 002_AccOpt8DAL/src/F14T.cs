/*
 * Holds one F14T row: a three-part key, a LastIndex flag and twelve value fields, handed out
 * either by form position or as a string list. GetValueByIFMTNo reads one of two numberings chosen
 * by bR60301Format, and the two differ only in whether Number takes position 6. GetListData lists
 * the values in the numbering without Number and then appends Number at the end.
 */
using System;
using System.Collections.Generic;

namespace AccOpt8DAL
{
  public class F14T
  {
    #region column definition

    /// <summary>
    /// Kdat_No
    /// </summary>
    public int F14T_KDAT_No { get; set; }

    /// <summary>
    /// Kuit_UtiwakeID
    /// </summary>
    public int F14T_KUIT_UtiwakeID { get; set; }

    /// <summary>
    /// LineNo
    /// </summary>
    public int F14T_LineNo { get; set; }

    /// <summary>
    /// LastIndex
    /// </summary>
    public bool F14T_LastIndex { get; set; }

    /// <summary>
    /// 種類
    /// </summary>
    public string F14T_Kind { get; set; }

    /// <summary>
    /// 所在地
    /// </summary>
    public string F14T_Place { get; set; }

    /// <summary>
    /// 品目
    /// </summary>
    public string F14T_Item { get; set; }

    /// <summary>
    /// 数量 / 面積
    /// </summary>
    public double F14T_AllArea { get; set; }

    /// <summary>
    /// 譲渡の年月日
    /// </summary>
    public int F14T_Date { get; set; }

    /// <summary>
    /// Number has position 6 only when bR60301Format is true; otherwise it is read only through
    /// GetListData, where it is the last entry.
    /// </summary>
    public string F14T_Number { get; set; }

    /// <summary>
    /// 譲受者又は使用者の氏名又は名称
    /// </summary>
    public string F14T_Name { get; set; }

    /// <summary>
    /// 譲受者又は使用者の住所又は本店所在地
    /// </summary>
    public string F14T_Address { get; set; }

    /// <summary>
    /// 数量 / 面積
    /// </summary>
    public double F14T_Area { get; set; }

    /// <summary>
    /// 代金の額
    /// </summary>
    public decimal F14T_Money { get; set; }

    /// <summary>
    /// 代金の総額
    /// </summary>
    public decimal F14T_AllMoney { get; set; }

    /// <summary>
    /// 代金のうち本年中の授受済価額
    /// </summary>
    public int F14T_GetDate { get; set; }

    #endregion

    /// <summary>
    /// With bR60301Format true, positions run 1 to 12, with Number at 6 and each later field moved
    /// up one. With false, positions run 1 to 11 and Number has none. For example, position 9
    /// yields Area in the first case and Money in the second. Position 12 yields GetDate in the
    /// first case and F14T_KDAT_No in the second, as does any unmapped number.
    /// </summary>
    public T GetValueByIFMTNo<T>(int nIFMTNo, bool bR60301Format)
    {
      {
        if (bR60301Format)
        {
          switch (nIFMTNo)
          {
            case 1: return (T) Convert.ChangeType(this.F14T_Kind, typeof(T));
            case 2: return (T) Convert.ChangeType(this.F14T_Place, typeof(T));
            case 3: return (T) Convert.ChangeType(this.F14T_Item, typeof(T));
            case 4: return (T) Convert.ChangeType(this.F14T_AllArea, typeof(T));
            case 5: return (T) Convert.ChangeType(this.F14T_Date, typeof(T));
            case 6: return (T) Convert.ChangeType(this.F14T_Number, typeof(T));
            case 7: return (T) Convert.ChangeType(this.F14T_Name, typeof(T));
            case 8: return (T) Convert.ChangeType(this.F14T_Address, typeof(T));
            case 9: return (T)Convert.ChangeType(this.F14T_Area, typeof(T));
            case 10: return (T)Convert.ChangeType(this.F14T_Money, typeof(T));
            case 11: return (T) Convert.ChangeType(this.F14T_AllMoney, typeof(T));
            case 12: return (T) Convert.ChangeType(this.F14T_GetDate, typeof(T));
            default: return (T) Convert.ChangeType(this.F14T_KDAT_No, typeof(T));
          }
        }
        else
        {
          switch (nIFMTNo)
          {
            case 1: return (T)Convert.ChangeType(this.F14T_Kind, typeof(T));
            case 2: return (T)Convert.ChangeType(this.F14T_Place, typeof(T));
            case 3: return (T)Convert.ChangeType(this.F14T_Item, typeof(T));
            case 4: return (T)Convert.ChangeType(this.F14T_AllArea, typeof(T));
            case 5: return (T)Convert.ChangeType(this.F14T_Date, typeof(T));
            case 6: return (T)Convert.ChangeType(this.F14T_Name, typeof(T));
            case 7: return (T)Convert.ChangeType(this.F14T_Address, typeof(T));
            case 8: return (T)Convert.ChangeType(this.F14T_Area, typeof(T));
            case 9: return (T)Convert.ChangeType(this.F14T_Money, typeof(T));
            case 10: return (T)Convert.ChangeType(this.F14T_AllMoney, typeof(T));
            case 11: return (T)Convert.ChangeType(this.F14T_GetDate, typeof(T));
            default: return (T)Convert.ChangeType(this.F14T_KDAT_No, typeof(T));
          }
        }
      }
    }

    /// <summary>
    /// Index i holds position i + 1 of the numbering without Number, so index 7 is Area and index
    /// 10 is GetDate. Number is appended at index 11, not at its R60301 position 6. Doubles and
    /// decimals use current-culture ToString, and null strings stay null.
    /// </summary>
    public List<string> GetListData()
    {
      List<string> objListData = new List<string>();
      {
        objListData.Add(this.F14T_Kind);
        objListData.Add(this.F14T_Place);
        objListData.Add(this.F14T_Item);
        objListData.Add(this.F14T_AllArea.ToString());
        objListData.Add(this.F14T_Date.ToString());
        objListData.Add(this.F14T_Name);
        objListData.Add(this.F14T_Address);
        objListData.Add(this.F14T_Area.ToString());
        objListData.Add(this.F14T_Money.ToString());
        objListData.Add(this.F14T_AllMoney.ToString());
        objListData.Add(this.F14T_GetDate.ToString());
        objListData.Add(this.F14T_Number);
      }

      return objListData;
    }
  }
}

/*
 * Builds SELECT statements for a named detail table from IFMT field definitions. MakeSQL sums the
 * amount fields grouped by up to five title columns, and MakeSQL_Sort lists every column ordered
 * by chosen fields. Column names are found by field position, and combo fields (type 4) get a LEFT
 * JOIN to CBIT so they sort by CBIT list number rather than by text. MakeSQL leaves the title
 * column names and counts in static fields, so these describe only the latest call. The remaining
 * methods each call IFMT_BLL.GetN010ListHeaderInfo first and then read IFMT_BLL.lstIFMT, filtering
 * it by edit ID and by IFMT_Attribute3 == 1.
 */
using System;

using AccOpt8DAL;
using SqlHelper = AccOpt8DAL.SqlHelper;

namespace AccOpt8BLL
{
    public class UchiwakeData_BLL
    {
        #region 抽出SQL文
        /// <summary>
        /// MakeSQL replaces this with its own five-slot array of title column names, in which only
        /// the first nTitleFileName entries are set.
        /// </summary>
        public static string[] TitleFieldName = new string[4];
        public static int nTitleFileName = 0;
        /// <summary>
        /// GetSumQuery sets this to the number of SUM columns, which are named MYTOTAL0 up to
        /// MYTOTAL(n-1).
        /// </summary>
        public static int nMoneyField = 0;
        public static int[] IndexMoneyField = null;

        /// <summary>
        /// Returns the name of the column at the given 1-based ORDINAL_POSITION of the table.
        /// Callers pass IFMT_DBFieldNo + 1, so DBFieldNo 0 means the first column. If several rows
        /// come back the last one wins. If none come back the result is an empty string, which ends
        /// up in the SQL as a bare "Table." reference.
        /// </summary>
        private static string GetSchemaNameTable(string strTableName, int nTableFieldNo)
        {
            string strSQL;
            string strRet = "";
            SqlHelper.DBConnection db = new SqlHelper.DBConnection();
            strSQL = "select COLUMN_NAME from INFORMATION_SCHEMA.columns where table_name = @TableName and ORDINAL_POSITION = @OrdinalPosition;";

            System.Data.SqlClient.SqlParameter[] sqlParams = new System.Data.SqlClient.SqlParameter[]
            {
                new System.Data.SqlClient.SqlParameter("@TableName", (object)strTableName ?? DBNull.Value),
                new System.Data.SqlClient.SqlParameter("@OrdinalPosition", (object)nTableFieldNo)
            };

            foreach (System.Data.DataRow t in db.executeSelectQuery(strSQL, sqlParams).Rows)
            {
                strRet = t[0].ToString();
            }

            return strRet;
        }

        /// <summary>
        /// Starts the select list with one SUM per amount field (IFMT_Attribute1 == 2), in IFMT row
        /// order. Each term ends in a comma so the title columns MakeSQL appends follow directly.
        /// Example: amount fields at DBFieldNo 3 and 5 give "SELECT  SUM(T.c4) AS MYTOTAL0,
        /// SUM(T.c6) AS MYTOTAL1,", where c4 and c6 are the fourth and sixth columns. With no
        /// amount fields the result is just "SELECT ".
        /// </summary>
        private static string GetSumQuery(string strTableName, int nKDATNo, int nEditID)
        {
            string strIFMT_Attribute1 = string.Empty;
            string strSQL = "SELECT ";
            string strFieldNo = string.Empty;
            string strColumnName = string.Empty;
            SqlHelper.DBConnection db = new SqlHelper.DBConnection();
            System.Data.DataTable Tb;
            int nMoneyField = 0;

            Tb = AccOpt8DAL.IFMT_DAL.GetIFMTInfoByEditID(nEditID);

            for (int i = 0; i < Tb.Rows.Count; i++)
            {
                if (Convert.ToInt32(Tb.Rows[i]["IFMT_Attribute1"]) == 2)
                {
                    Console.WriteLine(Tb.Rows[i]["IFMT_Attribute1"].ToString());
                    strFieldNo = (Convert.ToInt32(Tb.Rows[i]["IFMT_DBFieldNo"]) + 1).ToString();
                    strColumnName = GetSchemaNameTable(strTableName, Convert.ToInt32(strFieldNo));
                    strSQL += " " + "SUM(" + strTableName + "." + strColumnName + ") AS MYTOTAL" + nMoneyField + ",";
                    nMoneyField++;
                }
            }
            // Publishes the SUM count through the static field; the local of the same name hid
            // that field until this point.
            UchiwakeData_BLL.nMoneyField = nMoneyField;
            return strSQL;
        }

        /// <summary>
        /// Opens the filter group with " AND (" and adds "col &lt;&gt; 0" for each amount field,
        /// joined by OR, so a row passes when any amount is non-zero. The group is left open, and
        /// MakeSQL adds the title terms and the closing parenthesis.
        /// </summary>
        private static string GetWhere2Query(string strTableName, int nKDATNo, int nEditID)
        {
            string strSQL = " AND (";
            string strFieldNo = string.Empty;
            string strColumnName = string.Empty;
            System.Data.DataTable Tb;
            short nCountMoney = 0;

            Tb = AccOpt8DAL.IFMT_DAL.GetIFMTInfoByEditID(nEditID);
            for (int i = 0; i < Tb.Rows.Count; i++)
            {
                if (Convert.ToInt32(Tb.Rows[i]["IFMT_Attribute1"]) == 2)
                {
                    if (nCountMoney != 0) strSQL += " OR ";
                    Console.WriteLine(Tb.Rows[i]["IFMT_Attribute1"].ToString());
                    strFieldNo = (Convert.ToInt32(Tb.Rows[i]["IFMT_DBFieldNo"]) + 1).ToString();
                    strColumnName = GetSchemaNameTable(strTableName, Convert.ToInt32(strFieldNo));
                    strSQL += strTableName + "." + strColumnName + " <> 0 ";
                    nCountMoney++;
                }
            }

            return strSQL;
        }

        /// <summary>
        /// strFieldnoSTR is a comma-separated list of single-digit field numbers, for example
        /// "1,3". Commas are skipped and every other character is read as one digit, so "12" counts
        /// as two fields. nTitleFieldNo and strTitleFieldName hold 5 slots each.
        /// </summary>
        public static string MakeSQL(string strTableName, int nModeFilter, int nKDATNo, int nUtiwakeID, int nEditID, string strFieldnoSTR)
        {
            // Builds the statement in separate pieces (select list, FROM, four join slots, WHERE,
            // OR group, GROUP BY, ORDER BY) and joins them only at the end, because each title
            // field adds to several pieces. A fifth combo title field would need strSqlJoin[4] and
            // throws.
            int nFieldCnt;
            int[] nTitleFieldNo = new int[5];
            string[] strTitleFieldName = new string[5];
            int index = 0;

            string strSqlList = null;
            string strSqlTabOrJoin = null;
            string strSqlWhere = null;
            string strSqlWhere2 = null;
            string strSqlGroup = null;
            string strSqlOrder = null;
            string[] strSqlJoin = new string[4];
            string Ufield = null;
            int nCountFieldNo = 0;
            int nCntJoin = 0;
            string T02List = null;
            int CBIT_ID = 0;
            int i = 0;
            int j = 0;
            int k = 0;


            nFieldCnt = 0;

            j = 0;

            // Maps each field-number digit to its IFMT_DBFieldNo through the DAL. A character
            // other than a digit or comma makes Convert.ToInt32 throw FormatException, and a sixth
            // digit throws IndexOutOfRangeException.
            for (index = 0; index < strFieldnoSTR.Length; index++)
            {
                if (strFieldnoSTR[index] != ',')
                {

                    nTitleFieldNo[j] = AccOpt8DAL.IFMT_DAL.GetDBFieldNoByEditNoByIFMTNo(nEditID, Convert.ToInt32(strFieldnoSTR[index].ToString()));

                    nFieldCnt++;
                    j++;

                }
            }

            strSqlList = GetSumQuery(strTableName, nKDATNo, nEditID);

            strSqlTabOrJoin = "FROM " + strTableName + " ";

            // The key columns are named after the table itself ("<table>_KDAT_No",
            // "<table>_KUIT_UtiwakeID"), and both numbers are written into the text as literals.
            strSqlWhere = "WHERE " + strTableName + "." + strTableName + "_KDAT_No = " + nKDATNo.ToString() + " " + "AND " + strTableName + "." + strTableName + "_KUIT_UtiwakeID=" + nUtiwakeID.ToString() + " ";

            strSqlWhere2 = GetWhere2Query(strTableName, nKDATNo, nEditID);

            strSqlGroup = "GROUP BY ";
            strSqlOrder = "ORDER BY ";



            nCntJoin = 0;
            nCountFieldNo = 0;

            for (i = 0; i <= nFieldCnt - 1; i++)
            {
                strTitleFieldName[i] = GetSchemaNameTable(strTableName, nTitleFieldNo[i] + 1);


                // The first title column needs no comma, because GetSumQuery's list already ends
                // with one or is only "SELECT ".
                if (i > 0)
                {
                    strSqlList += ",";
                }


                strSqlList = strSqlList + strTableName + "." + strTitleFieldName[i];

                // Title columns join the OR group, so a row whose amounts are all zero is still
                // kept when any title field is not null. With no amount fields the group is still
                // empty, so the first term takes no OR.
                if (strSqlWhere2.Length > " AND (".Length) strSqlWhere2 = strSqlWhere2 + " " + "OR ";
                strSqlWhere2 = strSqlWhere2 + strTableName + "." + strTitleFieldName[i] + " IS NOT NULL ";



                // A type 4 field is joined to CBIT on the KDAT number, on CBIT_ListName equal to
                // the column's text, and on the field's combo ID. CBIT_ListNo is selected as
                // Expr1, Expr2 and so on, so rows group and sort by list number.
                if (AccOpt8DAL.IFMT_DAL.GetIFMTFType(nKDATNo, nEditID, nTitleFieldNo[i]) == 4)
                {
                    CBIT_ID = AccOpt8DAL.IFMT_DAL.GetComboIDByDBFieldNo(nKDATNo, nEditID, nTitleFieldNo[i]);
                    T02List = "Expr" + (nCntJoin + 1).ToString();

                    // Each join after the first gets its own alias CBIT_n and a closing
                    // parenthesis, and FROM is rebuilt with n opening ones, so the joins nest.
                    // Example: for three combo fields FROM becomes "FROM (( T", join 0 has no
                    // parenthesis, and joins 1 and 2 each end with ")".
                    if (nCntJoin > 0)
                    {
                        strSqlGroup += ",CBIT_" + nCntJoin + ".CBIT_ListNo," + strTitleFieldName[i] + " ";
                        strSqlOrder += "," + T02List + " ";
                        strSqlList = strSqlList + ",CBIT_" + nCntJoin + ".CBIT_ListNo AS " + T02List + " ";
                        strSqlJoin[nCntJoin] = "LEFT JOIN CBIT AS CBIT_" + nCntJoin.ToString() + " ON " + strTableName + "." + strTableName + "_KDAT_No = CBIT_" + nCntJoin.ToString() + ".CBIT_KDAT_No" + " AND " + strTableName + "." + strTitleFieldName[i] + " = CBIT_" + nCntJoin + ".CBIT_ListName And CBIT_" + nCntJoin + ".CBIT_ID = " + CBIT_ID + " ";
                        strSqlJoin[nCntJoin] = strSqlJoin[nCntJoin] + ") ";
                        nCountFieldNo = 0;
                        Ufield = "";
                        for (k = 0; k <= nCntJoin - 1; k++)
                        {
                            Ufield += "(";
                        }

                        strSqlTabOrJoin = "FROM " + Ufield + " " + strTableName + " ";
                    }
                    else
                    {
                        // A plain title field before this one already put a term in both lists.
                        if (strSqlOrder.Length > "ORDER BY ".Length) { strSqlGroup += ","; strSqlOrder += ","; }
                        strSqlGroup = strSqlGroup + "CBIT.CBIT_ListNo" + "," + strTableName + "." + strTitleFieldName[i] + " ";
                        strSqlOrder = strSqlOrder + T02List + " ";
                        strSqlList = strSqlList + ",CBIT.CBIT_ListNo AS " + T02List + " ";
                        strSqlJoin[nCntJoin] = "LEFT JOIN CBIT ON " + strTableName + "." + strTableName + "_KDAT_No = CBIT.CBIT_KDAT_No" + " AND " + strTableName + "." + strTitleFieldName[i] + " = CBIT.CBIT_ListName And CBIT.CBIT_ID = " + CBIT_ID + " ";

                    }

                    // The join count picks the next join slot, the alias suffix and the number of
                    // opening parentheses.
                    nCntJoin = nCntJoin + 1;
                }
                else
                {
                    // Adds a comma only when a GROUP BY or ORDER BY term already exists, so the
                    // first term is not preceded by one.
                    if (strSqlGroup.Length > "GROUP BY ".Length) strSqlGroup += ",";
                    if (strSqlOrder.Length > "ORDER BY ".Length) strSqlOrder += ",";
                    strSqlGroup = strSqlGroup + strTableName + "." + strTitleFieldName[i] + " ";
                    strSqlOrder = strSqlOrder + strTableName + "." + strTitleFieldName[i] + " ";
                }

            }

            if (strSqlList != ",")
            {
                strSqlList += " ";
            }

            // The semicolon goes on ORDER BY because it is the last piece of the statement.
            strSqlOrder += ";";

            strSqlWhere2 += ") ";


            string strSql;
            // Join slots left unfilled are null and add nothing to the concatenation. Example:
            // "1,3" with plain field A, combo field C and amount M gives "SELECT SUM(T.M) AS
            // MYTOTAL0,T.A,T.C,CBIT.CBIT_ListNo AS Expr1 FROM T LEFT JOIN CBIT ON … WHERE … AND
            // (T.M <> 0 OR T.A IS NOT NULL OR T.C IS NOT NULL ) GROUP BY T.A ,CBIT.CBIT_ListNo,T.C
            // ORDER BY T.A ,Expr1 ;".
            strSql = strSqlList + strSqlTabOrJoin + strSqlJoin[0] + strSqlJoin[1] + strSqlJoin[2] + strSqlJoin[3] + strSqlWhere + strSqlWhere2 + strSqlGroup + strSqlOrder;

            // Publishes the title names and count for callers to read after this call; the array
            // has five slots whatever the count.
            TitleFieldName = strTitleFieldName;
            nTitleFileName = nFieldCnt;

            return strSql;
        }


        /// <summary>
        /// Builds a SELECT of every column of the KUIT's table for its KDAT number and UtiwakeID,
        /// ordered by the fields listed in strComboSort. That string holds one digit per field at
        /// even positions with one separator between digits, so its length must be odd. For example
        /// "1,3" reads 1 and 3, while an empty string or a trailing separator makes Substring
        /// throw.
        /// </summary>
        public static string MakeSQL_Sort(AccOpt8DAL.KUIT kuit, string strComboSort)
        {
            

            string strRet = "";

            string strTableName = kuit.KUIT_TableName;
            int nUtiwakeID = kuit.KUIT_UtiwakeID;
            int nEditID = kuit.KUIT_EditID;
            int nKDATNo = kuit.KUIT_KDAT_No;
            bool nMoneySort = kuit.KUIT_MoneySort;
           

            string strSqlOrder;
            string strSqlList;
            string strSqlTabOrJoin;
            string strSqlWhere;
            string[] strSqlJoin = new string[4];

            string Ufield;
            int nCntJoin;
            short nLastCount;
            int i;
            short nCountFieldNo;
            int k;

            bool isLastIndex = false;

            short[] nSortIndex = new short[5];

            short nSortCount;

            string strCrCd;
            int nFieldNo;
            int typeField;
            int cbitID;


              isLastIndex = false; 
              nSortCount = 0;


              // The loop runs up to Length inclusive in steps of 2, so the last step reads the
              // final character. nSortIndex has five slots, so at most five digits fit.
              for (short p = 0; p <= strComboSort.Length; p = (short)(p + 2))
              {
                  nSortIndex[nSortCount] = Convert.ToInt16(strComboSort.Substring((int)p, 1));
                  nSortCount++;
              }

              strSqlList = "SELECT " + strTableName + ".* ";

              strSqlTabOrJoin = "FROM " + strTableName + " ";

              strSqlWhere = " WHERE " + strTableName + "." + strTableName + "_KDAT_No = " + nKDATNo + "  " + "AND " + strTableName + "." + strTableName + "_KUIT_UtiwakeID=" + nUtiwakeID + " ";

              strSqlOrder = "ORDER BY ";

              nCntJoin = 0;

              nLastCount = nSortCount;
              nSortCount = 0;

              for (i = 0; i <= nLastCount - 1; i++)
              {
                  // A 0 ends the key list early. With money sorting on, the keys read so far plus
                  // "_Money DESC" form the query, without the _LastIndex key the normal path adds.
                  // With money sorting off, the method returns an empty string.
                  if (nSortIndex[i] == 0)
                  {
                      if (nMoneySort == true)
                      {
                          // The keys before the 0 stay in the query, with their joins.
                          if (strSqlOrder.Length > "ORDER BY ".Length) strSqlOrder += ",";
                          strSqlOrder = strSqlOrder + strTableName + "." + strTableName + "_Money DESC ;";

                          strRet = strSqlList + strSqlTabOrJoin + strSqlJoin[0] + strSqlJoin[1] + strSqlJoin[2] + strSqlJoin[3] + strSqlWhere + strSqlOrder;
                      }
                      else
                      {
                          strRet = "";
                      }

                      return strRet;
                  }
                  
                  strCrCd = string.Empty;
                  System.Data.DataTable Tbsort;

                  // Each key is an IFMT number whose row gives the field type, the combo ID used
                  // in the CBIT join and the DB field number, which the DAL turns into a column
                  // name. A number without an IFMT row makes Rows[0] throw.
                  Tbsort = AccOpt8DAL.IFMT_DAL.GetIFMTInfoByEditIDByNo(nEditID, nSortIndex[i]);
                  typeField = Convert.ToInt32(Tbsort.Rows[0]["IFMT_Attribute1"]);
                  cbitID = Convert.ToInt32(Tbsort.Rows[0]["IFMT_Attribute2"]);
                  nFieldNo = Convert.ToInt32(Tbsort.Rows[0]["IFMT_DBFieldNo"]);

                  strCrCd = AccOpt8DAL.UtiwakeData_DAL.GetColumnNameByTableNameWithDBFieldNo(strTableName, nFieldNo);
                  

                  // Combo fields sort by CBIT list number through a LEFT JOIN, nested with
                  // parentheses as in MakeSQL. The alias "Expr" + nCntJoin + 1 is built by string
                  // concatenation, so the first alias is Expr01 and the second Expr11.
                  if (typeField == 4)
                  {
                      if (nCntJoin > 0)
                      {
                          strSqlOrder = strSqlOrder + "," + "Expr" + nCntJoin + 1 + " ";
                          strSqlList = strSqlList + ",CBIT_" + nCntJoin + ".CBIT_ListNo AS Expr" + nCntJoin + 1 + " ";
                          strSqlJoin[nCntJoin] = "LEFT JOIN CBIT AS CBIT_" + nCntJoin.ToString() + " ON " + strTableName + "." + strTableName + "_KDAT_No = CBIT_" + nCntJoin.ToString() + ".CBIT_KDAT_No" + " AND " + strTableName + "." + strCrCd + " = CBIT_" + nCntJoin + ".CBIT_ListName And CBIT_" + nCntJoin + ".CBIT_ID = " + cbitID + " ";
                          

                          strSqlJoin[nCntJoin] = strSqlJoin[nCntJoin] + ") ";
                          Ufield = "";
                          nCountFieldNo = 0;

                          for (k = 0; k <= (nCntJoin - 1); k++)
                          {
                              Ufield = Ufield + "(";

                          }

                          strSqlTabOrJoin = "FROM " + Ufield + " " + strTableName + " ";

                      }
                      else
                      {
                          // The EndsWith check keeps a comma from being added twice.
                          if (strSqlOrder.Length > "ORDER BY ".Length && strSqlOrder.EndsWith(",") == false)  strSqlOrder += ",";

                          strSqlOrder = strSqlOrder + "Expr" + nCntJoin + 1 + " ";
                          strSqlList = strSqlList + ",CBIT.CBIT_ListNo AS Expr" + nCntJoin + 1 + " ";
                          strSqlJoin[nCntJoin] = "LEFT JOIN CBIT ON " + strTableName + "." + strTableName + "_KDAT_No = CBIT.CBIT_KDAT_No" + " AND " + strTableName + "." + strCrCd + " = CBIT.CBIT_ListName And CBIT.CBIT_ID = " + cbitID + " ";
                          
                      }

                      nCntJoin = nCntJoin + 1;

                  }
                  else
                  {
                      if (strSqlOrder.Length > "ORDER BY ".Length) strSqlOrder += ",";
                      strSqlOrder = strSqlOrder + strTableName + "." + strCrCd + " ";

                  }
              }

              // isLastIndex is still false here on every path that reaches this line, so
              // _LastIndex is always added after the chosen keys.
              if (isLastIndex == false)
              {
                  if (strSqlOrder.Length > "ORDER BY ".Length) strSqlOrder += ",";

                  strSqlOrder = strSqlOrder + strTableName + "_LastIndex ";
                  isLastIndex = true;
              }

              // With money sorting on, amount descending becomes the last sort key.
              if (nMoneySort == true)
              {
                  if (strSqlOrder.Length > "ORDER BY ".Length) strSqlOrder += ",";

                  strSqlOrder = strSqlOrder + strTableName + "." + strTableName + "_Money DESC ";
              }

              strRet = strSqlList + strSqlTabOrJoin + strSqlJoin[0] + strSqlJoin[1] + strSqlJoin[2] + strSqlJoin[3] + strSqlWhere + strSqlOrder;


              return strRet;
           
        }
        #endregion

        #region 印刷タイトル情報取得
        /// <summary>
        /// Returns the IFMT_No of each row GetIFMTMoneyField gives for the edit ID, in row order,
        /// or an empty list when there are none.
        /// </summary>
        public static System.Collections.Generic.List<int> GetListIndexMoney(int nEditID)
        {
            System.Collections.Generic.List<int> ls = new System.Collections.Generic.List<int>();

            foreach (System.Data.DataRow dr in AccOpt8DAL.IFMT_DAL.GetIFMTMoneyField(nEditID).Rows)
            {
                ls.Add(Convert.ToInt32(dr["IFMT_No"]));
            }
            return ls;
        }
        #endregion


        /// <summary>
        /// Reloads IFMT_BLL.lstIFMT for the edit ID. Returns false if any entry with this edit ID
        /// and IFMT number has IFMT_Attribute3 == 1, and true otherwise, including when no entry
        /// matches.
        /// </summary>
        public static   bool PrintOut(int editID, int fieldNo)
        {

            IFMT_BLL.GetN010ListHeaderInfo(editID);

            bool isOut = true;

            

            for (int i = 0; i < IFMT_BLL.lstIFMT.Count; i++)
            {

                if (IFMT_BLL.lstIFMT[i].IFMT_KUIT_EditID == editID && IFMT_BLL.lstIFMT[i].IFMT_No == fieldNo)
                {
                    if (IFMT_BLL.lstIFMT[i].IFMT_Attribute3 == 1)
                    {
                        isOut = false;
                    }
                }
            }

            return isOut;
        }
        /// <summary>
        /// Edit IDs 4, 5, 9, 11, 13, 14, 15, 16 and 17 are replaced by 100 times their value (13
        /// becomes 1300) before loading, and the replaced ID is also used as the filter. Other IDs
        /// are used as given.
        /// </summary>
        public static  System.Collections.Generic.List<string> GetTitlePrint(int editID)
        {
            System.Collections.Generic.List<string> ls = new System.Collections.Generic.List<string>();
            switch (editID )
            {
                case 4:

                    editID = 400;

                    break;

                case 5:

                    editID = 500;

                    break;
                case 9:

                    editID = 900;

                                    break;                
                case 11:
                    editID = 1100;
                    break;

                case 13:
                    editID = 1300;
                    break;
                case 14:
                    editID = 1400;
                    break;
                case 15:
                    editID = 1500;
                                        break;
                case 16:
                    editID = 1600;
                    break;
                                    case 17:
                    editID = 1700;
                    break;
                
            }
            IFMT_BLL.GetN010ListHeaderInfo(editID);
            
            // Collects the IFMT_Name of each marked entry, in list order.
            for (int i = 0; i < IFMT_BLL.lstIFMT.Count; i++)
            {

                if (IFMT_BLL.lstIFMT[i].IFMT_KUIT_EditID == editID && IFMT_BLL.lstIFMT[i].IFMT_Attribute3 == 1)
                {
                    ls.Add(IFMT_BLL.lstIFMT[i].IFMT_Name);
                }
            }


            return ls;
        }

        /// <summary>
        /// Returns true as soon as one value holds data for its field type and false if none does,
        /// so false means the row is empty. lsType comes from GetListType with the unmapped edit ID
        /// and, for some edit IDs, first loses leading entries so that lsType[i] lines up with
        /// lstValue[i]. lstValue must have at least as many items as lsType has left.
        /// </summary>
        public static  bool CheckNullData(int nEditID, System.Collections.Generic.List<string> lstValue)
        {
            System.Collections.Generic.List<int> lsType = GetListType(nEditID);
            switch (nEditID)
            {
                case 2:
                    lsType.RemoveAt(0);
                    lsType.RemoveAt(0);

                    break;
                case 3:
                    lsType.RemoveAt(0);

                    break;
                case 4:
                    lsType.RemoveAt(0);
                    break;

                // After the first two removals, RemoveAt(6) drops what was the ninth entry of the
                // original list.
                case 5:
                    lsType.RemoveAt(0);
                    lsType.RemoveAt(0);
                    lsType.RemoveAt(6);

                    break;

                case 6:
                    lsType.RemoveAt(0);
                    break;
                case 9:
                    lsType.RemoveAt(0);
                    lsType.RemoveAt(0);

                    break;
                case 10:
                    lsType.RemoveAt(0);
                    break;

                case 11:
                    lsType.RemoveAt(0);

                    break;

                case 13:
                    lsType.RemoveAt(0);
                    lsType.RemoveAt(0);
                    lsType.RemoveAt(6);
                    break;

                case 20:
                    lsType.RemoveAt(0);
                    break;
                case 21:
                    lsType.RemoveAt(0);
                    break;

                case 22:
                    lsType.RemoveAt(0);
                    break;
            }
                       
            for (int i = 0; i < lsType.Count; i++)
            {
                int fType = lsType[i];

                // Types 1 and 4 count when the trimmed text is not empty. Types 2, 3 and 5 count
                // when the text parses as a non-zero double, so "0" or non-numeric text counts as
                // empty. Type -1 and any other type are skipped. Example: types [1, 2] with values
                // [" ", "0"] give false, and with ["", "5"] give true.
                switch (fType)
                {
                    case 1:
                    case 4:
                        if (lstValue[i].Trim() != string.Empty)
                        {
                            return true;
                        }
                        break;

                    case 2:
                    case 3:
                    case 5:
                        double db = 0;
                        if (double.TryParse(lstValue[i], out db) == true)
                        {
                            if (db != 0)
                            {
                                return true;
                            }
                        }

                        break;
                }
            }

            return false ;
        }

        /// <summary>
        /// Returns one entry per lstIFMT item with this edit ID, in list order: its IFMT_Attribute1
        /// when Attribute3 == 1, and -1 otherwise. Positions therefore line up with all fields, not
        /// only the marked ones.
        /// </summary>
        public  static  System.Collections.Generic.List<int> GetListType(int editID )
        {
            IFMT_BLL.GetN010ListHeaderInfo(editID);

            System.Collections.Generic.List<int> ls = new System.Collections.Generic.List<int>();
            
            for (int i = 0; i < IFMT_BLL.lstIFMT.Count; i++)
            {
                if (IFMT_BLL.lstIFMT[i].IFMT_KUIT_EditID == editID)
                {
                    if (IFMT_BLL.lstIFMT[i].IFMT_Attribute3 == 1)
                    {
                        ls.Add ( (int)IFMT_BLL.lstIFMT[i].IFMT_Attribute1 );
                    }
                    else
                    {
                        ls.Add( -1  );
                    }
                }                
            }
            return ls;
        }

        /// <summary>
        /// Maps only 5, 13, 15 and 17 to 100 times their value; 4, 9, 11, 14 and 16 stay as they
        /// are, unlike in GetTitlePrint.
        /// </summary>
        public static string GetFieldInfo(int editID)
        {
            if (editID == 5)
            {
                editID = 500;
            }
            if (editID == 15)
            {
                editID = 1500;
            }

            if (editID == 13)
            {
                editID = 1300;
            }
            if (editID == 17)
            {
                editID = 1700;
            }
            
            

            IFMT_BLL.GetN010ListHeaderInfo(editID);


            string strRet = string.Empty;
            
            // Appends IFMT_Attribute1 for each marked field. A type 3 field is added once, twice
            // when IFMT_Length is 12, and three times when it is 11. Example: marked fields of
            // type 1, type 3 with length 11, and type 2 give "13332".
            for (int i = 0; i < IFMT_BLL.lstIFMT.Count; i++)
            {

                if (IFMT_BLL.lstIFMT[i].IFMT_KUIT_EditID == editID)
                {
                    if (IFMT_BLL.lstIFMT[i].IFMT_Attribute3 == 1)
                    {
                        strRet += IFMT_BLL.lstIFMT[i].IFMT_Attribute1;

                        if (IFMT_BLL.lstIFMT[i].IFMT_Attribute1 == 3)
                        {
                            if (IFMT_BLL.lstIFMT[i].IFMT_Length == 12)
                            {
                                strRet += IFMT_BLL.lstIFMT[i].IFMT_Attribute1;
                            }
                            else if (IFMT_BLL.lstIFMT[i].IFMT_Length == 11)
                            {
                                strRet += IFMT_BLL.lstIFMT[i].IFMT_Attribute1;
                                strRet += IFMT_BLL.lstIFMT[i].IFMT_Attribute1;
                            }
                        }
                    }
                }
            }

            return strRet;
        }
        public UchiwakeData_BLL()
        {

        }
    }
}

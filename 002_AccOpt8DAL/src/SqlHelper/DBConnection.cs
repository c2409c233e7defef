/*
 * Wraps one SqlConnection per instance and runs text queries, stored procedures and non-query
 * commands through it. Each public method opens the connection if needed, builds a new SqlCommand,
 * hands it to the shared SqlDataAdapter, runs it, and closes the connection in finally. The
 * connection is therefore open only for the span of one call. Exceptions never reach callers: the
 * select methods return null and the others return false.
 */
using System;
using AccOpt8DAL;
using System.Data;
using System.Data.SqlClient;

namespace AccOpt8DAL.SqlHelper
{
	public class DBConnection 
	{
		private SqlConnection conn;
		private SqlDataAdapter myAdapter;
		//データベース接続文字列
		String ConnectionString = "";
		/// <summary>
		/// The connection string is read once here and copied into the SqlConnection, so an
		/// existing instance keeps the value it was constructed with.
		/// </summary>
		public DBConnection()
		{
			this.ConnectionString = OPT8DBIF_DAL.DBCnctStr;
			this.myAdapter = new SqlDataAdapter();
			this.conn = new SqlConnection(this.ConnectionString);
		}
		//データベースオープンメソッド
		private SqlConnection openConnection()
		{
			// Opens only when not already open; the finally block of each earlier call leaves the
			// connection Closed.
			if (this.conn.State == ConnectionState.Closed
				|| this.conn.State == ConnectionState.Broken
				|| this.conn.State == ConnectionState.Closed)
			{
				this.conn.Open();
			}

			return this.conn;
		}
		//データ選択メソッド
		public DataTable executeSelectQuery(String _query,SqlParameter[] sqlParameter = null)
		{
			
			// Only Tables[0] is returned, so any further result sets of a batch stay in myDataSet
			// and are dropped. A command that yields no result set makes Tables[0] throw, which
			// also ends in null.
			SqlCommand sqlComm = new SqlCommand();
			DataTable dataTable = new DataTable();
		    dataTable = null;
			DataSet myDataSet = new DataSet();
			
			try
			{
				sqlComm.Connection = this.openConnection();
				sqlComm.CommandText = _query;
				sqlComm.CommandType = CommandType.Text;
				if(sqlParameter != null )
				{
					sqlComm.Parameters.AddRange(sqlParameter);
				}
				this.myAdapter.SelectCommand = sqlComm;
				// Fill leaves an already open connection open, which is why finally closes it
				// explicitly.
				this.myAdapter.Fill(myDataSet);
				dataTable = myDataSet.Tables[0];
			}
			catch
			{
                // Null covers every failure, including connection errors, SQL errors and no result
                // set, so callers cannot tell the causes apart.
                return null;
			}
			finally
			{
				// The finally block runs even after the return in catch, so the connection is
				// closed on both success and failure.
				if(sqlComm.Connection != null) sqlComm.Connection.Close();
				sqlComm.Connection = null;
			}

			return dataTable;
		}

		//ストアドプロシージャ実行メソッド
		public DataTable executeSelectStoreProc(String _szStoreName,SqlParameter[] sqlParameter)
		{
			SqlCommand sqlComm = new SqlCommand();
			DataTable dataTable = new DataTable();
		    dataTable = null;
			DataSet myDataSet = new DataSet();
			try
			{
				sqlComm.Connection = this.openConnection();
				sqlComm.CommandText = _szStoreName;
				sqlComm.CommandType = CommandType.StoredProcedure;
				// No null check here: a null sqlParameter makes AddRange throw, and the method
				// returns null. Pass an empty array for a procedure without parameters.
				sqlComm.Parameters.AddRange(sqlParameter);
				this.myAdapter.SelectCommand = sqlComm;
				this.myAdapter.Fill(myDataSet);
				dataTable = myDataSet.Tables[0];
			}
			catch
			{
                return null;
			}
			finally
			{
				if(sqlComm.Connection != null) sqlComm.Connection.Close();
				sqlComm.Connection = null;
			}

			return dataTable;
		}
		//データ挿入メソッド
		public bool executeInsertQuery(String _query , SqlParameter[] sqlParameter)
		{
			SqlCommand sqlComm = new SqlCommand();
			
			try
			{
				sqlComm.Connection = this.openConnection();
				sqlComm.CommandText = _query;
				// A null sqlParameter throws here and yields false. The default CommandType is
				// Text.
				sqlComm.Parameters.AddRange(sqlParameter);
				this.myAdapter.InsertCommand = sqlComm;
				// The method returns true however many rows are affected, including zero.
				sqlComm.ExecuteNonQuery();
			}
            catch (Exception ex)
            {
                ex.ToString();
                return false;
			}
			finally
			{
				if(sqlComm.Connection != null) sqlComm.Connection.Close();
				sqlComm.Connection = null;
			}
			return true;
		}
        

		//データ更新メソッド
		public bool executeUpdateQuery(String _query, SqlParameter[] sqlParameter)
		{
			SqlCommand sqlComm = new SqlCommand();
			try
			{
				sqlComm.Connection = this.openConnection();
				sqlComm.CommandText = _query;


				// Unlike insert and delete, update accepts null when there are no parameters.
				if(sqlParameter != null )
				{
					sqlComm.Parameters.AddRange(sqlParameter);
				}
				this.myAdapter.UpdateCommand = sqlComm;

				sqlComm.ExecuteNonQuery();
			}
			catch
			{
                return false;
			}
			finally
			{
				if(sqlComm.Connection != null) sqlComm.Connection.Close();
				sqlComm.Connection = null;
			}
			
			return true;
		}
		//データ削除メソッド
		public bool executeDeleteQuery(String _query, SqlParameter[] sqlParameter)
		{
			SqlCommand sqlComm = new SqlCommand();
			try
			{
				sqlComm.Connection = this.openConnection();
				sqlComm.CommandText = _query;
				// A null sqlParameter throws here, so the method returns false.
				sqlComm.Parameters.AddRange(sqlParameter);
				this.myAdapter.DeleteCommand = sqlComm;
				sqlComm.ExecuteNonQuery();
			}
			catch
			{
                return false;
			}
			finally
			{
				if(sqlComm.Connection != null) sqlComm.Connection.Close();
				sqlComm.Connection = null;
			}
			return true;
		}
	}
}

/*
 * Runs a query on a supplied connection and loads the whole result into a DataTable. Each key of
 * an optional Hashtable becomes a column compared to a parameter, and these comparisons are
 * appended to the SQL as a where clause.
 */
using System;
using System.Collections;
using System.Data;

namespace HongYe.WebUPGIS.Data
{
	/// <summary>
	/// 在给定的连接上执行查询。结果整个读入内存，所以返回的读取器不占连接，
	/// 同时打开多个、不关闭也不会耗尽连接。
	/// </summary>
	public class DBObject
	{
		public static IDataReader ExecuteReader(string strSql, IDbConnection con)
		{
			return GetDataTable(strSql, null, con).CreateDataReader();
		}

		/// <summary>
		/// hash 中的“列名 = 值”以参数接成 where 条件；连接原是关闭的，用完再关上
		/// </summary>
		public static DataTable GetDataTable(string strSql, Hashtable hash, IDbConnection con)
		{
			// Only a connection that this method opened is closed again, so a connection the
			// caller left open stays open.
			bool bClose = con.State == ConnectionState.Closed;
			if(bClose)
				con.Open();
			try
			{
				IDbCommand cmd = con.CreateCommand();
				string strWhere = "";
				if(hash != null)
				{
					foreach(DictionaryEntry de in hash)
					{
						IDbDataParameter param = cmd.CreateParameter();
						// Names run p0, p1 and so on from the current parameter count, which keeps
						// them unique within the command.
						param.ParameterName = "p" + cmd.Parameters.Count;
						param.Value = de.Value;
						cmd.Parameters.Add(param);
						strWhere += (strWhere == "" ? " where " : " and ") + de.Key + "=@" + param.ParameterName;
					}
				}
				cmd.CommandText = strSql + strWhere;
				DataTable dt = new DataTable();
				using(IDataReader dr = cmd.ExecuteReader())
				{
					dt.Load(dr);
				}
				return dt;
			}
			finally
			{
				if(bClose)
					con.Close();
			}
		}
	}
}

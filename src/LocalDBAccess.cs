/*
 * Keeps one connection string and one set of schema prefixes for each type argument, built by Init
 * from the XMCX connection string and the DBPrefix.* app settings. Init must run before any other
 * member, because the helpers read m_strConnection and DBPrefix. Each helper opens a fresh Npgsql
 * connection through DBObject. The lookup helpers wrap a query on one key that returns one column,
 * and turn a missing row or a database null into null before converting it.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using HongYe.WebUPGIS.Data;
using Npgsql;

namespace HongYe.WebUPGIS.Local
{
	/// <summary>
	/// 表名前的模式前缀，如 "ghspcurrent."，取自 Web.config
	/// </summary>
	public class DBPrefix
	{
		public string GHSPCurrent;
		public string GHSPFile;
		public string GHSPSetting;
		public string CreateCard;
		public string SysInfo;
	}

	/// <summary>
	/// LocalPub（市）与 LocalPubQX（区）共用的数据库访问；
	/// 静态成员按 T 各自一份，所以两者各有自己的连接串与前缀。
	/// </summary>
	public abstract class LocalDBAccess<T>
	{
		private static string m_strConnection;
		public static DBPrefix DBPrefix;

		/// <summary>
		/// 连接 Web.config 所指的服务器；strDatabase 为空时用其中的数据库
		/// </summary>
		protected static void Init(string strDatabase)
		{
			NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["XMCX"].ConnectionString);
			// A null value keeps the database named in the configured connection string, and any
			// non-null value replaces it.
			if(strDatabase != null)
				builder.Database = strDatabase;
			m_strConnection = builder.ToString();

			DBPrefix prefix = new DBPrefix();
			prefix.GHSPCurrent = ConfigurationManager.AppSettings["DBPrefix.GHSPCurrent"];
			prefix.GHSPFile = ConfigurationManager.AppSettings["DBPrefix.GHSPFile"];
			prefix.GHSPSetting = ConfigurationManager.AppSettings["DBPrefix.GHSPSetting"];
			prefix.CreateCard = ConfigurationManager.AppSettings["DBPrefix.CreateCard"];
			prefix.SysInfo = ConfigurationManager.AppSettings["DBPrefix.SysInfo"];
			DBPrefix = prefix;
		}

		public static IDbConnection GetConnection()
		{
			return new NpgsqlConnection(m_strConnection);
		}

		public static IDataReader ExecuteReader(string strSql)
		{
			return ExecuteReader(strSql, null);
		}

		public static IDataReader ExecuteReader(string strSql, Hashtable hash)
		{
			// The connection is new and closed, so GetDataTable opens and closes it. The returned
			// reader walks the in-memory table.
			return DBObject.GetDataTable(strSql, hash, GetConnection()).CreateDataReader();
		}

		public static object ExecuteScalar(string strSql)
		{
			return ExecuteScalar(strSql, null);
		}

		/// <summary>
		/// 第一行第一列；没有行时为 null
		/// </summary>
		private static object ExecuteScalar(string strSql, Hashtable hash)
		{
			DataTable dt = DBObject.GetDataTable(strSql, hash, GetConnection());
			if(dt.Rows.Count == 0)
				return null;
			return dt.Rows[0][0];
		}

		public static DataView GetDataView(string strSql)
		{
			return DBObject.GetDataTable(strSql, null, GetConnection()).DefaultView;
		}

		/// <summary>
		/// 按主键取一个值；没有时为 null
		/// </summary>
		private static object GetValue(string strSql, string strKey, object value)
		{
			Hashtable hash = new Hashtable();
			hash.Add(strKey, value);
			object result = ExecuteScalar(strSql, hash);
			// A database null also becomes null, so callers cannot tell a missing row from a null
			// column.
			return result == DBNull.Value ? null : result;
		}

		public static string GetUserName(int nUserID)
		{
			// Convert.ToString of null gives an empty string, so an unknown user yields "".
			return Convert.ToString(GetValue("select UserName from " + DBPrefix.SysInfo + "T_User", "PID", nUserID));
		}

		public static int GetOfficeID(int nUserID)
		{
			// Convert.ToInt32 of null gives 0, so an unknown user or a null OfficeID yields office
			// 0.
			return Convert.ToInt32(GetValue("select OfficeID from " + DBPrefix.SysInfo + "T_User", "PID", nUserID));
		}

		public static string GetOfficeName(int nOfficeID)
		{
			return Convert.ToString(GetValue("select OfficeName from " + DBPrefix.SysInfo + "T_Office", "PID", nOfficeID));
		}

		public static string GetConfigValue(string strName)
		{
			return Convert.ToString(GetValue("select Value from " + DBPrefix.SysInfo + "T_Config", "Name", strName));
		}
	}
}

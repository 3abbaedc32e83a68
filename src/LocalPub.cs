/*
 * Binds LocalDBAccess to the configured city database and adds a helper that writes one binary
 * value, selected by a query, to a file.
 */
using System;
using System.Data;
using System.IO;
using HongYe.WebUPGIS.Data;

namespace HongYe.WebUPGIS.Local
{
	/// <summary>
	/// 市级数据库，Web.config 的连接串与前缀
	/// </summary>
	public class LocalPub : LocalDBAccess<LocalPub>
	{
		public static void InitClass()
		{
			Init(null);
		}

		/// <summary>
		/// 把 cmdText 选出的那一个文件写到 strFilePath；写成时为 true。con 用完即关。
		/// </summary>
		public static bool CreateFile(string cmdText, string strFilePath, IDbConnection con)
		{
			try
			{
				DataTable dt = DBObject.GetDataTable(cmdText, null, con);
				// If there is no row or the first column is null, no file is written. The finally
				// block still closes con.
				if(dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
					return false;
				File.WriteAllBytes(strFilePath, (byte[])dt.Rows[0][0]);
				return true;
			}
			finally
			{
				con.Close();
			}
		}
	}
}

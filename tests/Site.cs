using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

// the tests share the database and Office.Window.ID
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XMCX.Tests
{
	/// <summary>
	/// Puts test rows into a database and asks the site that start.sh runs at Url.
	/// </summary>
	public static class Site
	{
		public const string Url = "http://127.0.0.1:8080/";
		public static readonly HttpClient Client = new HttpClient();

		/// <summary>
		/// Runs strSql with @p0, @p1… on strDatabase (null: the site's own) and returns the first value.
		/// </summary>
		public static object Sql(string strDatabase, string strSql, params object[] values)
		{
			NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["XMCX"].ConnectionString);
			if(strDatabase != null)
				builder.Database = strDatabase;
			using(NpgsqlConnection con = new NpgsqlConnection(builder.ToString()))
			{
				con.Open();
				NpgsqlCommand cmd = new NpgsqlCommand(strSql, con);
				for(int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
				return cmd.ExecuteScalar();
			}
		}

		public static int Insert(string strDatabase, string strSql, params object[] values)
		{
			return Convert.ToInt32(Sql(strDatabase, strSql + " returning PID", values));
		}

		/// <summary>
		/// 11 characters after strFirst
		/// </summary>
		public static string NewPassword(string strFirst)
		{
			return strFirst + Guid.NewGuid().ToString("N").Substring(0, 11);
		}

		/// <summary>
		/// A project whose handler works in an office of its own; returns its PID.
		/// </summary>
		public static int AddProject(string strDatabase, string strPassword, int nTransactStatus, object lamp, int nBePause = 0)
		{
			int nOfficeID = Insert(strDatabase, "insert into sysinfo.T_Office (OfficeName) values (@p0)", "科室" + strPassword);
			int nUserID = Insert(strDatabase, "insert into sysinfo.T_User (UserName, OfficeID) values (@p0, @p1)", "经办人" + strPassword, nOfficeID);
			int nPhaseID = Insert(strDatabase, "insert into ghspsetting.T_PrjPhaseInfo (NormalDays) values (20)");
			return Insert(strDatabase, "insert into ghspcurrent.T_PrjIndex (PrjPassword, Company, PrjName, PrjPhaseID, PrjUsedDays, CurrUserID, TransactStatus, Lamp, BePause)"
				+ " values (@p0, @p1, @p2, @p3, 7, @p4, @p5, @p6, @p7)", strPassword, "公司" + strPassword, "项目" + strPassword, nPhaseID, nUserID, nTransactStatus, lamp, nBePause);
		}

		public static void AddFile(string strDatabase, int nPrjID, string strMaterialName, string strFileName, byte[] data)
		{
			int nMaterialID = Insert(strDatabase, "insert into ghspcurrent.T_MATERIAL (PrjID, MaterialName, TableName) values (@p0, @p1, 'T_File')", nPrjID, strMaterialName);
			Insert(strDatabase, "insert into ghspfile.T_File (PrjID, MaterialID, FileName, ExtendName, FileData) values (@p0, @p1, @p2, @p3, @p4)",
				nPrjID, nMaterialID, strFileName, System.IO.Path.GetExtension(strFileName), data);
		}

		/// <summary>
		/// Opens ysbSearch.aspx, types the password and presses 查询, as a browser does.
		/// </summary>
		public static string Search(string strPassword)
		{
			string strPage = Client.GetStringAsync(Url + "ysbSearch.aspx").Result;
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach(Match m in Regex.Matches(strPage, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\""))
				form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			form["txtPassword"] = strPassword;
			form["btnSearch"] = "查询";
			return Client.PostAsync(Url + "ysbSearch.aspx", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
		}

		public static string Text(string strHtml, string strID)
		{
			return WebUtility.HtmlDecode(Regex.Match(strHtml, "id=\"" + strID + "\"[^>]*>([^<]*)<").Groups[1].Value);
		}
	}
}

/*
 * Checks that a password starting with a district digit is looked up in that district's own
 * database, which createcard.T_DICT names. It also checks that a non-digit first character, or a
 * district with no T_DICT row, gets the wrong-password alert.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace XMCX.Tests
{
	public class DistrictLookupTests
	{
		private const string District = "xmcx_qx7";

		/// <summary>
		/// Loads db/schema.sql into district 7's database, where that is not done yet, and names it in T_DICT.
		/// </summary>
		private static void MakeDistrict([CallerFilePath] string strSource = "")
		{
			// Site.Sql returns null when pg_database has no matching row, so the database is
			// created and loaded with the schema only once.
			if(Site.Sql(null, "select 1 from pg_database where datname = @p0", District) == null)
			{
				Site.Sql(null, "create database " + District);
				Site.Sql(District, File.ReadAllText(Path.Combine(Path.GetDirectoryName(strSource), "..", "db", "schema.sql")));
			}
			// The T_DICT row is replaced on each run. Its last value is the database name that
			// LocalPubQX connects to.
			Site.Sql(null, "delete from createcard.T_DICT where CODE = 'DISTRICT' and VALUE = 7; insert into createcard.T_DICT values ('DISTRICT', 7, '350207', @p0)", District);
		}

		[Fact]
		public void LookupReadsTheDistrictDatabase()
		{
			MakeDistrict();
			string strPassword = Site.NewPassword("7");
			Site.AddProject(District, strPassword, 4, 1);

			string strHtml = Site.Search(strPassword);

			Assert.Equal("公司" + strPassword, Site.Text(strHtml, "lblCompany"));
			Assert.Equal("经办人" + strPassword, Site.Text(strHtml, "lblCurrUserName"));
			Assert.Equal("正在科室" + strPassword + "进行审批！", Site.Text(strHtml, "lblState"));
			Assert.Equal("20个工作日", Site.Text(strHtml, "lblDayNum"));
		}

		[Theory]
		[InlineData("A12345678901")]
		[InlineData("012345678901")]
		public void BadDistrictAlerts(string strPassword)
		{
			Assert.Contains("alert('密码错误，请重新输入！')", Site.Search(strPassword));
		}
	}
}

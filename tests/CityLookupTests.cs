/*
 * End-to-end tests of the running site's project lookup page. Each test inserts rows through Site,
 * posts a password to the search form and checks labels, the lamp image and file links in the
 * returned HTML. The last test instead calls ysbSearch.GetVaction directly, after
 * LocalPub.InitClass.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using HongYe.WebUPGIS.Local;
using Xunit;

namespace XMCX.Tests
{
	public class CityLookupTests
	{
		[Fact]
		public void LookupShowsTheProject()
		{
			// A fresh random password keeps this project apart from rows that other tests leave in
			// the shared database.
			string strPassword = Site.NewPassword("");
			// AddProject stores 20 normal days and 7 used days, and lblDayNum and lblEndDate are
			// expected to repeat these values.
			int nPrjID = Site.AddProject(null, strPassword, 4, 2);
			Site.AddFile(null, nPrjID, "网上下载材料", "总平面图.pdf", Encoding.UTF8.GetBytes("pdf"));

			string strHtml = Site.Search(strPassword);

			Assert.Equal("公司" + strPassword, Site.Text(strHtml, "lblCompany"));
			Assert.Equal("项目" + strPassword, Site.Text(strHtml, "lblPrjName"));
			Assert.Equal("正在科室" + strPassword + "进行审批！", Site.Text(strHtml, "lblState"));
			Assert.Equal("经办人" + strPassword, Site.Text(strHtml, "lblCurrUserName"));
			Assert.Contains("<img id=\"imgLamp\" src=\"images/yellow.gif\"", strHtml);
			Assert.Equal("20个工作日", Site.Text(strHtml, "lblDayNum"));
			Assert.Equal("7个工作日", Site.Text(strHtml, "lblEndDate"));
			// the file name is URL-encoded, in hex digits of either case
			Assert.Matches(new Regex("<a href=\"viewFile.aspx\\?PID=\\d+&amp;TableName=T_File&amp;FileName=" + WebUtility.UrlEncode("总平面图.pdf") + "&amp;MaterialID=\\d+&amp;FileID=\\d+\"[^>]*>总平面图.pdf</a>", RegexOptions.IgnoreCase), strHtml);
		}

		/// <summary>
		/// An empty password has its own alert. A short password and an 11-character one that
		/// matches no project both get the wrong-password alert.
		/// </summary>
		[Theory]
		[InlineData("", "密码不能为空！")]
		[InlineData("1234", "密码错误，请重新输入！")]
		[InlineData("00000000000", "密码错误，请重新输入！")]
		public void BadPasswordAlerts(string strPassword, string strAlert)
		{
			Assert.Contains("alert('" + strAlert + "')", Site.Search(strPassword));
		}

		/// <summary>
		/// bInWindow: the handler works in the office that Office.Window.ID names
		/// </summary>
		[Theory]
		[InlineData(1, 3, false, "正在进行收件工作！", "red")]
		[InlineData(8, 1, true, "正在进行收件工作！", "green")]
		[InlineData(4, 2, true, "该项目已办结！", "yellow")]
		[InlineData(16, 3, false, "该项目已办结！", "green")]
		[InlineData(4, null, false, "正在科室", "green")]
		public void StateAndLamp(int nTransactStatus, object lamp, bool bInWindow, string strState, string strLamp)
		{
			string strPassword = Site.NewPassword("");
			int nPrjID = Site.AddProject(null, strPassword, nTransactStatus, lamp);
			// Finds the office of the project's handler, so that Office.Window.ID can name it, or
			// name -1 to match no office.
			object officeID = Site.Sql(null, "select OfficeID from sysinfo.T_User u join ghspcurrent.T_PrjIndex p on p.CurrUserID = u.PID where p.PID = @p0", nPrjID);
			// Deleting and then inserting works whether or not the row exists yet. The setting is
			// shared, which is why tests run one at a time.
			Site.Sql(null, "delete from sysinfo.T_Config where Name = 'Office.Window.ID'; insert into sysinfo.T_Config values ('Office.Window.ID', @p0)", (bInWindow ? officeID : -1).ToString());

			string strHtml = Site.Search(strPassword);

			Assert.StartsWith(strState, Site.Text(strHtml, "lblState"));
			Assert.Contains("src=\"images/" + strLamp + ".gif\"", strHtml);
		}

		[Fact]
		public void SuspendedProjectShowsItsOpenPause()
		{
			string strPassword = Site.NewPassword("");
			int nPrjID = Site.AddProject(null, strPassword, 4, 1, 1);
			// One pause has been resumed and one has no ResumeDate. Only the open pause is
			// expected in txtPauseInfo.
			Site.Sql(null, "insert into ghspcurrent.T_PrjPause (PrjID, PauseDate, ResumeDate, PauseIdea) values (@p0, '2026-10-09', '2026-10-12', '已补正'), (@p0, '2026-11-02 15:30', null, '缺少图纸')", nPrjID);

			string strHtml = Site.Search(strPassword);

			Assert.Equal("项目正在挂起，请查看挂起信息", Site.Text(strHtml, "lblState"));
			Assert.Equal("挂起时间：2026.11.02 - \r\n挂起原因：缺少图纸\r\n\r\n", Site.Text(strHtml, "txtPauseInfo"));
		}

		/// <summary>
		/// From TransactStatus 32 the permit row lists the .ofd files of 提交工改成果, else of 审批成果.
		/// </summary>
		[Fact]
		public void PermitRowListsOfdFiles()
		{
			string strSubmitted = Site.NewPassword("");
			int nPrjID = Site.AddProject(null, strSubmitted, 32, 1);
			// The upper-case .OFD is expected to be listed while the .pdf and the 审批成果 file are
			// not, so the extension match ignores case.
			Site.AddFile(null, nPrjID, "提交工改成果", "许可证.OFD", new byte[1]);
			Site.AddFile(null, nPrjID, "提交工改成果", "许可证.pdf", new byte[1]);
			Site.AddFile(null, nPrjID, "审批成果", "旧许可证.ofd", new byte[1]);
			string strApproved = Site.NewPassword("");
			nPrjID = Site.AddProject(null, strApproved, 32, 1);
			Site.AddFile(null, nPrjID, "审批成果", "批复.ofd", new byte[1]);
			string strBefore = Site.NewPassword("");
			nPrjID = Site.AddProject(null, strBefore, 16, 1);
			// At status 16 the page is expected to have no permit cell, even though an 审批成果 .ofd
			// file exists.
			Site.AddFile(null, nPrjID, "审批成果", "批复.ofd", new byte[1]);

			string strPermit = PermitCell(Site.Search(strSubmitted));
			Assert.Contains(">许可证.OFD</a>", strPermit);
			Assert.DoesNotContain("许可证.pdf", strPermit);
			Assert.DoesNotContain("旧许可证.ofd", strPermit);
			Assert.Contains(">批复.ofd</a>", PermitCell(Site.Search(strApproved)));
			Assert.Null(PermitCell(Site.Search(strBefore)));
		}

		private static string PermitCell(string strHtml)
		{
			// Returns the page from the tdPermitFile cell to its end, or null when the page has no
			// such cell.
			int nAt = strHtml.IndexOf("id=\"tdPermitFile\"");
			return nAt < 0 ? null : strHtml.Substring(nAt);
		}

		/// <summary>
		/// 2029-09-29 Saturday (t_Holiday: a working day), 30 Sunday, 10-01…03 DefaultHoliday,
		/// 10-04 and 05 weekdays that t_Holiday makes rest days, 10-06 Saturday.
		/// </summary>
		[Fact]
		public void GetVactionCountsRestDays()
		{
			// Clearing that year's rows first keeps reruns at the same three rows.
			Site.Sql(null, "delete from sysinfo.t_Holiday where HOLIDAYDATE like '2029%'; insert into sysinfo.t_Holiday (HOLIDAYDATE) values ('20290929'), ('20291004'), ('20291005')");
			// Gives LocalPub its connection string inside this test process.
			LocalPub.InitClass();

			// Seven counts the Sunday, the three default holidays, the two t_Holiday rest days and
			// the final Saturday. It does not count the Saturday that t_Holiday makes a working
			// day.
			Assert.Equal(7, ysbSearch.GetVaction(new DateTime(2029, 9, 28), new DateTime(2029, 10, 6), LocalPub.GetConnection()));
		}
	}
}

/*
 * Tests the attachment download page through a link taken from a real lookup. The stored bytes
 * come back as PDF, an .html name is served only as an attachment, and a changed TableName returns
 * an empty body.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace XMCX.Tests
{
	public class ViewFileTests
	{
		/// <summary>
		/// Looks a project with one attachment up and returns the link that the page lists for it.
		/// </summary>
		private static string AttachmentLink(byte[] data)
		{
			string strPassword = Site.NewPassword("");
			Site.AddFile(null, Site.AddProject(null, strPassword, 4, 1), "网上下载材料", "规划图.pdf", data);
			// HtmlDecode turns the &amp; separators in the href back into plain & before the link
			// is requested.
			return WebUtility.HtmlDecode(Regex.Match(Site.Search(strPassword), "href=\"(viewFile.aspx[^\"]+)\"").Groups[1].Value);
		}

		[Fact]
		public void LinkGivesTheStoredBytes()
		{
			// Every byte value from 0 to 255 is used, so any text conversion along the way would
			// change the body.
			byte[] data = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();

			HttpResponseMessage response = Site.Client.GetAsync(Site.Url + AttachmentLink(data)).Result;

			Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
			Assert.Equal(data, response.Content.ReadAsByteArrayAsync().Result);
		}

		[Fact]
		public void HtmlFileIsGivenOnlyAsAnAttachment()
		{
			string strLink = AttachmentLink(new byte[] { 1, 2, 3 }).Replace(".pdf", ".html");

			Assert.Equal("attachment", Site.Client.GetAsync(Site.Url + strLink).Result.Content.Headers.ContentDisposition.DispositionType);
		}

		[Fact]
		public void TableNameOtherThanLettersDigitsAndUnderscoresGivesNoFile()
		{
			// Appending -- puts characters other than letters, digits and underscores into
			// TableName.
			string strLink = AttachmentLink(new byte[] { 1, 2, 3 }).Replace("TableName=T_File", "TableName=T_File--");

			Assert.Empty(Site.Client.GetAsync(Site.Url + strLink).Result.Content.ReadAsByteArrayAsync().Result);
		}
	}
}

/*
 * Streams one stored attachment back to the browser. Page_Load reads ids and a name from the query
 * string, and GetTempFilePath gives a per-session folder under TempFile. GetFile has LocalPub
 * write the matching row's FileData into that folder, and GetContentType picks the response type
 * from the extension before the file is written out. Failures end in a catch that keeps only the
 * text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using HongYe.WebUPGIS.Data;
using HongYe.WebUPGIS.Local;

namespace XMCX
{
	public class viewFile : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// int.Parse throws on a missing or non-numeric value, which the catch below
				// swallows, leaving an empty response.
				int nMaterialID = int.Parse(Request["MaterialID"]);
				int nFileID = int.Parse(Request["FileID"]);
				int nPrjID  = int.Parse(Request["PID"]);
				string strTableName = Request["TableName"].ToString();
				// GetFileName drops any directory part, so a name such as ..\a.doc is written as
				// a.doc inside the session folder.
				string strFileName = System.IO.Path.GetFileName(Request["FileName"].ToString());

				// The PID query value is matched against MaterialID, and FileID against the file
				// row's PID. An empty return means nothing was written; its empty extension then
				// gives the default download type.
				string outputfile = GetFile(LocalPub.GetConnection(),GetTempFilePath()+ strFileName, nPrjID, strTableName, nFileID);
				Response.ContentType = GetContentType(System.IO.Path.GetExtension(outputfile));
				//网页、SVG、XML 可带脚本，只作附件下载，不在本站打开
				string strDisposition = Response.ContentType.StartsWith("text/html") || Response.ContentType.EndsWith("xml") ? "attachment;" : "";
				// Only the extension reaches the header. E.g. a.svg maps to image/svg+xml, which
				// ends in xml, so the header is attachment;filename=file.svg, while a.pdf gives
				// only filename=file.pdf.
				Response.AddHeader("content-disposition",strDisposition + "filename=file" + System.IO.Path.GetExtension(outputfile));

				// Flush sends the headers before WriteFile streams the body; End then stops
				// further page output.
				Response.Flush();
				Response.WriteFile(outputfile);
				Response.End();
			}
			catch(Exception ex)
			{
				string s;
				s = ex.ToString();
			}
		}
		#region 获得文件流
		/// <summary>
		/// Selects FileData from the file table named by the GHSPFile prefix plus strTableName and
		/// has LocalPub.CreateFile write it to FilePath. Returns FilePath on success, otherwise an
		/// empty string. A closed connection is opened and left open.
		/// </summary>
		public string GetFile( IDbConnection con, string FilePath, int nPID, string strTableName, int nFileID)
		{
			string strFilePath = "";
			try
			{
				if( con==null)
					throw(new Exception("无效的数据库连接"));

				if( con.State== ConnectionState.Closed)
					con.Open();

				// The table name is spliced into the SQL text, so only letters, digits and
				// underscores pass; a null name skips the check.
				if( strTableName != null && !System.Text.RegularExpressions.Regex.IsMatch(strTableName, "^[A-Za-z0-9_]+$"))
					throw(new Exception("无效的表名"));

				string cmdText = "Select FileData from " + LocalPub.DBPrefix.GHSPFile +strTableName + " where MaterialID="+ nPID + " and PID=" + nFileID;
				if(LocalPub.CreateFile(cmdText, FilePath, con))
				{
					strFilePath = FilePath;					
				}
				return strFilePath;
			}
			catch( Exception exp)
			{
				// Rethrown with only the message, so callers lose the original exception type and
				// stack trace.
				throw( new Exception(exp.Message) );
			}
		}

		private string  GetTempFilePath()
		{
			string TempFilePath="";
			try
			{
				// E.g. TempFile\<session id>\, so sessions asking for the same file name write
				// separate copies; Global clears the whole TempFile folder at start-up.
				TempFilePath = Request.MapPath("TempFile") + "\\" + Session.SessionID + "\\";

				if(!System.IO.Directory.Exists(TempFilePath))
					System.IO.Directory.CreateDirectory(TempFilePath);

				return TempFilePath; 

			}
			catch(Exception e)
			{				
				MessageToUser(e.ToString());
				return TempFilePath;
			}
		}
		
		private void MessageToUser(string strTip)
		{
			Response.Write(strTip);
		}

		private string  GetContentType(string FileExtensionName)
		{
			// Matching is exact and case-sensitive, so .JPG or any unlisted extension falls
			// through to this download type.
			string strContentType = "application/x-msdownload";//默认内容为下载！
			
			switch(FileExtensionName)
			{
				case ".bmp":
				case ".dib":
					//位图文件类型
					strContentType = "image/bmp";	
					break;
				case ".gif":
					//GIF文件类型
					strContentType = "image/gif"; 	
					break;
				case ".ico":
					strContentType = "image/x-icon";	
					break;
				case ".jfif":
				case ".jpe":
				case ".jpeg":
				case ".jpg":
					//JPEG文件类型
					strContentType = "image/jpeg"; 	
					break;
				case ".png":
					//PNG文件类型
					strContentType = "image/png"; 	
					break;
				case ".svg":
				case ".svgz":
					strContentType = "image/svg+xml"; 	
					break;
				case ".tif":
				case ".tiff":
					//TIFF文件类型
					strContentType = "image/tiff"; 
					break;
				case ".pdf":
					//PDF文档
					strContentType = "application/pdf"; 
					break;
				case ".doc":
				case ".rtf":
					//MicroSoft Office Word97与其他早期
					strContentType = "application/msword"; 
					break;
				case ".ppt":
				case ".pps":
					//MicroSoft Office PowerPoint
					strContentType = "application/vnd.ms-powerpoint"; 
					break;
				case ".xls":
					//MicroSoft Office Excel
					strContentType = "application/vnd.ms-excel"; 
					break;
				case ".mdb":
					//数据库
					strContentType = "application/msaccess"; 	
					break;
				case ".dwf":
					strContentType = "Model/vnd.dwf"; 
					break;
				case ".wav":
					strContentType = "audio/wav";
					break;
				case ".wma":
					//windows media文件格式
					strContentType = "audio/x-ms-wma"; 	
					break;
				case ".wmv":
					//windows media文件格式
					strContentType = "video/x-ms-wmv"; 	
					break;
				case ".swf":
					//flash文件格式
					strContentType = "application/x-shockwave-flash"; 	
					break;
				case ".ra":
					//realmedia文件格式
					strContentType = "audio/vnd.rn-realaudio"; 	
					break;
				case ".ram":
					//realmedia文件格式
					strContentType = "audio/x-pn-realaudio"; 	
					break;
				case ".rm":
					//realmedia文件格式
					strContentType = "application/vnd.rn-realmedia"; 	
					break;
				case ".rmi":
				case ".mid":
				case ".midi":
					strContentType = "audio/mid"; 	
					break;
				case ".mpg":
				case ".mpeg":
				case ".mp3":
					strContentType = "video/mpeg"; 	
					break;
				case ".mpga":
					strContentType = "audio/rn-mpeg"; 	
					break;
				case ".mns":
					strContentType = "audio/x-musicnet-stream"; 	
					break;			
				case ".avi":
					strContentType = "video/avi"; 	
					break;			
				case ".asf":
					strContentType = "video/x-ms-asf"; 	
					break;			
				case ".htm":
				case ".html":
				case ".shtm":
				case ".shtml":
				case ".xhtml":
					//Text文件类型
					strContentType = "text/html"; 
					break;
				case ".mht":
				case ".mhtml":
					strContentType = "message/rfc822"; 
					break;
				case ".txt":
				case ".sql":
					//Text文件类型
					strContentType = "text/plain"; 
					break;
				case ".vml":
				case ".vxml":
				case ".xml":
				case ".xsd":
				case ".xsl":
				case ".xslt":
					//XML文件类型
					strContentType = "text/xml"; 
					break;
			}
			return strContentType;
		}
		#endregion

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{   
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}

/*
 * Lets a visitor look up a project's progress by its query password. On postback Page_Load calls
 * RefreshDate, which picks a database from the password's length and reads the project row. It
 * then fills the labels, the traffic-light image, the state text, the pause notes and two tables
 * of download links that point at viewFile.aspx. A non-empty error string from it triggers a
 * script alert and ResetData. GetPrjPauseDays, GetVaction and IsVaction count pause days net of
 * weekends and holidays; IsVaction combines a holiday table with a configured list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Data.OleDb;
using HongYe.WebUPGIS.Data;
using HongYe.WebUPGIS.Local;

using System.Configuration;

namespace XMCX
{
	public class ysbSearch : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl DIV1;
		protected System.Web.UI.HtmlControls.HtmlInputText txtPassword;
		protected System.Web.UI.WebControls.Label lblPrincipal;
		protected System.Web.UI.WebControls.Label lblPrincipalTel;
		protected System.Web.UI.WebControls.Label lblAddress;
		protected System.Web.UI.WebControls.Label lblUndertake;
		protected System.Web.UI.WebControls.Label lblUndertakeOffice;
		protected System.Web.UI.WebControls.Label lblCurrUserName;
		protected System.Web.UI.WebControls.Label lblState;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtMemos;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtPauseInfo;
		protected System.Web.UI.WebControls.Label lblCompany;
		protected System.Web.UI.WebControls.Label lblPrjName;
		protected System.Web.UI.WebControls.Label lblPrjTypeName;
		protected System.Web.UI.WebControls.Label lblEndDate;
		protected System.Web.UI.WebControls.Label lblDayNum;
		protected System.Web.UI.HtmlControls.HtmlTable tblPrjInfo;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdAttachment;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdPermitFile;
		protected System.Web.UI.HtmlControls.HtmlTableRow trPermitLook;
		protected System.Web.UI.WebControls.Image imgLamp;
		protected System.Web.UI.WebControls.Label lblReceiveDate;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Work happens only on postback, so the first visit shows the empty form. RefreshDate
			// runs once for the check and again to produce the alert text, so on an error its
			// lookups run twice.
			if(IsPostBack)
			{
				if(!RefreshDate().Equals(""))
				{
					Response.Write("<script language=javascript>alert('"+RefreshDate() +"');</script>");
					ResetData();
				}
			}
		}


		/// <summary>
		/// Returns an empty string when the project was found and shown, or a message otherwise. An
		/// exception is written into the response, and the method returns whatever message was set
		/// before it, usually none.
		/// </summary>
		private string RefreshDate()
		{
			string pError = "";
			try
			{
				IDataReader drInfo = null;

				bool bDistrict = false;
				#region 条件
				//查询代码
				if(string.IsNullOrEmpty(txtPassword.Value.Trim()))
				{
					pError = "密码不能为空！";
					return pError;				
				}
				else
				{
					string strPassword = txtPassword.Value.Trim();
					// An 11-character password is looked up in the main database through LocalPub;
					// the password goes in a Hashtable keyed PrjPassword rather than into the SQL
					// text.
					if(strPassword.Length == 11)
					{
						
						String strSql = "select * from "+LocalPub.DBPrefix.GHSPCurrent+"T_PrjIndex ";
						Hashtable hash = new Hashtable();
						hash.Add("PrjPassword",txtPassword.Value.Trim());
						drInfo = LocalPub.ExecuteReader(strSql,hash);

					}
					else if(strPassword.Length == 12)
					{
						// A 12-character password starts with a digit that is looked up as a
						// DISTRICT value in T_DICT. The matching row's LOCALID and NETSERVICE
						// reinitialise LocalPubQX, and bDistrict routes every later query through
						// it. E.g. 3 followed by eleven characters reads VALUE=3, and all 12
						// characters are still the lookup password. The digit check also keeps the
						// spliced value to one character.
						String strDistrict = strPassword.Substring(0,1);
						if(!char.IsDigit(strDistrict,0))
						{
							pError = "密码错误，请重新输入！";
							return pError;
						}
						DataView drvDistrict = LocalPub.GetDataView("SELECT * FROM "+LocalPub.DBPrefix.CreateCard+"T_DICT WHERE CODE='DISTRICT' AND VALUE="+strDistrict);
						if(drvDistrict.Count > 0)
						{
							LocalPubQX.InitClass(drvDistrict[0]["LOCALID"].ToString(),drvDistrict[0]["NETSERVICE"].ToString());
							bDistrict = true;
							
							String strSql = "select * from "+LocalPubQX.DBPrefix.GHSPCurrent+"T_PrjIndex ";
							Hashtable hash = new Hashtable();
							hash.Add("PrjPassword",txtPassword.Value.Trim());
							drInfo = LocalPubQX.ExecuteReader(strSql,hash);

						}

						else
						{
							pError = "密码错误，请重新输入！";
							return pError;
						}
					}
									
					else
					{
						pError = "密码错误，请重新输入！";
						return pError;
					}
					#endregion
	
					#region 项目基本信息

					// Only the first matching row is used; no row gives the wrong-password message
					// at the end.
					if(drInfo.Read())
					{
						int nFlag = Convert.ToInt32(drInfo["Flag"]);
						lblCompany.Text = drInfo["Company"].ToString();
						lblPrincipal.Text = drInfo["Declarer"].ToString();
						lblPrincipalTel.Text = drInfo["DeclarerTel"].ToString();
						lblPrjName.Text = drInfo["PrjName"].ToString();
						lblPrjTypeName.Text = drInfo["PrjPhaseName"].ToString();
						lblAddress.Text = drInfo["Address"].ToString();
						lblUndertake.Text = drInfo["Undertake"].ToString();
						lblUndertakeOffice.Text = drInfo["UndertakeOffice"].ToString();
						lblReceiveDate.Text = drInfo["ReceiveDate"].ToString();
						txtMemos.Value = drInfo["Memos"].ToString();


						// This label gets the PRJUSEDDAYS column with a working-days suffix, while
						// lblDayNum below gets NormalDays of the project's phase.
						lblEndDate.Text = drInfo["PRJUSEDDAYS"].ToString()+"个工作日";


						int nCurrUserID = Convert.ToInt32(drInfo["CurrUserID"]);
						//用户姓名
						if(bDistrict)
						{
							lblCurrUserName.Text = LocalPubQX.GetUserName(nCurrUserID);
						}
						else
						{
							lblCurrUserName.Text = LocalPub.GetUserName(nCurrUserID);	//经办人
						}

						int nTransactStatus = Convert.ToInt32(drInfo["TransactStatus"]);
						int nCompleteStatus = Convert.ToInt32(drInfo["CompleteStatus"]);	
	
						//判断项目是否已挂起
						int vBePause = 0;
						// BePause, Lamp and PrjPhaseID may be DBNull; each then falls back to 0,
						// meaning not paused, a green light and phase id 0.
						if(drInfo["BePause"]!=null && drInfo["BePause"]!=System.DBNull.Value)
							vBePause = Convert.ToInt32(drInfo["BePause"]);

						//判断项目红绿灯
						int vLight = 0;
						if(drInfo["lamp"]!=null && drInfo["lamp"]!=System.DBNull.Value)
							vLight = Convert.ToInt32(drInfo["Lamp"]);
						else
						{
							vLight = 0;
						}

						//计算时限
						int PrjPhaseID = 0;
						if(drInfo["PrjPhaseID"] != null && drInfo["PrjPhaseID"] != System.DBNull.Value)
							PrjPhaseID = Convert.ToInt32(drInfo["PrjPhaseID"]);
						if(bDistrict)
						{
							string strSQL = "select NormalDays from "+LocalPubQX.DBPrefix.GHSPSetting+"T_PrjPhaseInfo where PID="+PrjPhaseID;
							// ExecuteScalar runs twice, once to test for null and once for the
							// text; no phase row leaves the label empty.
							if(!object.Equals(LocalPubQX.ExecuteScalar(strSQL),null))
							{
								lblDayNum.Text = LocalPubQX.ExecuteScalar(strSQL).ToString()+"个工作日";
							}
							else
							{
								lblDayNum.Text = "";
							}
						}
						else
						{
							string strSQL = "select NormalDays from "+LocalPub.DBPrefix.GHSPSetting+"T_PrjPhaseInfo where PID="+PrjPhaseID;
							if(!object.Equals(LocalPub.ExecuteScalar(strSQL),null))
							{
								lblDayNum.Text = LocalPub.ExecuteScalar(strSQL).ToString()+"个工作日";
							}
							else
							{
								lblDayNum.Text = "";
							}
						}
					

						int nPrjID = Convert.ToInt32(drInfo["PID"]);
						string vCurrOfficeID = string.Empty;
						string strOffice = string.Empty;
						if(bDistrict)
						{
							vCurrOfficeID = LocalPubQX.GetOfficeID(nCurrUserID).ToString();
							strOffice = LocalPubQX.GetOfficeName(LocalPubQX.GetOfficeID(nCurrUserID));
						}
						else
						{
							vCurrOfficeID = LocalPub.GetOfficeID(nCurrUserID).ToString();
							strOffice = LocalPub.GetOfficeName(LocalPub.GetOfficeID(nCurrUserID));
						}
						// A TransactStatus of 16 or more always shows green; below it, Lamp 1 or
						// any unknown value shows green, 2 yellow and 3 red.
						if(nTransactStatus >= 16)		//收件办结
						{
							imgLamp.ImageUrl = "images/green.gif";
						}
						else
						{
							switch(vLight)
							{
								case 1: //正常
									imgLamp.ImageUrl = "images/green.gif";
									break;
								case 2: //警示
									imgLamp.ImageUrl = "images/yellow.gif";
									break;
								case 3: //超时
									imgLamp.ImageUrl = "images/red.gif";
									break;
								default:
									imgLamp.ImageUrl = "images/green.gif";
									break;
							}
						}
						imgLamp.Visible = true;

					
					

						string myOfficeID = string.Empty;
						if(bDistrict)
						{
							myOfficeID = LocalPubQX.GetConfigValue("Office.Window.ID");
						}
						else
						{
							myOfficeID = LocalPub.GetConfigValue("Office.Window.ID");
						}
						// State text, checked in order. Status 0 or 1, or 8 while the current
						// handler's office equals the configured Office.Window.ID, means
						// receiving. 16 or more means finished, and any other status in that
						// window office also shows finished. Otherwise the office name is shown as
						// approving, e.g. status 4 with office 7 against window 5 reads
						// 正在<office>进行审批. The pause check below overrides all of these.
						if(nTransactStatus == 0 || nTransactStatus == 1 || (nTransactStatus == 8 && vCurrOfficeID.Equals(myOfficeID)))
						{
							lblState.Text = "正在进行收件工作！";
							lblCurrUserName.Visible = true;
						}
						else if(nTransactStatus >= 16)
						{
							lblState.Text = "该项目已办结！";
							lblCurrUserName.Visible = false;
						}
						else if(nTransactStatus != 0 && nTransactStatus != 1 && nTransactStatus != 8 && vCurrOfficeID.Equals(myOfficeID))
						{
							lblState.Text = "该项目已办结！";
							lblCurrUserName.Visible = false;
						}
						else
						{
							lblState.Text = "正在"+strOffice+"进行审批！";
							lblCurrUserName.Visible = true;
						}

						// A non-zero BePause replaces the state text and lists every pause without
						// a RESUMEDATE. Each entry gives its date as yyyy.mm.dd and its reason,
						// separated by blank lines.
						if(vBePause != 0)
						{
							lblState.Text = "项目正在挂起，请查看挂起信息";
							lblCurrUserName.Visible = true;
							//挂起信息
							string strPauseInfo = "";

							IDataReader drPauseInfo = null;
							if(bDistrict)
							{
								drPauseInfo = LocalPubQX.ExecuteReader("select to_char(pausedate,'yyyy.mm.dd') PauseDate,        PauseIdea  from "+LocalPubQX.DBPrefix.GHSPCurrent+"T_PrjPause  where PrjID="+ nPrjID +" and RESUMEDATE is null");
							}
							else
							{
								drPauseInfo = LocalPub.ExecuteReader("select to_char(pausedate,'yyyy.mm.dd') PauseDate,        PauseIdea  from "+LocalPub.DBPrefix.GHSPCurrent+"T_PrjPause  where PrjID="+ nPrjID +" and RESUMEDATE is null");
							}
							while(drPauseInfo.Read())
							{
								strPauseInfo += "挂起时间："+drPauseInfo["PauseDate"].ToString()+ " - " ;
								strPauseInfo +="\r\n";
								strPauseInfo += "挂起原因："+drPauseInfo["PauseIdea"].ToString()+"\r\n\r\n";
							}
							txtPauseInfo.Value = strPauseInfo;
							
						}
						else
						{
							txtPauseInfo.Value = "";
						}				

						//所有件
						IDataReader dr = null;
						// Attachments come from materials named 网上下载材料. Each material row names
						// its own file table, which is appended to the GHSPFile prefix, so each
						// file is looked up in the table its material points at.
						if(bDistrict)
						{
							dr = LocalPubQX.ExecuteReader("select PID,TABLENAME  from "+LocalPubQX.DBPrefix.GHSPCurrent+"T_MATERIAL  where PrjID="+nPrjID+" and MaterialName='网上下载材料'");
						}
						else
						{
							dr = LocalPub.ExecuteReader("select PID,TABLENAME  from "+LocalPub.DBPrefix.GHSPCurrent+"T_MATERIAL  where PrjID="+nPrjID+" and MaterialName='网上下载材料'");
						}
						HtmlTable tblItem = new HtmlTable();
						tblItem.Border = 0;
						tblItem.CellPadding = 0;
						tblItem.CellSpacing = 0;
						while(dr.Read())
						{
							int nMaterialID = Convert.ToInt32(dr["PID"]);
							string strTableName = dr["TableName"].ToString();
							IDataReader drFile = null;
							if(bDistrict)
							{
								drFile = LocalPubQX.ExecuteReader("select PID,FileName,ExtendName  from "+LocalPubQX.DBPrefix.GHSPFile+strTableName+" where MaterialID="+nMaterialID+" and PrjID="+nPrjID);
							}
							else
							{
								drFile = LocalPub.ExecuteReader("select PID,FileName,ExtendName  from "+LocalPub.DBPrefix.GHSPFile+strTableName+" where MaterialID="+nMaterialID+" and PrjID="+nPrjID);
							}
							while(drFile.Read())
							{
								int nFileID =  Convert.ToInt32(drFile["PID"]);
								string strFileName = drFile["FileName"].ToString();
								string strExtendName = drFile["ExtendName"].ToString();
								//加链接
								HtmlTableRow trItem = new HtmlTableRow();
								HtmlTableCell tdItem = new HtmlTableCell();

								HtmlAnchor anchor = new HtmlAnchor();
								// Link parameters match what viewFile reads: the material id goes
								// in both PID and MaterialID, and the file row's PID goes in
								// FileID. The name is URL-encoded since it may hold spaces or
								// non-ASCII characters.
								anchor.HRef = "viewFile.aspx?PID="+nMaterialID+"&TableName="+strTableName+"&FileName="+HttpUtility.UrlEncode(strFileName)+"&MaterialID="+nMaterialID+"&FileID="+nFileID;
								anchor.Target= "_blank";
								anchor.Title="点击打开该附件, 或点右键另存";
								anchor.InnerText = strFileName;
								tdItem.Controls.Add(anchor);	
								trItem.Cells.Add(tdItem);
								tblItem.Rows.Add(trItem);
							}
						}
						tdAttachment.Controls.Add(tblItem);

						//许可证
						if(nTransactStatus>=32)
						{
							trPermitLook.Visible = true;
						}
					
						//所有件
						IDataReader drPermit = null;
						if(bDistrict)
						{
							string subSql = "select * from "+LocalPubQX.DBPrefix.GHSPCurrent+"T_MATERIAL where  prjId="+nPrjID+" and MATERIALNAME='提交工改成果'";
							// Permit files come from materials named 提交工改成果 when at least one
							// exists, otherwise from 审批成果; only files whose extension is .ofd in
							// any letter case are listed.
							if(Convert.ToInt32(LocalPubQX.ExecuteScalar("select count(1) from "+LocalPubQX.DBPrefix.GHSPCurrent+"T_MATERIAL where  prjId="+nPrjID+" and MATERIALNAME='提交工改成果'")) <= 0)
							{
								subSql = "select * from "+LocalPubQX.DBPrefix.GHSPCurrent+"T_MATERIAL where  prjId="+nPrjID+" and MATERIALNAME='审批成果'";
							}
							drPermit = LocalPubQX.ExecuteReader(subSql);
						}
						else
						{
							string subSql = "select * from "+LocalPub.DBPrefix.GHSPCurrent+"T_MATERIAL where  prjId="+nPrjID+" and MATERIALNAME='提交工改成果'";
							if(Convert.ToInt32(LocalPub.ExecuteScalar("select count(1) from "+LocalPub.DBPrefix.GHSPCurrent+"T_MATERIAL where  prjId="+nPrjID+" and MATERIALNAME='提交工改成果'")) <= 0)
							{
								subSql = "select * from "+LocalPub.DBPrefix.GHSPCurrent+"T_MATERIAL where  prjId="+nPrjID+" and MATERIALNAME='审批成果'";
							}
							drPermit = LocalPub.ExecuteReader(subSql);
						}
						HtmlTable tblItemPermit = new HtmlTable();
						tblItemPermit.Border = 0;
						tblItemPermit.CellPadding = 0;
						tblItemPermit.CellSpacing = 0;
						while(drPermit.Read())
						{
							int nMaterialID = Convert.ToInt32(drPermit["PID"]);
							string strTableName = drPermit["TableName"].ToString();
							IDataReader drFile = null;
							if(bDistrict)
							{
								drFile = LocalPubQX.ExecuteReader("select PID,FileName,ExtendName  from "+LocalPubQX.DBPrefix.GHSPFile+strTableName+" where MaterialID="+nMaterialID+" and LOWER(extendName)='.ofd'  and PrjID="+nPrjID);
							}
							else
							{
								drFile = LocalPub.ExecuteReader("select PID,FileName,ExtendName  from "+LocalPub.DBPrefix.GHSPFile+strTableName+" where MaterialID="+nMaterialID+" and LOWER(extendName)='.ofd'  and PrjID="+nPrjID);
							}
							while(drFile.Read())
							{
								int nFileID =  Convert.ToInt32(drFile["PID"]);
								string strFileName = drFile["FileName"].ToString();
								string strExtendName = drFile["ExtendName"].ToString();
								//加链接
								HtmlTableRow trItem = new HtmlTableRow();
								HtmlTableCell tdItem = new HtmlTableCell();

								HtmlAnchor anchor = new HtmlAnchor();
								anchor.HRef = "viewFile.aspx?PID="+nMaterialID+"&TableName="+strTableName+"&FileName="+HttpUtility.UrlEncode(strFileName)+"&MaterialID="+nMaterialID+"&FileID="+nFileID;
								anchor.Target= "_blank";
								anchor.Title="点击打开该附件, 或点右键另存";
								anchor.InnerText = strFileName;
								tdItem.Controls.Add(anchor);	
								trItem.Cells.Add(tdItem);
								tblItemPermit.Rows.Add(trItem);
							}
						}
						tdPermitFile.Controls.Add(tblItemPermit);
		
					}				
					else
					{
						pError = "密码错误，请重新输入！";
					}
					#endregion
					drInfo.Close();
				}

			}
			catch (Exception e)
			{
				Response.Write(e.ToString());
			}
			return pError;

		}

		
		/// <summary>
		/// 获挂起时间
		/// </summary>
		/// <param name="nPrjID"></param>
		/// <param name="Cn"></param>
		/// <returns></returns>
		private static float GetPrjPauseDays(int nPrjID,IDbConnection Cn)
		{
			IDataReader pResultReader=null;
			try
			{
				float vPauseDays=0;
				pResultReader = LocalPub.ExecuteReader("select PAUSEDATE,RESUMEDATE,sysdate from "+LocalPub.DBPrefix.GHSPCurrent+"T_PrjPause where PrjID="+nPrjID.ToString());  
				while(pResultReader.Read())
				{
					DateTime PauseDate = (DateTime)pResultReader["PAUSEDATE"];
					DateTime BackDate = (DateTime)pResultReader["sysdate"];
					if(pResultReader["RESUMEDATE"]!=System.DBNull.Value&&pResultReader["RESUMEDATE"]!=null)
					{
						BackDate = (DateTime)pResultReader["RESUMEDATE"];
					}

					TimeSpan U = BackDate-PauseDate;

					vPauseDays = vPauseDays + Convert.ToSingle(U.TotalDays)-GetVaction(PauseDate,BackDate,Cn);
				}
				pResultReader.Close();
				return vPauseDays;
			}
			catch(Exception e)
			{
				string s=e.Message;
				return 0.00F;
			}
			finally
			{
				if(pResultReader != null)
					pResultReader.Dispose();
			}
		}


		/// <summary>
		/// 获取指定时间范围内的周休日天数

		/// </summary>
		/// <param name="datFrom"></param>
		/// <param name="datEnd"></param>
		/// <returns></returns>
		public static float GetVaction(DateTime datFrom, DateTime datEnd,IDbConnection cn)
		{
			try
			{
				float f=0.00F;

				// Counts each calendar day from datFrom to datEnd inclusive, stepping whole days
				// from datFrom's time of day. The end day is counted only if its time is not
				// earlier than datFrom's. If datFrom is later than datEnd, the result is 0.
				for(DateTime date =datFrom;date<=datEnd;date=date.AddDays(1))
				{
					if(IsVaction(date,cn))
					{				
						f++;
					}
				}
				return f;
			}
			catch(Exception e)
			{
				string s=e.Message;
				return 0.00F;
			}

		}


		/// <summary>
		/// 给定的时间的节假日属性

		/// </summary>
		/// <param name="dat"></param>
		/// <param name="cn"></param>
		/// <returns></returns>
		public static bool IsVaction(DateTime dat,IDbConnection cn)
		{
			IDataReader dr=null;
			try
			{
				// DefaultHoliday holds extra fixed rest days as text. A day matches when its month
				// and day, written without leading zeros and followed by 月 and 日, appear anywhere
				// in that text.
				string HList = ConfigurationSettings.AppSettings["DefaultHoliday"];//周休日

				// t_Holiday rows are keyed by yyyyMMdd text; the invariant format keeps the digits
				// independent of the server culture.
				string cmdText2="HOLIDAYDATE='"+dat.ToString("yyyyMMdd",System.Globalization.DateTimeFormatInfo.InvariantInfo)+"'";

				string strCheck = "select PID from "+LocalPub.DBPrefix.SysInfo+"t_Holiday  where "+cmdText2;


				bool bIsHoliday=false;

				//判断是默认的周休日还是个特殊的工作日

				dr = DBObject.ExecuteReader(strCheck,cn);
				if(dr.Read())
				{
					bIsHoliday=true;
				}
				dr.Close();
				dr.Dispose();

				// A t_Holiday row flips the default: on a Saturday, Sunday or configured rest day
				// it marks a working day, and on any other day it marks a rest day.
				if(dat.DayOfWeek==System.DayOfWeek.Saturday||dat.DayOfWeek==System.DayOfWeek.Sunday||(HList.IndexOf(dat.ToString("M月d日",System.Globalization.DateTimeFormatInfo.InvariantInfo))>=0))
				{
					if(bIsHoliday)
						return false;
					return true;
				}

				if(bIsHoliday)
				{
					return true;
				}
				return false;
			}
			catch(Exception e)
			{
				// Any failure, including a missing DefaultHoliday setting on a weekday, counts the
				// day as a working day.
				string s=e.Message;
				return false;
			}
			finally
			{
				if(dr != null)
					dr.Dispose();
			}
	
		}
		
		/// <summary>
		/// Clears the project labels and hides the lamp after a failed lookup; the pause text,
		/// permit row and link tables are not touched.
		/// </summary>
		private void ResetData()
		{

			lblCompany.Text = "";
			lblPrincipal.Text = "";
			lblPrincipalTel.Text = "";
			lblPrjName.Text = "";
			lblPrjTypeName.Text = "";
			lblAddress.Text = "";
			lblUndertake.Text = "";
			lblUndertakeOffice.Text = "";
			txtMemos.Value = "";
			lblReceiveDate.Text = "";
			lblCurrUserName.Text = "";
			lblState.Text = "";
			lblEndDate.Text = "";
			lblDayNum.Text = "";
			imgLamp.Visible =false;
		}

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

<%@ Page Language="C#" AutoEventWireup="false" EnableEventValidation="false" Inherits="XMCX.ysbSearch" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8">
	<title>项目审批进度查询</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<div id="DIV1" runat="server">
			项目密码：<input type="text" id="txtPassword" runat="server" maxlength="12">
			<input type="submit" id="btnSearch" name="btnSearch" value="查询">
		</div>
		<table id="tblPrjInfo" runat="server" border="1" cellpadding="3" cellspacing="0">
			<tr><td>建设单位</td><td><asp:Label id="lblCompany" runat="server" /></td></tr>
			<tr><td>申报人</td><td><asp:Label id="lblPrincipal" runat="server" /></td></tr>
			<tr><td>联系电话</td><td><asp:Label id="lblPrincipalTel" runat="server" /></td></tr>
			<tr><td>项目名称</td><td><asp:Label id="lblPrjName" runat="server" /></td></tr>
			<tr><td>审批阶段</td><td><asp:Label id="lblPrjTypeName" runat="server" /></td></tr>
			<tr><td>建设地址</td><td><asp:Label id="lblAddress" runat="server" /></td></tr>
			<tr><td>承办人</td><td><asp:Label id="lblUndertake" runat="server" /></td></tr>
			<tr><td>承办单位</td><td><asp:Label id="lblUndertakeOffice" runat="server" /></td></tr>
			<tr><td>收件日期</td><td><asp:Label id="lblReceiveDate" runat="server" /></td></tr>
			<tr><td>办理状态</td><td><asp:Image id="imgLamp" runat="server" Visible="false" /> <asp:Label id="lblState" runat="server" /></td></tr>
			<tr><td>经办人</td><td><asp:Label id="lblCurrUserName" runat="server" /></td></tr>
			<tr><td>法定时限</td><td><asp:Label id="lblDayNum" runat="server" /></td></tr>
			<tr><td>已用时间</td><td><asp:Label id="lblEndDate" runat="server" /></td></tr>
			<tr><td>备注</td><td><textarea id="txtMemos" runat="server" rows="3" cols="60"></textarea></td></tr>
			<tr><td>挂起信息</td><td><textarea id="txtPauseInfo" runat="server" rows="3" cols="60"></textarea></td></tr>
			<tr><td>附件下载</td><td id="tdAttachment" runat="server"></td></tr>
			<tr id="trPermitLook" runat="server" visible="false"><td>许可证</td><td id="tdPermitFile" runat="server"></td></tr>
		</table>
	</form>
</body>
</html>

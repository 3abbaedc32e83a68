<%@ Page Language="C#" AutoEventWireup="false" Inherits="XMCX.viewFile" %>

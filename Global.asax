<%@ Application Inherits="XMCX.Global" %>

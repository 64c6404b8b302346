<%@ Page Language="C#" Inherits="SharePointWeb.AppRedirectPage" %>
<%-- Stand-in for SharePoint's app redirect page: posts the app's context token (AppRedirectPage.cs). --%>
<html>
<body onload="document.forms[0].submit()">
    <form method="post" action="<%= HttpUtility.HtmlAttributeEncode(AppUrl) %>">
        <input type="hidden" name="SPAppToken" value="<%= HttpUtility.HtmlAttributeEncode(AppToken) %>" />
        <input type="hidden" name="SPHostUrl" value="<%= HttpUtility.HtmlAttributeEncode(HostUrl) %>" />
    </form>
</body>
</html>

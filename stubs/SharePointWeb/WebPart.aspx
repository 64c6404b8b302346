<%@ Page Language="C#" Inherits="SharePointWeb.WebPartHostPage" %>
<%-- Stand-in for a SharePoint page with a web part zone: puts the web part named by ?part= on the page. --%>
<html>
<body>
    <form id="form1" runat="server">
        <asp:PlaceHolder ID="partZone" runat="server" />
    </form>
</body>
</html>

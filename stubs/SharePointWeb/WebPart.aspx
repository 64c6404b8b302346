<%@ Page Language="C#" Inherits="SharePointWeb.WebPartHostPage" %>
<html>
<body>
    <form id="form1" runat="server">
        <asp:PlaceHolder ID="partZone" runat="server" />
    </form>
</body>
</html>

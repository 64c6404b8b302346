<%@ Page Language="C#" Inherits="ObbeNor.SP2013.ContactsAppAutoHostedWeb.Pages.Default" %>
<html>
<head>
    <title>Contacts</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="gridContacts" runat="server" />
    </form>
</body>
</html>

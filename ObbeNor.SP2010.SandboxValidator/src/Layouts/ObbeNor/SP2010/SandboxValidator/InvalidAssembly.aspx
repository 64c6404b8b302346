<%@ Page Language="C#" Inherits="ObbeNor.SP2010.SandboxValidator.Layouts.ObbeNor.SP2010.SandboxValidator.InvalidAssembly" %>
<html>
<body>
    <form id="form1" runat="server">
        <p>The solution package <asp:Label ID="solutionPackageName" runat="server" /> was refused.</p>
        <p>Invalid assembly: <asp:Label ID="assemblyName" runat="server" /></p>
    </form>
</body>
</html>

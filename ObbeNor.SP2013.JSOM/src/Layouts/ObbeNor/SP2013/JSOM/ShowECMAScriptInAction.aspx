<%@ Page Language="C#" Inherits="ObbeNor.SP2013.JSOM.Layouts.ObbeNor.SP2013.JSOM.ShowECMAScriptInAction" %>
<html>
<head>
    <title>ECMAScript in action</title>
    <script type="text/javascript" src="../15/sp.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="message"></div>
    </form>
    <script type="text/javascript">
        var context = SP.ClientContext.get_current();
        var web = context.get_web();
        context.load(web);
        context.executeQueryAsync(
            function () { document.getElementById('message').textContent = 'Web title: ' + web.get_title(); },
            function (sender, args) { document.getElementById('message').textContent = 'Error: ' + args.get_message(); });
    </script>
</body>
</html>

<%@ Page Language="C#" Inherits="ObbeNor.SP2013.JSOM.Layouts.ObbeNor.SP2013.JSOM.UseJQueryWithECMAScript" %>
<html>
<head>
    <title>jQuery with ECMAScript</title>
    <script type="text/javascript" src="jquery.min.js"></script>
    <script type="text/javascript" src="../15/sp.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="message"></div>
    </form>
    <script type="text/javascript">
        $(function () {
            var context = SP.ClientContext.get_current();
            var web = context.get_web();
            context.load(web);
            context.executeQueryAsync(
                function () { $('#message').text('Web title: ' + web.get_title()); },
                function (sender, args) { $('#message').text('Error: ' + args.get_message()); });
        });
    </script>
</body>
</html>

<%@ Page Language="C#" Inherits="show" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>执行SQL</title></head>
<body>
<form id="form1" runat="server">
<h1>执行SQL</h1>
<p><asp:TextBox ID="sql" runat="server" TextMode="MultiLine" Rows="4" Columns="80" /></p>
<p><asp:Button ID="bt_exe" runat="server" Text="执行" OnClick="bt_exe_Click" /></p>
<asp:GridView ID="gridview" runat="server" />
</form>
</body>
</html>

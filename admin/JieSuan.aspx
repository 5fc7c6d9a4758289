<%@ Page Language="C#" Inherits="admin_JieSuan" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>拨比统计</title></head>
<body>
<form id="form1" runat="server">
<h1>拨比统计</h1>
<p>开始日期：<asp:TextBox ID="newJieSuanDate" runat="server" /> 结束日期：<asp:TextBox ID="newJieSuanDate2" runat="server" />
<asp:Button ID="bt_jieSuan" runat="server" Text="统计" OnClick="bt_jieSuan_Click" /></p>
<p><asp:Label ID="show" runat="server" /></p>
</form>
</body>
</html>

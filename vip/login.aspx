<%@ Page Language="C#" Inherits="Vip_login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员登录</title></head>
<body>
<form id="form1" runat="server">
<h1>会员登录</h1>
<p>会员号：<asp:TextBox ID="tb_username" runat="server" /></p>
<p>密码：<asp:TextBox ID="tb_password" runat="server" TextMode="Password" /></p>
<p><asp:Button ID="bt_login" runat="server" Text="登录" OnClick="bt_login_Click" />
<asp:Label ID="lb_msg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>

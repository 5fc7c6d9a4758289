<%@ Page Language="C#" Inherits="Vip_MailAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>发送留言</title></head>
<body>
<form id="form1" runat="server">
<h1>发送留言</h1>
<p>发件人：<asp:TextBox ID="tb_sender" runat="server" ReadOnly="true" /></p>
<p>收件人：<asp:TextBox ID="tb_username" runat="server" ReadOnly="true" Text="系统管理员" /></p>
<p>主题：<asp:TextBox ID="tb_subject" runat="server" /></p>
<p>内容：<textarea id="content" runat="server" rows="6" cols="60"></textarea></p>
<p><asp:Button ID="bt_update" runat="server" Text="发送" OnClick="bt_update_Click" /></p>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="Vip_NetworkList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>网络图</title></head>
<body>
<form id="form1" runat="server">
<h1>网络图</h1>
<p><asp:Label ID="lb_current" runat="server" /></p>
<table border="1">
<tr><th>A区</th><th>B区</th><th>C区</th><th>D区</th><th>E区</th><th>F区</th></tr>
<tr><td><asp:Label ID="lb_At" runat="server" /></td><td><asp:Label ID="lb_Bt" runat="server" /></td><td><asp:Label ID="lb_Ct" runat="server" /></td><td><asp:Label ID="lb_Dt" runat="server" /></td><td><asp:Label ID="lb_Et" runat="server" /></td><td><asp:Label ID="lb_Ft" runat="server" /></td></tr>
<tr><td><asp:Label ID="lb_Ac" runat="server" /></td><td><asp:Label ID="lb_Bc" runat="server" /></td><td><asp:Label ID="lb_Cc" runat="server" /></td><td><asp:Label ID="lb_Dc" runat="server" /></td><td><asp:Label ID="lb_Ec" runat="server" /></td><td><asp:Label ID="lb_Fc" runat="server" /></td></tr>
</table>
</form>
</body>
</html>

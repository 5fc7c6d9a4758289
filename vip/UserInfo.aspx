<%@ Page Language="C#" Inherits="User_UserEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>个人资料</title></head>
<body>
<form id="form1" runat="server">
<h1>个人资料</h1>
<table>
<tr><td>会员号</td><td><asp:Label ID="lb_username" runat="server" /></td></tr>
<tr><td>姓名</td><td><asp:Label ID="lb_truename" runat="server" /> <asp:TextBox ID="tb_truename" runat="server" /></td></tr>
<tr><td>推荐人</td><td><asp:Label ID="lb_tuijianRen" runat="server" /></td></tr>
<tr><td>安置人</td><td><asp:Label ID="lb_guanliRen" runat="server" /></td></tr>
<tr><td>认购</td><td><asp:Label ID="lb_setMealName" runat="server" /></td></tr>
<tr><td>各区单数</td><td><asp:Label ID="lb_danshu" runat="server" /></td></tr>
<tr><td>注册时间</td><td><asp:Label ID="lb_addDate" runat="server" /></td></tr>
<tr id="temp" runat="server"><td>支付宝</td><td><asp:Label ID="lb_zfbName" runat="server" /> <asp:Label ID="lb_zfb" runat="server" /></td></tr>
<tr><td>开户行</td><td><asp:DropDownList ID="ddl_bankType" runat="server"><asp:ListItem>中国工商银行</asp:ListItem><asp:ListItem>中国农业银行</asp:ListItem><asp:ListItem>中国建设银行</asp:ListItem><asp:ListItem>中国银行</asp:ListItem><asp:ListItem>交通银行</asp:ListItem><asp:ListItem>招商银行</asp:ListItem><asp:ListItem>中国邮政储蓄银行</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>开户名</td><td><asp:TextBox ID="tb_bankName" runat="server" /></td></tr>
<tr><td>银行账号</td><td><asp:TextBox ID="tb_bankAccount" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="tb_mobile" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="tb_address" runat="server" /></td></tr>
</table>
<p><asp:Button ID="bt_update" runat="server" Text="修改" OnClick="bt_update_Click" /></p>
</form>
</body>
</html>

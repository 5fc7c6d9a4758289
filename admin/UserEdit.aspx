<%@ Page Language="C#" Inherits="admin_UserEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>注册会员</title></head>
<body>
<form id="form1" runat="server">
<h1>注册会员</h1>
<table>
<tr><td>会员号</td><td><asp:TextBox ID="tb_username" runat="server" /></td></tr>
<tr><td>一级密码</td><td><asp:TextBox ID="tb_password" runat="server" TextMode="Password" /></td></tr>
<tr><td>二级密码</td><td><asp:TextBox ID="tb_passwordA" runat="server" TextMode="Password" /></td></tr>
<tr><td>三级密码</td><td><asp:TextBox ID="tb_passwordB" runat="server" TextMode="Password" /></td></tr>
<tr><td>推荐人</td><td><asp:TextBox ID="tb_tuijianren" runat="server" /></td></tr>
<tr><td>安置人</td><td><asp:TextBox ID="tb_guanLiRen" runat="server" /></td></tr>
<tr><td>分区</td><td><asp:DropDownList ID="ddl_fenzhi" runat="server"><asp:ListItem Value="1">A区</asp:ListItem><asp:ListItem Value="2">B区</asp:ListItem><asp:ListItem Value="3">C区</asp:ListItem><asp:ListItem Value="4">D区</asp:ListItem><asp:ListItem Value="5">E区</asp:ListItem><asp:ListItem Value="6">F区</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>认购单数</td><td><asp:DropDownList ID="ddl_setMeal" runat="server"><asp:ListItem Value="1">1单</asp:ListItem><asp:ListItem Value="6">6单</asp:ListItem><asp:ListItem Value="11">11单</asp:ListItem><asp:ListItem Value="21">21单</asp:ListItem><asp:ListItem Value="35">35单</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>姓名</td><td><asp:TextBox ID="tb_trueName" runat="server" /></td></tr>
<tr><td>身份证号</td><td><asp:TextBox ID="tb_cardNo" runat="server" /></td></tr>
<tr><td>开户行</td><td><asp:DropDownList ID="ddl_bankType" runat="server"><asp:ListItem>中国工商银行</asp:ListItem><asp:ListItem>中国农业银行</asp:ListItem><asp:ListItem>中国建设银行</asp:ListItem><asp:ListItem>中国银行</asp:ListItem><asp:ListItem>交通银行</asp:ListItem><asp:ListItem>招商银行</asp:ListItem><asp:ListItem>中国邮政储蓄银行</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>开户名</td><td><asp:TextBox ID="tb_bankName" runat="server" /></td></tr>
<tr><td>开户地址</td><td><asp:TextBox ID="tb_bankAddress" runat="server" /></td></tr>
<tr><td>银行账号</td><td><asp:TextBox ID="tb_bankAccount" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="tb_mobile" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="tb_address" runat="server" /></td></tr>
</table>
<p><asp:Button ID="bt_add" runat="server" Text="注册" OnClick="bt_add_Click" /></p>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="admin_ConfigSet" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>系统设置</title></head>
<body>
<form id="form1" runat="server">
<h1>系统设置</h1>
<table>
<tr><td>每单金额</td><td><asp:TextBox ID="tb_meiDanJinE" runat="server" /></td></tr>
<tr><td>扣税</td><td><asp:TextBox ID="tb_kouShui" runat="server" /></td></tr>
<tr><td>推荐奖</td><td><asp:TextBox ID="tb_tuiJianJiang" runat="server" /></td></tr>
<tr><td>直接奖</td><td><asp:TextBox ID="tb_zhiJieJiang" runat="server" /></td></tr>
<tr><td>间接奖</td><td><asp:TextBox ID="tb_jianJieJiang" runat="server" /></td></tr>
<tr><td>返还奖</td><td><asp:TextBox ID="tb_fanHuanJiang" runat="server" /></td></tr>
<tr><td>分红奖</td><td><asp:TextBox ID="tb_fenHongJiang" runat="server" /></td></tr>
<tr><td>关闭会员系统</td><td><asp:CheckBox ID="cb_close" runat="server" /></td></tr>
<tr><td>关闭提示</td><td><asp:TextBox ID="tb_closeContent" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<p><asp:Button ID="bt_update" runat="server" Text="保存" OnClick="bt_update_Click" /></p>
</form>
</body>
</html>

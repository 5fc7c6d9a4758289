<%@ Page Language="C#" Inherits="admin_JieSuanList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>结算列表</title></head>
<body>
<form id="form1" runat="server">
<h1>结算列表</h1>
<p><asp:Label ID="lb_title" runat="server" /></p>
<p>结算期：<asp:Repeater ID="repeater1" runat="server"><ItemTemplate><a href="?id=<%# Eval("jieSuanId") %>">第<%# Eval("jieSuanId") %>期</a> </ItemTemplate></asp:Repeater></p>
<p>会员号：<asp:TextBox ID="tb_username" runat="server" /> <asp:Button ID="bt_search" runat="server" Text="查询" OnClick="bt_search_Click" />
<asp:LinkButton ID="toExcell" runat="server" Text="导出Excel" OnClick="toExcell_Click" /></p>
<asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="jieSuanId" HeaderText="期数" />
<asp:BoundField DataField="username" HeaderText="会员号" />
<asp:BoundField DataField="truename" HeaderText="开户名" />
<asp:BoundField DataField="BankType" HeaderText="开户行" />
<asp:BoundField DataField="BankAccount" HeaderText="银行账号" />
<asp:BoundField DataField="BankAddress" HeaderText="开户地址" />
<asp:BoundField DataField="zongJiang" HeaderText="总奖" />
<asp:BoundField DataField="kouShui" HeaderText="扣税" />
<asp:BoundField DataField="shiJiang" HeaderText="实发奖" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="Pager1" runat="server" OnPageChanged="pager1_PageChanged" />
<p>投资总额：<%= allMoney %> 结算总额：<%= allJieSuan %> 拨比：<%= biLi %>%</p>
</form>
</body>
</html>

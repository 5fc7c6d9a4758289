<%@ Page Language="C#" Inherits="admin_JieSuanEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>结算修改</title></head>
<body>
<form id="form1" runat="server">
<h1>结算修改</h1>
<p><asp:Label ID="lb_title" runat="server" /></p>
<p>结算期：<asp:Repeater ID="repeater1" runat="server"><ItemTemplate><a href="?id=<%# Eval("jieSuanId") %>">第<%# Eval("jieSuanId") %>期</a> </ItemTemplate></asp:Repeater></p>
<p>会员号：<asp:TextBox ID="tb_username" runat="server" /> <asp:Button ID="bt_search" runat="server" Text="查询" OnClick="bt_search_Click" />
<asp:LinkButton ID="toExcell" runat="server" Text="导出Excel" OnClick="toExcell_Click" /></p>
<asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false" OnRowUpdating="gridview1_RowUpdating">
<Columns>
<asp:BoundField DataField="jieSuanId" HeaderText="期数" />
<asp:BoundField DataField="username" HeaderText="会员号" />
<asp:BoundField DataField="truename" HeaderText="开户名" />
<asp:BoundField DataField="BankAccount" HeaderText="银行账号" />
<asp:TemplateField HeaderText="层碰奖"><ItemTemplate><asp:TextBox ID="cengpengjiang" runat="server" Columns="6" Text='<%# Eval("cengPengJiang") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="量碰奖"><ItemTemplate><asp:TextBox ID="liangpengjiang" runat="server" Columns="6" Text='<%# Eval("liangPengJiang") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="报单奖"><ItemTemplate><asp:TextBox ID="baodanjiang" runat="server" Columns="6" Text='<%# Eval("baoDanJiang") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="推荐奖"><ItemTemplate><asp:TextBox ID="tuidianjiang" runat="server" Columns="6" Text='<%# Eval("tuiJianJiang") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="点位奖"><ItemTemplate><asp:TextBox ID="dianweijiang" runat="server" Columns="6" Text='<%# Eval("dianWeiJiang") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="总奖"><ItemTemplate><asp:TextBox ID="zongjiang" runat="server" Columns="6" Text='<%# Eval("zongJiang") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="扣税"><ItemTemplate><asp:TextBox ID="koushui" runat="server" Columns="6" Text='<%# Eval("kouShui") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="实发奖"><ItemTemplate><asp:TextBox ID="shijiang" runat="server" Columns="6" Text='<%# Eval("shiJiang") %>' /></ItemTemplate></asp:TemplateField>
<asp:ButtonField CommandName="Update" Text="修改" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="Pager1" runat="server" OnPageChanged="pager1_PageChanged" />
<p>实发总额：<%= shiJiang %></p>
</form>
</body>
</html>

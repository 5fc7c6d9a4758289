<%@ Page Language="C#" Inherits="admin_JiangJinTotal" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>奖金汇总</title></head>
<body>
<form id="form1" runat="server">
<h1>奖金汇总</h1>
<p>会员号：<asp:TextBox ID="tb_username" runat="server" /> <asp:Button ID="bt_search" runat="server" Text="查询" OnClick="bt_search_Click" /></p>
<asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="username" HeaderText="会员号" />
<asp:BoundField DataField="addDate" HeaderText="日期" />
<asp:BoundField DataField="tuijianjiang" HeaderText="推荐奖" />
<asp:BoundField DataField="zhijiejiang" HeaderText="直接奖" />
<asp:BoundField DataField="jianjiejiang" HeaderText="间接奖" />
<asp:BoundField DataField="fanghuanjiang" HeaderText="补助奖" />
<asp:BoundField DataField="fenhongjiang" HeaderText="金级分红" />
<asp:BoundField DataField="zongjiang" HeaderText="总奖金" />
<asp:BoundField DataField="shijiang" HeaderText="实发" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="Pager1" runat="server" OnPageChanged="pager1_PageChanged" />
<p><asp:Label ID="lb_show" runat="server" /></p>
</form>
</body>
</html>

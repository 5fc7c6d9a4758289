<%@ Page Language="C#" Inherits="InfoList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">首页</a> &gt; <%= Server.HtmlEncode(pSortName) %> &gt; <%= Server.HtmlEncode(sortName) %></p>
<h1><%= Server.HtmlEncode(sortName) %></h1>
<div><%= sortContent %></div>
<asp:Repeater ID="rp_article" runat="server"><HeaderTemplate><ul></HeaderTemplate>
<ItemTemplate><li><a href="SinglePageView.aspx?id=<%# Eval("id") %>"><%# Server.HtmlEncode(Eval("title").ToString()) %></a> <%# Eval("addDate", "{0:yyyy-MM-dd}") %></li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate></asp:Repeater>
<webdiyer:AspNetPager ID="Pager1" runat="server" OnPageChanged="pager1_PageChanged" />
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>首页</title></head>
<body>
<form id="form1" runat="server">
<h1><%= Server.HtmlEncode(webconfig.WebName) %></h1>
<p><a href="InfoView.aspx?sortId=1">关于我们</a></p>
<h2><a href="InfoList.aspx?sortId=2">新闻中心</a></h2>
<asp:Repeater ID="rp_article1" runat="server"><HeaderTemplate><ul></HeaderTemplate>
<ItemTemplate><li><a href="SinglePageView.aspx?id=<%# Eval("id") %>"><%# Server.HtmlEncode(Eval("title").ToString()) %></a> <%# Eval("addDate", "{0:yyyy-MM-dd}") %></li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate></asp:Repeater>
<h2><a href="InfoList.aspx?sortId=3">公司公告</a></h2>
<asp:Repeater ID="rp_article2" runat="server"><HeaderTemplate><ul></HeaderTemplate>
<ItemTemplate><li><a href="SinglePageView.aspx?id=<%# Eval("id") %>"><%# Server.HtmlEncode(Eval("title").ToString()) %></a> <%# Eval("addDate", "{0:yyyy-MM-dd}") %></li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate></asp:Repeater>
<h2><a href="InfoList.aspx?sortId=4">行业动态</a></h2>
<asp:Repeater ID="rp_article3" runat="server"><HeaderTemplate><ul></HeaderTemplate>
<ItemTemplate><li><a href="SinglePageView.aspx?id=<%# Eval("id") %>"><%# Server.HtmlEncode(Eval("title").ToString()) %></a> <%# Eval("addDate", "{0:yyyy-MM-dd}") %></li></ItemTemplate>
<FooterTemplate></ul></FooterTemplate></asp:Repeater>
<p><%= Server.HtmlEncode(webconfig.Copyright) %></p>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="InfoView" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<p><a href="Default.aspx">首页</a> &gt; <%= Server.HtmlEncode(pSortName) %> &gt; <%= Server.HtmlEncode(sortName) %></p>
<h1><%= Server.HtmlEncode(sortName) %></h1>
<div><%= sortContent %></div>
</body>
</html>

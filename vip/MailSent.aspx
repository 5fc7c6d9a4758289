<%@ Page Language="C#" Inherits="Vip_MailSent" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>已发留言</title></head>
<body>
<form id="form1" runat="server">
<h1>已发留言</h1>
<asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false" OnRowDeleting="gridview1_RowDeleting">
<Columns>
<asp:BoundField DataField="receiver" HeaderText="收件人" />
<asp:BoundField DataField="title" HeaderText="主题" />
<asp:BoundField DataField="content" HeaderText="内容" />
<asp:BoundField DataField="addDate" HeaderText="时间" />
<asp:ButtonField CommandName="Delete" Text="删除" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="Pager1" runat="server" OnPageChanged="pager1_PageChanged" />
</form>
</body>
</html>

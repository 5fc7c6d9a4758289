<%@ Page Language="C#" Inherits="Vip_message" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>收件箱</title></head>
<body>
<form id="form1" runat="server">
<h1>收件箱</h1>
<asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false" OnRowDeleting="gridview1_RowDeleting">
<Columns>
<asp:BoundField DataField="sender" HeaderText="发件人" />
<asp:BoundField DataField="title" HeaderText="主题" />
<asp:BoundField DataField="content" HeaderText="内容" />
<asp:BoundField DataField="addDate" HeaderText="时间" />
<asp:BoundField DataField="isAll" HeaderText="群发" />
<asp:ButtonField CommandName="Delete" Text="删除" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="Pager1" runat="server" OnPageChanged="pager1_PageChanged" />
</form>
</body>
</html>

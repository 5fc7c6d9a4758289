<%@ Page Language="C#" Inherits="admin_BuDanList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>补单确认</title></head>
<body>
<form id="form1" runat="server">
<h1>补单确认</h1>
<asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false" OnRowUpdating="gridview1_RowUpdating" OnRowDeleting="gridview1_RowDeleting">
<Columns>
<asp:BoundField DataField="username" HeaderText="会员号" />
<asp:BoundField DataField="trueName" HeaderText="姓名" />
<asp:BoundField DataField="tuijianRen" HeaderText="推荐人" />
<asp:BoundField DataField="setMealId" HeaderText="原单数" />
<asp:BoundField DataField="danShu" HeaderText="补单数" />
<asp:BoundField DataField="addDate" HeaderText="时间" />
<asp:ButtonField CommandName="Update" Text="确认" />
<asp:ButtonField CommandName="Delete" Text="删除" />
</Columns>
</asp:GridView>
</form>
</body>
</html>

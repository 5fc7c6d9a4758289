<%@ Page Language="C#" Inherits="admin_UserList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>审核会员</title></head>
<body>
<form id="form1" runat="server">
<h1>审核会员</h1>
<asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false" OnRowUpdating="gridview1_RowUpdating" OnRowDeleting="gridview1_RowDeleting">
<Columns>
<asp:BoundField DataField="username" HeaderText="会员号" />
<asp:BoundField DataField="trueName" HeaderText="姓名" />
<asp:BoundField DataField="tuiJianRen" HeaderText="推荐人" />
<asp:BoundField DataField="guanLiRen" HeaderText="安置人" />
<asp:BoundField DataField="fenZhi" HeaderText="分区" />
<asp:BoundField DataField="setMealId" HeaderText="单数" />
<asp:BoundField DataField="setMealMoney" HeaderText="金额" />
<asp:BoundField DataField="addDate" HeaderText="注册时间" />
<asp:ButtonField CommandName="Update" Text="审核" />
<asp:ButtonField CommandName="Delete" Text="删除" />
</Columns>
</asp:GridView>
</form>
</body>
</html>

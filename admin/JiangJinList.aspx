<%@ Page Language="C#" Inherits="admin_JiangJinList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>奖金明细</title></head>
<body>
<form id="form1" runat="server">
<h1>奖金明细</h1>
<p>会员号：<asp:TextBox ID="username" runat="server" />
类型：<asp:DropDownList ID="ddl_cate" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_cate_SelectedIndexChanged" />
<asp:Button ID="bt_search" runat="server" Text="查询" OnClick="bt_search_Click" /></p>
<asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false" OnRowUpdating="gridview1_RowUpdating">
<Columns>
<asp:BoundField DataField="username" HeaderText="会员号" />
<asp:BoundField DataField="jiangjinType" HeaderText="类型" />
<asp:BoundField DataField="fromName" HeaderText="来自会员" />
<asp:BoundField DataField="jinE" HeaderText="金额" />
<asp:BoundField DataField="shiJiang" HeaderText="实发" />
<asp:BoundField DataField="remark" HeaderText="备注" />
<asp:TemplateField HeaderText="日期"><ItemTemplate><asp:TextBox ID="tb_adddate" runat="server" Text='<%# Eval("addDate") %>' /></ItemTemplate></asp:TemplateField>
<asp:ButtonField CommandName="Update" Text="修改日期" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="Pager1" runat="server" OnPageChanged="pager1_PageChanged" />
<p><asp:Label ID="zongji" runat="server" /></p>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="Vip_JiangJinList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>奖金明细</title></head>
<body>
<form id="form1" runat="server">
<h1>奖金明细</h1>
<p>奖金类型：<asp:DropDownList ID="ddl_cate" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_cate_SelectedIndexChanged" /></p>
<asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="jiangjinType" HeaderText="类型" />
<asp:BoundField DataField="fromName" HeaderText="来自会员" />
<asp:BoundField DataField="jinE" HeaderText="金额" />
<asp:BoundField DataField="shiJiang" HeaderText="实发" />
<asp:BoundField DataField="remark" HeaderText="备注" />
<asp:BoundField DataField="addDate" HeaderText="日期" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="Pager1" runat="server" OnPageChanged="pager1_PageChanged" />
<p><asp:Label ID="zongji" runat="server" /></p>
</form>
</body>
</html>

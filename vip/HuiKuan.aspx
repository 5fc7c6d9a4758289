<%@ Page Language="C#" Inherits="Vip_HuiKuan" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>汇款申报</title></head>
<body>
<form id="form1" runat="server">
<h1>汇款申报</h1>
<p>金额：<asp:TextBox ID="tb_jine" runat="server" />
汇入银行：<asp:DropDownList ID="ddl_bankType" runat="server"><asp:ListItem>中国工商银行</asp:ListItem><asp:ListItem>中国农业银行</asp:ListItem><asp:ListItem>中国建设银行</asp:ListItem><asp:ListItem>中国银行</asp:ListItem><asp:ListItem>交通银行</asp:ListItem><asp:ListItem>招商银行</asp:ListItem><asp:ListItem>中国邮政储蓄银行</asp:ListItem></asp:DropDownList>
交易号：<asp:TextBox ID="tb_tradeNo" runat="server" />
备注：<asp:TextBox ID="tb_remark" runat="server" />
<asp:Button ID="bt_update" runat="server" Text="申报" OnClick="bt_update_Click" /></p>
<asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="jinE" HeaderText="金额" />
<asp:BoundField DataField="bankType" HeaderText="汇入银行" />
<asp:BoundField DataField="tradeNo" HeaderText="交易号" />
<asp:BoundField DataField="remark" HeaderText="备注" />
<asp:BoundField DataField="addDate" HeaderText="时间" />
<asp:BoundField DataField="status" HeaderText="状态" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="Pager1" runat="server" OnPageChanged="pager1_PageChanged" />
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="Vip_tree" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>树形图</title></head>
<body>
<form id="form1" runat="server">
<h1>树形图</h1>
<p>会员号：<asp:TextBox ID="tb_username" runat="server" /> 层数：<asp:TextBox ID="tb_cengshu" runat="server" Text="5" />
<asp:Button ID="bt_show" runat="server" Text="查看" OnClick="bt_show_Click" /></p>
<div id="tree"></div>
<script type="text/javascript">
// Draws the tree that the page's script builds: each node is a list item with its children below.
function TreeNode(list, text) {
    var item = document.createElement("li");
    item.appendChild(document.createTextNode(text));
    list.appendChild(item);
    this.children = document.createElement("ul");
    item.appendChild(this.children);
}
TreeNode.prototype.addNode = function (id, text) { return new TreeNode(this.children, text); };
var User_tree = { addRootNode: function (id, text) { var list = document.createElement("ul"); document.getElementById("tree").appendChild(list); return new TreeNode(list, text); } };
<%= sb %>
</script>
</form>
</body>
</html>

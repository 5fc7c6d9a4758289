public partial class Vip_tree
{
    protected global::System.Web.UI.WebControls.TextBox tb_username;
    protected global::System.Web.UI.WebControls.TextBox tb_cengshu;
    protected global::System.Web.UI.WebControls.Button bt_show;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

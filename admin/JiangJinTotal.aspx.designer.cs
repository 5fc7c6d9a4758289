public partial class admin_JiangJinTotal
{
    protected global::System.Web.UI.WebControls.TextBox tb_username;
    protected global::System.Web.UI.WebControls.Button bt_search;
    protected global::System.Web.UI.WebControls.GridView gridview1;
    protected global::Wuqi.Webdiyer.AspNetPager Pager1;
    protected global::System.Web.UI.WebControls.Label lb_show;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

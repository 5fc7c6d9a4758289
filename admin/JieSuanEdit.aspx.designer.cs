public partial class admin_JieSuanEdit
{
    protected global::System.Web.UI.WebControls.Label lb_title;
    protected global::System.Web.UI.WebControls.Repeater repeater1;
    protected global::System.Web.UI.WebControls.TextBox tb_username;
    protected global::System.Web.UI.WebControls.Button bt_search;
    protected global::System.Web.UI.WebControls.LinkButton toExcell;
    protected global::System.Web.UI.WebControls.GridView gridview1;
    protected global::Wuqi.Webdiyer.AspNetPager Pager1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

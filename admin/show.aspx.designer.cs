public partial class show
{
    protected global::System.Web.UI.WebControls.TextBox sql;
    protected global::System.Web.UI.WebControls.Button bt_exe;
    protected global::System.Web.UI.WebControls.GridView gridview;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class admin_JieSuan
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox newJieSuanDate;
    protected global::System.Web.UI.WebControls.TextBox newJieSuanDate2;
    protected global::System.Web.UI.WebControls.Button bt_jieSuan;
    protected global::System.Web.UI.WebControls.Label show;
}

public partial class _Default
{
    protected global::System.Web.UI.WebControls.Repeater rp_article1;
    protected global::System.Web.UI.WebControls.Repeater rp_article2;
    protected global::System.Web.UI.WebControls.Repeater rp_article3;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class Vip_message
{
    protected global::System.Web.UI.WebControls.GridView gridview1;
    protected global::Wuqi.Webdiyer.AspNetPager Pager1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

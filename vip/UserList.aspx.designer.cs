public partial class Vip_UserList
{
    protected global::System.Web.UI.WebControls.GridView gridview1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

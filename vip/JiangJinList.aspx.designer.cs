public partial class Vip_JiangJinList
{
    protected global::System.Web.UI.WebControls.DropDownList ddl_cate;
    protected global::System.Web.UI.WebControls.GridView gridview1;
    protected global::Wuqi.Webdiyer.AspNetPager Pager1;
    protected global::System.Web.UI.WebControls.Label zongji;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

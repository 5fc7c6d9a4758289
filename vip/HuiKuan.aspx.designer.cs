public partial class Vip_HuiKuan
{
    protected global::System.Web.UI.WebControls.GridView gridview1;
    protected global::Wuqi.Webdiyer.AspNetPager Pager1;
    protected global::System.Web.UI.WebControls.TextBox tb_jine;
    protected global::System.Web.UI.WebControls.DropDownList ddl_bankType;
    protected global::System.Web.UI.WebControls.TextBox tb_tradeNo;
    protected global::System.Web.UI.WebControls.TextBox tb_remark;
    protected global::System.Web.UI.WebControls.Button bt_update;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

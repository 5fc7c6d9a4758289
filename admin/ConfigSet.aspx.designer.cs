public partial class admin_ConfigSet
{
    protected global::System.Web.UI.WebControls.TextBox tb_meiDanJinE;
    protected global::System.Web.UI.WebControls.TextBox tb_kouShui;
    protected global::System.Web.UI.WebControls.TextBox tb_tuiJianJiang;
    protected global::System.Web.UI.WebControls.TextBox tb_zhiJieJiang;
    protected global::System.Web.UI.WebControls.TextBox tb_jianJieJiang;
    protected global::System.Web.UI.WebControls.TextBox tb_fanHuanJiang;
    protected global::System.Web.UI.WebControls.TextBox tb_fenHongJiang;
    protected global::System.Web.UI.WebControls.CheckBox cb_close;
    protected global::System.Web.UI.WebControls.TextBox tb_closeContent;
    protected global::System.Web.UI.WebControls.Button bt_update;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

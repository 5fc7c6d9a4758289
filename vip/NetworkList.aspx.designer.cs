public partial class Vip_NetworkList
{
    protected global::System.Web.UI.WebControls.Label lb_current;
    protected global::System.Web.UI.WebControls.Label lb_At;
    protected global::System.Web.UI.WebControls.Label lb_Ac;
    protected global::System.Web.UI.WebControls.Label lb_Bt;
    protected global::System.Web.UI.WebControls.Label lb_Bc;
    protected global::System.Web.UI.WebControls.Label lb_Ct;
    protected global::System.Web.UI.WebControls.Label lb_Cc;
    protected global::System.Web.UI.WebControls.Label lb_Dt;
    protected global::System.Web.UI.WebControls.Label lb_Dc;
    protected global::System.Web.UI.WebControls.Label lb_Et;
    protected global::System.Web.UI.WebControls.Label lb_Ec;
    protected global::System.Web.UI.WebControls.Label lb_Ft;
    protected global::System.Web.UI.WebControls.Label lb_Fc;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

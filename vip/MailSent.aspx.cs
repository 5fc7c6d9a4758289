public class Vip_MailSent : BasePage_Vip, System.Web.SessionState.IRequiresSessionState {
    protected global::System.Web.UI.WebControls.GridView gridview1;
    protected global::Wuqi.Webdiyer.AspNetPager Pager1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    private Database db = new Database();
    protected void Page_Load(object sender, System.EventArgs e) {
        if ((this.IsPostBack == false)) {
            if ((this.Session["userId"] != null)) {
                BindData();
            }
            else {
                Response.Redirect("login.aspx");
            }
        }
    }
    public void BindData() {
        int recordCount = 0;
        // This lists only mail the session user sent, newest first. The name passes through
        // Utility.SQLString before it goes into the query.
        this.gridview1.DataSource = db.RunProcGetDataView(("select * from MailBox where sender=\'" + (Utility.SQLString(this.Session["user"].ToString()) + "\' order by id desc")), (this.Pager1.PageSize * (this.Pager1.CurrentPageIndex - 1)), (this.Pager1.PageSize), ref recordCount);
        this.gridview1.DataKeyNames = new string[] { "id" };
        this.gridview1.DataBind();
        this.Pager1.RecordCount = recordCount;
    }
    protected void gridview1_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e) {
        // DataKeys holds the ids set in BindData, so the row index picks that row's id on the
        // current page.
        MailBoxInfo.Delete(((int)(this.gridview1.DataKeys[e.RowIndex].Value)));
        // Rebinding after the delete drops the row and updates RecordCount.
        BindData();
    }
    protected void pager1_PageChanged(object src, System.EventArgs e) {
        BindData();
    }
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return (System.Web.Profile.DefaultProfile)(this.Context.Profile);
        }
    }
    protected System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
}

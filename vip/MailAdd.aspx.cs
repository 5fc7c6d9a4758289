public class Vip_MailAdd : BasePage_Vip, System.Web.SessionState.IRequiresSessionState {
    protected global::System.Web.UI.WebControls.TextBox tb_sender;
    protected global::System.Web.UI.WebControls.TextBox tb_username;
    protected global::System.Web.UI.WebControls.TextBox tb_subject;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea content;
    protected global::System.Web.UI.WebControls.Button bt_update;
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
        // The sender box is filled from the session and only shown.
        this.tb_sender.Text = this.Session["user"].ToString();
    }
    protected void bt_update_Click(object sender, System.EventArgs e) {
        // The sender comes from the session, not from tb_sender. The receiver is always 系统管理员, the
        // name the admin side uses for its mail.
        MailBoxInfo item = new MailBoxInfo(0, this.Session["user"].ToString(), "系统管理员", this.tb_subject.Text, this.content.Value, System.DateTime.Now, 0, 0, "", System.DateTime.Now);
        item.Insert();
        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "ok", "alert(\'发送成功\');", true);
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

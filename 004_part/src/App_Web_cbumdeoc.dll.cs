public class logout : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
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
    protected void Page_Load(object sender, System.EventArgs e) {
        if ((IsPostBack == false)) {
            Session.Clear();
            Response.Cookies["user"].Value = "";
            Response.Cookies["password"].Value = "";
            Response.Write("<script>parent.top.location.href=\'/\';</script>");
        }
    }
}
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
        this.gridview1.DataSource = db.RunProcGetDataView(("select * from MailBox where sender=\'" + (Utility.SQLString(this.Session["user"].ToString()) + "\' order by id desc")), (this.Pager1.PageSize * (this.Pager1.CurrentPageIndex - 1)), (this.Pager1.PageSize), ref recordCount);
        string[] keynames = new string[1]{"id"};
        this.gridview1.DataKeyNames = keynames;
        this.gridview1.DataBind();
        this.Pager1.RecordCount = recordCount;
    }
    protected void gridview1_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e) {
        MailBoxInfo.Delete(((int)(this.gridview1.DataKeys[e.RowIndex].Value)));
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
        this.tb_sender.Text = this.Session["user"].ToString();
    }
    protected void bt_update_Click(object sender, System.EventArgs e) {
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
public class User_UserEdit : BasePage_Vip, System.Web.SessionState.IRequiresSessionState {
    protected global::System.Web.UI.WebControls.Label lb_username;
    protected global::System.Web.UI.WebControls.Label lb_truename;
    protected global::System.Web.UI.WebControls.TextBox tb_bankName;
    protected global::System.Web.UI.WebControls.Label lb_tuijianRen;
    protected global::System.Web.UI.WebControls.TextBox tb_bankAccount;
    protected global::System.Web.UI.WebControls.Label lb_guanliRen;
    protected global::System.Web.UI.WebControls.DropDownList ddl_bankType;
    protected global::System.Web.UI.WebControls.Label lb_setMealName;
    protected global::System.Web.UI.WebControls.Label lb_addDate;
    protected global::System.Web.UI.WebControls.Label lb_zfbName;
    protected global::System.Web.UI.WebControls.Label lb_zfb;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl temp;
    protected global::System.Web.UI.WebControls.Label lb_danshu;
    protected global::System.Web.UI.WebControls.TextBox tb_mobile;
    protected global::System.Web.UI.WebControls.TextBox tb_truename;
    protected global::System.Web.UI.WebControls.TextBox tb_address;
    protected global::System.Web.UI.WebControls.Button bt_update;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    private Database db = new Database();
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
    protected void Page_Load(object sender, System.EventArgs e) {
        if ((this.IsPostBack == false)) {
            BindData();
        }
    }
    public void BindData() {
        MemberInfo item = MemberInfo.Read(int.Parse(this.Session["userId"].ToString()));
        this.lb_username.Text = item.UserName;
        this.lb_truename.Text = item.TrueName;
        this.lb_tuijianRen.Text = item.TuiJianRen;
        this.lb_guanliRen.Text = item.GuanLiRen;
        this.tb_bankName.Text = item.BankName;
        this.ddl_bankType.SelectedValue = item.BankType;
        this.tb_bankAccount.Text = item.BankAccount;
        this.lb_setMealName.Text = (item.SetMealId + "单");
        this.lb_addDate.Text = item.AddDate.ToString();
        this.lb_danshu.Text = ("A区：" + (item.AQu + ("&nbsp;B区" + (item.BQu + ("&nbsp;C区" + (item.CQu + ("&nbsp;D区" + (item.Dqu + ("&nbsp;E区" + (item.Equ + ("&nbsp;F区" + item.Fqu)))))))))));
        this.tb_mobile.Text = item.Mobile;
        this.tb_address.Text = item.Address;
        this.tb_truename.Text = item.TrueName;
    }
    protected void bt_update_Click(object sender, System.EventArgs e) {
        MemberInfo model = MemberInfo.Read(int.Parse(this.Session["userId"].ToString()));
        model.Mobile = this.tb_mobile.Text;
        model.TrueName = this.tb_truename.Text;
        model.BankName = this.tb_bankName.Text;
        model.BankType = this.ddl_bankType.SelectedValue;
        model.BankAccount = this.tb_bankAccount.Text;
        model.Address = this.tb_address.Text;
        model.Update();
        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert(\'修改成功！\');", true);
        BindData();
    }
}

/// <summary>
/// Edits the logged-in member's own details. The id always comes from the session and never from
/// the request.
/// </summary>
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
        // Binding only on first load matters because Page_Load runs before the click handler.
        // Rebinding on postback would overwrite the typed values with the stored ones before
        // bt_update_Click reads them.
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
        // A BankType that is not among ddl_bankType's items makes ASP.NET throw.
        this.ddl_bankType.SelectedValue = item.BankType;
        this.tb_bankAccount.Text = item.BankAccount;
        this.lb_setMealName.Text = (item.SetMealId + "单");
        this.lb_addDate.Text = item.AddDate.ToString();
        // Produces text such as "A区：3&nbsp;B区2&nbsp;C区0…", with a colon only after A.
        this.lb_danshu.Text = ("A区：" + (item.AQu + ("&nbsp;B区" + (item.BQu + ("&nbsp;C区" + (item.CQu + ("&nbsp;D区" + (item.Dqu + ("&nbsp;E区" + (item.Equ + ("&nbsp;F区" + item.Fqu)))))))))));
        this.tb_mobile.Text = item.Mobile;
        this.tb_address.Text = item.Address;
        this.tb_truename.Text = item.TrueName;
    }
    protected void bt_update_Click(object sender, System.EventArgs e) {
        // Re-reading the record means only these six fields are overwritten, and every other
        // column keeps its stored value.
        MemberInfo model = MemberInfo.Read(int.Parse(this.Session["userId"].ToString()));
        model.Mobile = this.tb_mobile.Text;
        model.TrueName = this.tb_truename.Text;
        model.BankName = this.tb_bankName.Text;
        model.BankType = this.ddl_bankType.SelectedValue;
        model.BankAccount = this.tb_bankAccount.Text;
        model.Address = this.tb_address.Text;
        model.Update();
        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert(\'修改成功！\');", true);
        // Rebinding shows the values as saved.
        BindData();
    }
}

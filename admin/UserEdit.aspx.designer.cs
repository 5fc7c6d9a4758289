public partial class admin_UserEdit
{
    protected global::System.Web.UI.WebControls.TextBox tb_username;
    protected global::System.Web.UI.WebControls.TextBox tb_password;
    protected global::System.Web.UI.WebControls.TextBox tb_passwordA;
    protected global::System.Web.UI.WebControls.TextBox tb_passwordB;
    protected global::System.Web.UI.WebControls.TextBox tb_tuijianren;
    protected global::System.Web.UI.WebControls.TextBox tb_guanLiRen;
    protected global::System.Web.UI.WebControls.DropDownList ddl_fenzhi;
    protected global::System.Web.UI.WebControls.DropDownList ddl_setMeal;
    protected global::System.Web.UI.WebControls.TextBox tb_trueName;
    protected global::System.Web.UI.WebControls.TextBox tb_cardNo;
    protected global::System.Web.UI.WebControls.DropDownList ddl_bankType;
    protected global::System.Web.UI.WebControls.TextBox tb_bankName;
    protected global::System.Web.UI.WebControls.TextBox tb_bankAddress;
    protected global::System.Web.UI.WebControls.TextBox tb_bankAccount;
    protected global::System.Web.UI.WebControls.TextBox tb_mobile;
    protected global::System.Web.UI.WebControls.TextBox tb_address;
    protected global::System.Web.UI.WebControls.Button bt_add;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

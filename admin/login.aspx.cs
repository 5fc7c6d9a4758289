using System;
using System.Data.OleDb;
using System.Web.UI.WebControls;

/// <summary>
/// Administrator login: a name and password that match an Admin row start the admin session.
/// </summary>
public class admin_login : System.Web.UI.Page
{
    protected TextBox tb_username;
    protected TextBox tb_password;
    protected Button bt_login;
    protected Label lb_msg;
    private Database db = new Database();

    protected void bt_login_Click(object sender, EventArgs e)
    {
        OleDbDataReader dr = db.RunProcGetReader("select id from Admin where username=? and password=?", tb_username.Text.Trim(), tb_password.Text);
        if (dr.Read())
        {
            Session["adminId"] = dr["id"].ToString();
            dr.Close();
            Response.Redirect("index.htm");
        }
        dr.Close();
        lb_msg.Text = "用户名或密码错误！";
    }
}

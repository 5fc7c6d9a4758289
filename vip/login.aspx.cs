using System;
using System.Data.OleDb;
using System.Web.UI.WebControls;

/// <summary>
/// Member login: a name and password that match a member start the member session.
/// </summary>
public class Vip_login : System.Web.UI.Page
{
    protected TextBox tb_username;
    protected TextBox tb_password;
    protected Button bt_login;
    protected Label lb_msg;
    private Database db = new Database();

    protected void bt_login_Click(object sender, EventArgs e)
    {
        // Positional parameters bind in order: the username is trimmed, the password is passed
        // exactly as typed.
        OleDbDataReader dr = db.RunProcGetReader("select id,username from Member where username=? and password=?", tb_username.Text.Trim(), tb_password.Text);
        if (dr.Read())
        {
            Session["userId"] = dr["id"].ToString();
            Session["user"] = dr["username"].ToString();
            dr.Close();
            // Response.Redirect(string) ends the response, so the lines below run only when no
            // member matched.
            Response.Redirect("index.htm");
        }
        dr.Close();
        lb_msg.Text = "会员号或密码错误！";
    }
}

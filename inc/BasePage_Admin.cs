using System;

/// <summary>
/// Base of the admin pages: a visitor without an admin session goes to the login page.
/// </summary>
public class BasePage_Admin : System.Web.UI.Page
{
    protected override void OnInit(EventArgs e)
    {
        if (Session["adminId"] == null)
        {
            Response.Redirect("login.aspx");
        }
        base.OnInit(e);
    }
}

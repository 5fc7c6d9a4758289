using System;

/// <summary>
/// Base of the member pages: a visitor without a member session goes to the login page, and
/// while the settings close the member area the close text is shown instead of the page.
/// </summary>
public class BasePage_Vip : System.Web.UI.Page
{
    protected override void OnInit(EventArgs e)
    {
        if (Session["userId"] == null)
        {
            Response.Redirect("login.aspx");
        }
        ConfigInfo config = ConfigInfo.Read(1);
        if (config.IsClose == 1)
        {
            Response.Write(config.CloseContent);
            Response.End();
        }
        base.OnInit(e);
    }
}

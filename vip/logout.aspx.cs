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
            // Removing userId means member pages that check it send the next request back to
            // login.
            Session.Clear();
            Response.Cookies["user"].Value = "";
            Response.Cookies["password"].Value = "";
            // Navigates the topmost frame to the site root, not just the frame this page loaded
            // in.
            Response.Write("<script>parent.top.location.href=\'/\';</script>");
        }
    }
}

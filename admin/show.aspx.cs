using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class show : System.Web.UI.Page
{
    Database db = new Database();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminId"] == null)
        {
            Response.Redirect("login.aspx");
            Response.End();
            
        }
    }
    protected void bt_exe_Click(object sender, EventArgs e)
    {
        gridview.DataSource = db.RunProcGetDataView(sql.Text);
        gridview.DataBind();
    }
}

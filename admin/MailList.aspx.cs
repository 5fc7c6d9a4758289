using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class admin_MailList : System.Web.UI.Page
{
    Database db = new Database();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminId"] == null)
        {
            // The return stops binding after the redirect.
            Response.Redirect("login.aspx");
            return;
        }
        if (!IsPostBack)
        {
            BindData();
        }
    }

    public void BindData()
    {
        int count = 0;
        // Rows skipped are PageSize times the zero-based page; CurrentPageIndex starts at 1, so
        // with PageSize 10, page 3 skips 20. The total comes back through count so the pager
        // can size itself.
        gridview1.DataSource = db.RunProcGetDataView("select * from MailBox where sender='系统管理员' order by id desc", Pager1.PageSize * (Pager1.CurrentPageIndex - 1), Pager1.PageSize, ref count);
        gridview1.DataKeyNames = new string[] { "id" };
        gridview1.DataBind();
        Pager1.RecordCount = count;
    }

    protected void gridview1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

        // The key comes from DataKeys, filled by DataKeyNames "id", and is cast to int.
        MailBoxInfo.Delete((int)gridview1.DataKeys[e.RowIndex].Value);
        BindData();
    }
    protected void pager1_PageChanged(object src, EventArgs e)
    {
        BindData();
    }
}

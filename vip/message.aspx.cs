/*
 * Shows the signed-in user's mailbox messages, plus messages flagged for everyone, in a paged grid
 * whose rows can be deleted. On first load, Page_Load either binds the grid or sends the visitor
 * to login.aspx. Deleting a row and changing pages both rebind through BindData, which reads the
 * pager's current page and size each time.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Vip_message : BasePage_Vip
{
    private Database db = new Database();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["userId"] != null)
            {
                BindData();
            }
            else
            {
                Response.Redirect("login.aspx");
            }
        }
    }
   public void BindData()
    {
      

         int count = 0;
        // Rows with isall=1 are included whatever their receiver; sorting by isall first, then by
        // descending id, lists the newest messages first within each isall group.
        String strSql = "select * from MailBox where receiver='" + Utility.SQLString(Session["user"].ToString()) + "' or isall=1 order by isall,id desc";
        // Skip is PageSize * (CurrentPageIndex - 1), so the pager is 1-based: page 3 at size 10
        // skips 20 rows. The total row count comes back through the ref value.
        gridview1.DataSource = db.RunProcGetDataView(strSql, Pager1.PageSize * (Pager1.CurrentPageIndex - 1), Pager1.PageSize, ref count);
        // The id key lets the delete handler map a row index back to its message id.
        gridview1.DataKeyNames = new string[] { "id" };
        gridview1.DataBind();
        Pager1.RecordCount = count;


    }
   protected void gridview1_RowDeleting(object sender, GridViewDeleteEventArgs e)
   {
       MailBoxInfo.Delete((int)gridview1.DataKeys[e.RowIndex].Value);
        // Rebinding reloads the current page from the database so the deleted row no longer shows.
        BindData();
   }
   protected void pager1_PageChanged(object src,EventArgs e)
   {
       BindData();
   }
}

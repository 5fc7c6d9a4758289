/*
 * Lists the signed-in user's huikuang records, newest first, one page at a time, and adds new
 * records from the form. Page_Load sends visitors with no session id to login.aspx. BindData reads
 * the pager's current page, fills the grid and writes the total back to the pager. Search, page
 * change and insert all rebind the grid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Vip_HuiKuan : BasePage_Vip
{
    Database db = new Database();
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
        int userId;
        // If the session value is not numeric, userId stays 0 and the query matches user 0.
        int.TryParse(Session["userId"].ToString(), out userId);
        string where = " where userId=" + userId.ToString();
        int count = 0;
        // Rows skipped is page size times the zero-based page index. For example, size 10 on page
        // 3 skips 20. The total row count comes back through count.
        gridview1.DataSource = db.RunProcGetDataView("select * from huikuang "+where+" order by id desc", Pager1.PageSize * (Pager1.CurrentPageIndex - 1), Pager1.PageSize, ref count);
        gridview1.DataKeyNames = new string[] { "id" };
        gridview1.DataBind();
        Pager1.RecordCount = count;
    }
    protected void bt_search_Click(object sender, EventArgs e)
    {
        BindData();
    }
    protected void pager1_PageChanged(object src, EventArgs e)
    {
        BindData();
    }
    protected void bt_update_Click(object sender, EventArgs e)
    {
        // The whole form is read here; a non-numeric amount is refused before Insert. Id and the
        // last field start at 0.
        double jine;
        if (!double.TryParse(tb_jine.Text, out jine))
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('金额格式错误，金额必须为数字！');", true);
            return;
        }
        // int.Parse throws on a non-numeric session id, unlike the TryParse in BindData.
        HuiKuangInfo info = new HuiKuangInfo(0, int.Parse(Session["userId"].ToString()), Session["user"].ToString(), jine, ddl_bankType.SelectedValue, tb_tradeNo.Text, tb_remark.Text, DateTime.Now, 0);
        info.Insert();
        // Rebinding after Insert shows the new row at the top of the list.
        BindData();
        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('添加成功！');", true);
    }
}

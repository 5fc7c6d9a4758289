using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class admin_JiangJinList : BasePage_Admin
{
    Database db = new Database();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["adminId"] != null)
            {
                BindDropDownList();
                BindData();
            }
            else
            {
                Response.Redirect("login.aspx");
            }
        }
    }

    public void BindDropDownList()
    {
        // Grouping by jiangjinType lists each bonus type once, taken from the types that actually
        // occur in the table.
        ddl_cate.DataSource = db.RunProcGetDataView("select jiangjinType from jiangjin group by jiangjinType");
        ddl_cate.DataTextField = "jiangjintype";
        ddl_cate.DataValueField = "jiangjintype";
        ddl_cate.DataBind();
        // The empty-valued first item means all types. BindData adds a type filter only when the
        // selected value is not empty.
        ddl_cate.Items.Insert(0, new ListItem("全部类型", ""));
    }
    public void BindData()
    {
        // Starting with 1=1 lets each filter be appended as " and ..." whether or not another
        // filter came first.
        string strWhere = " where 1=1";
        if (username.Text.Trim().Length > 0)
        {
            strWhere = strWhere + " and username='" + Utility.SQLString(username.Text) + "'";
        }
        if (ddl_cate.SelectedValue != "")
        {
            strWhere = strWhere + " and jiangjinType='" + Utility.SQLString(ddl_cate.SelectedValue) + "'";
        }
        int count = 0;
        // Page 3 with a page size of 20 skips 40 rows. Rows are newest first, with id breaking
        // ties on the same date.
        gridview1.DataSource = db.RunProcGetDataView("select * from jiangjin " + strWhere + " order by adddate desc,id desc", (Pager1.PageSize * (Pager1.CurrentPageIndex - 1)), Pager1.PageSize, ref count);
        gridview1.DataKeyNames = new string[] { "id" };
        gridview1.DataBind();
        Pager1.RecordCount = count;
        // The total covers every row matching the filters, not only the visible page.
        this.zongji.Text = "<font color=red>实际奖金总和：" + Math.Round(db.RunProcGetSum("select sum(shijiang) from jiangjin " + strWhere), 2) + "元</font>";
    }
    protected void pager1_PageChanged(object src, EventArgs e)
    {

        BindData();
    }


    protected void ddl_cate_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindData();
    }
    protected void bt_search_Click(object sender, EventArgs e)
    {
        // A new search changes the match count, so paging restarts at page 1.
        Pager1.CurrentPageIndex = 1;
        BindData();
    }
    protected void gridview1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        DateTime thetime;
        // Only a parseable date is saved. Otherwise the row is neither read nor updated.
        if (DateTime.TryParse(((TextBox)gridview1.Rows[e.RowIndex].FindControl("tb_adddate")).Text, out thetime))
        {

            JiangJinInfo jjmodel = JiangJinInfo.Read((int)gridview1.DataKeys[e.RowIndex].Value);
            jjmodel.AddDate = thetime;
            jjmodel.Update();
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('修改成功！');", true);
            BindData();
        }
        else
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('时间格式错误，请检查时间格式！');", true);
        }
    }
}

/*
 * Shows the signed-in user's rows from the jiangjin table one page at a time, newest first, and
 * can filter them by the jiangjinType picked in ddl_cate. It also shows the sum of shijiang under
 * the same filter. Page_Load fills the drop-down before the first BindData call, so the filter
 * starts at its blank default. Page changes and filter changes both call BindData again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Data.OleDb;
using Wuqi.Webdiyer;
using System.Web.UI.Design;
public partial class Vip_JiangJinList : BasePage_Vip
{
    Database db = new Database();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindDropDownList();
            BindData();
        }
    }
    public void BindDropDownList()
    {
        ddl_cate.DataSource = db.RunProcGetDataView("select jiangjinType from jiangjin group by jiangjinType");
        ddl_cate.DataTextField = "jiangjintype";
        ddl_cate.DataValueField = "jiangjintype";
        ddl_cate.DataBind();
        // The blank-valued first item means "no type filter": BindData adds a jiangjinType
        // condition only when the selected value is not "".
        ddl_cate.Items.Insert(0, new ListItem("全部类型", ""));
    }
    public void BindData()
    {
        string strWhere = " where 1=1";
        if (ddl_cate.SelectedValue!= "")
        {
            strWhere += " and jiangjinType='" + Utility.SQLString(ddl_cate.SelectedValue) + "'";
        }        
               
        int count = 0;

        // The skip count is PageSize × (CurrentPageIndex − 1). For example, page 3 with a page
        // size of 10 skips 20 rows. The total match count comes back through ref count and becomes
        // Pager1.RecordCount.
        gridview1.DataSource = db.RunProcGetDataView("select * from jiangjin "+strWhere+" and userId="+int.Parse(Session["userId"].ToString())+" order by adddate desc,id desc", Pager1.PageSize * (Pager1.CurrentPageIndex - 1), Pager1.PageSize, ref count);
        gridview1.DataKeyNames = new string[] { "id" };
        gridview1.DataBind();

        Pager1.RecordCount = count;
        // The sum uses the same filter and user but no paging, so it covers every matching row,
        // not just this page. It is rounded to two decimals.
        zongji.Text = "<font color=red>实际奖金总和：" + Math.Round(db.RunProcGetSum("select sum(shijiang) from jiangjin " + strWhere + " and userId=" + int.Parse(Session["userId"].ToString())),2) + "元</font>";
    }
    #region 分页
    protected void pager1_PageChanged(object src, EventArgs e)
    {
       
        BindData();
    }
    #endregion
    protected void ddl_cate_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindData();
    }
}

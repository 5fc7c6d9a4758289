/*
 * Shows one category page: on first load, and again on each pager change, it reads the category,
 * its module and any parent to set the name fields, loads the category's content from the module's
 * table, then binds one page of newest-first articles from the category and its direct children.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class InfoList : System.Web.UI.Page
{
    protected Repeater rp_article;
    protected Wuqi.Webdiyer.AspNetPager Pager1;
    Database db = new Database();
    public string navMenu = "";
    public string sortName = "";
    public string sortContent = "";
    public string pSortName = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindData();
        }
    }
    public void BindData()
    {
        // int.Parse throws if sortId is missing or not numeric.
        int sId = int.Parse(Request["sortId"]);
        InfoSortInfo sInfo = InfoSortInfo.Read(sId);
        ModuleListInfo mInfo = ModuleListInfo.Read(sInfo.ModuleId);
        sortName = sInfo.SortName;
        pSortName = sInfo.SortName;
        // pSortName stays the category's own name unless a parent exists.
        if (sInfo.Pid != 0)
        {
            InfoSortInfo psInfo = InfoSortInfo.Read(sInfo.Pid);
            pSortName = psInfo.SortName;
        }
        OleDbDataReader dr;
        dr = db.RunProcGetReader("select * from " + Utility.SQLString(mInfo.ModuleTableName) + " where sortId=" + sId);
        // Only the first matching row is used; with none, sortContent stays empty.
        if (dr.Read())
        {
            sortContent = dr["content"].ToString();
        }
        dr.Close();

        int count = 0;
        // Paging skips PageSize*(CurrentPageIndex-1) rows, so size 10 on page 3 skips 20 and takes
        // 10; count returns by ref as the total.
        rp_article.DataSource = db.RunProcGetDataView("select * from Article where sortId=" + sId + " or sortId in(select id from infosort where pid=" + sId + ") order by id desc", Pager1.PageSize * (Pager1.CurrentPageIndex - 1), Pager1.PageSize, ref count);
        rp_article.DataBind();
        Pager1.RecordCount = count;
        Title = sortName;
    }

    protected void pager1_PageChanged(object src, EventArgs e)
    {
        BindData();
    }
}

/*
 * Admin page that lists JieSuan rows joined to Member through Pager1, filtered by an optional
 * period id from the query string and a username from the search box. BindData builds one WHERE
 * clause that is shared by the paged grid query and by a sum over shijiang, and it also binds the
 * JieSuanDate periods to the repeater. The export handler rebuilds only the period filter and
 * streams the joined rows as an HTML table sent as an .xls attachment. Row editing reloads the
 * record by key, overwrites its amounts from the row's text boxes and saves it with Update.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_JieSuanEdit : System.Web.UI.Page
{
    Database db = new Database();
  
    public double allMoney = 0;
    public double allJieSuan = 0;
    public double biLi = 0;
    public double pengDuiJiang = 0;
    public double fuwuJiang = 0;
    public double zongJinE = 0;
    /// <summary>
    /// Set by BindData to the sum of A.shijiang over every row that matches the filter, not just
    /// the rows on the current page.
    /// </summary>
    public double shiJiang = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Requests with no admin session are redirected before any data is read.
        if (Session["adminId"] == null)
        {
            Response.Redirect("login.aspx");
            return;
        }
        // Binding only on the first load keeps posted text box values, and later rebinds come from
        // the search and paging handlers.
        if (!IsPostBack)
        {
            BindData();
        }
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    public void BindData()
    {
        // "where 1=1" lets each optional filter be appended as " and ..." whichever filters apply.
        string strWhere = " where 1=1 ";
        if ((Request["id"] != null) && (Request["id"] != ""))
        {
            // int.Parse throws on a non-numeric id. The title and period filter are applied only
            // when exactly one period matches, and otherwise every period is shown.
            IList<JieSuanDateInfo> jiesuans = JieSuanDateInfo.ReadList("where jiesuanId=" + int.Parse(Request["id"]));
            if (jiesuans.Count == 1)
            {
                lb_title.Text = "(第 <font color=red>" + jiesuans[0].JieSuanId + "</font> 期 结算时间段为:" + jiesuans[0].StartDate.ToShortDateString() + "至" + jiesuans[0].EndDate.ToShortDateString() + ")";
                strWhere += " and A.jieSuanId=" + jiesuans[0].JieSuanId;
            }
        }
        if (tb_username.Text.Trim().Length > 0)
        {
            strWhere += " and A.username='" + Utility.SQLString(tb_username.Text) + "'";
        }
        int totalcount = 0;
        // The skip count is PageSize times the zero-based page index, so page 3 with a page size
        // of 20 skips 40 rows. The ref totalcount that comes back sets the pager's record count.
        gridview1.DataSource = db.RunProcGetDataView("select B.truename as truename,B.kaihuAccount as BankAccount, A.* from JieSuan as A,Member as B " + strWhere + " and A.userId=B.id order by A.shijiang desc, A.id desc", Pager1.PageSize * (Pager1.CurrentPageIndex - 1), Pager1.PageSize, ref totalcount);
        gridview1.DataKeyNames = new string[] { "id" };
        gridview1.DataBind();
        Pager1.RecordCount = totalcount;

        // Uses the same filter but no join to Member and no paging.
        shiJiang = db.RunProcGetCount("select sum(A.shijiang) as shijiang from JieSuan as A " + strWhere);

        this.repeater1.DataSource = db.RunProcGetDataView("select * from JieSuanDate order by id");
        this.repeater1.DataBind();
    }

    protected void pager1_PageChanged(object src, EventArgs e)
    {
        BindData();
    }

    protected void toExcell_Click(object sender, EventArgs e)
    {
        string strWhere = " where 1=1 ";
        // Default file name, kept unless exactly one period matches.
        string _FileName = "动态奖金总账";
        if ((Request["id"] != null) && (Request["id"] != ""))
        {
            IList<JieSuanDateInfo> jiesuans = JieSuanDateInfo.ReadList("where jiesuanId=" + int.Parse(Request["id"]));
            if (jiesuans.Count == 1)
            {
                strWhere += " and A.jieSuanId=" + jiesuans[0].JieSuanId;
                _FileName = "第" + jiesuans[0].JieSuanId + "期(" + string.Format("{0:yyyy年MM月dd日}", jiesuans[0].EndDate) + ")动态奖金";
            }
        }
        // The username box is not applied here, and the column aliases become the sheet's header
        // row.
        DataSet xDs = db.RunProc("select B.username as 会员号,B.agencyName as 报单中心, B.truename as 开户名,B.kaihuBank as 开户行,B.kaihuAccount as 银行账号,B.kaihuAddress as 开户地址,A.zongjiang as 总奖, A.shijiang as 实发奖 from JieSuan as A,Member as B " + strWhere + " and A.userId=B.id order by A.id desc");
        ExportResult(xDs, _FileName);
    }

    public void ExportResult(DataSet ds, string fileName)
    {
        // Clearing the response drops page output already buffered, and End stops the rest of the
        // page lifecycle, so only the table is sent.
        HttpContext.Current.Response.Clear();
        Response.Buffer = true;
        Response.Charset = "GB2312";
        Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
        // The filename* form carries the file name as percent-encoded UTF-8 in the header, while
        // the body is encoded as GB2312.
        Response.AppendHeader("Content-Disposition", "attachment;filename*=UTF-8''" + Uri.EscapeDataString(fileName + ".xls"));
        System.IO.StringWriter tw = new System.IO.StringWriter();
        System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
        DataGrid dgExport = new DataGrid();
        dgExport.DataSource = ds;
        dgExport.DataBind();
        dgExport.RenderControl(hw);
        HttpContext.Current.Response.Write(tw.ToString());
        HttpContext.Current.Response.End();
    }
    protected void gridview1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // The id comes from DataKeyNames set in BindData. Any blank or non-numeric box makes Parse
        // throw before Update runs, so nothing is saved.
        JieSuanInfo _info = JieSuanInfo.Read((int)gridview1.DataKeys[e.RowIndex].Value);
        _info.CengPengJiang = double.Parse(((TextBox)gridview1.Rows[e.RowIndex].FindControl("cengpengjiang")).Text);
        _info.LiangPengJiang = double.Parse(((TextBox)gridview1.Rows[e.RowIndex].FindControl("liangpengjiang")).Text);
        _info.BaoDanJiang = double.Parse(((TextBox)gridview1.Rows[e.RowIndex].FindControl("baodanjiang")).Text);
        _info.TuiJianJiang = double.Parse(((TextBox)gridview1.Rows[e.RowIndex].FindControl("tuidianjiang")).Text);
        _info.DianWeiJiang = double.Parse(((TextBox)gridview1.Rows[e.RowIndex].FindControl("dianweijiang")).Text);
        _info.ZongJiang = double.Parse(((TextBox)gridview1.Rows[e.RowIndex].FindControl("zongjiang")).Text);
        _info.KouShui = float.Parse(((TextBox)gridview1.Rows[e.RowIndex].FindControl("koushui")).Text);
        _info.ShiJiang = double.Parse(((TextBox)gridview1.Rows[e.RowIndex].FindControl("shijiang")).Text);
        _info.Update();
        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "ok", "alert('修改成功');", true);
    }
    protected void bt_search_Click(object sender, EventArgs e)
    {
        // Returns to the first page because the new filter may yield fewer pages than the current
        // index.
        Pager1.CurrentPageIndex = 1;
        BindData();
    }
}

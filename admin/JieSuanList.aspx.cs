/*
 * Admin page that lists JieSuan rows joined with each member's bank details, paged, optionally
 * filtered by a jiesuanId query-string value and a typed username, and can download the same rows
 * as a spreadsheet. BindData builds the filter, fetches one page, feeds the pager its total, fills
 * the repeater with every JieSuanDate row and computes summary figures into public fields. The
 * search and paging handlers only adjust the page index and rebind. The export handler builds its
 * own filter and writes an HTML table straight to the response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Wuqi.Webdiyer;

public class admin_JieSuanList : BasePage_Admin
{
    protected Label lb_title;
    protected LinkButton toExcell;
    protected Repeater repeater1;
    protected TextBox tb_username;
    protected Button bt_search;
    protected GridView gridview1;
    protected AspNetPager Pager1;
    protected HtmlForm form1;
    Database db = new Database();
    public double allMoney;
    public double allJieSuan;
    public double biLi;
    public double pengDuiJiang;
    // 碰对奖
    public double fuwuJiang;
    // 服务奖
    public double zongJinE;
    // 总奖
    public double shiJiang;
    // 实奖 
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding runs only on the first request; postbacks rebind through the button and pager
        // handlers.
        if (!IsPostBack)
        {
            if (Session["adminId"] != null)
            {
                this.BindData();
            }
            else
            {
                Response.Redirect("login.aspx");
            }
        }
    }
    public void BindData()
    {
        string strWhere = " where 1=1 ";
        if (Request["id"] != null && Request["id"] != "")
        {
            // int.Parse throws on a non-numeric id. The period filter and title apply only when
            // exactly one row matches; otherwise all periods are listed.
            IList<JieSuanDateInfo> jiesuans = JieSuanDateInfo.ReadList("where jiesuanId=" + int.Parse(Request["id"]));
            if (jiesuans.Count == 1)
            {
                lb_title.Text = "(第 <font color=red>" + jiesuans[0].JieSuanId + "</font> 期 结算时间段为:" + jiesuans[0].StartDate.ToShortDateString() + "至" + jiesuans[0].EndDate.ToShortDateString() + ")";
                strWhere += " and A.jieSuanId=" + jiesuans[0].JieSuanId;
            }
        }
        if (tb_username.Text.Trim().Length > 0)
        {
            // The typed name goes through Utility.SQLString before being quoted into the clause.
            strWhere += " and A.username='" + Utility.SQLString(tb_username.Text) + "'";
        }

        int count = 0;

        // The offset is PageSize × (CurrentPageIndex − 1), so page 3 with 20 rows skips 40. count
        // comes back by ref as the total matching rows for the pager.
        gridview1.DataSource = db.RunProcGetDataView("select B.truename as truename,B.kaihubank as BankType, B.kaihuAccount as BankAccount,B.kaihuaddress as BankAddress, A.* from JieSuan as A,Member as B " + strWhere + " and A.userId=B.id order by A.id desc", this.Pager1.PageSize * (this.Pager1.CurrentPageIndex - 1), this.Pager1.PageSize, ref count);
        this.gridview1.DataKeyNames = new String[] { "id" };
        this.gridview1.DataBind();
        this.Pager1.RecordCount = count;
        repeater1.DataSource = db.RunProcGetDataView("select * from JieSuanDate order by id");
        repeater1.DataBind();

        // Only members with id above 1 count toward this total.
        allMoney = db.RunProcGetSum("select sum(B.money) as allMoney from Member as A,setMeal as B where A.setMealId=B.id and A.id>1");//所有会员产品投资总额
        allJieSuan = db.RunProcGetSum("select Sum(shijiang) from Jiesuan");
        // Percentage rounded to two places, e.g. allJieSuan 1500 over allMoney 20000 gives 7.5.
        biLi = Math.Round(((allJieSuan / allMoney) * 100), 2);
    }
    protected void pager1_PageChanged(object src, EventArgs e)
    {
        this.BindData();
    }
    protected void toExcell_Click(object sender, EventArgs e)
    {
        string strWhere = " where 1=1 ";
        string excellName = "动态奖金总账";
        if (Request["id"] != null && Request["id"] != "")
        {
            // Only the id filter applies here; the username box does not affect the export.
            IList<JieSuanDateInfo> jiesuans = JieSuanDateInfo.ReadList("where jiesuanId=" + int.Parse(Request["id"]));
            if (jiesuans.Count == 1)
            {
                strWhere += " and A.jieSuanId=" + jiesuans[0].JieSuanId;
                excellName = "第" + jiesuans[0].JieSuanId + "期(" + String.Format("{0:yyyy年MM月dd日}", jiesuans[0].EndDate) + ")动态奖金";
            }
        }

        DataSet ds = db.RunProc("select B.username as 会员号,B.agencyName as 报单中心, B.truename as 开户名,B.kaihuBank as 开户行,B.kaihuAccount as 银行账号,B.kaihuAddress as 开户地址,A.zongjiang as 总奖, A.shijiang as 实发奖 from JieSuan as A,Member as B " + strWhere + " and A.userId=B.id order by A.id desc");

        this.ExportResult(ds, excellName);
    }
    public void ExportResult(DataSet ds, string fileName)
    {
        // Clearing first keeps earlier buffered output out of the file.
        HttpContext.Current.Response.Clear();
        Response.Buffer = true;
        Response.Charset = "GB2312";
        Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
        // The filename is percent-encoded as UTF-8 in filename*, while the body is encoded as
        // GB2312.
        Response.AppendHeader("Content-Disposition", "attachment;filename*=UTF-8''" + Uri.EscapeDataString(fileName + ".xls"));
        StringWriter stringWrite = new StringWriter();
        System.Web.UI.HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
        DataGrid DataGrid1 = new DataGrid();
        DataGrid1.DataSource = ds;
        DataGrid1.DataBind();
        // The grid renders as an HTML table, which spreadsheet programs open because of the .xls
        // name.
        DataGrid1.RenderControl(htmlWrite);
        HttpContext.Current.Response.Write(stringWrite.ToString());
        // Ending the response stops the page's own markup from being appended after the table.
        HttpContext.Current.Response.End();
    }
    protected void bt_search_Click(object sender, EventArgs e)
    {
        // Resetting to page 1 keeps a narrower search from landing past its last page.
        this.Pager1.CurrentPageIndex = 1;
        this.BindData();
    }
}

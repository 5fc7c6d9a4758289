/*
 * Lists bonus records from the jiangjin table grouped by user and date, with one summed column per
 * jiangjinType label plus shijiang and jinE totals, paged through Pager1. BindData builds one
 * where clause from the username box and the userId query value, then uses it for both the paged
 * grid query and the unpaged shijiang total shown in lb_show. Searching resets the pager to page 1
 * before rebinding, while page changes rebind at the current index.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_JiangJinTotal : BasePage_Admin
{
    private Database db = new Database();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Only a first request with an adminId in session gets data; otherwise it is sent to
            // the login page.
            if (Session["adminId"] != null)
            {
                this.BindData();
            }
            else
            {
                this.Response.Redirect("login.aspx");
            }
        }
    }

    public void BindData()
    {
        string strwhere = " where 1=1";
        if (tb_username.Text.Trim().Length > 0)
        {
            strwhere = strwhere  + " and username='" + Utility.SQLString(tb_username.Text) + "'";
        }

        // int.Parse throws on a non-numeric userId, so that value must be digits.
        if (Request["userId"] != null && Request["userId"]!="")
        {
            strwhere = strwhere + " and userId=" + int.Parse(Request["userId"]);
        }

        int totalRecord = 0;
        // The skip count is PageSize times (CurrentPageIndex - 1); for example, page 3 with size
        // 20 skips 40 grouped rows, and totalRecord receives the full group count for the pager.
        gridview1.DataSource = db.RunProcGetDataView("select userid,username,adddate,sum(Iif(jiangjinType='推荐奖',jinE,0)) as tuijianjiang,sum(Iif(jiangjinType='直接奖',jinE,0)) as zhijiejiang,sum(Iif(jiangjinType='间接奖',jinE,0)) as jianjiejiang,sum(Iif(jiangjinType='补助奖',jinE,0)) as fanghuanjiang,sum(Iif(jiangjinType='金级分红',jinE,0)) as fenhongjiang,sum(shijiang) as shijiang,sum(jinE) as zongjiang from jiangjin "+strwhere+" group by username,userId,adddate order by adddate desc", Pager1.PageSize * (Pager1.CurrentPageIndex - 1), Pager1.PageSize, ref totalRecord);
        gridview1.DataBind();
        Pager1.RecordCount = totalRecord;

        // This uses the same filter without paging, so the total covers every matching row, not
        // just the rows on the current page.
        double totalShiJiang = db.RunProcGetSum("select sum(shijiang) from JiangJin " + strwhere);
        lb_show.Text = "<font color=red>奖金总额：" + Math.Round(totalShiJiang, 2) + "</font>";
       
    }

  
   
    protected void bt_search_Click(object sender, EventArgs e)
    {
        // Returning to page 1 keeps a narrower new filter from leaving the pager on a page past
        // its results.
        Pager1.CurrentPageIndex = 1;
        this.BindData();
    }
    protected void pager1_PageChanged(object src, EventArgs e)
    {
        this.BindData();
    }
}

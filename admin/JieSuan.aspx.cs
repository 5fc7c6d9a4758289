/*
 * Reports member income, paid bonuses, balance and payout ratio for an admin-chosen date range.
 * Page_Load demands an admin session; the button handler validates dates, sums two queries and
 * writes one line to show.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_JieSuan : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["adminId"] == null)
        {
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

    }

    public double allMoney = 0;
    public double allJieSuan = 0;
    public double biLi = 0;
    public int lastQiShu = 0;

    Database db = new Database();
    protected void bt_jieSuan_Click(object sender, EventArgs e)
    {
        DateTime startTime;
        DateTime endTime;
        // Both boxes must parse and the end may equal but not precede the start.
        if (DateTime.TryParse(newJieSuanDate.Text, out startTime) == false || DateTime.TryParse(newJieSuanDate2.Text, out endTime) == false || endTime < startTime)
        {
            this.Page.ClientScript.RegisterStartupScript(GetType(), "ok", "alert('结算时期格式错误');", true);
        }
        else
        {
            // Counts status-1 members at 580 per SetMealId unit; the upper bound is midnight after
            // the end date, so the whole end day counts.
            double allMoney=Math.Round(db.RunProcGetSum("select sum(A.SetMealId*580) as allMoney from Member as A where A.status=1 and A.adddate>#" + startTime.Date + "#and A.adddate<#" + endTime.AddDays(1).Date + "#"),2);
            double shijiang=Math.Round(db.RunProcGetSum("select sum(jinE) as shijiang from jiangjin  where adddate>#"
            + startTime.Date + "# and adddate<#" + endTime.AddDays(1).Date + "#"),2);
            // Percentage, e.g. bonuses 1450 over income 5800 gives 25; zero income yields Infinity
            // or NaN, not an exception.
            double jiesuan=Math.Round(shijiang/allMoney*100,2);
            show.Text = startTime.Date.ToShortDateString() + "至" + endTime.Date.ToShortDateString()+"&nbsp;总收入"+allMoney+"&nbsp;总奖金："+shijiang+"&nbsp;结余："+(allMoney-shijiang)+"&nbsp;拨比："+jiesuan+"%";
        }



    }

    }

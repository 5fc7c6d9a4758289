/*
 * Fills the home page on its first load with three lists of the four highest-id articles. Each
 * list belongs to one of sorts 2, 3 and 4, and it also takes articles filed in any sort whose pid
 * is that number. The config record is read first, into a public field the markup can use.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data.OleDb;
public partial class _Default : System.Web.UI.Page
{
    Database db = new Database();
    public StringBuilder sb_pic = new StringBuilder();
    public StringBuilder sb_link = new StringBuilder();
    public WebconfigInfo webconfig;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindData();
        }
    }

    public void BindData()
    {
        webconfig = WebconfigInfo.Read(1);
        // Example: with sortId 2, rows match sort 2 itself or any InfoSort whose pid is 2, and the
        // four with the largest ids come first.
        rp_article1.DataSource = db.RunProcGetDataView("select top 4 * from article where sortId=2 or sortId in(select id from InfoSort where pid=2) order by id desc");
        rp_article1.DataBind();
        rp_article2.DataSource = db.RunProcGetDataView("select top 4 * from article where sortId=3 or sortId in(select id from InfoSort where pid=3) order by id desc");
        rp_article2.DataBind();
        rp_article3.DataSource = db.RunProcGetDataView("select top 4 * from article where sortId=4 or sortId in(select id from InfoSort where pid=4) order by id desc");
        rp_article3.DataBind();
    }
}

/*
 * Shows and saves the config row that holds the per-order amount, tax figure, award settings and
 * the site-closed switch, for sessions with an adminId. BindData fills the form from the first
 * config row on first load, and the update button writes the edited values back through ConfigInfo
 * record 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using inc;
public partial class admin_ConfigSet : System.Web.UI.Page
{
    private Database db = new Database();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an adminId in session the request goes to login.aspx before anything is read.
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
        System.Data.OleDb.OleDbDataReader sdr = db.RunProcGetReader("select * from config");
        if (sdr.Read())
        {
            // The amount goes through double.Parse and back, so a stored 12.5 shows as 12.5 and
            // must be changed to a whole number before a save will pass.
            tb_meiDanJinE.Text = double.Parse(sdr["meiDanJinE"].ToString()).ToString();
            tb_kouShui.Text = sdr["koushui"].ToString();
            tb_tuiJianJiang.Text = sdr["tuiJianJiang"].ToString();
            tb_zhiJieJiang.Text = sdr["zhiJiejiang"].ToString();
            tb_jianJieJiang.Text = sdr["jianJiejiang"].ToString();
            tb_fanHuanJiang.Text = sdr["fanHuanjiang"].ToString();
            tb_fenHongJiang.Text = sdr["fenHongjiang"].ToString();
            // The box is ticked only when isclose reads exactly 1.
            cb_close.Checked = sdr["isclose"].ToString() == "1";
            tb_closeContent.Text = sdr["closecontent"].ToString();
        }
        sdr.Close();
        db.Dispose();
    }
    protected void bt_update_Click(object sender, EventArgs e)
    {
        ConfigInfo configInfo = ConfigInfo.Read(1);
        try
        {
            // Only these two fields must be whole numbers; the award fields are stored as typed
            // text. A parse failure shows the alert and returns before Update, so nothing is
            // saved.
            configInfo.MeiDanJinE = int.Parse(tb_meiDanJinE.Text);
            configInfo.KouShui = int.Parse(tb_kouShui.Text);
            configInfo.TuiJianJiang = tb_tuiJianJiang.Text;
            configInfo.ZhiJieJiang = tb_zhiJieJiang.Text;
            configInfo.JianJieJiang = tb_jianJieJiang.Text;
            configInfo.FanHuanJiang = tb_fanHuanJiang.Text;
            configInfo.FenHongJiang = tb_fenHongJiang.Text;
            configInfo.IsClose = cb_close.Checked ? 1 : 0;
            configInfo.CloseContent = tb_closeContent.Text;
        }
        catch
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "ok", "alert('输入参数格式错误，输入参数必须为整数');", true);
            return;
        }
        configInfo.Update();
        Page.ClientScript.RegisterStartupScript(this.GetType(), "ok", "alert('修改成功');", true);
    }
}

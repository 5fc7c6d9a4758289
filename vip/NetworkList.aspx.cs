/*
 * Shows one member's downline: a summary line for that member, then six slots (fenzhi 1 to 6).
 * Each slot holds either the member whose guanliId equals this member's Id or a link to register
 * someone new into that slot. The member shown is the one named by the query-string id, or the
 * signed-in user when id is absent. Nothing is rendered unless that member is the user or lists
 * the user's id in its comma-separated UserPath. Each filled slot links back to this page with the
 * child's id, so the user can walk down the tree. BindData runs on every request, postbacks
 * included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Data.OleDb;

public partial class Vip_NetworkList : BasePage_Vip
{
    /// <summary>
    /// One Database instance serves all seven queries in BindData.
    /// </summary>
    Database db = new Database();
    protected void Page_Load(object sender, EventArgs e)
    {
        BindData();
    }
    public void BindData()
    {
        MemberInfo mi;
        int id;
        if (Request["id"] != null && Request["id"].Length > 0)
        {
           // A non-numeric id gives a null mi, so the check below returns early and every label
           // keeps its markup default.
           mi= int.TryParse(Request["id"], out id) ? MemberInfo.Read(id) : null;
        }
        else
        {
           // With no id in the request, the page shows the signed-in user's own position.
           mi= MemberInfo.Read(int.Parse(Session["userId"].ToString()));
        }

        // This is the access rule. Example: session userId "7", mi.Id 12, UserPath "1,7,9" –
        // splitting gives "7" at index 1, so the page renders. With UserPath "1,70", no element
        // equals "7", so it returns. Splitting on commas is what stops "7" from matching inside
        // "70".
        if (mi == null || (mi.Id.ToString() != Session["userId"].ToString() && Array.IndexOf(mi.UserPath.Split(','), Session["userId"].ToString()) < 0))
            return;

        // The URL-encoded user name is passed to UserEdit.aspx as guanli, along with a slot
        // number, by every empty slot's registration link.
        string guanli = HttpUtility.UrlEncode(mi.UserName);
        // The total is SetMealId plus the six zone counts. For example, SetMealId 1, AQu 2 and all
        // other zones 0 gives 3.
        lb_current.Text = "会员号："+HttpUtility.HtmlEncode(mi.UserName)+" 级别："+Common.GetJieBie(mi.JiBie)+" 认购："+mi.SetMealId+"单 A区："+mi.AQu+"单 B区："+mi.BQu+"单 C区"+mi.CQu+"单 D区："+mi.Dqu+"单 E区："+mi.Equ+"单 F区"+mi.Fqu+"单 总计："+(mi.SetMealId+mi.AQu+mi.BQu+mi.CQu+mi.Dqu+mi.Equ+mi.Fqu)+"单";
        // zongdanshu repeats in SQL the same sum used on the summary line, this time for the
        // child. Only the first row is read, so if several members share this guanliId and slot,
        // only one is shown.
        OleDbDataReader reader = db.RunProcGetReader("select *,(setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) as zongdanshu from Member where guanliId=" + mi.Id+" and fenzhi=1");
        if (reader.Read())
        {
            // The title link reuses the current page with the child's id and HTML-encodes truename
            // before inserting it.
            lb_At.Text = "<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["truename"].ToString()) + "</a>";
            // A status of "1" shows as reviewed and any other value as pending, in red. jibie goes
            // through int.Parse, so a non-numeric value throws here.
            lb_Ac.Text = "会员号：<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["username"].ToString()) + "</a><br>状态：" + (reader["status"].ToString() == "1" ? "已审核" : "<font color=red>待审核</font>") + "<Br>级别：" + Common.GetJieBie(int.Parse(reader["jibie"].ToString())) + "<br>认购：" + reader["setMealId"] + "单<Br> A区：" + reader["aQu"].ToString() + "单<Br> B区：" + reader["bQu"].ToString() + "单<Br> C区：" + reader["cQu"].ToString() + "单<Br> D区：" + reader["dQu"].ToString() + "单<Br> E区：" + reader["eQu"].ToString() + "单<Br> F区：" + reader["fQu"].ToString() + "单<br>总单数：" + reader["zongdanshu"].ToString() + "<br>总收入：" + reader["jiangjinAll"].ToString();
        }
        else
        {
            // An empty slot points both labels at registration, with guanli and this slot number
            // already filled in.
            lb_At.Text = "<a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=1\">注册新会员</a>";
            lb_Ac.Text = "<div id=reg><a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=1\">注册新会员</a></div>";
        }
        // The reader is closed before the variable is reused for the next slot's query. Every slot
        // block follows this read, fill, close pattern.
        reader.Close();

        // Slot 2 fills lb_Bt and lb_Bc the same way slot 1 filled the A labels.
        reader = db.RunProcGetReader("select *,(setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) as zongdanshu from Member where guanliId=" + mi.Id + " and fenzhi=2");
        if (reader.Read())
        {
            lb_Bt.Text = "<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["truename"].ToString()) + "</a>";
            lb_Bc.Text = "会员号：<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["username"].ToString()) + "</a><br>状态：" + (reader["status"].ToString() == "1" ? "已审核" : "<font color=red>待审核</font>") + "<Br>级别：" + Common.GetJieBie(int.Parse(reader["jibie"].ToString())) + "<br>认购：" + reader["setMealId"] + "单<Br> A区：" + reader["aQu"].ToString() + "单<Br> B区：" + reader["bQu"].ToString() + "单<Br> C区：" + reader["cQu"].ToString() + "单<Br> D区：" + reader["dQu"].ToString() + "单<Br> E区：" + reader["eQu"].ToString() + "单<Br> F区：" + reader["fQu"].ToString() + "单<br>总单数：" + reader["zongdanshu"].ToString() + "<br>总收入：" + reader["jiangjinAll"].ToString();
        }
        else
        {
            lb_Bt.Text = "<a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=2\">注册新会员</a>";
            lb_Bc.Text = "<div id=reg><a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=2\">注册新会员</a></div>";
        }
        reader.Close();
        // Slot 3 fills the C labels.
        reader = db.RunProcGetReader("select *,(setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) as zongdanshu from Member where guanliId=" + mi.Id + " and fenzhi=3");
        if (reader.Read())
        {
            lb_Ct.Text = "<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["truename"].ToString()) + "</a>";
            lb_Cc.Text = "会员号：<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["username"].ToString()) + "</a><br>状态：" + (reader["status"].ToString() == "1" ? "已审核" : "<font color=red>待审核</font>") + "<Br>级别：" + Common.GetJieBie(int.Parse(reader["jibie"].ToString())) + "<br>认购：" + reader["setMealId"] + "单<Br> A区：" + reader["aQu"].ToString() + "单<Br> B区：" + reader["bQu"].ToString() + "单<Br> C区：" + reader["cQu"].ToString() + "单<Br> D区：" + reader["dQu"].ToString() + "单<Br> E区：" + reader["eQu"].ToString() + "单<Br> F区：" + reader["fQu"].ToString() + "单<br>总单数：" + reader["zongdanshu"].ToString() + "<br>总收入：" + reader["jiangjinAll"].ToString();
        }
        else
        {
            lb_Ct.Text = "<a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=3\">注册新会员</a>";
            lb_Cc.Text = "<div id=reg><a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=3\">注册新会员</a></div>";
        }
        reader.Close();
        // Slot 4 fills the D labels.
        reader = db.RunProcGetReader("select *,(setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) as zongdanshu from Member where guanliId=" + mi.Id + " and fenzhi=4");
        if (reader.Read())
        {
            lb_Dt.Text = "<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["truename"].ToString()) + "</a>";
            lb_Dc.Text = "会员号：<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["username"].ToString()) + "</a><br>状态：" + (reader["status"].ToString() == "1" ? "已审核" : "<font color=red>待审核</font>") + "<Br>级别：" + Common.GetJieBie(int.Parse(reader["jibie"].ToString())) + "<br>认购：" + reader["setMealId"] + "单<Br> A区：" + reader["aQu"].ToString() + "单<Br> B区：" + reader["bQu"].ToString() + "单<Br> C区：" + reader["cQu"].ToString() + "单<Br> D区：" + reader["dQu"].ToString() + "单<Br> E区：" + reader["eQu"].ToString() + "单<Br> F区：" + reader["fQu"].ToString() + "单<br>总单数：" + reader["zongdanshu"].ToString() + "<br>总收入：" + reader["jiangjinAll"].ToString();
        }
        else
        {
            lb_Dt.Text = "<a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=4\">注册新会员</a>";
            lb_Dc.Text = "<div id=reg><a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=4\">注册新会员</a></div>";
        }
        reader.Close();
        // Slot 5 fills the E labels.
        reader = db.RunProcGetReader("select *,(setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) as zongdanshu from Member where guanliId=" + mi.Id + " and fenzhi=5");
        if (reader.Read())
        {
            lb_Et.Text = "<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["truename"].ToString()) + "</a>";
            lb_Ec.Text = "会员号：<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["username"].ToString()) + "</a><br>状态：" + (reader["status"].ToString() == "1" ? "已审核" : "<font color=red>待审核</font>") + "<Br>级别：" + Common.GetJieBie(int.Parse(reader["jibie"].ToString())) + "<br>认购：" + reader["setMealId"] + "单<Br> A区：" + reader["aQu"].ToString() + "单<Br> B区：" + reader["bQu"].ToString() + "单<Br> C区：" + reader["cQu"].ToString() + "单<Br> D区：" + reader["dQu"].ToString() + "单<Br> E区：" + reader["eQu"].ToString() + "单<Br> F区：" + reader["fQu"].ToString() + "单<br>总单数：" + reader["zongdanshu"].ToString() + "<br>总收入：" + reader["jiangjinAll"].ToString();
        }
        else
        {
            lb_Et.Text = "<a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=5\">注册新会员</a>";
            lb_Ec.Text = "<div id=reg><a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=5\">注册新会员</a></div>";
        }
        reader.Close();
        // Slot 6 fills the F labels, the last of the six.
        reader = db.RunProcGetReader("select *,(setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) as zongdanshu from Member where guanliId=" + mi.Id + " and fenzhi=6");
        if (reader.Read())
        {
            lb_Ft.Text = "<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["truename"].ToString()) + "</a>";
            lb_Fc.Text = "会员号：<a href='?id=" + reader["id"].ToString() + "'>" + HttpUtility.HtmlEncode(reader["username"].ToString()) + "</a><br>状态：" + (reader["status"].ToString() == "1" ? "已审核" : "<font color=red>待审核</font>") + "<Br>级别：" + Common.GetJieBie(int.Parse(reader["jibie"].ToString())) + "<br>认购：" + reader["setMealId"] + "单<Br> A区：" + reader["aQu"].ToString() + "单<Br> B区：" + reader["bQu"].ToString() + "单<Br> C区：" + reader["cQu"].ToString() + "单<Br> D区：" + reader["dQu"].ToString() + "单<Br> E区：" + reader["eQu"].ToString() + "单<Br> F区：" + reader["fQu"].ToString() + "单<br>总单数：" + reader["zongdanshu"].ToString() + "<br>总收入：" + reader["jiangjinAll"].ToString();
        }
        else
        {
            lb_Ft.Text = "<a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=6\">注册新会员</a>";
            lb_Fc.Text = "<div id=reg><a href=\"UserEdit.aspx?guanli=" + guanli + "&fenzhi=6\">注册新会员</a></div>";
        }
        // This closes the last reader, so no reader stays open after BindData returns normally.
        reader.Close();

    }
}

/*
 * Builds JavaScript line by line in sb that creates a client tree of a member's downline: a root
 * node, the chosen member, then each descendant under its guanliId parent, limited to cengshu
 * levels. The chosen member is the signed-in user, or a searched username whose userPath contains
 * the signed-in id. GetTree loads the subtree in one query, and BindTree walks it recursively in
 * memory.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

public partial class Vip_tree : BasePage_Vip
{
    Database db = new Database();
    /// <summary>
    /// Cleared before each rebuild. The emitted statements assign SP_&lt;id&gt; variables that
    /// child lines refer to.
    /// </summary>
    public StringBuilder sb = new StringBuilder();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            BindData();
        }
    }

    public void BindData()
    {
        int cengshu = 5;
        // A blank or non-numeric depth falls back to 5.
        if (!int.TryParse(tb_cengshu.Text, out cengshu)) cengshu = 5;
        if (tb_username.Text.Trim().Length == 0)
        {
            sb.Remove(0, sb.Length);
            GetTree(int.Parse(Session["userId"].ToString()), cengshu);
        }
        else
        {
            string cmdText = "select A.* from Member as A where A.username='" + Utility.SQLString(tb_username.Text) + "'";
            System.Data.OleDb.OleDbDataReader dr = db.RunProcGetReader(cmdText);
            if (dr.Read())
            {
                bool isSelf = false;
                // The search is allowed only when the signed-in id appears among the target's
                // comma-separated userPath entries.
                foreach (string s in dr["userPath"].ToString().Split(','))
                {
                    if (s == Session["userId"].ToString())
                    {
                        isSelf = true;
                    }
                }
                if (!isSelf)
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "none", "alert('此用户不是您的下线，不能查看！');location.href='tree.aspx';", true);
                    dr.Close();
                    return;
                }
                sb.Remove(0, sb.Length);
                GetTree(int.Parse(dr["id"].ToString()), cengshu);
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "none", "alert('无此用户！');location.href='tree.aspx'", true);
            }
            dr.Close();
        }
    }

    /// <summary>
    /// 获取树
    /// </summary>
    public void GetTree(int userId, int cengshu)
    {
        MemberInfo userInfo = MemberInfo.Read(userId);
        // Keeps descendants whose userlevel is at most the start level plus cengshu. For example,
        // level 2 with depth 5 keeps levels up to 7.
        DataTable userDt = db.RunProc("select A.id,A.username,A.guanliId,A.truename,A.fenzhi,A.setmealid,A.jibie from Member A where A.userlevel<=" + (userInfo.UserLevel + cengshu) + " and A.userPath like '" + userInfo.UserPath + userInfo.Id + ",%'").Tables[0];
        sb.AppendLine("var Root = User_tree.addRootNode(\"root\", \"树形图\", \"\", \"\", \"\", true, false, -1, \"jsptaglib.gif\", \"jsptaglib.gif\", \"jsptaglib.gif\");");
        // The start node's variable is SP_ plus its id, which BindTree uses as the parent of the
        // first children.
        sb.AppendLine("SP_" + userId + " =  Root.addNode(\"" + HttpUtility.JavaScriptStringEncode(userInfo.UserName) + "\", \"" + NodeText(userInfo.TrueName) + " | " + NodeText(userInfo.UserName) + " | " + Common.GetJieBie(userInfo.JiBie) + " |" + userInfo.SetMealId + "单\", \"\", \"\", \"\",true, false, -1, \"open.gif\", \"close.gif\", \"xml_file.gif\");");
        BindTree(userDt, userId);
    }

    /// <summary>
    /// Depth-first: children of userId, ordered by fenzhi, are each emitted before their own
    /// children, so every SP_ variable is assigned before a child line uses it. Rows whose guanliId
    /// chain does not lead back to the start member are never emitted.
    /// </summary>
    public void BindTree(DataTable dt, int userId)
    {
        DataRow[] rows = dt.Select("guanliId=" + userId, "fenzhi asc");
        for (int i = 0; i < rows.Length; i++)
        {
            sb.AppendLine("SP_" + rows[i]["id"].ToString() + " =  SP_" + userId + ".addNode(\"" + HttpUtility.JavaScriptStringEncode(rows[i]["username"].ToString()) + "\", \"" + NodeText(rows[i]["truename"].ToString()) + " | " + NodeText(rows[i]["username"].ToString()) + " | " + Common.GetJieBie(int.Parse(rows[i]["jibie"].ToString())) + " | " + rows[i]["setMealId"].ToString() + "单 | [" + GetFenQu(int.Parse(rows[i]["fenzhi"].ToString())) + "]\", \"\", \"\", \"\", false, false, -1, \"open.gif\", \"close.gif\", \"xml_file.gif\");");
            BindTree(dt, int.Parse(rows[i]["id"].ToString()));
        }
    }

    /// <summary>
    /// Text is HTML-encoded and then escaped for a JavaScript string literal, so quotes or markup
    /// characters in names cannot break the emitted script.
    /// </summary>
    private static string NodeText(string value)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(value));
    }

    /// <summary>
    /// Maps fenzhi 1–6 to a zone label. Any other value returns '未知'.
    /// </summary>
    public string GetFenQu(int fenzhi)
    {
        string value = "未知";
        switch (fenzhi)
        {
            case 1:
                value = "A区";
                break;
            case 2:
                value = "B区";
                break;
            case 3:
                value = "C区";
                break;
            case 4:
                value = "D区";
                break;
            case 5:
                value = "E区";
                break;
            case 6:
                value = "F区";
                break;
            default:
                value = "未知";
                break;
        }
        return value;
    }


    /// <summary>
    /// Rebuilds with the current depth and username boxes.
    /// </summary>
    protected void bt_show_Click(object sender, EventArgs e)
    {
        BindData();
    }

}

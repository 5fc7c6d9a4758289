/*
 * Registers a new member under an existing placement user on a chosen branch, with an existing
 * referrer. On first load the placement user and branch can be prefilled from the guanli and
 * fenzhi query values. The add handler runs its checks in order, and each failure shows a script
 * alert and returns. The checks cover required fields, username format, the three passwords,
 * username uniqueness, that both named users exist, and the branch rules. The new record's path,
 * branch string and level are all derived from the placement user's record before it is inserted.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

public partial class admin_UserEdit : BasePage_Admin
{
    private Database db = new Database();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            this.BindData();
        }
    }

    public void BindData()
    {
        if (Request["guanli"] != null && Request["guanli"]!="")
        {
            tb_guanLiRen.Text = Request["guanli"];
        }
        if (Request["fenzhi"] != null && Request["fenzhi"]!="")
        {
            // The fenzhi value must match one of ddl_fenzhi's item values.
            ddl_fenzhi.SelectedValue = Request["fenzhi"];
        }
    }
    protected void bt_add_Click(object sender, EventArgs e)
    {
        DateTime dt = DateTime.Now;
        if (tb_username.Text.Trim().Length == 0)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('用户名不能为空！');", true);
            return;
        }
        if (tb_tuijianren.Text.Trim().Length == 0)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('推荐人不能为空！');", true);
            return;
        }
        if (tb_guanLiRen.Text.Trim().Length == 0)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('安置人不能为空！');", true);
            return;
        }
          // The pattern is anchored, so the whole name must be 4 to 20 letters or digits; "abc"
          // fails and "user01" passes.
          System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(@"^[A-Za-z0-9]{4,20}$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        if (!reg1.IsMatch(tb_username.Text))
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('用户名格式不正确，必须为4-20位字母或数字组合！');", true);
            return;
        }
        // Only empty passwords are rejected here; a password made only of spaces still passes this
        // check.
        if (tb_password.Text.Length == 0 || tb_passwordA.Text.Length == 0 || tb_passwordB.Text.Length == 0)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('一级密码、二级密码与三级密码都不能为空！');", true);
            return;
        }
        #region 用户名检测
        if (MemberInfo.ReadList(" where username='" + Utility.SQLString(tb_username.Text) + "'").Count > 0)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('用户名已经存在，请重新选择用户名！');", true);
            return;
        }
        #endregion

        #region
        IList<MemberInfo> list = MemberInfo.ReadList(" where username='" + Utility.SQLString(tb_guanLiRen.Text) + "'");
        //管理人绑定
        if (list.Count == 0)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('不存在此安置人！');", true);
            return;

        }
        // When several rows share the name, the first match supplies the placement id.
        int guanliId = list[0].Id;

        IList<MemberInfo> list2 = MemberInfo.ReadList(" where username='" + Utility.SQLString(tb_tuijianren.Text) + "'");
        if (list2.Count == 0)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('不存在此推荐人！');", true);
            return;
        }

        int tuijianId = list2[0].Id;

        // The insert happens only when exactly one placement user matches; with more than one
        // match, the method ends with neither an insert nor an alert.
        IList<MemberInfo> list3 = MemberInfo.ReadList(" where username='" + Utility.SQLString(tb_guanLiRen.Text) + "'");
        if (list3.Count == 1)
        {
            
            // A placement user whose Status is 0 may have only one member placed under it in
            // total.
            if (list3[0].Status == 0 && MemberInfo.ReadList(" where guanliRen='" + Utility.SQLString(tb_guanLiRen.Text) + "'").Count > 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('未审核会员只能发展一个分支！');", true);
                return;
            }

            int fenzhi = int.Parse(ddl_fenzhi.SelectedValue);
            // Each branch number can be taken by only one member per placement user.
            if (MemberInfo.ReadList(" where guanliRen='" + Utility.SQLString(tb_guanLiRen.Text) + "' and fenzhi=" + fenzhi).Count > 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('此安置人的分支已存在！');", true);
                return;
            }

            // The path is the placement user's path plus its id and a comma, so "1,5," with id 9
            // gives "1,5,9,". The branch string is built the same way, so "1,2," with branch 1
            // gives "1,2,1,". The level is the placement user's level plus one.
            MemberInfo member = new MemberInfo(0, tb_username.Text.Trim(), tb_password.Text.Trim(),tb_passwordA.Text,tb_passwordB.Text, list3[0].UserPath + list3[0].Id + ",", list[0].UserFenZhi + fenzhi + ",", list3[0].UserLevel + 1, fenzhi, tuijianId, list2[0].UserName, guanliId, list[0].UserName, 0, "", int.Parse(ddl_setMeal.SelectedValue), tb_trueName.Text, tb_cardNo.Text, ddl_bankType.SelectedValue, tb_bankAddress.Text, tb_bankAccount.Text, tb_mobile.Text, "", tb_address.Text, dt, dt, 0, 0.0, 0.0, 0.0, 0.0, dt.Date, 0, 0, 0, 0, 0, 0, 1, tb_bankName.Text);
            member.Insert();
            // The alert tells the user to wait for administrator approval.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('注册成功，请等待管理员审核！');", true);

        }

        #endregion

    }
}

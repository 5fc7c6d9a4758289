/*
 * Lists pending (status 0) members below the signed-in member and lets them be approved or deleted
 * from a grid. Every bind first deletes pending members added more than seven days ago. Approving
 * runs two separate OleDb transactions. The first marks the member active, charges the approver
 * SetMealId × MeiDanJinE from DianZiBi with a Caiwu ledger row, and adds SetMealId to each path
 * member's branch column. The second uses path rows read after that commit, writes bonus rows
 * through addJiangJin and raises jibie levels. Both grid handlers read the session userId and
 * finish by rebinding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Collections.Generic;

public partial class Vip_UserList : BasePage_Vip
{
    Database db = new Database();
    /// <summary>
    /// Config row 1 supplies MeiDanJinE, the multiplier applied to SetMealId for every charge, and
    /// ZhiJieJiang, a pipe-separated list of amounts indexed by jibie.
    /// </summary>
    ConfigInfo config = ConfigInfo.Read(1);
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps the grid's DataKeys for the update and delete
        // postbacks.
        if (!IsPostBack)
        {
            BindData();
        }
    }

    public void BindData()
    {
        // Pending members whose adddate is more than seven days before now are removed through
        // DeleteUser before the list is built, so they never reach the grid. The date goes between
        // # delimiters in DateTime's default string form.
        OleDbDataReader dr = db.RunProcGetReader("select id from member where status=0 and adddate<#" + DateTime.Now.AddDays(-7) + "#");
        while (dr.Read())
        {
            DeleteUser(int.Parse(dr["id"].ToString()));
        }
        dr.Close();
        // Session userId must be present and numeric, otherwise this line throws.
        MemberInfo myInfo = MemberInfo.Read(int.Parse(Session["userId"].ToString()));

        // UserPath holds ancestor ids as a comma-terminated list, so the subtree is every row
        // whose userpath starts with UserPath + Id + ','. For example, UserPath '1,5,' and Id 9
        // give '1,5,9,%'. setMealMoney is the same amount RowUpdating later charges.
        gridview1.DataSource = db.RunProcGetDataView("select *,setMealId*" + config.MeiDanJinE + " as setMealMoney from Member where status=0 and userpath like '" + myInfo.UserPath + myInfo.Id + ",%' order by id");
        // RowUpdating and RowDeleting read this id back through DataKeys[e.RowIndex].
        gridview1.DataKeyNames = new string[] { "id" };
        gridview1.DataBind();
    }

    /// <summary>
    /// Approve handler: all guards run before any write, then the approval transaction, then the
    /// bonus transaction.
    /// </summary>
    protected void gridview1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // One timestamp is shared by regdate and every bonus row.
        DateTime nowTime = DateTime.Now;//获得当前时间

        MemberInfo user = MemberInfo.Read((int)gridview1.DataKeys[e.RowIndex].Value);
        // layer is the GuanLiId member. Its SetMealId selects the fixed bonus table below, and its
        // JiBie selects the ZhiJieJiang amount. JiBie is read here, before the level updates at
        // the end.
        MemberInfo layer = MemberInfo.Read(user.GuanLiId);//间接介绍人
        // An already active member is ignored without a message, so approving it again charges and
        // pays nothing.
        if (user.Status == 1)
        {
            return;
        }

        // Approval goes top-down: while any id in the member's path is still pending, this member
        // is refused.
        if (db.RunProcGetCount("select count(*) from Member where id in(" + user.UserPath + ") and status=0") > 0)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('审核失败，此会员的上线未通过审核，请审核此会员上线后再审核！');", true);
            return;
        }

        MemberInfo myInfo = MemberInfo.Read(int.Parse(Session["userId"].ToString()));
        // For example, with MeiDanJinE 100 and SetMealId 11 the charge is 1100, and a DianZiBi of
        // 1000 stops here before any write.
        if (myInfo.DianZiBi < user.SetMealId * config.MeiDanJinE)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('您的电子币不足，审核失败！');", true);
            return;
        }

        // The lists are parallel: fenzhis[i] picks which of path member i's aQu–fQu columns
        // receives SetMealId, so UserFenZhi needs at least as many entries as UserPath. Trimming
        // the trailing comma keeps Split from producing an empty last entry.
        string[] userPathIds = user.UserPath.TrimEnd(',').Split(',');
        string[] fenzhis = user.UserFenZhi.TrimEnd(',').Split(',');
        // The outer try catches failures from opening the connection or starting the transaction.
        // The inner one undoes the approval writes.
        try
        {
            OleDbConnection conn = db.ReturnConn();
            OleDbTransaction transaction = conn.BeginTransaction();
            try
            {
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = conn;
                cmd.Transaction = transaction;
                // Every approval write goes through this cmd bound to the transaction, so status,
                // charge, ledger row and branch totals commit together or not at all.
                cmd.CommandText = "update member set status=1,regdate='" + nowTime + "' where id=" + user.Id;
                cmd.ExecuteNonQuery();
                cmd.CommandText = "update Member set [dianzibi]=[dianzibi]-" + user.SetMealId * config.MeiDanJinE + " where id=" + Session["userId"].ToString();
                cmd.ExecuteNonQuery();
                // OleDb parameters are positional, so the two ? placeholders take userName and
                // then remark, in the order added. money gets the negated charge, and yuE the
                // earlier-read DianZiBi minus it. For example, 5000 with a 1100 charge stores
                // -1100 and 3900.
                cmd.CommandText = "insert into Caiwu(userId,userName,[money],yuE,remark)values(" + Session["userId"].ToString() + ",?,-" + user.SetMealId * config.MeiDanJinE + "," + (myInfo.DianZiBi - user.SetMealId * config.MeiDanJinE) + ",?)";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@userName", Session["user"].ToString());
                cmd.Parameters.AddWithValue("@remark", "审核会员：" + user.UserName);

                cmd.ExecuteNonQuery();
                // Cleared so the ledger parameters do not stay attached to the update statements
                // that follow.
                cmd.Parameters.Clear();

                // Walks the path from its last entry to its first. Each path member gains
                // SetMealId in the single column named by its fenzhi value, because one string can
                // match only one digit. A value outside 1–6 adds nothing.
                for (int i = userPathIds.Length - 1; i >= 0; i--)
                {
                    if (fenzhis[i] == "1")
                    {
                        cmd.CommandText = "update member set aQu=aQu+" + user.SetMealId + " where id=" + userPathIds[i];
                        cmd.ExecuteNonQuery();
                    }
                    else if (fenzhis[i] == "2")
                    {
                        cmd.CommandText = "update member set bQu=bQu+" + user.SetMealId + " where id=" + userPathIds[i];
                        cmd.ExecuteNonQuery();

                    }
                    if (fenzhis[i] == "3")
                    {
                        cmd.CommandText = "update member set cQu=cQu+" + user.SetMealId + " where id=" + userPathIds[i];
                        cmd.ExecuteNonQuery();
                    }
                    else if (fenzhis[i] == "4")
                    {
                        cmd.CommandText = "update member set dQu=dQu+" + user.SetMealId + " where id=" + userPathIds[i];
                        cmd.ExecuteNonQuery();
                    }
                    if (fenzhis[i] == "5")
                    {
                        cmd.CommandText = "update member set eQu=eQu+" + user.SetMealId + " where id=" + userPathIds[i];
                        cmd.ExecuteNonQuery();
                    }
                    else if (fenzhis[i] == "6")
                    {
                        cmd.CommandText = "update member set fQu=fQu+" + user.SetMealId + " where id=" + userPathIds[i];
                        cmd.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // The exception text is written into the response, the approval is undone, and the
                // handler returns before any bonus is computed.
                Response.Write(ex.ToString());
                transaction.Rollback();
                conn.Close();
                Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('审核失败！');", true);
                return;
            }
            conn.Close();
        }
        catch
        {
            // Reached when the connection or transaction cannot be opened, or when the inner catch
            // itself fails.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('审核失败！');", true);
            return;
        }

        // These queries run after the approval commit, so the totals include the new SetMealId.
        // topDt holds up to five path members, highest userLevel first. lvDataView holds up to
        // three whose setMealId plus the six Qu columns reach 200, lowest userLevel first.
        DataView topDt = db.RunProcGetDataView("select top 5 * from Member where id in(" + user.UserPath.TrimEnd(',') + ") order by userLevel desc");
        DataView lvDataView = db.RunProcGetDataView("select top 3 * from member where id in(" + user.UserPath.TrimEnd(',') + ") and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu)>=200 order by userLevel");

        // This is a separate transaction: the approval is already committed, so a rollback here
        // removes only bonus rows, balance increments and level changes.
        try
        {
            OleDbConnection conn = db.ReturnConn();
            OleDbTransaction transaction = conn.BeginTransaction();
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.Transaction = transaction;
            try
            {
                // The referral bonus to TuiJianId depends only on the member's own SetMealId.
                // Packages other than 11 and 21 get none.
                if (user.SetMealId == 11)
                {
                    //直推奖
                    addJiangJin(cmd, user.TuiJianId, user.TuiJianRen, user.Id, user.UserName, "推荐奖", 1240, "推荐会员:" + user.UserName, nowTime);
                }
                else if (user.SetMealId == 21)
                {
                    //直推奖
                    addJiangJin(cmd, user.TuiJianId, user.TuiJianRen, user.Id, user.UserName, "推荐奖", 2680, "推荐会员:" + user.UserName, nowTime);
                }

                //直接奖
                double zhiJieJinE = 0;
                // Indexed by layer.JiBie − 1. For example, '10|20|30|40|50|60' with JiBie 3 gives
                // 30. A JiBie outside 1–6 gives 0, and a zero amount writes nothing. Each used
                // entry must parse as a number.
                string[] zhijieJiang = config.ZhiJieJiang.Split('|');
                switch (layer.JiBie)
                {
                    case 1:
                        zhiJieJinE = double.Parse(zhijieJiang[0]);
                        break;
                    case 2:
                        zhiJieJinE = double.Parse(zhijieJiang[1]);
                        break;
                    case 3:
                        zhiJieJinE = double.Parse(zhijieJiang[2]);
                        break;
                    case 4:
                        zhiJieJinE = double.Parse(zhijieJiang[3]);
                        break;
                    case 5:
                        zhiJieJinE = double.Parse(zhijieJiang[4]);
                        break;
                    case 6:
                        zhiJieJinE = double.Parse(zhijieJiang[5]);
                        break;
                    default:
                        zhiJieJinE = 0;
                        break;
                }
                if (zhiJieJinE > 0)
                {
                    addJiangJin(cmd, user.GuanLiId, user.GuanLiRen, user.Id, user.UserName, "直接奖", zhiJieJinE, "直接会员:" + user.UserName, nowTime);
                }
                // Fixed amounts go to topDt positions, chosen by the pair of layer package and
                // member package. A layer package other than 11 or 21 skips the block. topDt[0] is
                // read with no count check, so an exception there rolls back this whole
                // transaction. Later positions are skipped when topDt.Count is too small.
                if (layer.SetMealId == 11)
                {
                    if (user.SetMealId == 11)
                    {
                        addJiangJin(cmd, int.Parse(topDt[0]["id"].ToString()), topDt[0]["username"].ToString(), user.Id, user.UserName, "间接奖", 240, "", nowTime);
                        addJiangJin(cmd, int.Parse(topDt[0]["id"].ToString()), topDt[0]["username"].ToString(), user.Id, user.UserName, "返还奖", 80, "", nowTime);
                        if (topDt.Count >= 2)
                        {
                            addJiangJin(cmd, int.Parse(topDt[1]["id"].ToString()), topDt[1]["username"].ToString(), user.Id, user.UserName, "间接奖", 360, "", nowTime);
                            addJiangJin(cmd, int.Parse(topDt[1]["id"].ToString()), topDt[1]["username"].ToString(), user.Id, user.UserName, "返还奖", -140, "", nowTime);
                        }
                        if (topDt.Count >= 3)
                        {
                            addJiangJin(cmd, int.Parse(topDt[2]["id"].ToString()), topDt[2]["username"].ToString(), user.Id, user.UserName, "返还奖", 200, "", nowTime);
                        }
                        if (topDt.Count >= 4)
                        {
                            addJiangJin(cmd, int.Parse(topDt[3]["id"].ToString()), topDt[3]["username"].ToString(), user.Id, user.UserName, "返还奖", 110, "", nowTime);
                        }
                        if (topDt.Count >= 5)
                        {
                            addJiangJin(cmd, int.Parse(topDt[4]["id"].ToString()), topDt[4]["username"].ToString(), user.Id, user.UserName, "返还奖", 90, "", nowTime);
                        }
                    }
                    if (user.SetMealId == 21)
                    {
                        addJiangJin(cmd, int.Parse(topDt[0]["id"].ToString()), topDt[0]["username"].ToString(), user.Id, user.UserName, "间接奖", 600, "", nowTime);
                        addJiangJin(cmd, int.Parse(topDt[0]["id"].ToString()), topDt[0]["username"].ToString(), user.Id, user.UserName, "返还奖", 100, "", nowTime);
                        if (topDt.Count >= 2)
                        {
                            addJiangJin(cmd, int.Parse(topDt[1]["id"].ToString()), topDt[1]["username"].ToString(), user.Id, user.UserName, "间接奖", 360, "", nowTime);
                            addJiangJin(cmd, int.Parse(topDt[1]["id"].ToString()), topDt[1]["username"].ToString(), user.Id, user.UserName, "返还奖", 60, "", nowTime);
                        }
                        if (topDt.Count >= 3)
                        {
                            addJiangJin(cmd, int.Parse(topDt[2]["id"].ToString()), topDt[2]["username"].ToString(), user.Id, user.UserName, "返还奖", 300, "", nowTime);
                        }
                        if (topDt.Count >= 4)
                        {
                            addJiangJin(cmd, int.Parse(topDt[3]["id"].ToString()), topDt[3]["username"].ToString(), user.Id, user.UserName, "返还奖", 210, "", nowTime);
                        }
                        if (topDt.Count >= 5)
                        {
                            addJiangJin(cmd, int.Parse(topDt[4]["id"].ToString()), topDt[4]["username"].ToString(), user.Id, user.UserName, "返还奖", 90, "", nowTime);
                        }
                    }
                }
                else if (layer.SetMealId == 21)
                {
                    // With a layer package of 21, only four positions are paid.
                    if (user.SetMealId == 11)
                    {
                        addJiangJin(cmd, int.Parse(topDt[0]["id"].ToString()), topDt[0]["username"].ToString(), user.Id, user.UserName, "间接奖", 560, "", nowTime);
                        addJiangJin(cmd, int.Parse(topDt[0]["id"].ToString()), topDt[0]["username"].ToString(), user.Id, user.UserName, "返还奖", 80, "", nowTime);
                        if (topDt.Count >= 2)
                            addJiangJin(cmd, int.Parse(topDt[1]["id"].ToString()), topDt[1]["username"].ToString(), user.Id, user.UserName, "返还奖", 220, "", nowTime);
                        if (topDt.Count >= 3)
                            addJiangJin(cmd, int.Parse(topDt[2]["id"].ToString()), topDt[2]["username"].ToString(), user.Id, user.UserName, "返还奖", 110, "", nowTime);
                        if (topDt.Count >= 4)
                            addJiangJin(cmd, int.Parse(topDt[3]["id"].ToString()), topDt[3]["username"].ToString(), user.Id, user.UserName, "返还奖", 110, "", nowTime);
                    }
                    if (user.SetMealId == 21)
                    {
                        addJiangJin(cmd, int.Parse(topDt[0]["id"].ToString()), topDt[0]["username"].ToString(), user.Id, user.UserName, "间接奖", 920, "", nowTime);
                        addJiangJin(cmd, int.Parse(topDt[0]["id"].ToString()), topDt[0]["username"].ToString(), user.Id, user.UserName, "返还奖", 20, "", nowTime);
                        if (topDt.Count >= 2)
                            addJiangJin(cmd, int.Parse(topDt[1]["id"].ToString()), topDt[1]["username"].ToString(), user.Id, user.UserName, "返还奖", 410, "", nowTime);
                        if (topDt.Count >= 3)
                            addJiangJin(cmd, int.Parse(topDt[2]["id"].ToString()), topDt[2]["username"].ToString(), user.Id, user.UserName, "返还奖", 210, "", nowTime);
                        if (topDt.Count >= 4)
                            addJiangJin(cmd, int.Parse(topDt[3]["id"].ToString()), topDt[3]["username"].ToString(), user.Id, user.UserName, "返还奖", 200, "", nowTime);
                    }
                }

                //金级分红
                for (int i = 0; i < lvDataView.Count; i++)
                {
                    // The total includes the row's own setMealId. minNum is the smaller of the
                    // excess over 200 and the new member's SetMealId. A total of 215 with
                    // SetMealId 11 gives 11, 205 gives 5, and exactly 200 gives 0, which still
                    // writes a zero row.
                    int leftQu =
                        int.Parse(lvDataView[i]["setMealId"].ToString()) +
                        int.Parse(lvDataView[i]["Aqu"].ToString()) +
                        int.Parse(lvDataView[i]["Bqu"].ToString()) +
                        int.Parse(lvDataView[i]["Cqu"].ToString()) +
                        int.Parse(lvDataView[i]["Dqu"].ToString()) +
                        int.Parse(lvDataView[i]["Equ"].ToString()) +
                        int.Parse(lvDataView[i]["Fqu"].ToString());
                    int minNum = (leftQu - 200) > user.SetMealId ? user.SetMealId : leftQu - 200;
                    // The rate per unit is 80 for a package-11 holder and 100 for package 21, so
                    // 11 units pay 880 or 1100. Other packages get nothing.
                    if (lvDataView[i]["setMealId"].ToString() == "11")
                    {
                        addJiangJin(cmd, int.Parse(lvDataView[i]["id"].ToString()), lvDataView[i]["username"].ToString(), user.Id, user.UserName, "分红奖", 80 * minNum, "金级分红:" + user.UserName, nowTime);
                    }
                    else if (lvDataView[i]["setMealId"].ToString() == "21")
                    {
                        addJiangJin(cmd, int.Parse(lvDataView[i]["id"].ToString()), lvDataView[i]["username"].ToString(), user.Id, user.UserName, "分红奖", 100 * minNum, "金级分红:" + user.UserName, nowTime);
                    }
                }

                // Levels only rise: each statement touches rows below its target, and the bands
                // 1–4, 5–20, 21–199 and 200+ are disjoint, so a row matches at most one. This
                // covers the whole Member table. For example, a total of 12 with jibie 1 becomes
                // 2.
                cmd.CommandText = "update Member set jibie=1 where jibie<1 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) between 1 and 4";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "update Member set jibie=2 where jibie<2 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) between 5 and 20";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "update Member set jibie=3 where jibie<3 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) between 21 and 199";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "update Member set jibie=4 where jibie<4 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu)>=200";
                cmd.ExecuteNonQuery();
                transaction.Commit();
                Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('审核成功！');", true);
            }
            catch (Exception ex)
            {
                // This catch does not return, so the connection is still closed below.
                Response.Write(ex.ToString());
                transaction.Rollback();
                Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('奖金结算失败！');", true);
            }
            conn.Close();
        }
        catch
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('奖金结算失败！');", true);
        }
        // Rebinding also reruns the seven-day purge and removes the approved member from the
        // pending list.
        BindData();
    }

    /// <summary>
    /// Uses the caller's command, so both writes join whatever transaction cmd carries. The nine
    /// values bind positionally to the ? placeholders, so the AddWithValue order must follow the
    /// column list. shijiang receives the same amount as jinE, which is then added to both Jiangjin
    /// and jiangjinAll of userId.
    /// </summary>
    public void addJiangJin(OleDbCommand cmd, int userId, string username, int fromId, string fromName, string jiangjinType, double jinE, string remark, DateTime addDate)
    {
        cmd.CommandText = "insert into jiangjin(userid,username,fromId,fromName,jiangjinType,jinE,remark,adddate,shijiang) values(?,?,?,?,?,?,?,?,?)";
        cmd.Parameters.Clear();
        cmd.Parameters.AddWithValue("@userid", userId);
        cmd.Parameters.AddWithValue("@username", username);
        cmd.Parameters.AddWithValue("@fromId", fromId);
        cmd.Parameters.AddWithValue("@fromName", fromName);
        cmd.Parameters.AddWithValue("@jiangjinType", jiangjinType);
        cmd.Parameters.AddWithValue("@jinE", jinE);
        cmd.Parameters.AddWithValue("@remark", remark);
        // The date is bound in its default string form, not as a DateTime.
        cmd.Parameters.AddWithValue("@adddate", addDate.ToString());
        cmd.Parameters.AddWithValue("@shijiang", jinE);
        cmd.ExecuteNonQuery();
        // Cleared because the following update embeds the amount and id directly in its text.
        cmd.Parameters.Clear();
        cmd.CommandText = "update Member set Jiangjin=Jiangjin+" + jinE + ",jiangjinAll=jiangjinAll+" + jinE + " where id=" + userId;
        cmd.ExecuteNonQuery();
    }

    protected void gridview1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        MemberInfo mInfo = MemberInfo.Read((int)gridview1.DataKeys[e.RowIndex].Value);
        // Only pending rows are deleted. An active member stays, and the grid is rebound either
        // way.
        if (mInfo.Status == 0)
        {
            DeleteUser((int)gridview1.DataKeys[e.RowIndex].Value);
        }
        BindData();
    }

    public void DeleteUser(int userId)
    {
        // The lookup repeats the status=0 condition and deletes only when exactly one row matches.
        // Otherwise it raises the alert.
        List<MemberInfo> minfos = MemberInfo.ReadList("where status=0 and id=" + userId);
        if (minfos.Count == 1)
        {
            MemberInfo.Delete(minfos[0].Id);
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('没有此会员信息，删除不成功！');", true);
        }
    }

    /// <summary>
    /// Drops the entry at a 1-based index from a comma list and returns the rest with a trailing
    /// comma. For example, ('3,7,9,', 2) returns '3,9,'. An index of 0 or past the end keeps every
    /// entry.
    /// </summary>
    public string RemoveStr(string str, int index)
    {
        string errStr = "";
        string[] arr = str.TrimEnd(',').Split(',');
        for (int i = 0; i < arr.Length; i++)
        {
            if (i != index - 1)
            {
                errStr += arr[i] + ",";
            }
        }
        return errStr;
    }
}

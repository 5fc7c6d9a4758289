/*
 * The page lists pending members (status 0) in a grid. Each time the grid is bound, it first
 * purges pending members added more than seven days ago. An admin can delete a pending member, or
 * approve one through the grid's update action. Approval marks the member active and pays referral
 * and direct bonuses. For each unit of the member's package, it then walks the member's upline
 * path, raising branch counters, collecting subsidy amounts in b1, b2 and b3, and raising levels.
 * It finishes by turning those amounts into bonus records through addJiangJin. Every approval
 * statement shares one connection and one command whose text and parameters are overwritten per
 * statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;

public partial class admin_UserList : BasePage_Admin
{
    /// <summary>
    /// Shared data helper; BindData uses it for the purge and the grid query, and the approval uses
    /// it for its connection and the final payout query.
    /// </summary>
    Database db = new Database();
    /// <summary>
    /// Settings row read with key 1; MeiDanJinE prices the grid's setMealMoney column and
    /// ZhiJieJiang holds the direct-bonus amounts.
    /// </summary>
    ConfigInfo config = ConfigInfo.Read(1);

    /// <summary>
    /// Binds only on the first request; the grid's update and delete handlers call BindData
    /// themselves after changing data.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindData();
        }
    }

    /// <summary>
    /// Runs the seven-day purge before every binding, so the grid never shows a pending member
    /// older than that cutoff.
    /// </summary>
    public void BindData()
    {
        #region 删除7天未激活得会员

        // The cutoff is DateTime.Now minus seven days, written with the current culture's ToString
        // inside the # date delimiters of the query.
        OleDbDataReader odr = db.RunProcGetReader("select id from member where status=0 and adddate<#" + DateTime.Now.AddDays(-7) + "#");

        while (odr.Read())
        {
            // DeleteUser checks again that the row is still pending and registers an alert when no
            // single match is found.
            DeleteUser(int.Parse(odr["id"].ToString()));
        }
        odr.Close();

        #endregion

        // setMealMoney is setMealId times MeiDanJinE; with setMealId 6 and MeiDanJinE 100 the
        // column shows 600.
        gridview1.DataSource = db.RunProcGetDataView("select *,setMealId*" + config.MeiDanJinE + " as setMealMoney from Member where status=0 order by id");
        // Keying rows by id lets the update and delete handlers find the member from e.RowIndex.
        gridview1.DataKeyNames = new string[] { "id" };
        gridview1.DataBind();
    }

    protected void gridview1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // One timestamp serves as both regdate and the adddate of every bonus record written by
        // this approval.
        DateTime addDate=DateTime.Now;
        MemberInfo mi = MemberInfo.Read((int)gridview1.DataKeys[e.RowIndex].Value);

        MemberInfo gl = MemberInfo.Read(mi.GuanLiId);
        // Returning when the member is already active keeps a second approval from paying bonuses
        // twice.
        if (mi.Status == 1) { return; }

        // ExecuteNonQuery follows without an Open call, so ReturnConn must hand back an open
        // connection.
        OleDbConnection con = db.ReturnConn();
        OleDbCommand cmd = con.CreateCommand();

        //审核用户
        cmd.CommandText="update member set status=1,regdate='"+addDate.ToString()+"' where id="+mi.Id;
        cmd.ExecuteNonQuery();

        #region 推荐奖

        // The referral bonus goes to TuiJianId only for package ids 6, 11, 21 and 35; any other id
        // pays no referral bonus.
        switch (mi.SetMealId)
        {
            case 6 :
                addJiangJin(cmd, mi.TuiJianId, mi.TuiJianRen, mi.Id, mi.UserName, "推荐奖", 750, "推荐会员:" + mi.UserName, addDate);
                break;
            case 11:
                addJiangJin(cmd, mi.TuiJianId, mi.TuiJianRen, mi.Id, mi.UserName, "推荐奖", 1500, "推荐会员:" + mi.UserName, addDate);
                break;
            case 21:
                addJiangJin(cmd, mi.TuiJianId, mi.TuiJianRen, mi.Id, mi.UserName, "推荐奖", 3000, "推荐会员:" + mi.UserName, addDate);
                break;
            case 35:
                addJiangJin(cmd, mi.TuiJianId, mi.TuiJianRen, mi.Id, mi.UserName, "推荐奖", 5100, "推荐会员:" + mi.UserName, addDate);
                break;
        }

        #endregion

        #region 直接奖

        double zhiJie = 0;

        // ZhiJieJiang is split on '|', and the manager's JiBie 2, 3 or 4 picks index 0, 1 or 2;
        // with "100|200|300" and JiBie 3 the bonus is 200. A level whose index is missing from the
        // setting throws.
        string[] zhijieJiang = config.ZhiJieJiang.Split('|');
        switch (gl.JiBie)
        {
            case 2: //银牌直属网点
                zhiJie = double.Parse(zhijieJiang[0]); break;
            case 3: //金牌直属网点
                zhiJie = double.Parse(zhijieJiang[1]); break;
            case 4: //钻石直属网点
                zhiJie = double.Parse(zhijieJiang[2]); break;
            default: zhiJie = 0; break;
        }

        // A zero amount, including every level outside 2 to 4, writes no record.
        if (zhiJie > 0)
        {
            addJiangJin(cmd, mi.GuanLiId, mi.GuanLiRen, mi.Id, mi.UserName, "直接奖", zhiJie, "直接会员:" + mi.UserName, addDate);
        }

        #endregion

        // UserPath and UserFenZhi are parallel comma lists; fenZhi[j] is the branch digit recorded
        // for users[j], so fenZhi needs at least as many entries as users.
        string[] users = mi.UserPath.TrimEnd(',').Split(',');
        string[] fenZhi = mi.UserFenZhi.TrimEnd(',').Split(',');
        
        #region 重算zuLevel
        // Clearing b1, b2 and b3 on the whole path first means the payout after the loop pays only
        // what this approval added.
        cmd.CommandText = "update member set b1=0,b2=0,b3=0 where id in("+mi.UserPath+")";
        cmd.ExecuteNonQuery();

        #region 重算Level
        // One pass runs per package unit. With SetMealId 6, pass 1 runs only the dividend step,
        // passes 2 to 5 use the first tier, and pass 6 uses the second.
        for (int i = 1; i <= mi.SetMealId; i++)
        {
            // Walks the path from its last entry back to its first. Branch digits 1 to 6 raise aQu
            // to fQu on that upline row, and any other digit changes nothing.
            for (int j = users.Length - 1; j >= 0; j--)
            {
                if (fenZhi[j] == "1") 
                {
                    cmd.CommandText = "update member set aQu=aQu+1 where id="+users[j];
                    cmd.ExecuteNonQuery();
                }
                else if (fenZhi[j] == "2") 
                {
                    cmd.CommandText = "update member set bQu=bQu+1 where id=" + users[j];
                    cmd.ExecuteNonQuery();
                }

                if (fenZhi[j] == "3") 
                {
                    cmd.CommandText = "update member set cQu=cQu+1 where id=" + users[j];
                    cmd.ExecuteNonQuery();
                }
                else if (fenZhi[j] == "4") 
                {
                    cmd.CommandText = "update member set dQu=dQu+1 where id=" + users[j];
                    cmd.ExecuteNonQuery();
                }

                if (fenZhi[j] == "5")
                {
                    cmd.CommandText = "update member set eQu=eQu+1 where id=" + users[j];
                    cmd.ExecuteNonQuery();
                }
                else if (fenZhi[j] == "6")
                {
                    cmd.CommandText = "update member set fQu=fQu+1 where id=" + users[j];
                    cmd.ExecuteNonQuery();
                }
            }

            #region 计算3个金牌
            // On every pass, up to three active level-4 members on the path, highest userLevel
            // first, get B3 raised by GetJinJiFenHong of their own setMealId.
            cmd.CommandText = "select top 3 * from Member where jibie=4 and id in("+mi.UserPath+") and status=1 order by userLevel desc";
            OleDbDataAdapter oda = new OleDbDataAdapter(cmd);
            // A new DataSet each pass matters: filling an existing table name again would add to
            // its rows. Only one tier block below runs per pass, so tables "1", "2" and "3" are
            // each filled once.
            DataSet ds = new DataSet();
            oda.Fill(ds);
            DataView dv = ds.Tables[0].DefaultView;
            for (int j = 0; j < dv.Count; j++)
            {
                cmd.CommandText = "update Member set B3=B3+" + GetJinJiFenHong(dv[j]["setMealId"].ToString()) + " where id=" + dv[j]["id"].ToString();
                cmd.ExecuteNonQuery();
            }
            dv.Dispose();
            oda.Dispose();
            #endregion

            #region 计算金牌、银牌、钻石补助

            // First tier, passes 2 to 5; pass 1 gets no subsidy at all.
            if (i > 1 && i < 6) 
            {
                #region 计算2个银牌
                cmd.CommandText = "select top 2 * from Member where jibie=2 and id in(" + mi.UserPath + ") and status=1 order by userLevel desc";
                OleDbDataAdapter oda1 = new OleDbDataAdapter(cmd);
                oda1.Fill(ds,"1");
                DataView dv1 = ds.Tables["1"].DefaultView;
                #endregion

                #region 计算3个金牌
                cmd.CommandText = "select top 3 * from Member where jibie=3 and id in(" + mi.UserPath + ") and status=1 order by userLevel desc";
                OleDbDataAdapter oda2 = new OleDbDataAdapter(cmd);
                oda2.Fill(ds, "2");
                DataView dv2 = ds.Tables["2"].DefaultView;
                #endregion

                #region 计算1个钻石
                cmd.CommandText = "select top 1 * from Member where jibie=4 and id in(" + mi.UserPath + ") and status=1 order by userLevel desc";
                OleDbDataAdapter oda3 = new OleDbDataAdapter(cmd);
                oda3.Fill(ds, "3");
                DataView dv3 = ds.Tables["3"].DefaultView;
                #endregion


                #region 银牌补助
                // Top silver (level 2) gets B1+50 and the second silver gets B2+30.
                if (dv1.Count > 0)
                {
                    cmd.CommandText = "update Member set B1=B1+50 where id=" + dv1[0]["id"].ToString();
                    cmd.ExecuteNonQuery();

                }
                if (dv1.Count > 1)
                {
                    cmd.CommandText = "update Member set B2=B2+30 where id=" + dv1[1]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                #endregion

                #region 金牌补助
                // Top gold gets 50, or 20 when two silvers exist, plus another 50 when there is no
                // silver. Silvers 0, 1 and 2 give that gold 100, 50 and 20.
                if (dv2.Count > 0)
                {
                    int score = 50;
                    if (dv1.Count > 1) { score = 20; }
                    cmd.CommandText = "update Member set B1=B1+" + score + " where id=" + dv2[0]["id"].ToString();
                    cmd.ExecuteNonQuery();

                    if (dv1.Count == 0)
                    {
                        cmd.CommandText = "update Member set B1=B1+" + 50 + " where id=" + dv2[0]["id"].ToString();
                        cmd.ExecuteNonQuery();

                    }
                }

                // The second and third golds get B2+20 each.
                if (dv2.Count > 1)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + dv2[1]["id"].ToString();
                    cmd.ExecuteNonQuery();

                }

                if (dv2.Count > 2)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + dv2[2]["id"].ToString();
                    cmd.ExecuteNonQuery();

                }
                #endregion

                #region 钻石补助
                // The diamond starts at 40 and loses 20 for each gold beyond the first, so with
                // three golds it gets 0. With no gold it also takes the gold's share; with no
                // silver and no gold that is 40+50+50 = 140.
                if (dv3.Count > 0)
                {
                    int score = 40;
                    if (dv2.Count > 1) { score = score - 20; }
                    if (dv2.Count > 2) { score = score - 20; }
                    cmd.CommandText = "update Member set B1=B1+" + score + " where id=" + dv3[0]["id"].ToString();
                    cmd.ExecuteNonQuery();

                    if (dv2.Count == 0)
                    {
                        int scoreJinPai = 50;
                        if (dv1.Count > 1) { scoreJinPai = 20; }
                        cmd.CommandText = "update Member set B1=B1+" + scoreJinPai + " where id=" + dv3[0]["id"].ToString();
                        cmd.ExecuteNonQuery();

                        if (dv1.Count == 0)
                        {
                            cmd.CommandText = "update Member set B1=B1+" + 50 + " where id=" + dv3[0]["id"].ToString();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                #endregion

                #region 计算会员级别

                // Raises the approved member to at least level 1; the jibie<1 condition never
                // lowers a level.
                cmd.CommandText = "update Member set jibie=1 where jibie<1 and id=" + mi.Id;
                cmd.ExecuteNonQuery();
                #endregion
            }

            // Second tier, passes 6 to 35: only one silver is looked up, and it gets B2+30.
            if (i >= 6 && i < 36)
            {
                #region 计算1个银牌
                cmd.CommandText = "select top 1 * from Member where jibie=2 and id in(" + mi.UserPath + ") and status=1 order by userLevel desc";
                OleDbDataAdapter oda1 = new OleDbDataAdapter(cmd);
                oda1.Fill(ds, "1");
                DataView dv1 = ds.Tables["1"].DefaultView;
                if (dv1.Count > 0)
                {
                    cmd.CommandText = "update Member set B2=B2+30 where id=" + dv1[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                #endregion

                #region 计算3个金牌
                cmd.CommandText = "select top 3 * from Member where jibie=3 and id in(" + mi.UserPath + ") and status=1 order by userLevel desc";
                OleDbDataAdapter oda2 = new OleDbDataAdapter(cmd);
                oda2.Fill(ds, "2");
                DataView dv2 = ds.Tables["2"].DefaultView;

                // The top gold gets 50, or 20 when any silver exists; there is no extra no-silver
                // share in this tier.
                if (dv2.Count > 0)
                {
                    int score = 50;
                    if (dv1.Count > 0) { score = 20; }
                    cmd.CommandText = "update Member set B1=B1+" + score + " where id=" + dv2[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }

                if (dv2.Count > 1)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + dv2[1]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }

                if (dv2.Count > 2)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + dv2[2]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }

                 #endregion

                #region 计算1个钻石
                cmd.CommandText = "select top 1 * from Member where jibie=4 and id in(" + mi.UserPath + ") and status=1 order by userLevel desc";
                OleDbDataAdapter oda3 = new OleDbDataAdapter(cmd);
                oda3.Fill(ds, "3");
                DataView dv3 = ds.Tables["3"].DefaultView;

                // The diamond gets 40 minus 20 for each extra gold, plus 50 when there is no gold.
                if (dv3.Count > 0)
                {
                    int score = 40;
                    if (dv2.Count > 1) { score = score - 20; }
                    if (dv2.Count > 2) { score = score - 20; }
                    cmd.CommandText = "update Member set B1=B1+" + score + " where id=" + dv3[0]["id"].ToString();
                    cmd.ExecuteNonQuery();

                    if (dv2.Count == 0)
                    {
                        cmd.CommandText = "update Member set B1=B1+" + 50 + " where id=" + dv3[0]["id"].ToString();
                        cmd.ExecuteNonQuery();
                    }
                }
                #endregion

                #region 计算会员级别
                // Raises the member to at least level 2, and to level 3 on pass 35.
                cmd.CommandText = "update Member set jibie=2 where jibie<2 and id=" + mi.Id;
                cmd.ExecuteNonQuery();

                if (i == 35)
                {
                    cmd.CommandText = "update Member set jibie=3 where jibie<3 and id=" + mi.Id;
                    cmd.ExecuteNonQuery();
                }
                #endregion
            }

            // Third tier, pass 36 onward: up to three golds are read, but only the first two get
            // B2+20.
            if (i >= 36)
            {
                #region 计算2个金牌
                cmd.CommandText = "select top 3 * from Member where jibie=3 and id in(" + mi.UserPath + ") and status=1 order by userLevel desc";
                OleDbDataAdapter oda2 = new OleDbDataAdapter(cmd);
                oda2.Fill(ds, "2");
                DataView dv2 = ds.Tables["2"].DefaultView;

                if (dv2.Count > 0)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + dv2[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }

                if (dv2.Count > 1)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + dv2[1]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                dv2.Dispose();
                oda2.Dispose();
                #endregion

                #region 计算1个钻石
                cmd.CommandText = "select top 1 * from Member where jibie=4 and id in(" + mi.UserPath + ") and status=1 order by userLevel desc";
                OleDbDataAdapter oda3 = new OleDbDataAdapter(cmd);
                oda3.Fill(ds, "3");
                DataView dv3 = ds.Tables["3"].DefaultView;

                // The diamond's 40 drops by 20 for each of up to two golds, so with two or more
                // golds it gets 0.
                if (dv3.Count > 0)
                {
                    int score = 40;
                    if (dv2.Count > 0) { score = score - 20; }
                    if (dv2.Count > 1) { score = score - 20; }
                    cmd.CommandText = "update Member set B1=B1+" + score + " where id=" + dv3[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                dv3.Dispose();
                oda3.Dispose();
                #endregion

                #region 计算会员级别
                // Raises the member to at least level 3.
                cmd.CommandText = "update member set jibie=3 where jibie<3 and id=" + mi.Id;
                cmd.ExecuteNonQuery();
                #endregion
            }
            #endregion

            #region 重算会员级别

            #region 计算网点经理级别
            // Levels come from setMealId plus the six branch counters: 1–4 gives 1, 5–34 gives 2,
            // and 35–199 gives 3. A total of 200 or more gives 4 only if setMealId+Bqu-1 is also
            // at least 35. Because this runs inside every pass, later passes' tier queries see the
            // levels raised by earlier passes.
            cmd.CommandText = "update Member set jibie=1 where jibie<1 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) between 1 and 4 and id in("+mi.UserPath+") and status=1";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "update Member set jibie=2 where jibie<2 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) between 5 and 34 and id in("+mi.UserPath+") and status=1";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "update Member set jibie=3 where jibie<3 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) between 35 and 199 and id in(" + mi.UserPath + ") and status=1";
            cmd.ExecuteNonQuery();


            cmd.CommandText = "update Member set jibie=4 where jibie<4 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu)>=200 and (setMealId+Bqu-1)>=35 and id in(" + mi.UserPath + ") and status=1";
            cmd.ExecuteNonQuery();

            #endregion

            #endregion
        }
        #endregion

        #endregion

        #region 发放奖金
        // Read through db rather than cmd, after the loop, so each path member's b1, b2 and b3
        // hold the sum over all passes.
        DataView dv5 = db.RunProcGetDataView("select id,username,b1,b2,b3 from Member where (b1+b2+b3)>0 and id in(" + mi.UserPath + ") and status=1");
        
        // Each positive column becomes its own record, typed by the label passed. The int.Parse
        // calls require the column values to be whole numbers.
        for (int i = 0; i < dv5.Count; i++)
        {
            if (int.Parse(dv5[i]["b1"].ToString()) > 0)
            {
                addJiangJin(cmd, int.Parse(dv5[i]["Id"].ToString()), dv5[i]["username"].ToString(), mi.Id, mi.UserName, "间接奖", double.Parse(dv5[i]["b1"].ToString()), "", addDate);
            }
            if (int.Parse(dv5[i]["b2"].ToString()) > 0)
            {
                addJiangJin(cmd, int.Parse(dv5[i]["Id"].ToString()), dv5[i]["username"].ToString(), mi.Id, mi.UserName, "补助奖", double.Parse(dv5[i]["b2"].ToString()), "", addDate);
            }
            if(int.Parse(dv5[i]["b3"].ToString())>0)
            {
                addJiangJin(cmd, int.Parse(dv5[i]["Id"].ToString()), dv5[i]["username"].ToString(), mi.Id, mi.UserName, "金级分红", double.Parse(dv5[i]["b3"].ToString()), "", addDate);
            }
        }
        con.Close();

        #endregion

        // Rebinding drops the approved member from the grid, which shows only status 0.
        BindData();

        Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('审核成功！');", true);
    }


    #region 金级分红
    /// <summary>
    /// 返回分红金额
    /// </summary>
    /// <param name="setMealId"></param>
    /// <returns></returns>
    public int GetJinJiFenHong(string setMealId)
    {
        // Maps a package id to a dividend amount by exact string match, so any other text, such as
        // "06", yields 0.
        int score = 0;
        switch (setMealId)
        { 
            case "1":
                score = 0;
                break;
            case "6":
                score = 60;
                break;
            case "11":
                score = 75;
                break;
            case "21":
                score = 90;
                break;
            case "35":
                score = 105;
                break;
            default:
                score = 0;
                break;
        }
        return score;
    }
    #endregion

    /// <summary>
    /// Adds a placeholder item with an empty value, then one item per row. Each item's text is the
    /// username, a comma, and the same setMealId-plus-branches total that the level rules use; its
    /// value is the row's id.
    /// </summary>
    public void BindUser(DropDownList ddl_user,DataView dv)
    {
        ddl_user.Items.Add(new ListItem("选择用户", ""));
       
            for (int i = 0; i < dv.Count; i++)
            {
                ddl_user.Items.Add(new ListItem(
                    dv[i]["username"].ToString()+ "," +
                    (int.Parse(dv[i]["setMealId"].ToString()) +
                    int.Parse(dv[i]["Aqu"].ToString()) +
                    int.Parse(dv[i]["Bqu"].ToString()) +
                    int.Parse(dv[i]["Cqu"].ToString()) +
                    int.Parse(dv[i]["Dqu"].ToString()) +
                    int.Parse(dv[i]["Equ"].ToString()) +
                    int.Parse(dv[i]["Fqu"].ToString()))+"单"
                    ,
                    dv[i]["id"].ToString()
                    )
                    );
            }
        

    }

    #region 添加奖金
    /// <summary>
    /// 添加奖金
    /// </summary>
    public void addJiangJin(OleDbCommand cmd,int userId, string username, int fromId, string fromName, string jiangjinType, double jinE, string remark, DateTime addDate)
    {
        // OleDb binds ? placeholders by position, so the order of the AddWithValue calls must
        // match the column list; the parameter names are ignored. jinE fills both jinE and
        // shijiang.
        cmd.CommandText = "insert into jiangjin(userid,username,fromId,fromName,jiangjinType,jinE,remark,adddate,shijiang) values(?,?,?,?,?,?,?,?,?)";
        // Clearing first drops any parameters left on the shared command by the caller.
        cmd.Parameters.Clear();
        cmd.Parameters.AddWithValue("@userid", userId);
        cmd.Parameters.AddWithValue("@username", (object)username ?? DBNull.Value);
        cmd.Parameters.AddWithValue("@fromId", fromId);
        cmd.Parameters.AddWithValue("@fromName", (object)fromName ?? DBNull.Value);
        cmd.Parameters.AddWithValue("@jiangjinType", (object)jiangjinType ?? DBNull.Value);
        cmd.Parameters.AddWithValue("@jinE", jinE);
        cmd.Parameters.AddWithValue("@remark", (object)remark ?? DBNull.Value);
        cmd.Parameters.AddWithValue("@adddate", addDate.ToString());
        cmd.Parameters.AddWithValue("@shijiang", jinE);
        cmd.ExecuteNonQuery();
        // Clearing again leaves the command without parameters for the concatenated update below
        // and for the caller's later statements.
        cmd.Parameters.Clear();

        // Adds the amount to both the current balance Jiangjin and the running total jiangjinAll.
        // The double is written into the SQL text with its ToString form.
        cmd.CommandText = "update Member set Jiangjin=Jiangjin+" + jinE + ",jiangjinAll=jiangjinAll+" + jinE + " where id=" + userId;
        cmd.ExecuteNonQuery();
    }

    #endregion

    #region 删除会员
    /// <summary>
    /// Only pending members are deleted; the grid is rebound either way.
    /// </summary>
    protected void gridview1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        MemberInfo mi = MemberInfo.Read((int)gridview1.DataKeys[e.RowIndex].Value);

        if (mi.Status == 0)
        {
            DeleteUser((int)gridview1.DataKeys[e.RowIndex].Value);
        }

        BindData();
    }
    #endregion

    #region 删除未激活的会员

    /// <summary>
    /// 删除未激活的会员
    /// </summary>
    /// <param name="userId">要删除的ID号</param>
    public void DeleteUser(int userId)
    {
        // The status=0 filter in the query means an approved or unknown id matches nothing and is
        // not deleted.
        List<MemberInfo> list = MemberInfo.ReadList("where status=0 and id=" + userId);
        if (list.Count == 1)
        {
            MemberInfo.Delete(list[0].Id);
        }
        else
        {
            // The alert reuses the key "Ok". RegisterStartupScript keeps only the first script per
            // type and key, so several failed deletes in one request show a single alert.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "Ok", "alert('没有此会员信息，删除不成功！');", true);
        }
    }

    #endregion
}

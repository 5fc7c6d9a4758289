/*
 * Lists unconfirmed Budan orders and, when an admin confirms one, credits the order's units to its
 * member and pays awards up that member's path. Confirmation first claims the row. It then adds
 * DanShu to the member's setMealId and pays the referrer a tiered award. For each new unit it
 * walks the comma-separated UserPath and UserFenZhi lists to raise per-branch counters, gathers
 * pending amounts in the b1, b2 and b3 columns of path members, and raises their jibie. After the
 * last unit the gathered amounts become award rows through addJiangJin, which also adds them to
 * each recipient's balance. All writes run on one shared OleDb command, so each step sets its own
 * text and parameters.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using inc;

public partial class admin_BuDanList : BasePage_Admin
{
    /// <summary>
    /// One Database helper per page instance; BindData reads through it, and the confirm path takes
    /// a connection from it for all of its writes.
    /// </summary>
    private Database db = new Database();
    private ConfigInfo config = ConfigInfo.Read(1);
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on first load keeps the grid's rows and data keys from view state on
        // postback, so the row index in an update or delete event points at the row the admin
        // clicked.
        if (!Page.IsPostBack)
        {
            BindData();
        }
    }
    public void BindData()
    {
        // Only unconfirmed orders (flag=0) are listed, joined to their member, newest first.
        gridview1.DataSource = db.RunProcGetDataView("select A.* ,B.username,B.setMealId,B.TrueName,B.tuijianRen from Budan A,Member B where A.userid=B.id and A.flag=0 order by A.id desc");
        // The id key is what both row events read back through DataKeys.
        gridview1.DataKeyNames = new string[] { "id" };
        gridview1.DataBind();
    }
    protected void gridview1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        DateTime datenow = DateTime.Now;
        BuDanInfo budanInfo = BuDanInfo.Read((int)gridview1.DataKeys[e.RowIndex].Value);

        // The member is read before any write, so member.SetMealId below is the count before this
        // order is added.
        MemberInfo member = MemberInfo.Read(budanInfo.UserId);

        // A quick exit for an order already read as confirmed; the guarded update below is what
        // decides when two confirmations overlap.
        if (budanInfo.Flag == 1)
            return;

        System.Data.OleDb.OleDbConnection conn = db.ReturnConn();
        System.Data.OleDb.OleDbCommand cmd = conn.CreateCommand();
        // The order is claimed before anything is credited, so a second confirmation of the same
        // row, at the same time or after an error midway, finds it taken and credits nothing.
        cmd.CommandText = "update budan set flag=1 where flag=0 and id=?";
        cmd.Parameters.AddWithValue("@id", budanInfo.Id);
        // Zero rows changed means the row was already claimed, so the connection is closed and
        // nothing is credited.
        if (cmd.ExecuteNonQuery() == 0)
        {
            conn.Close();
            return;
        }
        // Clearing the id parameter leaves the shared command with none, since the following
        // statements build their values into the text.
        cmd.Parameters.Clear();
        // The in-memory member keeps the old count, so the referral award and the loop below use
        // old and old+DanShu as the before and after counts.
        cmd.CommandText = "update member set setMealId=setMealId+" + budanInfo.DanShu + " where id=" + member.Id;
        cmd.ExecuteNonQuery();

        // 计算推荐人（第一次受益人）
        if (GetTuiJianJiang(member.SetMealId, member.SetMealId + budanInfo.DanShu) > 0)
            addJiangJin(cmd, member.TuiJianId, member.TuiJianRen, member.Id, member.UserName, "推荐奖",
                GetTuiJianJiang(member.SetMealId, member.SetMealId + budanInfo.DanShu), "推荐会员:" + member.UserName, datenow);

        // 奖励第二次受益人 开始
        // UserPath and UserFenZhi must list the same number of comma-separated entries, index for
        // index. A shorter UserFenZhi makes pathArrFenZhi[p] throw.
        string[] pathArr = member.UserPath.TrimEnd(',').Split(',');
        string[] pathArrFenZhi = member.UserFenZhi.TrimEnd(',').Split(',');
        // 初始化用户奖金临时存储为0
        cmd.CommandText = "update member set b1=0,b2=0,b3=0 where id in(" + member.UserPath + ")";
        // Zeroing b1, b2 and b3 on every path member first means the payout after the loop pays
        // only what this order adds, not amounts left from an earlier confirmation.
        cmd.ExecuteNonQuery();

        // One pass per new unit number. Example: a member at 4 confirming 3 units runs addCount 5,
        // 6 and 7, so unit 5 takes the 2-to-5 branch and units 6 and 7 take the 6-to-35 branch.
        for (int addCount = member.SetMealId + 1; addCount <= member.SetMealId + budanInfo.DanShu; addCount++)
        {
            // Each path entry's counter is picked by the UserFenZhi entry at the same index; the
            // three if/else-if pairs test distinct values, so 1 to 6 raise exactly one of aQu to
            // fQu by one and any other value raises none.
            for (int p = pathArr.Length - 1; p >= 0; p--)
            {
                if (pathArrFenZhi[p] == "1")
                {
                    cmd.CommandText = "update member set aQu=aQu+1 where id=" + pathArr[p];
                    cmd.ExecuteNonQuery();
                }
                else if (pathArrFenZhi[p] == "2")
                {
                    cmd.CommandText = "update member set bQu=bQu+1 where id=" + pathArr[p];
                    cmd.ExecuteNonQuery();
                }
                if (pathArrFenZhi[p] == "3")
                {
                    cmd.CommandText = "update member set cQu=cQu+1 where id=" + pathArr[p];
                    cmd.ExecuteNonQuery();
                }
                else if (pathArrFenZhi[p] == "4")
                {
                    cmd.CommandText = "update member set dQu=dQu+1 where id=" + pathArr[p];
                    cmd.ExecuteNonQuery();
                }
                if (pathArrFenZhi[p] == "5")
                {
                    cmd.CommandText = "update member set eQu=eQu+1 where id=" + pathArr[p];
                    cmd.ExecuteNonQuery();
                }
                else if (pathArrFenZhi[p] == "6")
                {
                    cmd.CommandText = "update member set fQu=fQu+1 where id=" + pathArr[p];
                    cmd.ExecuteNonQuery();
                }
            }
            // Up to three active jibie=4 members on the path, highest userLevel first, get a B3
            // amount on every unit, whatever its addCount.
            cmd.CommandText = "select top 3 * from Member where jibie=4 and id in(" + member.UserPath + ") and status=1 order by userLevel desc";
            System.Data.OleDb.OleDbDataAdapter dametalAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
            DataSet dstmetal = new DataSet();
            dametalAdapter.Fill(dstmetal);
            DataView dametal = dstmetal.Tables[0].DefaultView;
            for (int i = 0; i < dametal.Count; i++)
            {
                // GetJinJiFenHong matches the recipient's own setMealId as text, so a count such
                // as 7 adds 0.
                cmd.CommandText = "update Member set B3=B3+" + GetJinJiFenHong(dametal[i]["setMealId"].ToString()) + " where id=" + dametal[i]["id"].ToString();
                cmd.ExecuteNonQuery();
            }
            dametal.Dispose();
            dametalAdapter.Dispose();

            // Units 2 to 5. Unit 1 takes none of the three branches and adds only the B3 amounts
            // above.
            if (addCount > 1 && addCount < 6)
            {
                cmd.CommandText = "select top 2 * from Member where jibie=2 and id in(" + member.UserPath + ") and status=1 order by userLevel desc";
                System.Data.OleDb.OleDbDataAdapter silverAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
                
                // Each branch fills named tables 1, 2 and 3 into this unit's new DataSet; only one
                // branch runs per unit, so the names never collide.
                silverAdapter.Fill(dstmetal, "1");
                DataView silver = dstmetal.Tables["1"].DefaultView;
                cmd.CommandText = "select top 3 * from Member where jibie=3 and id in(" + member.UserPath + ") and status=1 order by userLevel desc";
                System.Data.OleDb.OleDbDataAdapter goldAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
                
                goldAdapter.Fill(dstmetal, "2");
                DataView gold = dstmetal.Tables["2"].DefaultView;
                cmd.CommandText = "select top 1 * from Member where jibie=4 and id in(" + member.UserPath + ") and status=1 order by userLevel desc";
                System.Data.OleDb.OleDbDataAdapter diamondAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
                
                diamondAdapter.Fill(dstmetal, "3");
                DataView diamond = dstmetal.Tables["3"].DefaultView;
                if (silver.Count > 0)
                {
                    cmd.CommandText = "update Member set B1=B1+50 where id=" + silver[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                if (silver.Count > 1)
                {
                    cmd.CommandText = "update Member set B2=B2+30 where id=" + silver[1]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                // The first gold entry gets 20 when two silver entries were found, else 50, plus
                // another 50 when no silver was found at all, so with no silver it takes 100.
                if (gold.Count > 0)
                {
                    int score = 50;
                    if (silver.Count > 1)
                        score = 20;
                    cmd.CommandText = "update Member set B1=B1+" + score + " where id=" + gold[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                    if (silver.Count == 0)
                    {
                        cmd.CommandText = "update Member set B1=B1+50 where id=" + gold[0]["id"].ToString();
                        cmd.ExecuteNonQuery();
                    }
                }
                if (gold.Count > 1)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + gold[1]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                if (gold.Count > 2)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + gold[2]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                // The diamond entry starts at 40 and loses 20 for each of the second and third
                // gold entries; with no gold it also takes the gold shares. Example: no silver and
                // no gold gives 40 + 50 + 50 = 140; three gold entries give 0.
                if (diamond.Count > 0)
                {
                    int score = 40;
                    if (gold.Count > 1)
                        score = score - 20;
                    if (gold.Count > 2)
                        score = score - 20;
                    cmd.CommandText = "update Member set B1=B1+" + score + " where id=" + diamond[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                    if (gold.Count == 0)
                    {
                        int scoreJinPai = 50;
                        if (silver.Count > 1)
                            scoreJinPai = 20;
                        cmd.CommandText = "update Member set B1=B1+" + scoreJinPai + " where id=" + diamond[0]["id"].ToString();
                        cmd.ExecuteNonQuery();
                        if (silver.Count == 0)
                        {
                            cmd.CommandText = "update Member set B1=B1+50 where id=" + diamond[0]["id"].ToString();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                // 判断是否是铂金用户
                cmd.CommandText = "update Member set jibie=1 where jibie<1 and id=" + member.Id;
                cmd.ExecuteNonQuery();
            }
            // Units 6 to 35 select a single silver entry, which takes only a B2 share of 30; with
            // no gold the diamond entry gets 40 + 50.
            if (addCount >= 6 && addCount < 36)
            {
                cmd.CommandText = "select top 1 * from Member where jibie=2 and id in(" + member.UserPath + ") and status=1 order by userLevel desc";
                System.Data.OleDb.OleDbDataAdapter silverAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
                
                silverAdapter.Fill(dstmetal, "1");
                DataView silver = dstmetal.Tables["1"].DefaultView;
                if (silver.Count > 0)
                {
                    cmd.CommandText = "update Member set B2=B2+30 where id=" + silver[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                cmd.CommandText = "select top 3 * from Member where jibie=3 and id in(" + member.UserPath + ") and status=1 order by userLevel desc";
                System.Data.OleDb.OleDbDataAdapter goldAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
                
                goldAdapter.Fill(dstmetal, "2");
                DataView gold = dstmetal.Tables["2"].DefaultView;
                if (gold.Count > 0)
                {
                    int score = 50;
                    // Here one silver entry is enough to cut the first gold share from 50 to 20.
                    if (silver.Count > 0)
                        score = 20;
                    cmd.CommandText = "update Member set B1=B1+" + score + " where id=" + gold[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                if (gold.Count > 1)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + gold[1]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                if (gold.Count > 2)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + gold[2]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                cmd.CommandText = "select top 1 * from Member where jibie=4 and id in(" + member.UserPath + ") and status=1 order by userLevel desc";
                System.Data.OleDb.OleDbDataAdapter diamondAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
                
                diamondAdapter.Fill(dstmetal, "3");
                DataView diamond = dstmetal.Tables["3"].DefaultView;
                if (diamond.Count > 0)
                {
                    int score = 40;
                    if (gold.Count > 1)
                        score = score - 20;
                    if (gold.Count > 2)
                        score = score - 20;
                    cmd.CommandText = "update Member set B1=B1+" + score + " where id=" + diamond[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                    if (gold.Count == 0)
                    {
                        cmd.CommandText = "update Member set B1=B1+50 where id=" + diamond[0]["id"].ToString();
                        cmd.ExecuteNonQuery();
                    }
                }
                // 判断是否是黄金用户
                cmd.CommandText = "update Member set jibie=2 where jibie<2 and id=" + member.Id;
                cmd.ExecuteNonQuery();
                // Reaching unit 35 in this range also lifts the member to jibie 3.
                if (addCount == 35)
                {
                    // 判断是否是钻石用户
                    cmd.CommandText = "update Member set jibie=3 where jibie<3 and id=" + member.Id;
                    cmd.ExecuteNonQuery();
                }
            }
            // From unit 36 on no silver share is paid, and only the first two of up to three gold
            // entries get B2 20 each. The diamond entry gets 40 less 20 per gold entry, so 0 with
            // two or more.
            if (addCount >= 36)
            {
                cmd.CommandText = "select top 3 * from Member where jibie=3 and id in(" + member.UserPath + ") and status=1 order by userLevel desc";
                System.Data.OleDb.OleDbDataAdapter goldAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
                
                goldAdapter.Fill(dstmetal, "2");
                DataView gold = dstmetal.Tables["2"].DefaultView;
                if (gold.Count > 0)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + gold[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                if (gold.Count > 1)
                {
                    cmd.CommandText = "update Member set B2=B2+20 where id=" + gold[1]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                gold.Dispose();
                goldAdapter.Dispose();
                cmd.CommandText = "select top 1 * from Member where jibie=4 and id in(" + member.UserPath + ") and status=1 order by userLevel desc";
                System.Data.OleDb.OleDbDataAdapter diamondAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
                
                diamondAdapter.Fill(dstmetal, "3");
                DataView diamond = dstmetal.Tables["3"].DefaultView;
                if (diamond.Count > 0)
                {
                    int score = 40;
                    if (gold.Count > 0)
                        score = score - 20;
                    if (gold.Count > 1)
                        score = score - 20;
                    cmd.CommandText = "update Member set B1=B1+" + score + " where id=" + diamond[0]["id"].ToString();
                    cmd.ExecuteNonQuery();
                }
                diamond.Dispose();
                diamondAdapter.Dispose();
                // 判断是否是钻石用户
                cmd.CommandText = "update member set jibie=3 where jibie<3 and id=" + member.Id;
                cmd.ExecuteNonQuery();
            }

            // 判断是否是铂金用户 
            cmd.CommandText = "update Member set jibie=1 where jibie<1 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) between 1 and 4 and id in(" + member.UserPath + ") and status=1";
            // These raises use each path member's own total of setMealId plus aQu through fQu
            // after this unit's counters changed, and only ever raise jibie; a total of 40 falls
            // in the 35-to-199 band and gives 3.
            cmd.ExecuteNonQuery();
            // 判断是否是黄金用户
            cmd.CommandText = "update Member set jibie=2 where jibie<2 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) between 5 and 34 and id in(" + member.UserPath + ") and status=1";
            cmd.ExecuteNonQuery();
            // 判断是否是钻石用户
            cmd.CommandText = "update Member set jibie=3 where jibie<3 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu) between 35 and 199 and id in(" + member.UserPath + ") and status=1";
            cmd.ExecuteNonQuery();
            // 判断是否是金级用户
            cmd.CommandText = "update Member set jibie=4 where jibie<4 and (setMealId+Aqu+Bqu+Cqu+Dqu+Equ+Fqu)>=200 and (setMealId+Bqu-1)>=35 and id in(" + member.UserPath + ") and status=1";
            // Level 4 also needs setMealId+Bqu-1 of at least 35, so a total of 200 alone is not
            // enough. Because these run inside the unit loop, later units of the same order
            // already see the raised levels in their selects.
            cmd.ExecuteNonQuery();
        }

        // 发送奖励第二次受益人 结束
        DataView ds = db.RunProcGetDataView("select id,username,b1,b2,b3 from Member where (b1+b2+b3)>0 and id in(" + member.UserPath + ") and status=1");
        for (int i = 0; i < ds.Count; i++)
        {
            // The buckets are checked through int.Parse; every amount the loop adds is a whole
            // number, which keeps that parse valid.
            if (int.Parse(ds[i]["b1"].ToString()) > 0)
                addJiangJin(cmd, int.Parse(ds[i]["Id"].ToString()), ds[i]["username"].ToString(), member.Id, member.UserName, "间接奖",
                    double.Parse(ds[i]["b1"].ToString()), "", datenow);
            if (int.Parse(ds[i]["b2"].ToString()) > 0)
                addJiangJin(cmd, int.Parse(ds[i]["Id"].ToString()), ds[i]["username"].ToString(), member.Id, member.UserName, "补助奖",
                    double.Parse(ds[i]["b2"].ToString()), "", datenow);
            if (int.Parse(ds[i]["b3"].ToString()) > 0)
                addJiangJin(cmd, int.Parse(ds[i]["Id"].ToString()), ds[i]["username"].ToString(), member.Id, member.UserName, "金级分红",
                    double.Parse(ds[i]["b3"].ToString()), "", datenow);
        }
        // The order was claimed at the start; it is marked done again once all credits are written.
        cmd.CommandText = "update budan set flag=1 where id=" + budanInfo.Id;
        cmd.ExecuteNonQuery();
        conn.Close();
        // Rebinding drops the confirmed order from the grid, which lists only flag=0 rows.
        BindData();
        Page.ClientScript.RegisterStartupScript(GetType(), "Ok", "alert('补单成功！');", true);
    }
    /// <summary>
    /// 推荐奖
    /// </summary>
    /// <param name="setMealIdA">之前套餐份数</param>
    /// <param name="setMealIdB">最新套餐份数</param>
    /// <returns></returns>
    public int GetTuiJianJiang(int setMealIdA, int setMealIdB)
    {
        int jiang = 0;
        // Only growth pays: the award is the tier value of the new count minus that of the old.
        // Example: 20 to 36 gives 5100 - 1500 = 3600; 1 to 5 gives 0, since neither reaches 6.
        if (setMealIdB > setMealIdA)
            jiang = GetTuiJianJiang(setMealIdB) - GetTuiJianJiang(setMealIdA);
        return jiang;
    }
    /// <summary>
    /// 推荐奖
    /// </summary>
    /// <param name="setMealId">套餐份数</param>
    /// <returns></returns>
    public int GetTuiJianJiang(int setMealId)
    {
        int jiang = 0;
        // A count carries the value of the highest of 6, 11, 21 and 35 that it reaches, so an order
        // that crosses a threshold without landing on it is paid too: 7 to 11 pays 1500 - 750.
        setMealId = setMealId >= 35 ? 35 : setMealId >= 21 ? 21 : setMealId >= 11 ? 11 : setMealId >= 6 ? 6 : 0;
        switch (setMealId)
        {
            case 6:
                jiang = 750;
                break;
            case 11:
                jiang = 1500;
                break;
            case 21:
                jiang = 3000;
                break;
            case 35:
                jiang = 5100;
                break;
            default:
                jiang = 0;
                break;
        }
        return jiang;
    }

    /// <summary>
    /// 金级分红
    /// </summary>
    /// <param name="setMealId"></param>
    /// <returns></returns>
    public int GetJinJiFenHong(string setMealId)
    {
        int jiang = 0;
        // Unlike the referral tiers, only these exact strings pay: 6 gives 60, 11 gives 75, 21
        // gives 90 and 35 gives 105; any other text gives 0.
        switch (setMealId)
        {
            case "6":
                jiang = 6 * 10;
                break;
            case "11":
                jiang = 5 * 15;
                break;
            case "21":
                jiang = 6 * 15;
                break;
            case "35":
                jiang = 5 * 21;
                break;
            default:
                jiang = 0;
                break;
        }
        return jiang;
    }

    /// <summary>
    /// Records one award and adds it to the recipient's balances, using the caller's command so it
    /// runs on the caller's connection.
    /// </summary>
    public void addJiangJin(System.Data.OleDb.OleDbCommand cmd, int userId, string username, int fromId, string fromName,
        string jiangjinType, double jinE, string remark, DateTime addDate)
    {
        // OleDb binds ? placeholders by position, so the four text parameters must be added in the
        // order username, fromName, jiangjinType, remark. The ids, amount and date are formatted
        // into the text, and shijiang gets the same amount as jinE.
        cmd.CommandText = string.Format(@"insert into jiangjin(userid,username,fromId,fromName,jiangjinType,jinE,remark,adddate,shijiang) values({0},?,{1},?,?,{2},?,'{3}',{4})",
            userId, fromId, jinE, addDate, jinE);
        cmd.Parameters.Clear();
        cmd.Parameters.AddWithValue("@username", username ?? "");
        cmd.Parameters.AddWithValue("@fromName", fromName ?? "");
        cmd.Parameters.AddWithValue("@jiangjinType", jiangjinType ?? "");
        cmd.Parameters.AddWithValue("@remark", remark ?? "");
        cmd.ExecuteNonQuery();
        // Cleared so the balance update and later statements on the shared command carry no
        // leftover parameters.
        cmd.Parameters.Clear();
        // The current Jiangjin and the running jiangjinAll both grow by the same amount.
        cmd.CommandText = "update Member set Jiangjin=Jiangjin+" + jinE + ",jiangjinAll=jiangjinAll+" + jinE + " where id=" + userId;
        cmd.ExecuteNonQuery();
    }
    protected void gridview1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // Deletes by the row's key; since only flag=0 rows are listed, this removes an unconfirmed
        // order and leaves member data as it is.
        db.RunNonQurey("delete from BuDan where id=" + (int)gridview1.DataKeys[e.RowIndex].Value);
        BindData();
    }
}

using Xunit;

public class VipTests : SiteTest
{
    [Fact]
    public void NetworkShowsEachBranch()
    {
        // m1, rank 2, sits on root's branch 2, so branch 1 stays empty.
        int m1 = Db.AddMember("m1", 1, 2, 6, 1, 2);
        string page = site.LogIn("vip", "root", "123456").Open("vip/NetworkList.aspx");
        Assert.Contains("会员号：root 级别：金牌直属网点 认购：35单", page);
        Assert.Contains("<span id=\"lb_Bt\"><a href='?id=" + m1 + "'>m1</a>", page);
        // The empty branch offers registration under root on branch 1.
        Assert.Contains("<a href=\"UserEdit.aspx?guanli=root&fenzhi=1\">注册新会员</a>", page);
        Assert.Contains("会员号：m1 级别：银牌直属网点 认购：6单", site.Open("vip/NetworkList.aspx?id=" + m1));
        // A member cannot open the network of a member above it.
        Assert.DoesNotContain("会员号：root", new Site().Member("m1").Open("vip/NetworkList.aspx?id=1"));
    }

    [Fact]
    public void BonusListFiltersByTypeWithTotal()
    {
        Db.AddMember("m1", 1, 1, 6, 1);
        Db.Exec("insert into jiangjin(userId,userName,jiangjinType,jinE,shiJiang) values(2,'m1','推荐奖',100,100),(2,'m1','直接奖',50,45),(1,'root','直接奖',7,7)");
        string page = site.Member("m1").Open("vip/JiangJinList.aspx");
        // The total sums shiJiang, not jinE: 100+45. root's row is not counted for m1.
        Assert.Contains("实际奖金总和：145元", page);
        page = site.Event("ddl_cate", "", "ddl_cate=直接奖");
        Assert.Contains("实际奖金总和：45元", page);
        Assert.DoesNotContain("<td>推荐奖</td>", page);
    }

    [Fact]
    public void ApprovalTakesECoinsCountsUnitsPaysBonusesAndRaisesRanks()
    {
        // m1 has 10000 e-coins, and p1 waits on m1's branch 3.
        int m1 = Db.AddMember("m1", 1, 1, 11, 1, 2, 10000);
        int p1 = Db.AddMember("p1", m1, 3, 11, 0);
        site.Member("m1").Open("vip/UserList.aspx");
        Assert.Contains("<td>p1</td>", site.Page);
        Assert.Contains("审核成功", site.Event("gridview1", "Update$0"));
        Assert.Equal("1 2", Db.Value<string>("select status||' '||jiBie from Member where id=$1", p1));
        // 10000 less 6380 leaves 3620. p1's 11 units land in cQu for branch 3. 1760 is m1's
        // bonuses: 1240+200+240+80.
        Assert.Equal("3620 11 3 1760", Db.Value<string>("select dianZiBi||' '||cQu||' '||jiBie||' '||jiangJin from Member where id=$1", m1));
        // m1 is on root's branch 1, so the units reach root's aQu. 220 is 360-140.
        Assert.Equal("11 3 220", Db.Value<string>("select aQu||' '||jiBie||' '||jiangJin from Member where id=1"));
        Assert.Equal("m1 -6380 3620 审核会员：p1", Db.Value<string>("select userName||' '||money||' '||yuE||' '||remark from Caiwu"));
        Assert.Equal("root 间接奖 360, root 返还奖 -140, m1 推荐奖 1240, m1 直接奖 200, m1 间接奖 240, m1 返还奖 80", Db.Bonuses());

        // m1 reaches 193 units of the 200 that the gold dividend needs.
        Db.Exec("update Member set aQu=160, dianZiBi=100000 where id=$1", m1);
        int last = Db.AddMember("p2", m1, 1, 11, 0);
        site.Open("vip/UserList.aspx");
        Assert.Contains("审核成功", site.Event("gridview1", "Update$0"));
        // 193 is still short of 200, so no dividend is paid.
        Assert.Equal(0, Db.Value<int>("select count(*) from jiangjin where jiangjinType='分红奖'"));
        Assert.False(Db.LeavesConnectionsOpen(() =>
        {
            // Each step hangs a new pending member under the last one and approves it as m1.
            last = Db.AddMember("c" + last, last, 1, 1, 0);
            site.Open("vip/UserList.aspx");
            site.Event("gridview1", "Update$0");
        }));
    }

    [Fact]
    public void ApprovalIsRefusedWhileUplinePendingOrECoinsShort()
    {
        // m1 has only 100 e-coins, and p2 waits under p1, which is pending too.
        int m1 = Db.AddMember("m1", 1, 1, 11, 1, 2, 100);
        int p1 = Db.AddMember("p1", m1, 1, 11, 0);
        Db.AddMember("p2", p1, 1, 1, 0);
        site.Member("m1").Open("vip/UserList.aspx");
        // Row 1 is p2, refused for its pending upline. Row 0 is p1, refused for lack of e-coins.
        Assert.Contains("此会员的上线未通过审核", site.Event("gridview1", "Update$1"));
        Assert.Contains("您的电子币不足", site.Event("gridview1", "Update$0"));
        Assert.Equal(0, Db.Value<int>("select count(*) from Member where status=1 and id>" + m1));
        Assert.Equal(100, Db.Value<double>("select dianZiBi from Member where id=$1", m1));
    }

    [Fact]
    public void PendingMembersAreDeletedOrExpireAfterSevenDays()
    {
        int m1 = Db.AddMember("m1", 1, 1, 11, 1);
        Db.AddMember("p1", m1, 1, 1, 0);
        int old = Db.AddMember("p2", m1, 2, 1, 0);
        // p2 is eight days old, past the seven-day limit.
        Db.Exec("update Member set addDate=now()-interval '8 days' where id=$1", old);
        site.Member("m1").Open("vip/UserList.aspx");
        Assert.DoesNotContain("<td>p2</td>", site.Page);
        site.Event("gridview1", "Delete$0");
        // Deleting row 0 removes p1, and the expired p2 is gone too, not just hidden.
        Assert.Equal("root,m1", Db.Value<string>("select string_agg(username, ',' order by id) from Member"));
    }

    [Fact]
    public void TreeShowsTheDownlineToItsDepthAndRefusesOthers()
    {
        int m1 = Db.AddMember("m1", 1, 1, 11, 1);
        int p1 = Db.AddMember("p1", m1, 2, 6, 1);
        Db.AddMember("q1", p1, 1, 1, 1);
        string page = site.Member("m1").Open("vip/tree.aspx");
        // p1 is on branch 2, which shows as B区.
        Assert.Contains("SP_" + p1 + " =  SP_" + m1 + ".addNode(\"p1\", \"p1 | p1 | 普通会员 | 6单 | [B区]\"", page);
        Assert.Contains(".addNode(\"q1\"", page);
        // Depth 1 shows p1 but not its child q1.
        Assert.DoesNotContain(".addNode(\"q1\"", site.Submit("tb_cengshu=1", "bt_show=查看"));
        Assert.Contains("此用户不是您的下线", site.Submit("tb_username=root", "bt_show=查看"));
        Assert.Contains("无此用户", site.Submit("tb_username=nobody", "bt_show=查看"));
        // The refusal for a member above is repeated to check that it closes its connection.
        Assert.False(Db.LeavesConnectionsOpen(() => site.Submit("tb_username=root", "bt_show=查看")));
    }

    [Fact]
    public void MessageToTheAdministratorIsSentListedAndDeleted()
    {
        Db.AddMember("m1", 1, 1, 1, 1);
        site.Member("m1").Open("vip/MailAdd.aspx");
        Assert.Contains("发送成功", site.Submit("tb_subject=问候", "content=你好", "bt_update=发送"));
        // The sent list shows the receiver, 系统管理员.
        Assert.Contains("<td>系统管理员</td><td>问候</td><td>你好</td>", site.Open("vip/MailSent.aspx"));
        site.Event("gridview1", "Delete$0");
        Assert.Equal(0, Db.Value<int>("select count(*) from MailBox"));
    }

    [Fact]
    public void ProfileSavesContactAndBank()
    {
        int m1 = Db.AddMember("m1", 1, 1, 1, 1);
        site.Member("m1").Open("vip/UserInfo.aspx");
        // ddl_bankType is saved as kaihuBank and tb_bankName as bankName.
        Assert.Contains("修改成功", site.Submit("tb_mobile=139", "tb_truename=张三", "tb_bankName=张三", "ddl_bankType=招商银行", "tb_bankAccount=6222", "tb_address=北京", "bt_update=修改"));
        Assert.Equal("139 张三 张三 招商银行 6222 北京", Db.Value<string>("select concat_ws(' ',mobile,trueName,bankName,kaihuBank,kaihuAccount,address) from Member where id=$1", m1));
    }

    [Fact]
    public void RemittanceReportIsAddedAtTheTop()
    {
        int m1 = Db.AddMember("m1", 1, 1, 1, 1);
        Db.Exec("insert into huikuang(userId,userName,jinE,tradeNo) values($1,'m1',1,'T0')", m1);
        site.Member("m1").Open("vip/HuiKuan.aspx");
        string page = site.Submit("tb_jine=580.5", "ddl_bankType=中国银行", "tb_tradeNo=T1", "tb_remark=汇款", "bt_update=申报");
        Assert.Contains("添加成功", page);
        Assert.Matches("<td>580.5</td><td>中国银行</td><td>T1</td><td>汇款</td>(.|\\n)*<td>T0</td>", page);
        // An empty amount is refused and nothing is added, so T0 and T1 make two rows.
        Assert.Contains("金额格式错误", site.Submit("tb_jine=", "ddl_bankType=中国银行", "tb_tradeNo=T2", "tb_remark=", "bt_update=申报"));
        Assert.Equal(2, Db.Value<int>("select count(*) from huikuang"));
    }

    [Fact]
    public void InboxShowsOwnAndAllMessagesAndDeletes()
    {
        Db.AddMember("m1", 1, 1, 1, 1);
        Db.Exec("insert into MailBox(sender,receiver,title,isAll) values('系统管理员','m1','给你',0),('系统管理员','','给全部',1),('系统管理员','root','给别人',0)");
        string page = site.Member("m1").Open("vip/message.aspx");
        Assert.Contains("<td>给全部</td>", page);
        Assert.DoesNotContain("给别人", page);
        // Deleting row 0 removes 给你 alone, and two rows remain.
        Assert.DoesNotContain("给你", site.Event("gridview1", "Delete$0"));
        Assert.Equal(2, Db.Value<int>("select count(*) from MailBox"));
    }

    [Fact]
    public void LogoutEndsTheSession()
    {
        // Logging out clears the session, so the next member page goes to login.
        site.LogIn("vip", "root", "123456").Open("vip/logout.aspx");
        site.Open("vip/NetworkList.aspx");
        Assert.EndsWith("/vip/login.aspx", site.Url.AbsolutePath);
    }
}

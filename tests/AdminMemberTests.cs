using Xunit;

public class AdminMemberTests : SiteTest
{
    /// <summary>
    /// The defaults are what later checks compare: the password 999999, set meal 11 and the bank
    /// type.
    /// </summary>
    private string Register(string name, string referrer, string placement, string branch = "1", string password = "999999")
    {
        site.Open("admin/UserEdit.aspx");
        return site.Submit("tb_username=" + name, "tb_password=" + password, "tb_passwordA=999999", "tb_passwordB=999999",
            "tb_tuijianren=" + referrer, "tb_guanLiRen=" + placement, "ddl_fenzhi=" + branch, "ddl_setMeal=11",
            "ddl_bankType=中国建设银行", "tb_trueName=张三", "tb_mobile=139", "bt_add=注册");
    }

    [Fact]
    public void RegistrationStoresAPendingMemberUnderThePlacementMember()
    {
        int g1 = Db.AddMember("g1", 1, 2, 6, 1);
        string page = site.Admin().Open("admin/UserEdit.aspx?guanli=g1&fenzhi=3");
        Assert.Contains("value=\"g1\" name=\"tb_guanLiRen\"", page);
        Assert.Contains("<option selected=\"selected\" value=\"3\">C区</option>", page);
        // The empty form shows no password.
        Assert.DoesNotContain("999999", page);
        Assert.Contains("注册成功", Register("new1", "root", "g1", "3"));
        // The values are userPath, userFenZhi, level 3, branch 3, status 0 (pending), set meal 11,
        // referrer, placement, the password as typed, the bank type stored in kaihuBank, and the
        // mobile.
        Assert.Equal("1,2, 2,3, 3 3 0 11 root g1 999999 中国建设银行 139", Db.Value<string>(
            "select concat_ws(' ',userPath,userFenZhi,userLevel,fenZhi,status,setMealId,tuiJianRen,guanLiRen,password,kaihuBank,mobile) from Member where guanLiId=$1", g1));
    }

    [Fact]
    public void RegistrationChecksGiveTheirMessages()
    {
        int p1 = Db.AddMember("pend1", 1, 1, 1, 0);
        // pend1 is pending and already has a member in branch 1, and pend1 takes root's branch 1.
        Db.AddMember("pend2", p1, 1, 1, 0);
        site.Admin();
        Assert.Contains("用户名不能为空", Register(" ", "root", "root"));
        Assert.Contains("推荐人不能为空", Register("new1", "", "root"));
        Assert.Contains("安置人不能为空", Register("new1", "root", ""));
        Assert.Contains("用户名格式不正确", Register("ab_1", "root", "root"));
        Assert.Contains("都不能为空", Register("new1", "root", "root", "2", ""));
        Assert.Contains("用户名已经存在", Register("pend1", "root", "root"));
        Assert.Contains("不存在此安置人", Register("new1", "root", "nobody"));
        Assert.Contains("不存在此推荐人", Register("new1", "nobody", "root"));
        // A pending member may have only one branch.
        Assert.Contains("未审核会员只能发展一个分支", Register("new1", "root", "pend1", "2"));
        Assert.Contains("此安置人的分支已存在", Register("new1", "root", "root", "1"));
        // root, pend1 and pend2 only: no refused registration stored a row.
        Assert.Equal(3, Db.Value<int>("select count(*) from Member"));
    }

    [Fact]
    public void ApprovalPaysTheBonusesTheCodeComputes()
    {
        int g1 = Db.AddMember("g1", 1, 1, 6, 1, 2);
        int n1 = Db.AddMember("n1", g1, 2, 6, 0);
        site.Admin().Open("admin/UserList.aspx");
        Assert.Contains("<td>n1</td><td>n1</td><td>g1</td><td>g1</td><td>2</td><td>6</td><td>3480</td>", site.Page);
        Assert.Contains("审核成功", site.Event("gridview1", "Update$0"));
        // The amounts fix the present computation, so a change to the bonus rules has to change
        // them too.
        Assert.Equal("root 间接奖 220, g1 推荐奖 750, g1 直接奖 100, g1 间接奖 200, g1 补助奖 30", Db.Bonuses());
        Assert.Equal("1 2", Db.Value<string>("select status||' '||jiBie from Member where id=$1", n1));
        // jiangJin 1080 = 750 + 100 + 200 + 30, g1's four bonuses.
        Assert.Equal("6 2 1080", Db.Value<string>("select bQu||' '||jiBie||' '||jiangJin from Member where id=$1", g1));
        // 220 is root's one bonus.
        Assert.Equal("6 3 220", Db.Value<string>("select aQu||' '||jiBie||' '||jiangJinAll from Member where id=1"));
        int last = n1;
        Assert.False(Db.LeavesConnectionsOpen(() =>
        {
            // One more pending member, placed in branch 1 under the last, is then approved.
            last = Db.AddMember("c" + last, last, 1, 1, 0);
            site.Open("admin/UserList.aspx");
            site.Event("gridview1", "Update$0");
        }));
    }

    [Fact]
    public void ApprovedMemberIsNotPaidTwiceAndOnlyPendingAreDeleted()
    {
        Db.AddMember("n1", 1, 1, 1, 0);
        Db.AddMember("n2", 1, 2, 1, 0);
        string before = site.Admin().Open("admin/UserList.aspx");
        site.Event("gridview1", "Update$0");
        int paid = Db.Value<int>("select count(*) from jiangjin");
        // The old page still offers n1, so this posts its approval a second time.
        site.Page = before;
        site.Event("gridview1", "Update$0");
        Assert.Equal(paid, Db.Value<int>("select count(*) from jiangjin"));
        site.Page = before;
        site.Event("gridview1", "Delete$0");
        site.Event("gridview1", "Delete$0");
        // n1, already approved, survives the deletes; n2, still pending, does not.
        Assert.Equal("root,n1", Db.Value<string>("select string_agg(username, ',' order by id) from Member"));
    }

    [Fact]
    public void AdditionalOrderAddsUnitsPaysAndIsMarkedDoneOrDeleted()
    {
        int m = Db.AddMember("m", 1, 1, 4, 1, 1);
        Db.Exec("insert into Budan(userId,danShu) values($1,2),($1,3)", m);
        site.Admin().Open("admin/BuDanList.aspx");
        // Row 1 is the 2-unit order, taking the set meal from 4 to 6.
        Assert.Contains("补单成功", site.Event("gridview1", "Update$1"));
        Assert.Equal("root 推荐奖 750, root 间接奖 150", Db.Bonuses());
        Assert.Equal("6 2", Db.Value<string>("select setMealId||' '||jiBie from Member where id=$1", m));
        // root's branch A gains the 2 units; 900 = 750 + 150.
        Assert.Equal("2 900", Db.Value<string>("select aQu||' '||jiangJin from Member where id=1"));
        site.Event("gridview1", "Delete$0");
        // The confirmed order stays, flagged 1; the other is gone.
        Assert.Equal("1 1", Db.Value<string>("select string_agg(id||' '||flag, ',') from Budan"));

        // From 6 to 12 crosses 11 without landing on it.
        Db.Exec("insert into Budan(userId,danShu) values($1,6)", m);
        site.Open("admin/BuDanList.aspx");
        site.Event("gridview1", "Update$0");
        // The first 750 plus another 750 for crossing 11.
        Assert.Equal(1500, Db.Value<int>("select sum(jinE) from jiangjin where jiangjinType='推荐奖'"));
        Assert.False(Db.LeavesConnectionsOpen(() =>
        {
            Db.Exec("insert into Budan(userId,danShu) values($1,1)", m);
            site.Open("admin/BuDanList.aspx");
            site.Event("gridview1", "Update$0");
        }));
    }

    [Fact]
    public void TwoConfirmationsOfAnOrderAtOnceAddItOnce()
    {
        int m = Db.AddMember("m", 1, 1, 4, 1, 1);
        Db.Exec("insert into Budan(userId,danShu) values($1,2)", m);
        Site first = site.Admin(), second = new Site().Admin();
        first.Open("admin/BuDanList.aspx");
        second.Open("admin/BuDanList.aspx");
        using (var conn = new Npgsql.NpgsqlConnection(Db.Connection))
        {
            conn.Open();
            var hold = conn.BeginTransaction();
            // The member's row is held, so that both confirmations are under way before either ends.
            new Npgsql.NpgsqlCommand("select id from Member where id=" + m + " for update", conn, hold).ExecuteNonQuery();
            // Both requests start while the member's row is locked, so they overlap.
            var both = new[] { first, second }.Select(s => Task.Run(() => s.Event("gridview1", "Update$0"))).ToArray();
            Thread.Sleep(1000);
            hold.Commit();
            Task.WaitAll(both);
        }
        // Added once: 4 + 2 = 6, and a single 750.
        Assert.Equal("6 750", Db.Value<string>("select setMealId||' '||(select sum(jinE) from jiangjin where jiangjinType='推荐奖') from Member where id=$1", m));
    }

    [Fact]
    public void BonusRecordsFilterTotalAndTakeANewDate()
    {
        Db.AddMember("m1", 1, 1, 1, 1);
        Db.Exec("insert into jiangjin(userId,userName,jiangjinType,jinE,shiJiang,addDate) values(2,'m1','推荐奖',100,90,'2026-05-06'),(2,'m1','直接奖',50,45,'2026-05-05'),(1,'root','直接奖',7,7,'2026-05-04')");
        site.Admin().Open("admin/JiangJinList.aspx");
        // 90 + 45 + 7, the amounts paid out, not jinE.
        Assert.Contains("实际奖金总和：142元", site.Page);
        Assert.Contains("实际奖金总和：135元", site.Submit("username=m1", "bt_search=查询"));
        // The name filter still holds, so only m1's 45 is counted.
        Assert.Contains("实际奖金总和：45元", site.Event("ddl_cate", "", "ddl_cate=直接奖"));
        Assert.Contains("时间格式错误", site.Event("gridview1", "Update$0", "gridview1$ctl02$tb_adddate=2026-13-45"));
        Assert.Contains("修改成功", site.Event("gridview1", "Update$0", "gridview1$ctl02$tb_adddate=2026-01-02 03:04:05"));
        Assert.Equal("2026-01-02 03:04:05", Db.Value<string>("select addDate::text from jiangjin where jinE=50"));
    }

    [Fact]
    public void BonusTotalsPerMemberAndDate()
    {
        Db.AddMember("m1", 1, 1, 1, 1);
        Db.Exec("insert into jiangjin(userId,userName,jiangjinType,jinE,shiJiang,addDate) select 2,'m1',t,v,v,'2026-05-06' from (values('推荐奖',100),('直接奖',20),('间接奖',3),('补助奖',4),('金级分红',5)) x(t,v)");
        Db.Exec("insert into jiangjin(userId,userName,jiangjinType,jinE,shiJiang,addDate) values(1,'root','直接奖',7,7,'2026-05-01')");
        site.Admin().Open("admin/JiangJinTotal.aspx");
        // 100 + 20 + 3 + 4 + 5 = 132.
        Assert.Contains("<td>m1</td><td>2026/5/6 0:00:00</td><td>100</td><td>20</td><td>3</td><td>4</td><td>5</td><td>132</td><td>132</td>", site.Page);
        // 132 plus root's 7.
        Assert.Contains("奖金总额：139", site.Page);
        Assert.DoesNotContain("<td>root</td>", site.Submit("tb_username=m1", "bt_search=查询"));
        Assert.Contains("奖金总额：132", site.Page);
        Assert.DoesNotContain("奖金总额", new Site { Page = site.Page, Url = site.Url }.Submit("tb_username=", "bt_search=查询"));

        // Ten more rows on ten dates spill onto a second page.
        Db.Exec("insert into jiangjin(userId,userName,jiangjinType,jinE,shiJiang,addDate) select 2,'m1','推荐奖',1,1,'2026-01-01'::date+g from generate_series(1,10) g");
        site.Submit("tb_username=", "bt_search=查询");
        site.Event("Pager1", "2");
        // root has one row, so it shows only if the search leaves page 2.
        Assert.Contains("<td>root</td>", site.Submit("tb_username=root", "bt_search=查询"));
    }
}

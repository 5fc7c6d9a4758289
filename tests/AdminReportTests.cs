using Xunit;

public class AdminReportTests : SiteTest
{
    [Fact]
    public void SystemMessagesAreListedAndDeleted()
    {
        // One notice goes to m1, one to everyone and one letter comes from m1. The list shows only
        // what 系统管理员 sent.
        Db.Exec("insert into MailBox(sender,receiver,title,isAll) values('系统管理员','m1','通知一',0),('系统管理员','','通知二',1),('m1','系统管理员','会员来信',0)");
        string page = site.Admin().Open("admin/MailList.aspx");
        Assert.Contains("<td>m1</td><td>通知一</td>", page);
        Assert.DoesNotContain("会员来信", page);
        // Row 0 is 通知二, so deleting it leaves 通知一 and the member's letter: two rows.
        Assert.DoesNotContain("通知二", site.Event("gridview1", "Delete$0"));
        Assert.Equal(2, Db.Value<int>("select count(*) from MailBox"));
    }

    [Fact]
    public void SettingsAreCheckedSavedAndCanCloseTheMemberArea()
    {
        site.Admin().Open("admin/ConfigSet.aspx");
        Assert.Contains("value=\"580\" name=\"tb_meiDanJinE\"", site.Page);
        string[] fields = { "tb_kouShui=5", "tb_tuiJianJiang=1|2", "tb_zhiJieJiang=10|20|30", "tb_jianJieJiang=3", "tb_fanHuanJiang=4", "tb_fenHongJiang=6", "cb_close=on", "tb_closeContent=暂停访问", "bt_update=保存" };
        // 5.5 refuses the whole form, so neither meiDanJinE nor isClose changes.
        Assert.Contains("输入参数必须为整数", site.Submit(fields.Append("tb_meiDanJinE=5.5").ToArray()));
        Assert.Equal("580 0", Db.Value<string>("select meiDanJinE||' '||isClose from config"));
        Assert.Contains("修改成功", site.Submit(fields.Append("tb_meiDanJinE=600").ToArray()));
        Assert.Equal("600 5 1|2 10|20|30 3 4 6 1 暂停访问", Db.Value<string>("select concat_ws(' ',meiDanJinE,kouShui,tuiJianJiang,zhiJieJiang,jianJieJiang,fanHuanJiang,fenHongJiang,isClose,closeContent) from config"));
        // With the member area closed, a fresh member login gets only the closing text.
        Assert.Equal("暂停访问", new Site().LogIn("vip", "root", "123456").Open("vip/NetworkList.aspx"));
    }

    [Fact]
    public void SqlPageRunsAccessSql()
    {
        Db.AddMember("m1", 1, 1, 1, 1);
        Db.AddMember("m2", 1, 2, 1, 1);
        site.Admin().Open("admin/show.aspx");
        // Top 2 by id keeps root and m1 and drops m2.
        string page = site.Submit("sql=select top 2 [username] from Member where addDate>#2000/1/1# order by id", "bt_exe=执行");
        Assert.Contains("<td>root</td>", page);
        Assert.Contains("<td>m1</td>", page);
        Assert.DoesNotContain("<td>m2</td>", page);
    }

    private void AddPayouts()
    {
        Db.AddMember("m1", 1, 1, 11, 1);
        Db.AddMember("m2", 1, 2, 6, 1);
        Db.Exec("insert into JieSuanDate(jieSuanId,startDate,endDate) values(1,'2026-11-01','2026-11-30'),(2,'2026-12-01','2026-12-31')");
        // Paid out: 90 in period 1, then 180 and 270 in period 2, 540 in all.
        Db.Exec("insert into JieSuan(jieSuanId,userId,userName,zongJiang,kouShui,shiJiang) values(1,2,'m1',100,10,90),(2,2,'m1',200,20,180),(2,3,'m2',300,30,270)");
    }

    [Fact]
    public void PayoutListFiltersByPeriodAndNameWithTotalsAndExport()
    {
        AddPayouts();
        string page = site.Admin().Open("admin/JieSuanList.aspx");
        Assert.Contains("<a href=\"?id=2\">第2期</a>", page);
        // The ratio is 540/9860, 5.476%, shown as 5.48%.
        Assert.Contains("投资总额：9860 结算总额：540 拨比：5.48%", page);
        page = site.Open("admin/JieSuanList.aspx?id=2");
        Assert.Contains("(第 <font color=red>2</font> 期 结算时间段为:2026/12/1至2026/12/31)", page);
        Assert.DoesNotContain("<td>90</td>", page);
        Assert.DoesNotContain("<td>m2</td>", site.Submit("tb_username=m1", "bt_search=查询"));
        // The export still lists m2 after the name search, because it covers the whole chosen
        // period.
        string sheet = site.Event("toExcell", "");
        Assert.Equal("第2期(2026年12月31日)动态奖金.xls", site.Response.Content.Headers.ContentDisposition.FileNameStar);
        // There is exactly one Content-Disposition header, so the file name is not sent twice.
        Assert.Single(site.Response.Content.Headers.GetValues("Content-Disposition"));
        Assert.Contains("<td>会员号</td><td>报单中心</td><td>开户名</td><td>开户行</td><td>银行账号</td><td>开户地址</td><td>总奖</td><td>实发奖</td>", sheet);
        Assert.Contains("<td>m2</td>", sheet);
        Assert.DoesNotContain("<td>90</td>", sheet);
    }

    [Fact]
    public void PayoutRowsAreEditedAndExported()
    {
        AddPayouts();
        string page = site.Admin().Open("admin/JieSuanEdit.aspx");
        Assert.Matches("<td>m2</td>(.|\\n)*<td>m1</td>(.|\\n)*value=\"90\"", page);
        Assert.Contains("实发总额：540", page);
        // The first data row of a GridView is named ctl02, after the header's ctl01.
        string row = "gridview1$ctl02$";
        Assert.Contains("修改成功", site.Event("gridview1", "Update$0", row + "cengpengjiang=1", row + "liangpengjiang=2", row + "baodanjiang=3",
            row + "tuidianjiang=4", row + "dianweijiang=5", row + "zongjiang=15", row + "koushui=1.5", row + "shijiang=13.5"));
        // 15 is 1+2+3+4+5, and 13.5 is 15 less 1.5.
        Assert.Equal("1 2 3 4 5 15 1.5 13.5", Db.Value<string>("select concat_ws(' ',cengPengJiang,liangPengJiang,baoDanJiang,tuiJianJiang,dianWeiJiang,zongJiang,kouShui,shiJiang) from JieSuan where userName='m2'"));
        Assert.Contains("<td>m2</td><td>&nbsp;</td><td>m2</td><td>中国银行</td>", site.Event("toExcell", ""));
        Assert.Equal("动态奖金总账.xls", site.Response.Content.Headers.ContentDisposition.FileNameStar);
        Assert.Single(site.Response.Content.Headers.GetValues("Content-Disposition"));
    }

    [Fact]
    public void RatioForADateRange()
    {
        Db.AddMember("m1", 1, 1, 11, 1);
        Db.AddMember("m2", 1, 2, 6, 1);
        Db.Exec("update Member set addDate='2026-03-10' where id>1; insert into jiangjin(jinE,addDate) values(100,'2026-03-05'),(200,'2026-03-31 23:00'),(400,'2026-04-01')");
        site.Admin().Open("admin/JieSuan.aspx");
        // The 23:00 bonus on the 31st counts and the one on 1 April does not: 100+200=300,
        // 9860-300=9560, and 300/9860 is 3.04%.
        Assert.Contains("2026/3/1至2026/3/31&nbsp;总收入9860&nbsp;总奖金：300&nbsp;结余：9560&nbsp;拨比：3.04%", site.Submit("newJieSuanDate=2026-03-01", "newJieSuanDate2=2026-03-31", "bt_jieSuan=统计"));
        // A range that ends before it starts and an unreadable date get the same error.
        Assert.Contains("结算时期格式错误", site.Submit("newJieSuanDate=2026-03-31", "newJieSuanDate2=2026-03-01", "bt_jieSuan=统计"));
        Assert.Contains("结算时期格式错误", site.Submit("newJieSuanDate=abc", "newJieSuanDate2=2026-03-01", "bt_jieSuan=统计"));
    }
}

using Xunit;

public class PublicTests : SiteTest
{
    public PublicTests()
    {
        // Section 5 is a child of section 3, with its own text in the content table of module 1.
        Db.Exec("insert into InfoSort(sortName,pid,moduleId) values('子栏目',3,1); insert into SinglePage(sortId,content) values(5,'<b>子栏目内容</b>')");
    }

    private static int AddArticle(int sortId, string title, string date = "2026-05-06 07:08:09")
    {
        // Content is 正文 followed by the title. Every article shares one date unless a date is
        // given.
        return Db.Value<int>("insert into Article(sortId,title,content,addDate) values($1,$2,'正文'||$2,$3::timestamp) returning id", sortId, title, date);
    }

    [Fact]
    public void HomeShowsTheNewestFourArticlesOfEachBlock()
    {
        // Five articles go into a block of four, so the first one added, 新闻1, drops out.
        for (int i = 1; i <= 5; i++) AddArticle(2, "新闻" + i);
        int child = AddArticle(5, "子栏目文章");
        AddArticle(4, "行业文章");
        string page = site.Open("Default.aspx");
        Assert.Contains("会员之家", page);
        Assert.Contains(">新闻5<", page);
        Assert.Contains(">新闻2<", page);
        Assert.DoesNotContain(">新闻1<", page);
        // An article in a child section links to SinglePageView by its id.
        Assert.Contains("<a href=\"SinglePageView.aspx?id=" + child + "\">子栏目文章</a>", page);
        Assert.Contains(">行业文章<", page);
    }

    [Fact]
    public void SectionShowsItsNamesAndContent()
    {
        string page = site.Open("InfoView.aspx?sortId=5");
        Assert.Contains("公司公告 &gt; 子栏目", page);
        Assert.Contains("<b>子栏目内容</b>", page);
    }

    [Fact]
    public void ArticleShowsTitleDateContentAndSection()
    {
        int id = AddArticle(5, "公告一");
        string page = site.Open("SinglePageView.aspx?id=" + id);
        Assert.Contains("公司公告 &gt; 子栏目", page);
        Assert.Contains("<h1>公告一</h1>", page);
        Assert.Contains("2026/5/6 7:08:09", page);
        Assert.Contains("正文公告一", page);
    }

    [Fact]
    public void ArticleListTurnsToTheOlderArticles()
    {
        // There are twelve articles, and the first page holds ten: 文章21 down to 文章12.
        for (int i = 10; i <= 21; i++) AddArticle(2, "文章" + i);
        string page = site.Open("InfoList.aspx?sortId=2");
        Assert.Contains(">文章21<", page);
        Assert.Contains(">文章12<", page);
        Assert.DoesNotContain(">文章11<", page);
        page = site.Event("Pager1", "2");
        Assert.Contains(">文章11<", page);
        // 网站开通 comes with the schema and falls on the second page.
        Assert.Contains(">网站开通<", page);
        Assert.DoesNotContain(">文章12<", page);
    }
}

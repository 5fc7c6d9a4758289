using Xunit;

public class LoginTests : SiteTest
{
    [Fact]
    public void MemberLoginReachesTheMemberArea()
    {
        // root with 123456 and admin with admin888 come with the schema.
        site.LogIn("vip", "root", "123456");
        Assert.EndsWith("/vip/index.htm", site.Url.AbsolutePath);
        Assert.Contains("会员号：root", site.Open("vip/NetworkList.aspx"));
    }

    [Fact]
    public void AdminLoginReachesTheAdminArea()
    {
        site.Admin();
        Assert.EndsWith("/admin/index.htm", site.Url.AbsolutePath);
        Assert.Contains("每单金额", site.Open("admin/ConfigSet.aspx"));
    }

    [Fact]
    public void WrongPasswordStaysOnTheLoginPage()
    {
        // Each area words its refusal differently.
        site.LogIn("vip", "root", "wrong");
        Assert.EndsWith("/vip/login.aspx", site.Url.AbsolutePath);
        Assert.Contains("会员号或密码错误", site.Page);
        site.LogIn("admin", "admin", "wrong");
        Assert.EndsWith("/admin/login.aspx", site.Url.AbsolutePath);
        Assert.Contains("用户名或密码错误", site.Page);
    }

    [Fact]
    public void PagesSendVisitorsWithoutSessionToLogin()
    {
        // Without a session, each area sends the visitor to its own login page.
        site.Open("vip/UserList.aspx");
        Assert.EndsWith("/vip/login.aspx", site.Url.AbsolutePath);
        site.Open("admin/UserList.aspx");
        Assert.EndsWith("/admin/login.aspx", site.Url.AbsolutePath);
    }
}

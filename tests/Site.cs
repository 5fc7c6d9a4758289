using System.Net;
using System.Text.RegularExpressions;
using Npgsql;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A browser on the running site: it keeps its cookies and the page it is on, and posts that
/// page back with its view state, as a form submit or a __doPostBack link does.
/// </summary>
public class Site
{
    private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/")
    };

    static Site()
    {
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
    }

    public string Page = "";
    public Uri Url;

    public string Open(string path)
    {
        return Read(client.GetAsync(path).Result);
    }

    /// <summary>
    /// Posts the page back with the hidden state it carries and the given name=value fields.
    /// </summary>
    public string Submit(params string[] fields)
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        foreach (string field in fields)
            form[field.Substring(0, field.IndexOf('='))] = field.Substring(field.IndexOf('=') + 1);
        return Read(client.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
    }

    /// <summary>
    /// What a __doPostBack link does: a grid command such as Update$0, or a pager's page.
    /// </summary>
    public string Event(string target, string argument, params string[] fields)
    {
        return Submit(fields.Concat(new[] { "__EVENTTARGET=" + target, "__EVENTARGUMENT=" + argument }).ToArray());
    }

    public HttpResponseMessage Response;

    private string Read(HttpResponseMessage response)
    {
        Response = response;
        Url = response.RequestMessage.RequestUri;
        // The site writes UTF-8, and its spreadsheet export GB2312, each as its charset says.
        return Page = response.Content.ReadAsStringAsync().Result;
    }

    public Site LogIn(string area, string user, string password)
    {
        Open(area + "/login.aspx");
        Submit("tb_username=" + user, "tb_password=" + password, "bt_login=登录");
        return this;
    }

    public Site Member(string user) => LogIn("vip", user, "pw");

    public Site Admin() => LogIn("admin", "admin", "admin888");
}

/// <summary>
/// The site's database: recreated from db/schema.sql for each test, filled and read by the tests.
/// </summary>
public static class Db
{
    public const string Connection = "Host=127.0.0.1;Database=enterprise;Username=enterprise;Password=enterprise";

    public static void Reset()
    {
        string schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../db/schema.sql"));
        Exec(schema);
    }

    public static T Value<T>(string sql, params object[] args)
    {
        using var conn = new NpgsqlConnection(Connection);
        conn.Open();
        using var cmd = new NpgsqlCommand(sql, conn);
        foreach (object arg in args) cmd.Parameters.Add(new NpgsqlParameter { Value = arg });
        object value = cmd.ExecuteScalar();
        return value == null || value is DBNull ? default : (T)Convert.ChangeType(value, typeof(T));
    }

    public static void Exec(string sql, params object[] args) => Value<object>(sql, args);

    /// <summary>
    /// Repeats a step more times than the site has connections open, and tells whether that left
    /// more open: a connection that a step never closes is never used again.
    /// </summary>
    public static bool LeavesConnectionsOpen(Action step)
    {
        string sql = "select count(*) from pg_stat_activity where datname='enterprise' and pid<>pg_backend_pid()";
        int open = Value<int>(sql);
        for (int i = 0; i <= open; i++) step();
        return Value<int>(sql) > open;
    }

    /// <summary>
    /// Places a member (password pw) under the parent on a branch, as registration does, with
    /// the parent as referrer too. Returns its id.
    /// </summary>
    public static int AddMember(string name, int parent, int branch, int setMeal, int status, int jiBie = 0, double dianZiBi = 0)
    {
        return Value<int>("insert into Member(username,password,userPath,userFenZhi,userLevel,fenZhi,tuiJianId,tuiJianRen,guanLiId,guanLiRen,status,setMealId,jiBie,dianZiBi,trueName,kaihuBank)" +
            " select $1,'pw',userPath||id||',',userFenZhi||$2||',',userLevel+1,$2,id,username,id,username,$3,$4,$5,$6,$1,'中国银行' from Member where id=$7 returning id",
            name, branch, status, setMeal, jiBie, dianZiBi, parent);
    }

    /// <summary>
    /// Each bonus row as "user type amount", by member id, then in the order paid.
    /// </summary>
    public static string Bonuses()
    {
        return Value<string>("select string_agg(username||' '||jiangjinType||' '||jinE, ', ' order by userId, id) from jiangjin");
    }
}

public abstract class SiteTest
{
    protected readonly Site site = new Site();

    protected SiteTest()
    {
        Db.Reset();
    }
}

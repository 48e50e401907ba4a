/// <summary>
/// Covers the admin sign-in flow: the login page and its GIF check code, and the skip.aspx page
/// that forwards after 2 seconds. It also covers the frameset shown once signed in, signing out,
/// and a session ending when its account is deleted. The closing theory pairs each kind of bad
/// input with the message the page must show.
/// </summary>
public class LoginTests : IClassFixture<Site>
{
    private readonly Site site;

    public LoginTests(Site site) => this.site = site;

    [Fact]
    public void SignsInPassesSkipToTheFramesetAndSignsOut()
    {
        Browser b = site.Browser();
        string login = b.Get("mxzadmin/login.aspx");
        Assert.Contains("<img src=\"mxzcheckcode.aspx\"", login);
        // The check-code image must be served with a GIF content type.
        Assert.Equal("image/gif", b.Response("mxzadmin/mxzcheckcode.aspx").Content.Headers.ContentType.MediaType);

        // A successful sign-in answers with script that moves the frameset's parent window, not
        // just the frame, to skip.aspx.
        Assert.Contains("window.parent.location.href='skip.aspx?type=login&url=index.aspx&msg=login'", b.SignIn("siteadmin", "siteadmin123"));
        Assert.Contains("content=\"2;url=index.aspx\"", b.Get("mxzadmin/skip.aspx?type=login&url=index.aspx&msg=login"));
        string index = b.Get("mxzadmin/index.aspx");
        Assert.Contains("欢迎使用网址导航后台管理系统", index);
        Assert.Contains("src=\"top.aspx\"", index);
        string top = b.Get("mxzadmin/top.aspx");
        Assert.Contains("<span id=\"AdminNameLB\">siteadmin</span>", top);
        // The top frame must show today's date in year, month and day form with the Chinese unit
        // characters.
        Assert.Contains(DateTime.Now.ToString("yyyy年MM月dd日"), top);

        Assert.Contains("content=\"2;url=login.aspx\"", b.Get("mxzadmin/skip.aspx?type=logout&url=null&msg=null"));
        // After logout, a frame page answers with a redirect to skip.aspx of type overdue.
        Assert.Contains("window.parent.location.href='skip.aspx?type=overdue&url=null&msg=null'", b.Get("mxzadmin/main.aspx"));
        Assert.Contains("content=\"2;url=login.aspx\"", b.Get("mxzadmin/skip.aspx?type=overdue&url=null&msg=null"));
    }

    [Fact]
    public void SignsInWithTheNameAndPasswordAsTyped()
    {
        site.Admin().Post("mxzadmin/addadmin.aspx", "YesPublishBtn", ("a_name_tb", "editor_01"), ("a_cipher_tb", "password1"), ("a_type_ddl", "c"));
        Assert.Contains("skip.aspx?type=login", site.Browser().SignIn("editor_01", "password1"));
    }

    [Fact]
    public void ACodeServesOneTry()
    {
        Browser b = site.Browser();
        Assert.Contains("用户名或者密码错误", b.SignIn("siteadmin", "wrongpass"));
        // Reposting the same code value after a failed try is refused as a wrong code, even though
        // the name and password are right.
        Assert.Contains("验证码错误", b.Post("mxzadmin/login.aspx", "login_btn", ("a_name_tb", "siteadmin"), ("a_cipher_tb", "siteadmin123"), ("mxzcheckcode_tb", "24680")));
    }

    [Fact]
    public void EndsTheSessionOfADeletedAdmin()
    {
        // Copies siteadmin as siteadmin2 with the same password and type, so the copy can sign in.
        site.Db("insert into admin_t(a_name,a_cipher,a_type) select a_name || '2', a_cipher, a_type from admin_t where a_name='siteadmin'");
        Browser b = site.Admin("siteadmin2");
        site.Db("delete from admin_t where a_name='siteadmin2'");
        // Once the row is gone, the signed-in browser is sent to skip.aspx of type overdue.
        Assert.Contains("skip.aspx?type=overdue", b.Get("mxzadmin/login.aspx"));
    }

    [Theory]
    [InlineData("", "siteadmin123", "24680", "账号不能为空")]
    [InlineData("siteadmin", "", "24680", "密码不能为空")]
    [InlineData("siteadmin", "siteadmin123", "13579", "验证码错误")]
    [InlineData("siteadmin", "wrongpass", "24680", "用户名或者密码错误")]
    public void RefusesEachBadSignInWithItsMessage(string name, string cipher, string typed, string message)
    {
        // Only the third row types a code other than 24680, so each row breaks exactly one input.
        string page = site.Browser().SignIn(name, cipher, "24680", typed);
        Assert.Contains(message, page);
        // No bad input may produce the login redirect.
        Assert.DoesNotContain("skip.aspx?type=login", page);
    }
}

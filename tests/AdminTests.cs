/// <summary>
/// Drives the admin-account pages through HTTP posts and checks both the rendered HTML and the
/// database rows behind them. One Site instance is shared by every test in the class as an xUnit
/// class fixture, so rows left by one test can be seen by another. For that reason the tests choose
/// distinct names and look up IDs by name instead of assuming them. They cover the full add, list,
/// search, modify and delete cycle, the 6-to-20 length rule, paging at fifteen rows, what a common
/// admin may not do, and changing one's own password.
/// </summary>
public class AdminTests : IClassFixture<Site>
{
    private readonly Site site;

    public AdminTests(Site site) => this.site = site;

    /// <summary>
    /// Posts the add form through its YesPublishBtn button; the type defaults to "c", and tests
    /// pass "s" when they want the other account type.
    /// </summary>
    private string Add(Browser b, string name, string cipher, string type = "c") =>
        b.Post("mxzadmin/addadmin.aspx", "YesPublishBtn", ("a_name_tb", name), ("a_cipher_tb", cipher), ("a_type_ddl", type));

    [Fact]
    public void AddsListsFindsModifiesAndDeletesAnAdmin()
    {
        Browser b = site.Admin();
        // Success shows as a redirect to skip.aspx of type okhandle that leads back to the list
        // page.
        Assert.Contains("skip.aspx?type=okhandle&url=listadmin.aspx", Add(b, "writer01", "secret123"));
        string id = site.Db("select a_id from admin_t where a_name='writer01'");
        Assert.Contains(">writer01</a>", b.Get("mxzadmin/listadmin.aspx"));
        string found = b.Post("mxzadmin/listadmin.aspx", "SearchBtn", ("SearchTB", "writ"));
        Assert.Contains(">writer01</a>", found);
        Assert.DoesNotContain(">siteadmin</a>", found);

        string shown = b.Get("mxzadmin/modifyadmin.aspx?a_id=" + id);
        Assert.Contains("value=\"writer01\"", shown);
        Assert.Contains("<option selected=\"selected\" value=\"c\">", shown);
        // The empty a_cipher_tb here changes name and type but keeps the stored password, which
        // the sign-in with secret123 just below proves.
        Assert.Contains("skip.aspx?type=okhandle&url=listadmin.aspx", b.Post("mxzadmin/modifyadmin.aspx?a_id=" + id, "YesPublishBtn", ("a_name_tb", "writer02"), ("a_type_ddl", "s"), ("a_cipher_tb", "")));
        Assert.Equal("writer02|s", site.Db("select a_name, a_type from admin_t where a_id=" + id));
        Assert.Contains("skip.aspx?type=login", site.Browser().SignIn("writer02", "secret123"));

        // Only the password box is posted; the log check at the end shows this update is still
        // recorded under the name writer02.
        b.Post("mxzadmin/modifyadmin.aspx?a_id=" + id, "YesPublishBtn", ("a_cipher_tb", "changed456"));
        Assert.Contains("用户名或者密码错误", site.Browser().SignIn("writer02", "secret123"));
        Assert.Contains("skip.aspx?type=login", site.Browser().SignIn("writer02", "changed456"));

        Assert.Contains("成功删除一个管理员账号", b.Post("mxzadmin/modifyadmin.aspx?a_id=" + id, "CancelPublishBtn"));
        Assert.Equal("0", site.Db("select count(*) from admin_t where a_id=" + id));
        // One log entry per action, read in l_id order: the add, both updates and the delete, each
        // naming the account as it was at that moment.
        Assert.Equal("成功添加管理员账号：writer01！|成功更新管理员账号：writer02！|成功更新管理员账号：writer02！|成功删除管理员账号：writer02！",
            site.Db("select group_concat(l_done, '|') from (select l_done from log_t where l_done like '%管理员账号：writer%' order by l_id)"));
    }

    /// <summary>
    /// Each case sits one step outside a bound: 5 characters ("short", "12345") and 21 characters
    /// are refused, so 6 and 20 are the limits the message states.
    /// </summary>
    [Theory]
    [InlineData("short", "secret123", "管理员账号长度是6-20位")]
    [InlineData("abcdefghijklmnopqrstu", "secret123", "管理员账号长度是6-20位")]
    [InlineData("lengthy01", "12345", "管理员密码长度是6-20位")]
    [InlineData("lengthy01", "123456789012345678901", "管理员密码长度是6-20位")]
    public void RefusesNamesAndPasswordsOutsideSixToTwenty(string name, string cipher, string message)
    {
        Browser b = site.Admin();
        Assert.Contains(message, Add(b, name, cipher));
        // Each bad length is tried twice, first on add, where no row may appear, then on modifying
        // siteadmin, whose name must stay unchanged.
        Assert.Equal("0", site.Db("select count(*) from admin_t where a_name='" + name + "'"));
        string id = site.Db("select a_id from admin_t where a_name='siteadmin'");
        Assert.Contains(message, b.Post("mxzadmin/modifyadmin.aspx?a_id=" + id, "YesPublishBtn", ("a_name_tb", name), ("a_cipher_tb", cipher)));
        Assert.Equal("siteadmin", site.Db("select a_name from admin_t where a_id=" + id));
    }

    [Fact]
    public void PagesSixteenAdminsAsFifteenAndOne()
    {
        int count = int.Parse(site.Db("select count(*) from admin_t"));
        // Tops the table up to exactly 16 rows, whatever earlier tests added; the loop inserts
        // nothing when 16 or more rows already exist, and the counts below assume exactly 16.
        for (int i = count; i < 16; i++) site.Db("insert into admin_t(a_name,a_cipher,a_type) values('pager" + i + "','x','c')");
        Browser b = site.Admin();
        string first = b.Get("mxzadmin/listadmin.aspx");
        // Counts edit links by splitting on their URL text, since a split yields one more piece
        // than matches: 15 links give 16 pieces. Sixteen rows at 15 per page make 2 pages.
        Assert.Equal(15, first.Split("modifyadmin.aspx?a_id=").Length - 1);
        Assert.Contains("<span id=\"PageCountLB\">2</span>", first);
        string second = b.Post("mxzadmin/listadmin.aspx", "NextLBtn");
        Assert.Equal(1, second.Split("modifyadmin.aspx?a_id=").Length - 1);
        Assert.Contains("<span id=\"CurrentPageLB\">2</span>", second);
    }

    [Fact]
    public void ACommonAdminChangesAndAddsNoAdmin()
    {
        Browser b = site.Common();
        // The stored password is read first so that the later comparison proves the common admin's
        // post left it untouched.
        string id = site.Db("select a_id from admin_t where a_name='siteadmin'"), cipher = site.Db("select a_cipher from admin_t where a_id=" + id);
        b.Post("mxzadmin/modifyadmin.aspx?a_id=" + id, "YesPublishBtn", ("a_cipher_tb", "taken1234"));
        Assert.Equal(cipher, site.Db("select a_cipher from admin_t where a_id=" + id));
        // A common admin trying to add an account of type s must leave no row behind.
        Add(b, "climber1", "secret123", "s");
        Assert.Equal("0", site.Db("select count(*) from admin_t where a_name='climber1'"));
    }

    [Fact]
    public void ChangesTheOwnPasswordOnlyWithTheRightOldOne()
    {
        Add(site.Admin(), "cipher01", "oldpass11");
        // Signs in as the new account so that modifycipher.aspx acts on that account's own
        // password.
        Browser b = site.Admin("cipher01", "oldpass11");
        Assert.Contains("value=\"cipher01\"", b.Get("mxzadmin/modifycipher.aspx"));
        // A wrong old password returns the page with the oldciphererror_lb label instead of a
        // redirect.
        Assert.Contains("oldciphererror_lb", b.Post("mxzadmin/modifycipher.aspx", "SaveModifyBtn", ("AdminOldCipherTB", "wrongone1"), ("AdminReNewCipherTB", "newpass22")));
        Assert.Contains("skip.aspx?type=resetcipher&url=login.aspx", b.Post("mxzadmin/modifycipher.aspx", "SaveModifyBtn", ("AdminOldCipherTB", "oldpass11"), ("AdminReNewCipherTB", "newpass22")));
        // The resetcipher skip page forwards to login.aspx after 2 seconds through a meta refresh.
        Assert.Contains("content=\"2;url=login.aspx\"", b.Get("mxzadmin/skip.aspx?type=resetcipher&url=login.aspx&msg=x"));
        Assert.Contains("用户名或者密码错误", site.Browser().SignIn("cipher01", "oldpass11"));
        Assert.Contains("skip.aspx?type=login", site.Browser().SignIn("cipher01", "newpass22"));
        // Exactly one success entry is logged for this account, so the failed attempt wrote none.
        Assert.Equal("1", site.Db("select count(*) from log_t where l_admin='cipher01' and l_done='管理员密码修改成功！'"));
    }
}

/// <summary>
/// Checks the static-page generator makehtml.aspx by reading the files it writes under Root. One
/// test seeds a category, an audited and an unaudited link and two news items through the admin
/// forms, runs every part and inspects each page. Another test runs each button on its own and
/// checks it writes only its own files, and that a signed-out browser writes none. A third test
/// posts a visitor message through the generated submit form, first with a wrong check code and
/// then with one set through setcode.aspx.
/// </summary>
public class StaticPagesTests : IClassFixture<Site>
{
    private readonly Site site;

    public StaticPagesTests(Site site) => this.site = site;

    /// <summary>
    /// Site starts its copy without these generated files, so whatever is read here was written by
    /// the generator.
    /// </summary>
    private string Read(string file) => File.ReadAllText(Path.Combine(site.Root, file));

    [Fact]
    public void GeneratesThePublicSiteFromTheData()
    {
        Browser b = site.Admin();
        // The new category's id, read back next, appears in its page's file name and links.
        b.Post("mxzadmin/alc.aspx", "YesPublishBtn", ("lc_name_tb", "Reference"), ("lc_key_tb", "ref"), ("lc_desc_tb", "Books"), ("lc_order_tb", "1"), ("lc_parent_tb", "0"));
        string lc = site.Db("select lc_id from lc_t where lc_name='Reference'");
        // The category id is the select's value; only the link with l_audit_ddl 1 may appear in
        // the generated pages.
        b.Post("mxzadmin/alink.aspx", "YesPublishBtn", ("l_name_tb", "Audited dictionary"), ("l_url_tb", "http://dict.example/"), ("l_lcid_ddl", lc), ("l_audit_ddl", "1"));
        b.Post("mxzadmin/alink.aspx", "YesPublishBtn", ("l_name_tb", "Unaudited atlas"), ("l_url_tb", "http://atlas.example/"), ("l_lcid_ddl", lc), ("l_audit_ddl", "0"));
        b.Post("mxzadmin/addnews.aspx", "YesPublishBtn", ("NewsTitleTB", "Launch day"), ("NewsAuthorTB", "Ann"), ("news_ue", "<p>We are <b>live</b></p>"));
        b.Post("mxzadmin/addnews.aspx", "YesPublishBtn", ("NewsTitleTB", "Second post"), ("NewsAuthorTB", "Bob"), ("news_ue", "More"));
        string news = site.Db("select n_id from news_t where n_title='Launch day'");

        // all_btn runs every part of the generator at once.
        Assert.Contains("恭喜！操作全部完成。", b.Post("mxzadmin/makehtml.aspx", "all_btn"));
        string index = Read("index.html");
        Assert.Contains("<title>网址导航-实用网址大全</title>", index);
        Assert.Contains("<a href=\"/daohang/dh_" + lc + ".html\">Reference</a>", index);
        Assert.Contains("<img src=\"/images/banner/banner5.png\"", index);
        Assert.Contains("Audited dictionary", index);
        Assert.DoesNotContain("Unaudited atlas", index);
        // The directory index is byte-for-byte the same page as the home page.
        Assert.Equal(index, Read("daohang/index.html"));
        string category = Read("daohang/dh_" + lc + ".html");
        Assert.Contains("<h1>Reference</h1>", category);
        Assert.Contains("<a href=\"http://dict.example/\"", category);
        Assert.DoesNotContain("Unaudited atlas", category);
        string newsIndex = Read("news/index.html");
        // The news index lists the later post first.
        Assert.True(newsIndex.IndexOf("Second post") < newsIndex.IndexOf("<a href=\"/news/news_" + news + ".html\">Launch day</a>"));
        string page = Read("news/news_" + news + ".html");
        Assert.Contains("<h1>Launch day</h1>", page);
        Assert.Contains("作者：Ann", page);
        // The body HTML is written unescaped inside a div.
        Assert.Contains("<div><p>We are <b>live</b></p></div>", page);
        Assert.DoesNotContain("Second post", page);
        Assert.Contains("name=\"mcontenttb\"", Read("submiturl.html"));
        Assert.Contains("关于我们", Read("our/index.html"));
        Assert.Contains("服务帮助", Read("help/index.html"));

        b.Post("mxzadmin/modifynews.aspx?n_id=" + news, "DeleteThisBtn");
        // Deleting an item also removes its generated page.
        Assert.False(File.Exists(Path.Combine(site.Root, "news", "news_" + news + ".html")));
    }

    [Fact]
    public void EachButtonWritesJustItsOwnPart()
    {
        Browser b = site.Admin();
        string[] files = { "index.html", "our/index.html", "help/index.html", "submiturl.html", "daohang/index.html", "news/index.html" };
        // Each button is paired with the files it must produce, listed in the same order as files
        // so the sequences compare equal.
        var parts = new[] { ("IndexBtn", "index.html"), ("ourBtn", "our/index.html help/index.html submiturl.html"), ("updateBtn", "daohang/index.html"), ("news_btn", "news/index.html") };
        // The copy lacks these directories, so they are created up front and every button has
        // somewhere to write.
        foreach (string d in new[] { "our", "help", "daohang", "news" }) Directory.CreateDirectory(Path.Combine(site.Root, d));
        foreach (var (button, own) in parts)
        {
            // File.Delete does nothing for a missing file, so each round starts with none of the
            // generated pages.
            foreach (string f in files) File.Delete(Path.Combine(site.Root, f));
            Assert.Contains("恭喜！操作全部完成。", b.Post("mxzadmin/makehtml.aspx", button));
            Assert.Equal(own.Split(' '), files.Where(f => File.Exists(Path.Combine(site.Root, f))));
        }
        File.Delete(Path.Combine(site.Root, "index.html"));
        // A signed-out browser's post must write nothing.
        site.Browser().Post("mxzadmin/makehtml.aspx", "IndexBtn");
        Assert.False(File.Exists(Path.Combine(site.Root, "index.html")));
    }

    [Fact]
    public void TakesAVisitorsMessageFromTheGeneratedForm()
    {
        Browser b = site.Admin();
        b.Post("mxzadmin/makehtml.aspx", "ourBtn");
        Browser visitor = site.Browser();
        string form = visitor.Get("submiturl.html");
        Assert.Contains("<form method=\"post\" action=\"/mxzajax/mxzashx_make.aspx\">", form);
        var code = visitor.Response("mxzajax/mxzashx_getcode.aspx");
        Assert.Equal("image/gif", code.Content.Headers.ContentType.MediaType);
        // Fetching the code image sets no mxzcheckcode cookie, so the code is never sent back in a
        // cookie by that name.
        Assert.DoesNotContain(code.Headers.GetValues("Set-Cookie"), c => c.StartsWith("mxzcheckcode="));

        var fields = Browser.Fields(form);
        fields["musertb"] = "Visitor"; fields["mtitletb"] = "Add my site"; fields["mcontenttb"] = "Please add http://mine.example/";
        fields["mteltb"] = "555-0199"; fields["memailtb"] = "me@mine.example"; fields["mqqtb"] = "888"; fields["mcodetb"] = "97531";
        // The code has not been set for this session yet, so 97531 is refused and no row is
        // stored.
        Assert.Contains("验证码错误", visitor.Send("mxzajax/mxzashx_make.aspx", new FormUrlEncodedContent(fields)));
        Assert.Equal("0", site.Db("select count(*) from msg_t"));
        visitor.Get("mxzadmin/setcode.aspx?code=97531");
        // A one-second margin on each side allows for the stored date text dropping fractions of a
        // second.
        DateTime before = DateTime.Now.AddSeconds(-1);
        string sent = visitor.Send("mxzajax/mxzashx_make.aspx", new FormUrlEncodedContent(fields));
        Assert.Contains("window.parent.location.href='/submiturl.html'", sent);
        Assert.Equal("Visitor|网址提交|Add my site|Please add http://mine.example/|555-0199|me@mine.example|888",
            site.Db("select m_user, m_type, m_title, m_content, m_tel, m_email, m_qq from msg_t"));
        DateTime stored = DateTime.Parse(site.Db("select m_date from msg_t"), System.Globalization.CultureInfo.InvariantCulture);
        Assert.InRange(stored, before, DateTime.Now.AddSeconds(1));

        // A repeated post, with an added query string, is refused with a notice, and the count
        // stays at 1.
        Assert.Contains("您正在进行恶意操作", visitor.Send("mxzajax/mxzashx_make.aspx?x=1", new FormUrlEncodedContent(fields)));
        Assert.Equal("1", site.Db("select count(*) from msg_t"));
    }
}

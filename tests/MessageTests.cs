/// <summary>
/// Checks the back-office message, log, banner and settings pages against one Site fixture that
/// every test in the class shares. Rows are seeded straight into the database through Site.Db. A
/// signed-in Browser then lists, searches, opens, edits and deletes them. Each outcome is checked
/// twice: in the returned HTML and by querying the tables again. Because the database is shared, a
/// test that changes a setting puts it back before it ends.
/// </summary>
public class MessageTests : IClassFixture<Site>
{
    private readonly Site site;

    public MessageTests(Site site) => this.site = site;

    /// <summary>
    /// Every field except the title is fixed, and the content and email are built from the title,
    /// so the form check below can predict every field from the title alone.
    /// </summary>
    private void Store(string title) =>
        site.Db("insert into msg_t(m_title,m_content,m_tel,m_date,m_email,m_qq,m_user,m_type) values('" + title + "','Body of " + title + "','555-0100','2026-12-01 10:00','" + title + "@mail.example','12345','Visitor','网址提交')");

    [Fact]
    public void ListsFindsShowsAndDeletesMessages()
    {
        Store("First question");
        Store("Second question");
        Browser b = site.Admin();
        string list = b.Get("mxzadmin/listmsg.aspx");
        // Second question was inserted later, so it must appear above First question: the list
        // puts newer rows first.
        Assert.True(list.IndexOf("Second question") < list.IndexOf("First question"));
        // Post fetches the page first, so the search term and the SearchBtn click go back together
        // with the page's hidden state fields.
        string found = b.Post("mxzadmin/listmsg.aspx", "SearchBtn", ("SearchTB", "First"));
        Assert.Contains("First question", found);
        Assert.DoesNotContain("Second question", found);

        // Db returns sqlite3's trimmed text output, so the id is a digit string that can be
        // spliced straight into URLs and SQL.
        string id = site.Db("select m_id from msg_t where m_title='First question'");
        var shown = Browser.Fields(b.Get("mxzadmin/modifymsg.aspx?m_id=" + id));
        // Each expected value pairs, in order, with a field name on the next line; m_time_tb shows
        // the stored m_date text unchanged.
        Assert.Equal(new[] { id, "Visitor", "网址提交", "First question", "Body of First question", "555-0100", "First question@mail.example", "12345", "2026-12-01 10:00" },
            new[] { "m_id_tb", "m_user_tb", "m_type_tb", "m_title_tb", "m_content_tb", "m_tel_tb", "m_email_tb", "m_qq_tb", "m_time_tb" }.Select(f => shown[f]));
        Assert.Contains("成功删除一条留言信息", b.Post("mxzadmin/modifymsg.aspx?m_id=" + id, "DeleteThisBtn"));
        Assert.Equal("0", site.Db("select count(*) from msg_t where m_id=" + id));
        // Once the row is gone, opening its id returns a skip.aspx link with type=no pointing back
        // to the list, instead of the form.
        Assert.Contains("skip.aspx?type=no&url=listmsg.aspx", b.Get("mxzadmin/modifymsg.aspx?m_id=" + id));

        // DeleteAllLBtn is a LinkButton, so Post sends it as __EVENTTARGET; it empties msg_t
        // entirely, including Second question.
        Assert.Contains("skip.aspx?type=okhandle&url=listmsg.aspx", b.Post("mxzadmin/listmsg.aspx", "DeleteAllLBtn"));
        Assert.Equal("0", site.Db("select count(*) from msg_t"));
    }

    [Fact]
    public void ListsFindsAndClearsTheLog()
    {
        Browser b = site.Admin();
        // Saving the settings unchanged gives the log a known entry to list.
        b.Post("mxzadmin/seo.aspx", "UpdateBtn");
        string list = b.Get("mxzadmin/listlog.aspx");
        // The second cell is a timestamp, matched loosely; the client address is loopback because
        // Site serves on 127.0.0.1.
        Assert.Matches("<td>siteadmin</td><td>[^<]+</td><td>127.0.0.1</td><td>更新网站的基本信息！</td>", list);
        string found = b.Post("mxzadmin/listlog.aspx", "SearchBtn", ("SearchTB", "基本信息"));
        Assert.Contains("更新网站的基本信息！", found);
        Assert.Contains("skip.aspx?type=okhandle&url=listlog.aspx", b.Post("mxzadmin/listlog.aspx", "DeleteAllLBtn"));
        // Clearing the log leaves exactly one row, the clear itself recorded under the same admin;
        // || joins name and action with a pipe.
        Assert.Equal("siteadmin|成功删除了所有日志信息！", site.Db("select group_concat(l_admin || '|' || l_done) from log_t"));
    }

    [Fact]
    public void ListsUploadsAndSavesBanners()
    {
        Browser b = site.Admin();
        // Splitting on the edit-link prefix yields one more piece than there are links, so 5 links
        // mean 5 banner slots.
        Assert.Equal(5, b.Get("mxzadmin/listimages.aspx").Split("modifyimages.aspx?b_order=").Length - 1);
        Assert.Equal("images/banner/banner2.png", Browser.Fields(b.Get("mxzadmin/modifyimages.aspx?b_order=2"))["f_img_tb"]);
        // Clicking upload with no file chosen returns a notice rather than a changed path.
        Assert.Contains("您没有选择任何文件", b.Post("mxzadmin/modifyimages.aspx?b_order=2", "f_img_btn"));

        byte[] png = File.ReadAllBytes(Path.Combine(site.Root, "images", "banner", "banner1.png"));
        // The bytes of banner1.png make a real image; the shown path then takes the uploaded
        // file's name.
        string uploaded = b.Upload("mxzadmin/modifyimages.aspx?b_order=2", "f_img_btn", "f_img_fu", "sunrise.png", png);
        Assert.Equal("images/banner/sunrise.png", Browser.Fields(uploaded)["f_img_tb"]);
        Assert.Equal(png, File.ReadAllBytes(Path.Combine(site.Root, "images", "banner", "sunrise.png")));
        // An upper-case name and extension are kept exactly as given.
        Assert.Equal("images/banner/DUSK.PNG", Browser.Fields(b.Upload("mxzadmin/modifyimages.aspx?b_order=2", "f_img_btn", "f_img_fu", "DUSK.PNG", png))["f_img_tb"]);

        Assert.Contains("skip.aspx?type=okhandle&url=listimages.aspx", b.Post("mxzadmin/modifyimages.aspx?b_order=2", "UpdateBtn",
            ("f_img_tb", "images/banner/sunrise.png"), ("f_alt_tb", "Sunrise"), ("f_title_tb", "Morning"), ("b_url_tb", "/news/index.html")));
        // The row with i_order 2 is the one named by b_order=2 in the URL; sqlite3 joins the four
        // columns with pipes.
        Assert.Equal("images/banner/sunrise.png|Sunrise|Morning|/news/index.html", site.Db("select i_img, i_alt, i_title, i_url from images_t where i_order=2"));
    }

    [Fact]
    public void ShowsAndSavesTheSiteSettings()
    {
        Browser b = site.Admin();
        var shown = Browser.Fields(b.Get("mxzadmin/seo.aspx"));
        Assert.Equal("网址导航|/", shown["s_title_tb"] + "|" + shown["s_url_tb"]);
        // Exactly nine fields whose names start with s_ are shown; hidden Web Forms fields start
        // with __ and are not counted.
        Assert.Equal(9, shown.Keys.Count(k => k.StartsWith("s_")));
        Assert.Contains("skip.aspx?type=okhandle&url=seo.aspx", b.Post("mxzadmin/seo.aspx", "UpdateBtn", ("s_title_tb", "Link Hub"), ("s_msgtip_tb", "Thanks")));
        Assert.Equal("Link Hub|Thanks", site.Db("select group_concat(s_content, '|') from seo_t where s_name in ('title', 'msgtip')"));
        // A new, signed-out browser sees the changed title on the login page, so the page reads
        // the setting each time it renders.
        Assert.Contains("管理员登录-Link Hub网站后台管理系统", site.Browser().Get("mxzadmin/login.aspx"));
        // Puts the title back for the other tests, which share this database.
        site.Db("update seo_t set s_content='网址导航' where s_name='title'");
    }

    [Fact]
    public void ACommonAdminCannotDeleteMessagesOrTheLog()
    {
        Store("Kept question");
        Browser b = site.Common();
        // For an a_type "c" admin the delete-all LinkButton renders with the aspNetDisabled class
        // and no href.
        Assert.Contains("<a id=\"DeleteAllLBtn\" class=\"aspNetDisabled\">", b.Get("mxzadmin/listmsg.aspx"));
        Assert.Contains("<a id=\"DeleteAllLBtn\" class=\"aspNetDisabled\">", b.Get("mxzadmin/listlog.aspx"));
        string id = site.Db("select m_id from msg_t where m_title='Kept question'");
        Assert.Matches("<input[^>]*name=\"DeleteThisBtn\"[^>]*disabled", b.Get("mxzadmin/modifymsg.aspx?m_id=" + id));
        // Posting the delete anyway, as if the disabled button had been clicked, must leave the
        // row in place.
        b.Post("mxzadmin/modifymsg.aspx?m_id=" + id, "DeleteThisBtn");
        Assert.Equal("1", site.Db("select count(*) from msg_t where m_id=" + id));
    }
}

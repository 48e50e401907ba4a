/// <summary>
/// Checks the back-office news pages through a signed-in Browser. It publishes items through
/// addnews.aspx, then follows them through news_t, the list order, search, the edit form and
/// deletion. It also checks the log entries each of these steps writes. Another test checks that a
/// save changes the item named in its own URL, even after another item was opened in the same
/// session. A common admin must be unable to delete news.
/// </summary>
public class NewsTests : IClassFixture<Site>
{
    private readonly Site site;

    public NewsTests(Site site) => this.site = site;

    /// <summary>
    /// news_ue carries the body. Key and description default to one letter, so callers need pass
    /// only a title and content.
    /// </summary>
    private static string Publish(Browser b, string title, string content, string key = "k", string description = "d") =>
        b.Post("mxzadmin/addnews.aspx", "YesPublishBtn", ("NewsTitleTB", title), ("NewsAuthorTB", "编辑部"), ("news_ue", content), ("NewsKeyTB", key), ("NewsDescriptionTB", description));

    [Fact]
    public void PublishesListsFindsModifiesAndDeletesNews()
    {
        Browser b = site.Admin();
        // Empty content is refused with a notice, and the next line confirms no row was written.
        Assert.Contains("资讯内容不能为空", Publish(b, "空内容", ""));
        Assert.Equal("0", site.Db("select count(*) from news_t where n_title='空内容'"));

        // The apostrophe and @ test that the title is stored as typed; the key has 90 characters
        // and the description 120.
        Assert.Contains("skip.aspx?type=okhandle&url=listnews.aspx", Publish(b, "Alpha's @home news", "plain text", new string('k', 90), new string('d', 120)));
        Publish(b, "Beta news", "<p>Some <b>bold</b> text</p>");
        // The stored lengths of 80 and 100 show the key is cut to 80 characters and the
        // description to 100.
        Assert.Equal("80|100", site.Db("select length(n_key), length(n_description) from news_t where n_title like 'Alpha%'"));
        Assert.Equal("<p>Some <b>bold</b> text</p>", site.Db("select n_content from news_t where n_title='Beta news'"));
        string list = b.Get("mxzadmin/listnews.aspx");
        // Beta news, published after Alpha, is listed above it.
        Assert.True(list.IndexOf("Beta news") < list.IndexOf("Alpha's @home news"));
        string found = b.Post("mxzadmin/listnews.aspx", "SearchBtn", ("SearchTB", "Alpha"));
        Assert.Contains("Alpha's @home news", found);
        Assert.DoesNotContain("Beta news", found);

        string id = site.Db("select n_id from news_t where n_title='Beta news'");
        string shown = b.Get("mxzadmin/modifynews.aspx?n_id=" + id);
        Assert.Contains("value=\"Beta news\"", shown);
        // The textarea shows the body HTML-encoded. Browser.Fields decodes it, so resubmitting
        // keeps the markup intact, as the save below confirms.
        Assert.Contains("&lt;p&gt;Some &lt;b&gt;bold&lt;/b&gt; text&lt;/p&gt;</textarea>", shown);
        // Only the title is overridden; every other field is posted back as the page showed it.
        Assert.Contains("skip.aspx?type=okhandle&url=listnews.aspx", b.Post("mxzadmin/modifynews.aspx?n_id=" + id, "SaveModifyBtn", ("NewsTitleTB", "Gamma news")));
        Assert.Equal("Gamma news|<p>Some <b>bold</b> text</p>", site.Db("select n_title, n_content from news_t where n_id=" + id));
        Assert.Contains("成功删除一条站长资讯", b.Post("mxzadmin/modifynews.aspx?n_id=" + id, "DeleteThisBtn"));
        Assert.Equal("0", site.Db("select count(*) from news_t where n_id=" + id));
        Assert.Contains("skip.aspx?type=no&url=listnews.aspx", b.Get("mxzadmin/modifynews.aspx?n_id=" + id));

        Assert.Contains("skip.aspx?type=okhandle&url=listnews.aspx", b.Post("mxzadmin/listnews.aspx", "DeleteAllLBtn"));
        Assert.Equal("0", site.Db("select count(*) from news_t"));
        // Ordered by l_id: two publishes, one update, one delete, then the clear. The refused
        // empty publish adds no entry.
        Assert.Equal("成功发布一条站长资讯信息！|成功发布一条站长资讯信息！|一条站长资讯更新成功！|成功删除一条站长资讯！|成功删除了所有站长资讯信息！",
            site.Db("select group_concat(l_done, '|') from (select l_done from log_t where l_done like '%站长资讯%' order by l_id)"));
    }

    [Fact]
    public void SavesTheItemItsPageShows()
    {
        // Seeded directly so both ids exist before any page is opened.
        site.Db("insert into news_t(n_title,n_content,n_time,n_author,n_reader,n_key,n_description) values('First item','c','t','a',0,'k','d'),('Other item','c','t','a',0,'k','d')");
        string first = site.Db("select n_id from news_t where n_title='First item'");
        Browser b = site.Admin();
        // Captures the first item's form, including its hidden state, as it stood when shown.
        var form = Browser.Fields(b.Get("mxzadmin/modifynews.aspx?n_id=" + first));
        // The same browser then opens the other item, so the save below follows a later view of a
        // different id.
        b.Get("mxzadmin/modifynews.aspx?n_id=" + site.Db("select n_id from news_t where n_title='Other item'"));
        form["SaveModifyBtn"] = "submit"; form["NewsTitleTB"] = "First edited";
        // Only the first item may be renamed; ordered by n_id, the result must read First edited,
        // then Other item.
        b.Send("mxzadmin/modifynews.aspx?n_id=" + first, new FormUrlEncodedContent(form));
        Assert.Equal("First edited|Other item", site.Db("select group_concat(n_title, '|') from (select n_title from news_t where n_title like '% item' or n_title like '% edited' order by n_id)"));
    }

    [Fact]
    public void ACommonAdminCannotDeleteNews()
    {
        site.Db("insert into news_t(n_title,n_content,n_time,n_author,n_reader,n_key,n_description) values('Kept','c','t','a',0,'k','d')");
        Browser b = site.Common();
        Assert.Contains("<a id=\"DeleteAllLBtn\" class=\"aspNetDisabled\">", b.Get("mxzadmin/listnews.aspx"));
        string id = site.Db("select n_id from news_t where n_title='Kept'");
        // The per-item delete button renders disabled, and posting it anyway must leave the row.
        Assert.Matches("<input[^>]*name=\"DeleteThisBtn\"[^>]*disabled", b.Get("mxzadmin/modifynews.aspx?n_id=" + id));
        b.Post("mxzadmin/modifynews.aspx?n_id=" + id, "DeleteThisBtn");
        Assert.Equal("1", site.Db("select count(*) from news_t where n_id=" + id));
    }
}

/// <summary>
/// Exercises the link-category pages (alc, llc, mlc) and the link pages (alink, llink, mlink) end
/// to end, checking the HTML and the lc_t, link_t and log_t rows they change. Categories and links
/// each go through add, list, search, edit, single delete and delete-all. The log must gain exactly
/// one entry per action. Another test checks that empty category boxes are refused by client-side
/// validators. The last checks that a common admin sees the delete controls disabled and cannot
/// delete by posting anyway.
/// </summary>
public class LinkTests : IClassFixture<Site>
{
    private readonly Site site;

    public LinkTests(Site site) => this.site = site;

    [Fact]
    public void AddsListsFindsModifiesAndDeletesCategories()
    {
        Browser b = site.Admin();
        Assert.Contains("skip.aspx?type=okhandle&url=llc.aspx", b.Post("mxzadmin/alc.aspx", "YesPublishBtn", ("lc_name_tb", "Search engines"), ("lc_key_tb", "search"), ("lc_desc_tb", "Finders"), ("lc_order_tb", "2"), ("lc_parent_tb", "0")));
        b.Post("mxzadmin/alc.aspx", "YesPublishBtn", ("lc_name_tb", "News sites"), ("lc_key_tb", "news"), ("lc_desc_tb", "Papers"), ("lc_order_tb", "1"), ("lc_parent_tb", "0"));
        Assert.Contains("News sites", b.Get("mxzadmin/llc.aspx"));
        string found = b.Post("mxzadmin/llc.aspx", "SearchBtn", ("SearchTB", "engines"));
        Assert.Contains("Search engines", found);
        Assert.DoesNotContain("News sites", found);
        // A fresh browser that has not signed in must not get the search results.
        Assert.DoesNotContain("Search engines", site.Browser().Post("mxzadmin/llc.aspx", "SearchBtn", ("SearchTB", "engines")));

        string id = site.Db("select lc_id from lc_t where lc_name='Search engines'");
        string shown = b.Get("mxzadmin/mlc.aspx?lc_id=" + id);
        // The edit page must prefill every box with the value stored on add.
        foreach (string value in new[] { "Search engines", "search", "Finders", "2" }) Assert.Contains("value=\"" + value + "\"", shown);
        // Only name and order are posted; the expected row shows key, description and parent kept
        // as they were.
        Assert.Contains("skip.aspx?type=okhandle&url=llc.aspx", b.Post("mxzadmin/mlc.aspx?lc_id=" + id, "YesPublishBtn", ("lc_name_tb", "Engines"), ("lc_order_tb", "5")));
        Assert.Equal("Engines|search|Finders|5|0", site.Db("select lc_name, lc_key, lc_desc, lc_order, lc_parent from lc_t where lc_id=" + id));
        Assert.Contains("成功删除一种链接类别", b.Post("mxzadmin/mlc.aspx?lc_id=" + id, "CancelPublishBtn"));
        Assert.Equal("0", site.Db("select count(*) from lc_t where lc_id=" + id));

        // Delete-all empties lc_t, including the News sites category left over from above.
        Assert.Contains("skip.aspx?type=okhandle&url=llc.aspx", b.Post("mxzadmin/llc.aspx", "DeleteAllLBtn"));
        Assert.Equal("0", site.Db("select count(*) from lc_t"));
        // Five category entries: two adds, one update, one delete and one delete-all.
        Assert.Equal("5", site.Db("select count(*) from log_t where l_done like '%链接类别%'"));
    }

    [Fact]
    public void RequiresEveryCategoryBox()
    {
        // A browser runs these validators before posting; they are what refuses an empty name.
        string page = site.Admin().Get("mxzadmin/alc.aspx", "Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0 Safari/537.36");
        // The page was requested with a desktop Chrome user agent so that ASP.NET emits the client
        // validator script this line looks for.
        Assert.Contains("window.ValidatorOnSubmit()", page);
        foreach (string box in new[] { "lc_name_tb", "lc_key_tb", "lc_desc_tb", "lc_order_tb", "lc_parent_tb" })
            Assert.Contains(".controltovalidate = \"" + box + "\";", page);
        // Takes the src of the first WebResource.axd script tag; it is HTML-encoded in the page,
        // so it is decoded before fetching.
        string script = Browser.Attr(System.Text.RegularExpressions.Regex.Match(page, "<script src=\"/WebResource.axd[^>]*>").Value, "src");
        // That script must define the required-field check the page's validators call.
        Assert.Contains("RequiredFieldValidatorEvaluateIsValid", site.Browser().Get(System.Net.WebUtility.HtmlDecode(script)));
    }

    [Fact]
    public void AddsListsFindsModifiesAndDeletesLinks()
    {
        // Two categories are inserted directly so that the link form's category list has known
        // IDs.
        site.Db("insert into lc_t(lc_name,lc_order,lc_parent,lc_key,lc_desc) values('Tools',1,0,'t','d'),('Games',2,0,'g','d')");
        string tools = site.Db("select lc_id from lc_t where lc_name='Tools'"), games = site.Db("select lc_id from lc_t where lc_name='Games'");
        Browser b = site.Admin();
        Assert.Contains("<option value=\"" + games + "\">Games</option>", b.Get("mxzadmin/alink.aspx"));
        // The first link fills every box; the second, below, posts only name, URL and category.
        Assert.Contains("skip.aspx?type=okhandle&url=llink.aspx", b.Post("mxzadmin/alink.aspx", "YesPublishBtn", ("l_name_tb", "Compiler site"), ("l_url_tb", "http://c.example/"), ("l_lcid_ddl", games), ("l_order_tb", "3"),
            ("l_rel_ddl", "nofollow"), ("l_opener_ddl", "_self"), ("l_title_tb", "Builds"), ("l_audit_ddl", "1"), ("l_tj_ddl", "1"), ("l_color_ddl", "red")));
        b.Post("mxzadmin/alink.aspx", "YesPublishBtn", ("l_name_tb", "Editor site"), ("l_url_tb", "http://e.example/"), ("l_lcid_ddl", tools));
        Assert.Contains("Editor site", b.Get("mxzadmin/llink.aspx"));
        string found = b.Post("mxzadmin/llink.aspx", "SearchBtn", ("SearchTB", "Compiler"));
        Assert.Contains("Compiler site", found);
        Assert.DoesNotContain("Editor site", found);

        string id = site.Db("select l_id from link_t where l_name='Compiler site'");
        // Fields reads the form back as a name-to-value map, and the ten values must match what
        // was posted, in the same box order.
        var shown = Browser.Fields(b.Get("mxzadmin/mlink.aspx?l_id=" + id));
        Assert.Equal(new[] { "Compiler site", "http://c.example/", games, "3", "nofollow", "_self", "Builds", "1", "1", "red" },
            new[] { "l_name_tb", "l_url_tb", "l_lcid_ddl", "l_order_tb", "l_rel_ddl", "l_opener_ddl", "l_title_tb", "l_audit_ddl", "l_tj_ddl", "l_color_ddl" }.Select(f => shown[f]));
        // Four boxes change; the expected row shows rel, opener and tj kept from the first post.
        Assert.Contains("skip.aspx?type=okhandle&url=llink.aspx", b.Post("mxzadmin/mlink.aspx?l_id=" + id, "SaveModifyBtn", ("l_name_tb", "Compilers"), ("l_lcid_ddl", tools), ("l_color_ddl", "blue"), ("l_audit_ddl", "0")));
        Assert.Equal("Compilers|" + tools + "|blue|0|nofollow|_self|1", site.Db("select l_name, l_lcid, l_color, l_audit, l_rel, l_opener, l_tj from link_t where l_id=" + id));
        Assert.Contains("请求删除一条链接", b.Post("mxzadmin/mlink.aspx?l_id=" + id, "DeleteThisBtn"));
        Assert.Equal("0", site.Db("select count(*) from link_t where l_id=" + id));

        Assert.Contains("skip.aspx?type=okhandle&url=llink.aspx", b.Post("mxzadmin/llink.aspx", "DeleteAllLBtn"));
        Assert.Equal("0", site.Db("select count(*) from link_t"));
        // Five link entries: two adds, one update, one delete and one delete-all. The like filters
        // leave out the category entries.
        Assert.Equal("5", site.Db("select count(*) from log_t where l_done like '%链接%' and l_done not like '%类别%'"));
    }

    [Fact]
    public void ACommonAdminCannotDeleteLinksOrCategories()
    {
        // The link is inserted straight into the table, so no admin action is logged for it.
        site.Db("insert into link_t(l_name,l_url,l_order,l_lcid,l_audit,l_opener,l_rel,l_color,l_title,l_tj,l_date) values('Kept','u',0,1,0,'_blank','','black','',0,'d')");
        Browser b = site.Common();
        // For a common admin, both delete-all controls render as disabled anchors with no href.
        Assert.Contains("<a id=\"DeleteAllLBtn\" class=\"aspNetDisabled\">", b.Get("mxzadmin/llink.aspx"));
        Assert.Contains("<a id=\"DeleteAllLBtn\" class=\"aspNetDisabled\">", b.Get("mxzadmin/llc.aspx"));
        string id = site.Db("select l_id from link_t where l_name='Kept'");
        Assert.Matches("<input[^>]*name=\"DeleteThisBtn\"[^>]*disabled", b.Get("mxzadmin/mlink.aspx?l_id=" + id));
        // Posting the disabled button anyway must still leave the row in place.
        b.Post("mxzadmin/mlink.aspx?l_id=" + id, "DeleteThisBtn");
        Assert.Equal("1", site.Db("select count(*) from link_t where l_id=" + id));
    }
}

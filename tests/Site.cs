/*
 * Gives each test class its own running copy of the site. The constructor copies web/ into a
 * temporary Root, removes any database files and adds the test page setcode.aspx. It then picks a
 * free port, starts serve.sh and waits until main.aspx answers. Db runs SQL through sqlite3 on the
 * copy's site.db, and Admin and Common return Browsers signed in through the real login page.
 * Browser posts Web Forms pages by reading every input, textarea and select of the fetched page
 * and sending them back with the changed fields and the clicked button.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

// A fresh copy of web/ with a fresh database, served by serve.sh (nginx + fastcgi-mono-server4)
// on a free loopback port; disposed with its test class.
public sealed class Site : IDisposable
{
    public static readonly string Repo = FindRepo();
    /// <summary>
    /// A new GUID per fixture keeps the copies of different test classes apart.
    /// </summary>
    public readonly string Root = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
    public readonly string Url;
    private readonly Process server;

    public Site()
    {
        Copy(Path.Combine(Repo, "web"), Root);
        foreach (string f in Directory.GetFiles(Path.Combine(Root, "App_Data"), "*.db")) File.Delete(f);
        // Overwrites any existing copy; SignIn and the visitor test call this page to set the
        // check code for their session.
        File.Copy(Path.Combine(Repo, "tests", "site", "setcode.aspx"), Path.Combine(Root, "mxzadmin", "setcode.aspx"), true);
        // Port 0 makes the OS choose a free port; the listener stops at once so serve.sh can bind
        // that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        // Both streams are redirected and read asynchronously below, so the server's output never
        // fills an unread pipe.
        var start = new ProcessStartInfo("bash", Path.Combine(Repo, "serve.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
        start.Environment["PORT"] = port.ToString();
        start.Environment["SITE"] = Root;
        server = Process.Start(start);
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        using var probe = new HttpClient();
        // Up to 120 tries, 500 ms apart, about a minute. A refused connection surfaces from
        // .Result as AggregateException and is retried, and so is a non-success status.
        for (int i = 0; i < 120; i++)
        {
            try
            {
                if (probe.GetAsync(Url + "mxzadmin/main.aspx").Result.IsSuccessStatusCode) return;
            }
            catch (AggregateException) { }
            Thread.Sleep(500);
        }
        throw new Exception("site did not start");
    }

    public string Db(string sql)
    {
        // The database path and the SQL go as separate arguments. sqlite3 joins columns with | and
        // rows with newlines by default, which is why tests compare strings like a|b.
        var p = Process.Start(new ProcessStartInfo("sqlite3", new[] { Path.Combine(Root, "App_Data", "site.db"), sql }) { RedirectStandardOutput = true });
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        // Trim drops the trailing newline; a query with no rows yields an empty string.
        return output.Trim();
    }

    public Browser Browser() => new Browser(Url);

    // A browser signed in to the back office.
    public Browser Admin(string name = "siteadmin", string cipher = "siteadmin123")
    {
        Browser b = Browser();
        // A successful login response carries a skip.aspx?type=login link; any other response
        // fails the calling test here.
        Assert.Contains("skip.aspx?type=login", b.SignIn(name, cipher));
        return b;
    }

    // A browser signed in as a common admin (a_type "c"), added straight to the database.
    public Browser Common()
    {
        // Convert.ToHexString gives upper-case hex, so a_cipher holds the upper-case MD5 of the
        // password used below.
        string md5 = Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes("common123")));
        // The account is inserted only once per Site, so later calls reuse it.
        if (Db("select count(*) from admin_t where a_name='commonuser'") == "0")
            Db("insert into admin_t(a_name,a_cipher,a_type) values('commonuser','" + md5 + "','c')");
        return Admin("commonuser", "common123");
    }

    public void Dispose()
    {
        // Kill(true) ends the whole process tree started under bash; waiting for exit comes before
        // deleting Root so no files are still in use.
        server.Kill(true);
        server.WaitForExit();
        Directory.Delete(Root, true);
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from))
            if (!f.EndsWith("web/index.html") && !f.EndsWith("web/submiturl.html")) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (string d in Directory.GetDirectories(from))
        {
            string name = Path.GetFileName(d);
            // && binds tighter than ||: run is skipped at every depth, but our, help, daohang and
            // news are skipped only directly under web.
            if (name == "run" || from == Path.Combine(Repo, "web") && name is "our" or "help" or "daohang" or "news") continue;
            Copy(d, Path.Combine(to, name));
        }
    }

    private static string FindRepo()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "site.csproj"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }
}

// HttpClient with cookies that posts a Web Forms page as a browser does: every field of the form
// with its shown value, the fields given, and the button clicked.
public sealed class Browser
{
    private readonly HttpClient http;

    public Browser(string url)
    {
        // Each Browser has its own cookie container, so its session and sign-in persist across
        // calls and stay separate from other Browsers.
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(url) };
    }

    public HttpResponseMessage Response(string path) => http.GetAsync(path).Result;

    /// <summary>
    /// The status code is not checked; error pages are returned as text like any other page.
    /// </summary>
    public string Get(string path) => Response(path).Content.ReadAsStringAsync().Result;

    // As a browser that names itself: Web Forms sends validator scripts only to those it knows.
    public string Get(string path, string userAgent)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, path);
        request.Headers.UserAgent.ParseAdd(userAgent);
        return http.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
    }

    // button: a submit button's name, or a LinkButton's id (posted as __EVENTTARGET).
    public string Post(string path, string button, params (string, string)[] fields)
    {
        string page = Get(path);
        var form = Fields(page);
        // A matching submit input is sent as name=submit; otherwise the name goes into
        // __EVENTTARGET, as a LinkButton's postback script would send it. The match needs type
        // before name, in that order.
        if (Regex.IsMatch(page, "type=\"submit\" name=\"" + button + "\"")) form[button] = "submit";
        else form["__EVENTTARGET"] = button;
        // Given fields are applied last, so they override the page's values.
        foreach (var (name, value) in fields) form[name] = value;
        return Send(path, new FormUrlEncodedContent(form));
    }

    // Posts the form with a file chosen in its FileUpload.
    public string Upload(string path, string button, string fileField, string fileName, byte[] file, params (string, string)[] fields)
    {
        var form = Fields(Get(path));
        form[button] = "submit";
        foreach (var (name, value) in fields) form[name] = value;
        var content = new MultipartFormDataContent();
        foreach (var f in form) content.Add(new StringContent(f.Value), f.Key);
        // The file part carries its file name, which the banner test expects to see in the stored
        // path.
        content.Add(new ByteArrayContent(file), fileField, fileName);
        return Send(path, content);
    }

    public string Send(string path, HttpContent content) => http.PostAsync(path, content).Result.Content.ReadAsStringAsync().Result;

    public static Dictionary<string, string> Fields(string page)
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(page, "<input([^>]*)>"))
        {
            string type = Attr(m.Value, "type"), name = Attr(m.Value, "name");
            // Submit inputs are left out so only the clicked button is sent, and file inputs too;
            // an input with no value posts an empty string.
            if (name != null && type != "submit" && type != "file") form[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
        }
        foreach (Match m in Regex.Matches(page, "<textarea([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            form[Attr(m.Value, "name")] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        foreach (Match m in Regex.Matches(page, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(m.Groups[2].Value, "<option[^>]*>");
            // Takes the selected option, or else the first one, as a browser would.
            var chosen = options.FirstOrDefault(o => o.Value.Contains("selected")) ?? options.FirstOrDefault();
            if (chosen != null) form[Attr(m.Value, "name")] = WebUtility.HtmlDecode(Attr(chosen.Value, "value"));
        }
        return form;
    }

    public static string Attr(string tag, string name)
    {
        // Requiring whitespace before the name keeps "name" from matching inside data-name; only
        // double-quoted values are read.
        Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
        return m.Success ? m.Groups[1].Value : null;
    }

    public string SignIn(string name, string cipher, string code = "24680", string typed = "24680")
    {
        // setcode.aspx fixes this session's check code; with equal defaults the login passes, and
        // a different typed value would fail it.
        Get("mxzadmin/setcode.aspx?code=" + code);
        return Post("mxzadmin/login.aspx", "login_btn", ("a_name_tb", name), ("a_cipher_tb", cipher), ("mxzcheckcode_tb", typed));
    }
}

/*
 * Builds output pages from templates under mxztpls by creating AQControl objects. There is one
 * call each for the home, about, help, URL-submission and news-index templates, plus one call per
 * lc_t row and per news_t row. Output folders come from renmevanStr.getAppValue keys. The
 * constructed objects are never kept, so the work must happen inside the constructor or Main.
 */
using System.Data;
using System.Linq;
using System.Web;
using AQ;
namespace belriRen
{
    public sealed class renmevanHtml
    {
        public renmevanHtml()
        {
        }

        public static void htmlIndex()
        {
            AQControl aqc = new AQControl("mxztpls/index.html", ""); //生成首页静态
        }

        public static void htmlOur()
        {
            AQControl our = new AQControl("mxztpls/our/index.html", renmevanStr.getAppValue("ourpath"));     //生成关于我们首页静态
            AQControl help = new AQControl("mxztpls/help/index.html", renmevanStr.getAppValue("helppath"));      //生成服务帮助首页静态
            AQControl submiturl = new AQControl("mxztpls/submiturl.html", "");  //生成网址提交首页静态
            // Sends the buffered response to the client once the three pages have been built.
            HttpContext.Current.Response.Flush();
        }

        public static void htmlLc()
        {
            DataTable dt = miriNor.DbHelper.ESDsTable("select * from lc_t", "lc_t").Tables[0];

            AQControl aqc = new AQControl();
            // The whole table is loaded first; each row's lc_id is passed so that one page is
            // built per row.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                aqc.Main("mxztpls/dh.html", renmevanStr.getAppValue("daohangpath"), dt.Rows[i]["lc_id"].ToString());	//生成不同栏目静态
            }

            AQControl index = new AQControl("mxztpls/index.html", renmevanStr.getAppValue("daohangpath"));     //生成栏目首页静态
        }

        #region 生成新闻静态
        //生成新闻首页
        public static void htmlNewsIndex()
        {
            AQControl aqc = new AQControl();
            aqc.Main("mxztpls/news/index.html", renmevanStr.getAppValue("newspath"));
        }

        //生成新闻正文
        public static void htmlNews()
        {
            DataTable dt = miriNor.DbHelper.ESDsTable("select * from news_t", "news_t").Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                AQControl aqc = new AQControl("mxztpls/news/news.html", renmevanStr.getAppValue("newspath"), dt.Rows[i]["n_id"].ToString());
            }
        }
        #endregion
    }
}

/*
 * Builds a static page from a template file under the web root. It first expands each list block
 * from a fixed set of tables, then fills every remaining {$key} tag with content looked up by
 * name, and writes the result as UTF-8 without a byte order mark. The constructors that take
 * arguments generate the page at once; the parameterless one leaves that to a later Main call.
 * Tables and keys are cached for one call of make, so a repeated list or key is fetched once. A
 * current HttpContext is required for path mapping.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace AQ
{
    /// <summary>
    /// 静态页面生成：读取模板，替换标签，写入静态文件
    /// {$key} 为 seo_t 中该名称的内容；&lt;!--list:X--&gt;...&lt;!--/list--&gt; 按 X 的每一行重复，其中 {$列名} 为该行的列值
    /// </summary>
    public class AQControl
    {
        /// <summary>
        /// Singleline lets a block body span lines. The lazy .*? stops at the first closing marker,
        /// so a block inside a block would be closed by the inner block's end marker.
        /// </summary>
        private static readonly Regex listTag = new Regex(@"<!--list:(\w+)-->(.*?)<!--/list-->", RegexOptions.Singleline);
        /// <summary>
        /// Only word characters may sit inside the braces, so a tag like {$a-b} never matches and
        /// stays in the output as written.
        /// </summary>
        private static readonly Regex keyTag = new Regex(@"\{\$(\w+)\}");

        public AQControl()
        {
        }

        public AQControl(string _tpl, string _path)
        {
            Main(_tpl, _path);
        }

        public AQControl(string _tpl, string _path, string _id)
        {
            Main(_tpl, _path, _id);
        }

        //生成 path + 模板文件名
        public void Main(string _tpl, string _path)
        {
            // The path is joined by plain concatenation, so it must end with a separator: template
            // "tpl/index.html" with path "html/" writes "html/index.html".
            make(_tpl, _path + Path.GetFileName(_tpl), null);
        }

        //生成 path + 模板名_id.html
        public void Main(string _tpl, string _path, string _id)
        {
            // Template "tpl/news.html", path "html/" and id "7" write "html/news_7.html", and the
            // id also filters the list rows.
            make(_tpl, _path + Path.GetFileNameWithoutExtension(_tpl) + "_" + _id + ".html", _id);
        }

        private static void make(string _tpl, string _file, string _id)
        {
            HttpServerUtility server = HttpContext.Current.Server;
            string html = File.ReadAllText(server.MapPath("~/" + _tpl), Encoding.UTF8);

            Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>();
            // The order matters: inside a list body, tags naming a column of that list are filled
            // per row here, and any other tag is left for the key pass below.
            html = listTag.Replace(html, m => renderList(m.Groups[1].Value, m.Groups[2].Value, _id, tables));

            Dictionary<string, string> seo = new Dictionary<string, string>();
            html = keyTag.Replace(html, m =>
            {
                string key = m.Groups[1].Value;
                if (!seo.ContainsKey(key))
                {
                    // A name with no content becomes empty text, and that empty result is cached
                    // as well, so it is not queried again.
                    seo[key] = pririVex.seoDAL.getContentbyName(key) ?? string.Empty;
                }
                return seo[key];
            });

            string target = server.MapPath("~/" + _file);
            // CreateDirectory does nothing if the folder already exists, so regenerating a page
            // into the same folder works.
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            // Passing false keeps the byte order mark out of the written file.
            File.WriteAllText(target, html, new UTF8Encoding(false));
        }

        //同一模板中同名列表只读一次数据表
        private static string renderList(string _list, string _body, string _id, Dictionary<string, DataTable> _tables)
        {
            // Unknown list names return empty text, which removes the whole block from the page.
            // With an id given, only rows whose id column text equals it are kept; "images" has no
            // id column, so it is never filtered.
            string sql;
            string idColumn = null;
            switch (_list)
            {
                case "news":
                    sql = "select * from news_t order by n_id desc";
                    idColumn = "n_id";
                    break;
                case "lc":
                    sql = "select * from lc_t order by lc_order";
                    idColumn = "lc_id";
                    break;
                case "link":
                    sql = "select * from link_t where l_audit=1 order by l_order";
                    // For "link" the id is matched against l_lcid rather than the link's own key
                    // column.
                    idColumn = "l_lcid";
                    break;
                case "images":
                    sql = "select * from images_t order by i_order";
                    break;
                default:
                    return string.Empty;
            }

            if (!_tables.ContainsKey(_list))
            {
                // The list name doubles as the DataSet table name, which is why Tables[_list]
                // finds the filled table.
                _tables[_list] = miriNor.DbHelper.ESDsTable(sql, _list).Tables[_list];
            }
            DataTable dt = _tables[_list];
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                if (_id != null && idColumn != null && row[idColumn].ToString() != _id)
                {
                    continue;
                }
                // Tags that name no column of this table are returned unchanged through m.Value,
                // so make can still fill them from the name lookup.
                sb.Append(keyTag.Replace(_body, m => dt.Columns.Contains(m.Groups[1].Value) ? row[m.Groups[1].Value].ToString() : m.Value));
            }
            return sb.ToString();
        }
    }
}

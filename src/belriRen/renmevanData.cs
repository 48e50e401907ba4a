/*
 * Binds data to web-form controls and wraps ASP.NET session state. paged uses the _obj string to
 * pick a data class's paged or keyword-search source. It then sets the first, previous, next and
 * last buttons by comparing the current page with the page count, shows that count and binds the
 * Repeater. The session helpers read and write HttpContext.Current.Session, so they need a live
 * request with session state enabled. Values stored by sesMake are later read by sesExist, the
 * role checks and sesGetValue, and removed by sesReset or sesAbandon.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using belriRen;
using pririVex;

namespace belriRen
{
    public sealed class renmevanData
    {
        //数据分页方法
        public static bool paged(string _obj, string _key, int _currentPage, int _pageSize, Repeater _searchR, Label _pageCountLB, LinkButton _firstLBtn, LinkButton _preLBtn, LinkButton _nextLBtn, LinkButton _lastLBtn)
        {
            // When _obj matches none of the keys below, this fresh, unfilled source is what gets
            // bound. Each data class takes _currentPage as 1-based and turns it into a 0-based
            // index.
            PagedDataSource pdsT = new PagedDataSource();

            if (_obj == "admin")
            {
                pdsT = pririVex.adminDAL.paged(_pageSize, _currentPage);
            }

            if (_obj == "searchadmin")
            {
                pdsT = pririVex.adminDAL.searchPaged(_key, _pageSize, _currentPage);
            }

            if (_obj == "link")
            {
                pdsT = pririVex.linkDAL.paged(_pageSize, _currentPage);
            }

            if (_obj == "searchlink")
            {
                pdsT = pririVex.linkDAL.searchPaged(_key, _pageSize, _currentPage);
            }

            if (_obj == "lc")
            {
                pdsT = pririVex.lcDAL.paged(_pageSize, _currentPage);
            }

            if (_obj == "searchlc")
            {
                pdsT = pririVex.lcDAL.searchPaged(_key, _pageSize, _currentPage);
            }

            if (_obj == "msg")
            {
                pdsT = pririVex.msgDAL.paged(_pageSize, _currentPage);
            }

            if (_obj == "searchmsg")
            {
                pdsT = pririVex.msgDAL.searchPaged(_key, _pageSize, _currentPage);
            }

            if (_obj == "news")
            {
                pdsT = pririVex.newsDAL.paged(_pageSize, _currentPage);
            }

            if (_obj == "searchnews")
            {
                pdsT = pririVex.newsDAL.searchPaged(_key, _pageSize, _currentPage);
            }

            if (_obj == "log")
            {
                pdsT = pririVex.logDAL.paged(_pageSize, _currentPage);
            }

            if (_obj == "searchlog")
            {
                pdsT = pririVex.logDAL.searchPaged(_key, _pageSize, _currentPage);
            }

            //分页首页上一页按钮状态控制
            if (_currentPage == 1 && _currentPage != pdsT.PageCount)
            {
                // The four branches cover every mix of "is page 1" and "is the last page", so all
                // four buttons are set on every call. With 3 pages, page 1 lands here (first and
                // previous off), page 3 in the next branch, and page 2 in the last branch (all
                // on). With 1 page, the third branch turns all four off.
                _firstLBtn.Enabled = false;
                _preLBtn.Enabled = false;
                _nextLBtn.Enabled = true;
                _lastLBtn.Enabled = true;
            }
            //分页尾页下一页按钮状态控制
            else if (_currentPage == pdsT.PageCount && _currentPage != 1)
            {
                _firstLBtn.Enabled = true;
                _preLBtn.Enabled = true;
                _nextLBtn.Enabled = false;
                _lastLBtn.Enabled = false;
            }
            else if (_currentPage == pdsT.PageCount && _currentPage == 1)
            {
                _firstLBtn.Enabled = false;
                _preLBtn.Enabled = false;
                _nextLBtn.Enabled = false;
                _lastLBtn.Enabled = false;
            }
            else if (_currentPage != 1 && _currentPage != pdsT.PageCount)
            {
                // Any page other than 1 and PageCount lands here, including one past the end such
                // as page 5 of 3, which enables all four buttons.
                _firstLBtn.Enabled = true;
                _preLBtn.Enabled = true;
                _nextLBtn.Enabled = true;
                _lastLBtn.Enabled = true;
            }

            // PageCount comes from the row count and the page size set by the data class; the
            // label shows this total, not the current page.
            _pageCountLB.Text = pdsT.PageCount.ToString();
            _searchR.DataSource = pdsT;
            _searchR.DataBind();
            // The result is true on every path that gets here, so it carries no status.
            return true;
        }

        //下拉列表绑定方法
        public static bool ddlDataBind(DropDownList _ddl, DataSet _dsTable, string _textFiled, string _valueFiled)
        {
            // With a DataSet and no DataMember, the list binds to the set's first table, so
            // _textFiled and _valueFiled must name columns in that table.
            _ddl.DataSource = _dsTable;
            _ddl.DataTextField = _textFiled;
            _ddl.DataValueField = _valueFiled;

            _ddl.DataBind();
            return true;
        }

        //repeater控件绑定方法
        public static bool repeaterDataBind(Repeater _repeater, DataSet _ds)
        {
            _repeater.DataSource = _ds;
            _repeater.DataBind();
            return true;
        }

        //检查session的方法，传入session名称，返回session是否存在标记
        public static bool sesExist(string _sessionName)
        {
            // True only when a value exists and its text is non-empty, so a stored empty string
            // counts as absent.
            if (HttpContext.Current.Session[_sessionName] != null && HttpContext.Current.Session[_sessionName].ToString() != string.Empty)
                return true;
            else
                return false;
        }

        //检查session的方法，查看session是否是普通管理员权限
        public static bool sesIsCadmin(string _sessionName)
        {
            // The role is matched by exact string equality against the common-admin marker from
            // renmevanStr.
            if (HttpContext.Current.Session[_sessionName] != null && HttpContext.Current.Session[_sessionName].ToString() == belriRen.renmevanStr.getCommon())
                return true;
            else
                return false;
        }

        //检查session的方法，查看session是否是高级管理员权限
        public static bool sesIsSadmin(string _sessionName)
        {
            // Same test as sesIsCadmin but against the super-admin marker. A session holding the
            // common marker fails here, so a caller that accepts either role must check both.
            if (HttpContext.Current.Session[_sessionName] != null && HttpContext.Current.Session[_sessionName].ToString() == belriRen.renmevanStr.getSuper())
                return true;
            else
                return false;
        }

        //重置session的方法
        public static bool sesReset(string _sessionName)
        {
            // After both steps no value remains under this name, and sesExist returns false for
            // it.
            HttpContext.Current.Session[_sessionName] = null;
            HttpContext.Current.Session.Remove(_sessionName);

            return true;
        }

        //注销session的方法
        public static bool sesAbandon()
        {
            // Ends the whole session rather than one key, so every value set with sesMake is
            // dropped.
            HttpContext.Current.Session.Abandon();

            return true;
        }

        //返回session值的方法
        public static string sesGetValue(string _sessionName)
        {
            // The key must hold a value, so check with sesExist first; a missing key makes
            // ToString throw NullReferenceException.
            return HttpContext.Current.Session[_sessionName].ToString();
        }

        //创建session的方法
        public static bool sesMake(string _sessionName, string _sessionValue)
        {
            // Overwrites any value already stored under the name; the role checks compare against
            // this text.
            HttpContext.Current.Session[_sessionName] = _sessionValue;
            return true;
        }
    }
}

/*
 * Static, stateless string helpers: admin group values from renmevanModel.admin, AppSettings
 * lookup, length-limited trimming, MD5 and SHA1 hashing through FormsAuthentication, Chinese date
 * and weekday text, and a pass-through for search or login input.
 */
using System.Web.Security;
using System.Configuration;

namespace belriRen
{
    public sealed class renmevanStr
    {
        /// <summary>
        /// 获取超级管理员
        /// </summary>
        /// <returns>字符串型</returns>
        public static string getSuper()
        {
            renmevanModel.admin a_admin = new renmevanModel.admin();
            return a_admin.at_super;
        }

        /// <summary>
        /// 获取AppSettings[_key]
        /// </summary>
        /// <param name="_key"></param>
        /// <returns></returns>
        public static string getAppValue(string _key)
        {
            // A missing key makes the indexer yield null, so ToString throws
            // NullReferenceException instead of returning empty.
            return ConfigurationManager.AppSettings[_key].ToString();
        }

        /// <summary>
        /// 获取一般管理员用户组
        /// </summary>
        /// <returns>字符串型</returns>
        public static string getCommon()
        {
            renmevanModel.admin a = new renmevanModel.admin();
            return a.at_common;
        }

        /// <summary>
        /// 获取指定长度的字符串。长度小于limit则返回原字符串，反之做截取。
        /// </summary>
        /// <param name="_length">长度值</param>
        /// <param name="_str">字符串</param>
        /// <returns>截取后的字符串</returns>
        public static string getLenStr(int _length, string _str)
        {
            //截取
            if (_str.Length > _length)
            {
                // The length test uses the untrimmed string before trimming; with limit 5, "
                // abcdef" trims to "abcdef" and returns "abcde", while "  abc  " trims to "abc",
                // shorter than the limit, which is why Math.Min guards Substring.
                string trimmed = _str.Trim();
                return trimmed.Substring(0, System.Math.Min(_length, trimmed.Length));
            }
            else if (_str.Length <= _length)
            {
                return _str.Trim();

            }
            else
            {
                return _str.Trim();
            }
        }

        /// <summary>
        /// md5加密
        /// </summary>
        /// <param name="_text"></param>
        /// <returns></returns>
        public static string getMD5Encrypt(string _text)
        {
            //返回指定明文
            return FormsAuthentication.HashPasswordForStoringInConfigFile(_text, "MD5");

        }

        /// <summary>
        /// HashPasswordForStoringInConfigFile returns uppercase hex, 32 characters for MD5 and 40
        /// for SHA1.
        /// </summary>
        public static string getSHA1Encrypt(string _text)
        {
            //返回指定明文
            return FormsAuthentication.HashPasswordForStoringInConfigFile(_text, "SHA1");
        }

        /// <summary>
        /// 获取当前日期
        /// </summary>
        /// <returns></returns>
        public static string getDate()
        {
            // Uses the server's local clock, with month and day padded to two digits.
            return System.DateTime.Now.ToString("yyyy年MM月dd日");
        }

        /// <summary>
        /// 获取当前星期x
        /// </summary>
        /// <returns></returns>
        public static string getWeek()
        {
            string[] weekDays = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };

            // DayOfWeek counts Sunday as 0, so the array begins with 星期日.
            return weekDays[(int)System.DateTime.Now.DayOfWeek];
        }

        /// <summary>
        /// sql字符串(防注入由数据类转义单引号完成；删除关键字会改坏正常的账号、密码和搜索词，这里原样返回)
        /// </summary>
        /// <param name="_key"></param>
        /// <returns></returns>
        public static string sqlInjection(string _key)
        {
            return _key;
        }
    }
}

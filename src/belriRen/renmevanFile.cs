/*
 * Wraps System.IO and WebForms FileUpload helpers for existence checks, guarded deletes, integer
 * size readings and saving an uploaded image under an application-relative folder. Only
 * getUploadPath writes to disk. It returns the relative path to store, or null when nothing was
 * posted or the extension is not an allowed image type.
 */
using System.Web.UI.WebControls;
using System.IO;
using System.Web;

namespace belriRen
{
    public sealed class renmevanFile
    {
        /// <summary>
        /// 文件是否存在
        /// </summary>
        /// <param name="_filePath"></param>
        /// <returns></returns>
        public static bool fileIsTrue(string _filePath)
        {
            return File.Exists(_filePath);
        }

        /// <summary>
        /// 删除指定路径的文件
        /// </summary>
        /// <param name="_filePath">需要删除文件的路径</param>
        public static void deleteFile(string _filePath)
        {
            // The existence check lets a missing file pass silently, with no call to File.Delete.
            if (File.Exists(_filePath))
            {
                File.Delete(_filePath);
            }
        }

        public static int getFileSizeK(FileUpload _fu)
        {
            // Integer division truncates, e.g. 1500 bytes gives 1 and 1023 bytes gives 0.
            return _fu.PostedFile.ContentLength / 1024;
        }

        public static int getFileSizeM(FileUpload _fu)
        {
            // 3,000,000 bytes gives 2; anything under 1,048,576 bytes gives 0.
            return _fu.PostedFile.ContentLength / 1024 / 1024;
        }

        public static string getUploadPath(FileUpload _fu, string _savePath)
        {
            if (_fu.PostedFile.FileName != string.Empty)
            {
                //从_fu.PostedFile.FileName中获取扩展名和文件名
                string FileExt = Path.GetExtension(_fu.FileName).ToLowerInvariant();
                // The client's own file name is kept, so uploads with equal names map to the same
                // saved path.
                string FileName = Path.GetFileName(_fu.FileName);

                //判断图片格式
                if (FileExt != ".jpg" && FileExt != ".png" && FileExt != ".gif")
                {
                    return null;
                }
                else
                {
                    //保存上传的文件，并返回转行字符串给数据库。
                    _fu.PostedFile.SaveAs(HttpContext.Current.Server.MapPath(_savePath + FileName));
                    // The name is appended directly, so _savePath must end with a separator; the
                    // same string is both mapped for saving and returned.
                    return _savePath + FileName;
                }

            }
            else
            {
                return null;
            }

        }

    }
}

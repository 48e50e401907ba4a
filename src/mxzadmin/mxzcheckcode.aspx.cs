/*
 * Serves the login code image as a GIF. CreateCheckCodeString makes five random digits and stores
 * them in session under mxzcheckcode, where login.aspx compares them. Page_Load draws them over a
 * grey background crossed by three left-to-right and three top-to-bottom random lines.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;

public partial class post_mxzcheckcode : Page
{
    #region 随机生成五位数字码
    /// <summary>
    /// 随机生成五位随机验证码
    /// </summary>
    /// <returns></returns>
    private String CreateCheckCodeString()
    {
        char[] arrChar = new char[] {'0','1','2','3','4','5','6','7','8','9'};
        String sn = String.Empty;
        using (RandomNumberGenerator rng = new RNGCryptoServiceProvider())
        {
            byte[] buffer = new byte[1];
            // limit is 256 - 256 % 10 = 250, so bytes from 250 to 255 are drawn again. Each digit
            // 0–9 then comes from exactly 25 byte values, so the low digits are not favoured.
            int limit = 256 - 256 % arrChar.Length;
            for (int i = 0; i < 5; i++)
            {
                do
                {
                    rng.GetBytes(buffer);
                }
                while (buffer[0] >= limit);
                sn += arrChar[buffer[0] % arrChar.Length];
            }
        }
        //存储验证码
        Session.Add("mxzcheckcode", sn);
        //返回随机数
        return sn;
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        int imgWidht = 75, imgHeight = 23;
        Font imgFont = new Font("Arial", 15, FontStyle.Bold);
        Brush imgBrush = new SolidBrush(ColorTranslator.FromHtml("#10A5E9"));
        Pen linePen1 = new Pen(ColorTranslator.FromHtml("#E4A728"), 0);
        Pen linePen2 = new Pen(ColorTranslator.FromHtml("#D4FB95"), 0);
        Bitmap image = new Bitmap(imgWidht, imgHeight);
        Graphics imageGraphics = Graphics.FromImage(image);
        imageGraphics.Clear(ColorTranslator.FromHtml("#F0F0F0"));
        RectangleF imgRectangle = new RectangleF(10, 1, imgWidht, imgHeight);
        // System.Random only places the noise lines; the digits come from the cryptographic
        // generator.
        Random rnd = new Random();
        for (int i = 0; i < 3; i++)
        {
            Point point1 = new Point(0, rnd.Next(imgHeight));
            Point point2 = new Point(imgWidht, rnd.Next(imgHeight));
            imageGraphics.DrawLine(linePen1, point1, point2);
        }
        for (int i = 0; i < 3; i++)
        {
            Point point1 = new Point(rnd.Next(imgWidht), 0);
            Point point2 = new Point(rnd.Next(imgWidht), imgHeight);
            imageGraphics.DrawLine(linePen2, point1, point2);
        }
        // The code is created and stored while the image is drawn, so each fetch replaces the code
        // that the next login attempt is compared against.
        imageGraphics.DrawString(CreateCheckCodeString(), imgFont, imgBrush, imgRectangle);
        try
        {
            image.Save(Response.OutputStream, ImageFormat.Gif);
        }
        finally
        {
            // Disposal happens in finally, so the drawing objects are released even when writing
            // to the response throws.
            imageGraphics.Dispose();
            image.Dispose();
            imgFont.Dispose();
            imgBrush.Dispose();
            linePen1.Dispose();
            linePen2.Dispose();
        }
    }
}

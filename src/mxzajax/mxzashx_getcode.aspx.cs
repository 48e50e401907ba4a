/*
 * Draws a five-digit numeric code on a small bitmap over random noise lines and writes it to the
 * response as a GIF. The same code is kept in session under "mxzcheckcode", and mxzashx_make
 * compares the submitted form field against it. Profile and ApplicationInstance only give typed
 * access to the context's objects.
 */
using System;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Drawing;
using System.Drawing.Imaging;

public partial class mxzashx_getcode : System.Web.UI.Page
{
    #region 我们为我们自己创建的类Profile  进行了自动的编码智能提示
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }
    //全局应用程序类 Global
    new protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    #endregion 结束 创建类Profile

    /// <summary>
    /// Each call overwrites the session value, so only the most recently drawn image's code will
    /// match.
    /// </summary>
    private string CreateCheckCodeString()
    {

        //可以自行定义字符类型
        char[] strAry ={    '0','1','2','3','4','5','6','7','8','9' };

        string checkCode = "";

        Random random = new Random();

        // Digits are picked independently, so repeats and a leading zero are possible, for example
        // "07007".
        for (int i = 0; i < 5; i++)
        {

            checkCode += strAry[random.Next(strAry.Length)];

        }
        //将验证码写入Session，不发给访客
        Session["mxzcheckcode"] = checkCode;

        return checkCode;

    }
    //实现图片方法
    protected void Page_Load(object sender, EventArgs e)
    {
        //设置画布大小及相关文字属性
        int iwidth = 70;
        // The canvas is 70 by 25 pixels, which is sized to fit five bold 14-point digits.
        int iheight = 25;

        Font font = new Font("Arial", 14, (FontStyle.Bold));
        Brush brush = new SolidBrush(ColorTranslator.FromHtml("#940000"));

        Pen p1 = new Pen(ColorTranslator.FromHtml("#E4A728"), 0);
        Pen p2 = new Pen(ColorTranslator.FromHtml("#D4FB95"), 0);

        Bitmap b = new Bitmap(iwidth, iheight);
        Graphics g = Graphics.FromImage(b);

        g.Clear(ColorTranslator.FromHtml("#F0F0F0"));

        // The text box starts 5 pixels right and 2 down, so the digits stay clear of the edge.
        // Text past the right edge is clipped.
        RectangleF rect = new RectangleF(5, 2, iwidth, iheight);
        Random r = new Random();
        // Three lines span left to right at random heights and three span top to bottom at random
        // widths. They are drawn before the text, so the digits stay on top.
        for (int i = 0; i < 3; i++)
        {
            Point p11 = new Point(0, r.Next(iheight));
            Point p12 = new Point(iwidth, r.Next(iheight));
            g.DrawLine(p1, p11, p12);
        }
        for (int i = 0; i < 3; i++)
        {
            Point p21 = new Point(r.Next(iwidth), 0);
            Point p22 = new Point(r.Next(iwidth), iheight);
            g.DrawLine(p2, p21, p22);
        }

        // The code is created and stored in session here, during drawing, so the session always
        // matches the image being sent.
        g.DrawString(CreateCheckCodeString(), font, brush, rect);
        // The finally releases every GDI+ object even when writing the image to the response
        // stream throws.
        try
        {
            b.Save(Response.OutputStream, ImageFormat.Gif);
        }
        finally
        {
            g.Dispose();
            b.Dispose();
            font.Dispose();
            brush.Dispose();
            p1.Dispose();
            p2.Dispose();
        }

    }
}

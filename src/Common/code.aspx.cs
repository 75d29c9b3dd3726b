/*
 * Serves a verification-code image. It turns off caching and fills an M_Code model with the size,
 * fonts, alphabet, colors and border settings. It then draws a random string of letterCount
 * characters through B_Code and stores it in Session["Code"] as Function.Encrypt(code, 0) before
 * writing the image through the current Context. LinkForm.aspx checks its submitted code against
 * this session value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Imaging;
using D.Common;
using D.BLL;
using D.Model;

public partial class Common_Code : System.Web.UI.Page
{
    private int letterWidth = 16;    //每个字符的宽度
    private int letterHeight = 22;  //字符的高度
    private int letterCount = 4;    //字母个数
    /// <summary>
    /// The alphabet is read as one comma-separated string. This initializer runs for each page
    /// instance, so each request reads it again.
    /// </summary>
    private string[] chars = Function.GerVerCode().Split(',');   //字母表
    private string[] fonts = { "Arial", "Georgia" };    //字体表

    B_Code bllCode = new B_Code();
    M_Code modelCode = new M_Code();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Turning off caching makes a reload of the image URL reach this page again instead of
        // showing a cached picture with an old code.
        Response.Expires = 0;
        Response.Buffer = true;
        Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
        Response.AddHeader("pragma", "no-cache");
        Response.CacheControl = "no-cache";

        modelCode.letterWidth = letterWidth;
        modelCode.letterHeight = letterHeight;
        modelCode.letterCount = letterCount;
        modelCode.fonts = fonts;
        modelCode.chars = chars;
        modelCode.BgColor = Color.White;
        modelCode.Bold = true;
        modelCode.FontColor = bllCode.GetRandomColor();
        modelCode.FontSize = 12;
        modelCode.FontXY = 1;
        modelCode.Pen = true;
        modelCode.PenNum = 10;
        modelCode.RandomColor = true;
        modelCode.IsBorder = true;
        modelCode.BorderColor = Color.LightGray;

        // The session value is set before the image is written, so it already holds the code that
        // is drawn.
        string code = bllCode.GetRandomNumberString(modelCode, letterCount);
        Session["Code"] = Function.Encrypt(code, 0);
        bllCode.CreateImage(modelCode, code, Context);
    }
}

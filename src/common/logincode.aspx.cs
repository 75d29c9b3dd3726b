/*
 * Serves a login check image. Page_Load draws a four-character random code and keeps its
 * lowercased, encrypted form in Session["LoginCode"]. It then streams the code as a noisy JPEG.
 * Each request replaces the previous code, and the session value is set before the image is
 * written.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using D.Common;

public partial class common_logincode : System.Web.UI.Page
{
    /// <summary>
    /// A comma-separated pool of characters that the code is drawn from; CreateRandomCode splits it
    /// on each call.
    /// </summary>
    public string charSet = "0,1,2,3,4,5,6,8,9,A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z";

    protected void Page_Load(object sender, EventArgs e)
    {
        string codeText = CreateRandomCode(4);
        Session["LoginCode"] = Function.Encrypt(codeText.ToLower(),0);
        CreateImage(codeText, this.Context);
    }
    ///<summary>   
    ///产生四个数的随机数   
    ///</summary>   
    private string CreateRandomCode(int n)
    {
        string _string = charSet;
        string[] vcArray = _string.Split(',');
        string randcode = "";
        int temp = -1;

        for (int i = 0; i < n; i++)
        {
            // If a draw repeats the previous one, the whole code starts over, so no two
            // neighbouring characters are the same.
            int t = NextSecureInt(vcArray.Length - 1);
            if (temp == t)
            {
                return CreateRandomCode(n);
            }
            temp = t;

            randcode += vcArray[t];
        }
        return randcode;
    }

    private static int NextSecureInt(int max)
    {
        // Returns a value from 0 to max - 1, taken by modulo from four cryptographic random bytes.
        // It returns 0 when max is not positive.
        if (max <= 0) return 0;
        byte[] buffer = new byte[4];
        using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
        {
            rng.GetBytes(buffer);
        }
        return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)max);
    }

    //创建一个Image文件   
    private void CreateImage(string checkCode, HttpContext context)
    {
        // Each character gets 13 pixels of width, so four characters make a 52 by 21 image.
        int iwidth = checkCode.Length * 13;
        System.Drawing.Bitmap image = new System.Drawing.Bitmap(iwidth, 21);
        Graphics g = Graphics.FromImage(image);
        System.Drawing.Font f = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
        System.Drawing.Brush b = new System.Drawing.SolidBrush(Color.Black);
        g.Clear(Color.White);
        g.DrawString(checkCode, f, b, 0, 1);
        Pen blackPen = new Pen(Color.Gray, 0);
        Random rand = new Random();
        // Five random gray lines and thirty gray pixels are drawn over the text to clutter the
        // image.
        for (int i = 0; i < 5; i++)
        {
            int x = rand.Next(image.Width);
            int y = rand.Next(image.Height);
            int x1 = rand.Next(image.Width);
            int y1 = rand.Next(image.Height);

            g.DrawLine(blackPen, x, y, x1, y1);
        }
        for (int i = 0; i < 30; i++)
        {
            int x = rand.Next(image.Width);
            int y = rand.Next(image.Height);
            image.SetPixel(x, y, Color.Gray);
        }
        g.DrawRectangle(new Pen(Color.Gray), 0, 0, image.Width - 1, image.Height - 1);
        MemoryStream ms = new MemoryStream();
        image.Save(ms, ImageFormat.Jpeg);
        // Clearing the content first leaves only the JPEG bytes in the response.
        context.Response.ClearContent();
        context.Response.ContentType = "image/Jpeg";
        context.Response.BinaryWrite(ms.ToArray());
        g.Dispose();
        image.Dispose();
    }
}

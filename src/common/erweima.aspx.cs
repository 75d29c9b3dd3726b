/*
 * Renders a QR code as a JPEG image. The text comes from the query value t and is Base64-decoded
 * through D.Common.Function.DecodeBase64 unless is64 is given as something other than 1. Scale and
 * version also come from the query string. creatQRCodeImage configures a ThoughtWorks
 * QRCodeEncoder for byte mode and error correction level H, encodes the text as UTF-8 and writes
 * the image bytes to the response.
 */
using System;
using System.Web;

public partial class common_erweima : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    string t = string.Empty;
    string encoding = "1";
    int scale = 3;
    int version = 10;
    int is64 = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // t, scale and version are read with no null check, so a request missing any of them
        // throws NullReferenceException.
        t = Request.QueryString["t"].ToString();
        if (!string.IsNullOrEmpty(Request.QueryString["is64"]))
        {
            try
            {
                this.is64 = int.Parse(Request.QueryString["is64"]);
            }
            catch
            {
            }
        }
        // Convert.ToInt16 throws on non-numeric or out-of-range text, so these two values have no
        // default here.
        scale = Convert.ToInt16(Request.QueryString["scale"].ToString());
        version = Convert.ToInt16(Request.QueryString["version"].ToString());
        if (is64 == 1)
        {
            creatQRCodeImage(D.Common.Function.DecodeBase64(t), Context);
        }
        else
        {
            creatQRCodeImage(t, Context);
        }
    }

    protected void creatQRCodeImage(string t, System.Web.HttpContext context)
    {
        ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
        // encoding is never reassigned in this class, so BYTE mode is always chosen.
        if (encoding == "1")
        {
            qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
        }
        else if (encoding == "2")
        {
            qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC;
        }
        else if (encoding == "3")
        {
            qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.NUMERIC;
        }
        try
        {
            // If setting the scale throws, 4 is used instead; a version that throws falls back to
            // 5 below.
            qrCodeEncoder.QRCodeScale = scale;
        }
        catch (Exception)
        {
            qrCodeEncoder.QRCodeScale = 4;
        }
        try
        {
            qrCodeEncoder.QRCodeVersion = version;
        }
        catch (Exception)
        {
            qrCodeEncoder.QRCodeVersion = 5;
        }
        // model is fixed at "H", so only the H branch runs.
        string model = "H";
        if (model == "L")
        {
            qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.L;
        }
        else if (model == "M")
        {
            qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
        }
        else if (model == "Q")
        {
            qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.Q;
        }
        else if (model == "H")
        {
            qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.H;
        }
        try
        {
            System.IO.MemoryStream MSImage = new System.IO.MemoryStream();
            // The image is saved to memory first, so the response is cleared and written only when
            // encoding and saving succeed; any exception is swallowed and nothing is written by
            // this method.
            qrCodeEncoder.Encode(t, System.Text.Encoding.UTF8).Save(MSImage, System.Drawing.Imaging.ImageFormat.Jpeg);
            context.Response.ClearContent();
            context.Response.ContentType = "image/Jpeg";
            context.Response.BinaryWrite(MSImage.ToArray());
        }
        catch (Exception)
        {
        }
    }
}

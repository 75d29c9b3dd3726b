/*
 * A user control wrapping a text editor. On first load it styles a visible HtmlEdit box and a
 * hidden txtContent box, and attaches client-side handlers that receive this control's ClientID.
 * Its properties expose the hidden box's text, the client id, a file path and a size. Content
 * reads and writes txtContent directly, so a page sets or reads the editor text through this
 * control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.Model;
using D.BLL;

public partial class kf_Message : System.Web.UI.UserControl
{
    private int _width = 100;
    private int _height = 300;
    /// <summary>
    /// Read when the control is constructed, so the markup gets the application root path as a
    /// plain string.
    /// </summary>
    protected string param = D.Common.Param.ApplicationRootPath;
    protected string _filePath;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            this.HtmlEdit.Attributes.Add("style", "margin: 0px;padding: 0px;height: 80px;width: 100%;word-break: break-all;word-wrap: break-word;");
            // Passing ClientID lets each instance on a page call CloneText with its own id.
            this.HtmlEdit.Attributes["onblur"] = "CloneText('" + ClientID + "');";
            txtContent.Attributes.Add("style", "display:none;word-break: break-all; word-wrap: break-word;");
            // The id handed to OnMouseUp is EditorChildID followed by the literal suffix
            // _txtContent.
            txtContent.Attributes.Add("onmouseup", "OnMouseUp('" + this.EditorChildID + "_txtContent')");
        }
    }

    /// <summary>
    /// 编辑器的文本属性
    /// </summary>
    public string Content
    {
        set
        {
            this.txtContent.Text = value;
        }
        get
        {
            return this.txtContent.Text;
        }
    }
    /// <summary>
    /// 编辑器的客户端ID
    /// </summary>
    public string EditorChildID
    {
        get
        {
            return this.ClientID;
        }
    }
    /// <summary>
    /// 文件路径
    /// </summary>
    public string FilePath
    {
        get
        {
            return this._filePath;
        }
        set
        {
            // The value is stored already prefixed with the application path and HTML-encoded, so
            // with path /site and value /a.txt the getter returns /site/a.txt.
            this._filePath = Server.HtmlEncode(Request.ApplicationPath + value);
        }
    }
    /// <summary>
    /// 编辑器的宽度
    /// </summary>
    public int Width
    {
        get
        {
            return this._width;
        }
        set
        {
            _width = value;
        }
    }
    /// <summary>
    /// 编辑器的高度
    /// </summary>
    public int Height
    {
        get
        {
            return this._height;
        }
        set
        {
            _height = value;
        }
    }
}

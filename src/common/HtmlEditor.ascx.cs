/*
 * User control for an HTML editor built from the element HtmlEdit and a hidden text box txtContent
 * that holds the content. On first load it sizes both from Width, as a percent, and Height, in
 * pixels. It also wires blur and mouse-up script handlers keyed by the control's client id, and
 * fills the FontColor list from B_FontColor.ColorList. Content reads and writes txtContent.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

public partial class common_HtmlEditor : System.Web.UI.UserControl
{
    /// <summary>
    /// Width is a percentage and Height a pixel count, as used in the styles built in Page_Load.
    /// </summary>
    private int _width = 100;
    private int _height = 300;
    D.BLL.B_FontColor bllFontColor = new D.BLL.B_FontColor();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            this.HtmlEdit.Attributes.Add("style", "border-right: 0px; margin: 0px; padding: 0px;border-top: 0px; border-left: 0px; border-bottom: 0px; height: " + Height + "px; width: " + Width + "%;word-break: break-all; word-wrap: break-word;");
            // On blur the client script receives this control's ClientID, which also prefixes the
            // text box id used below.
            this.HtmlEdit.Attributes["onblur"] = "CloneText('" + this.ClientID + "');";

            // The hidden text box is 52 px taller than the edit area; the default height of 300
            // gives 352.
            int HeightNum = Height + 52;
            this.txtContent.Attributes.Add("style", "display:none;height: " + HeightNum + "px; width: " + Width + "%;word-break: break-all; word-wrap: break-word;");
            List<string> cList = new List<string>();
            cList = bllFontColor.ColorList();
            // Each option's text and value are the color string, and its background shows that
            // color.
            for (int i = 0; i < cList.Count; i++)
            {
                FontColor.Items.Add(new ListItem(cList[i].ToString(), cList[i].ToString()));
                FontColor.Items[i].Attributes.Add("style", "background-color:" + cList[i].ToString());
            }
            txtContent.Attributes.Add("onmouseup", "OnMouseUp('" + EditorChildID + "_txtContent')");
        }
    }

    #region 公共属性

    /// <summary>
    /// 编辑器的内容
    /// </summary>
    public string Content
    {
        get { return this.txtContent.Text; }
        set { this.txtContent.Text = value; }
    }

    public string EditorChildID
    {
        get
        {
            return this.ClientID;
        }
    }

    /// <summary>
    /// 配置文件路径
    /// </summary>
    protected string _filePath;
    public string FilePath
    {
        get
        {
            return _filePath;
        }
        set
        {
            // Stored HTML-encoded and prefixed with the application path, e.g. '/site' plus
            // '/cfg.xml' gives '/site/cfg.xml'.
            _filePath = Server.HtmlEncode(Request.ApplicationPath + value);
        }
    }

    public int Width
    {
        set
        {
            _width = value;
        }
        get
        {
            return _width;
        }
    }

    public int Height
    {
        set
        {
            _height = value;
        }
        get
        {
            return _height;
        }
    }
    #endregion 
}

/*
 * Builds an InfoBrowse label tag for one info model and hands it back to the page that opened this
 * dialog. Page_Load reads the Html and ModelId query values on every request, so the postback
 * handler still sees them. The first load binds the style lists and, when Html carries a tag,
 * preselects its style through GetShow. Button3_Click either passes a new tag to WinOpenLhgDialog
 * or swaps it into Html and writes the result into the parent's editor.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using D.Common;
using D.BLL;
using D.DBUtility;
using D.Model;

public class admin_label_infobrowse : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Repeater Repeater2;
    protected Repeater Repeater7;
    protected TextBox txtInfoBrowseStyleName;
    protected TextBox txtInfoBrowseStyleId;
    protected Button Button3;
    protected HtmlForm form1;

    protected int ModelId;

    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    private D.Model.M_Style modelStyle = new D.Model.M_Style();
    private string html = string.Empty;
    private D.BLL.B_Common bllCommon = new D.BLL.B_Common();

    protected void Page_Load(object sender, EventArgs e)
    {
        //权限检查
        bllAdmin.CheckIsLogin("Label");
        if (!string.IsNullOrEmpty(Request.QueryString["Html"]))
        {
            try
            {
                html = Request.QueryString["Html"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { }
        }
        // ModelId stays 0 when it is absent or not numeric.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
            Function.AdminMsg(0, "<li>该模型不存在或已经删除</li><li><a href='javascript:window.close()'>关闭本页</a></li>");
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            // The style name box is read-only in the browser; only the style id box is read on
            // submit.
            txtInfoBrowseStyleName.Attributes.Add("readonly", "");

            DataTable dt = bllStyle.GetModelStyle(modelInfoModel.TableName);
            DataView dv = new DataView(dt);
            DataView dv2 = new DataView(bllStyle.GetCommonageStyle());
            // Lists only model styles with UseType 4; Repeater7 lists the common styles
            // unfiltered.
            dv.RowFilter = "UseType=4";
            Repeater2.DataSource = dv;
            Repeater2.DataBind();
            Repeater7.DataSource = dv2;
            Repeater7.DataBind();

            if (html.Length > 0)
                GetShow();
        }
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        string StyleId = txtInfoBrowseStyleId.Text;
        if (StyleId == "0" || StyleId.Length == 0)
            Function.AlertJsSkip("请选择样式", Request.Url.AbsoluteUri);
        // StyleId 7 with ModelId 3 gives {$D Id="InfoBrowse" ModelId="3" StyleId="7"
        // ParamValue=""/}.
        string labelStr = "{$D Id=\"InfoBrowse\" ModelId=\"" + ModelId + "\" StyleId=\"" + StyleId + "\" ParamValue=\"\"/}";
        if (html.Length == 0)
        {
            Response.Write(bllCommon.WinOpenLhgDialog(labelStr, 5));
            return;
        }
        // Replaces each {$D .../} tag that has an Id attribute with the new tag; \b keeps ModelId
        // and StyleId from matching. It then escapes the text for a single-quoted JavaScript
        // string. Backslashes go first so the escapes added later aren't doubled, and < and >
        // become \x3C and \x3E.
        labelStr = Regex.Replace(html, @"{\$D.*?\bid=""(.*?)"".*?/}", labelStr, RegexOptions.IgnoreCase).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t").Replace("<", "\\x3C").Replace(">", "\\x3E");
        Response.Write("<script>window.parent.ObriLin_$(\"txtHtml\").focus();window.parent.ObriLin_$(\"txtHtml\").value = '" + labelStr + "';window.parent.ObriLin_$(\"txtTypeId\").value=5;frameElement.api.close();</script>");
    }

    private void GetShow()
    {
        string StyleId = "0";
        // StyleId starts at "0" and is read from the existing tag; a style found by that id fills
        // both boxes.
        bllCreate.GetParamValue(html, "StyleId", ref StyleId);
        modelStyle = bllStyle.GetModel(int.Parse(StyleId));
        if (modelStyle != null)
        {
            txtInfoBrowseStyleName.Text = modelStyle.Name;
            txtInfoBrowseStyleId.Text = StyleId;
        }
    }
}

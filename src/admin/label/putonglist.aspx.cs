/*
 * Admin dialog that builds a list-label tag of the form {$D Id="...InfoList" .../}, or rewrites
 * one passed in. Page_Load checks the "Label" permission, reads the existing tag text from the
 * Html query value and the ModelId, loads the info model, and on first load binds the style
 * repeaters and a checkbox per bit field of the model's table. When tag text is supplied, GetShow
 * parses its attributes back into the controls. Button1_Click composes a new tag from the
 * controls. With no incoming text, the tag is handed to WinOpenLhgDialog. Otherwise, it replaces
 * the tag inside the incoming text and writes a script that puts the result, escaped by
 * JsStringEncode, into the parent window's txtHtml.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;

/// <summary>
/// 说明：列表标签类
/// </summary>
public class admin_label_putonglist : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlLink CssName;
    protected DropDownList ColumnType;
    protected CheckBox IsChildColumn;
    protected CheckBox IsParentColumn;
    protected TextBox txtSelectColumn;
    protected TextBox txtInfoNum;
    protected RadioButtonList Layout;
    protected RadioButtonList RadDirectionList_1;
    protected TextBox txtColumn;
    protected TextBox txtDivRepP;
    protected TextBox txtDivRepId;
    protected TextBox txtDivRepClass;
    protected Repeater Repeater1;
    protected Repeater Repeater5;
    protected TextBox txtStyleName;
    protected TextBox txtStyleId;
    protected TextBox txtDateRange;
    protected TextBox txtOrderName;
    protected TextBox txtOrderId;
    protected TextBox txtLength;
    protected TextBox txtFormatTimeName;
    protected TextBox txtFormatTimeId;
    protected CheckBoxList ChkWhere;
    protected RadioButtonList radioLink;
    protected TextBox txtRowInsert;
    protected TextBox txtInsertHtml;
    protected CheckBox ajax1;
    protected CheckBox ajax2;
    protected TextBox Timer;
    protected Button Button1;
    protected HtmlForm form1;
    protected Literal LitMsg;
    /// <summary>
    /// Stays 0 if ModelId is missing or not an integer. Button1_Click writes this value into the
    /// tag's ModelId attribute.
    /// </summary>
    protected int ModelId;

    protected DefaultProfile Profile
    {
        get { return ((DefaultProfile)(this.Context.Profile)); }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    B_Admin bllAdmin = new B_Admin();
    B_Style bllStyle = new B_Style();
    B_Field bllField = new B_Field();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Create bllCreate = new B_Create();
    M_Style modelStyle = new M_Style();
    /// <summary>
    /// The existing tag text; empty means create mode. This choice decides whether GetShow runs and
    /// which branch Button1_Click takes.
    /// </summary>
    string html = string.Empty;
    B_Common bllCommon = new B_Common();
    
    protected void Page_Load(object sender, EventArgs e)
    {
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
        // Loaded on every request, before the IsPostBack check; only the first-load branch below
        // uses its TableName.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
            Function.AdminMsg(0, "<li>该模型不存在或已经删除</li><li><a href='javascript:window.close()'>关闭本页</a></li>");
        if (!IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            // These three boxes are display-only names; the values that go into the tag come from
            // their paired Id boxes, txtStyleId, txtOrderId and txtFormatTimeId.
            txtStyleName.Attributes.Add("readonly", "");
            txtOrderName.Attributes.Add("readonly", "");
            txtFormatTimeName.Attributes.Add("readonly", "");
            DataTable StyleTable = bllStyle.GetModelStyle(modelInfoModel.TableName);
            DataView dv = new DataView(StyleTable);
            DataView dv5 = new DataView(bllStyle.GetCommonageStyle());
            // Repeater1 lists the model's own styles with UseType 1 or 2, while Repeater5 lists
            // shared styles unfiltered.
            dv.RowFilter = "UseType=1 or UseType=2";
            Repeater1.DataSource = dv;
            Repeater1.DataBind();
            Repeater5.DataSource = dv5;
            Repeater5.DataBind();
            DataTable dtWhere = new DataTable();
            dtWhere = bllField.GetBitLabel(modelInfoModel.TableName);
            if (dtWhere.Rows.Count > 0)
            {
                for (int i = 0; i < dtWhere.Rows.Count; i++)
                {
                    // Each bit field shows its Alias, but its Name is the item value;
                    // Button1_Click writes that Name into Where, and GetShow searches for it
                    // there.
                    ChkWhere.Items.Add(new ListItem(dtWhere.Rows[i]["Alias"].ToString(), dtWhere.Rows[i]["Name"].ToString()));
                }
            }
            // Edit mode only: the controls above must be bound first, so that GetShow can select
            // items among them.
            if (html.Length > 0) GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        //获取参数
        string ColId = ColumnType.SelectedValue;
        string selectColumn = txtSelectColumn.Text;
        string idChildCol = IsChildColumn.Checked.ToString();
        string IsParentColumn_ = IsParentColumn.Checked.ToString();
        string Columns = txtColumn.Text;
        string StyleId = txtStyleId.Text;
        string Layout_ = Layout.SelectedValue;
        string InfoNum = txtInfoNum.Text;
        string DateRange = txtDateRange.Text;
        string OrderId = txtOrderId.Text;
        string Link = radioLink.SelectedValue;
        string RowInsert = txtRowInsert.Text;
        string InsertHtml = txtInsertHtml.Text;
        string iajax = string.Empty;
        // Both an empty StyleId and "0" count as no style chosen.
        if (StyleId == "0" || StyleId.Length == 0) Function.AlertJsSkip("请选择样式", Request.Url.AbsoluteUri);

        StringBuilder TmpArrDate = new StringBuilder();
        if (ChkWhere.Items.Count > 0)
        {
            for (int i = 0; i < ChkWhere.Items.Count; i++)
            {
                if (ChkWhere.Items[i].Selected)
                {
                    // Each selected field adds "[Name](=)<true>&Link,". With fields Hot and Top
                    // and Link "L", this gives "[Hot](=)<true>&L,[Top](=)<true>&L,".
                    TmpArrDate.Append("[" + ChkWhere.Items[i].Value + "](=)<true>&" + Link + ",");

                }
            }
        }
        // Strips the trailing "&"+Link+",", which is Link.Length+2 characters. The example then
        // becomes "[Hot](=)<true>&L,[Top](=)<true>"; with nothing selected, the builder stays
        // empty.
        if (TmpArrDate.ToString().EndsWith("&" + Link + ",")) TmpArrDate.Remove(TmpArrDate.Length - Link.Length - 2, Link.Length + 2);

        // ajax1 takes precedence over ajax2. With ajax2 checked and Timer "5", the value is
        // "ajaxtimer,5", which GetShow later splits on the comma.
        if (ajax1.Checked) iajax = "ajax"; else if (ajax2.Checked) iajax = "ajaxtimer," + Timer.Text.Trim();
        string tagName = string.Empty;
        // Column type "1" yields the tag Id "D_InfoList"; every other type yields "InfoList".
        if (ColId == "1") tagName = "D_";
        // Attribute names here must match the names GetShow reads back. TagField, TagValue and
        // ParamValue are always written empty.
        string tmpWhere = "{$D Id=\"" + tagName + "InfoList\" ModelId=\"" + ModelId + "\" ColId=\"" + ColId + "\" IsChildCol=\"" + idChildCol + "\" IsParentColumn=\"" + IsParentColumn_ + "\" Columns=\"" + Columns + "\"" +
            " DivDirection=\"" + RadDirectionList_1.SelectedValue + "\" DivRepP=\"" + txtDivRepP.Text.Trim() + "\" DivRepId=\"" + txtDivRepId.Text.Trim() + "\" DivRepClass=\"" + txtDivRepClass.Text.Trim() + "\"" +
            " StyleId=\"" + StyleId + "\" Layout=\"" + Layout_ + "\" InfoNum=\"" + InfoNum + "\" DateRange=\"" + DateRange + "\" SelectColumn=\"" + selectColumn + "\"" +
            " Where=\"" + TmpArrDate.ToString() + "\" TagField=\"\" TagValue=\"\" Link=\"" + Link + "\" Order=\"" + OrderId + "\" Length=\"" + txtLength.Text.Trim() + "\"" +
            " FormatTime=\"" + txtFormatTimeId.Text.Trim() + "\" RowInsert=\"" + RowInsert + "\" InsertHtml=\"" + InsertHtml + "\" Ajax=\"" + iajax + "\" ParamValue=\"\"/}";
        // Create mode: the tag goes to WinOpenLhgDialog with 2, and nothing else is written.
        if (html.Length == 0)
        {
            Response.Write(bllCommon.WinOpenLhgDialog(tmpWhere, 2));
            return;
        }

        // Replaces every {$D ... id="..." .../} block in the incoming text with the new tag; the
        // id match ignores case. Because the pattern is lazy and not Singleline, a match cannot
        // span line breaks.
        tmpWhere = Regex.Replace(html, "{\\$D.*?\\bid=\"(.*?)\".*?/}", tmpWhere, RegexOptions.IgnoreCase);
        // Writes the rewritten text into the parent window's txtHtml, sets the parent's txtTypeId
        // to 2, then closes the dialog through frameElement.api.
        Response.Write("<script>window.parent.ObriLin_$(\"txtHtml\").focus();window.parent.ObriLin_$(\"txtHtml\").value = '" + JsStringEncode(tmpWhere) + "';window.parent.ObriLin_$(\"txtTypeId\").value=2;frameElement.api.close();</script>");
    }

    /// <summary>
    /// Escapes text for a single-quoted JavaScript literal inside an inline script block.
    /// Backslash, both quote marks, CR, LF and tab get backslash escapes. &lt;, &gt; and &amp;
    /// become \x3c, \x3e and \x26, so "&lt;/script&gt;" cannot end the block early. For example,
    /// "a'b&lt;/x&gt;" becomes "a\'b\x3c/x\x3e".
    /// </summary>
    private static string JsStringEncode(string value)
    {
        StringBuilder sb = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            switch (c)
            {
                case '\\': sb.Append("\\\\"); break;
                case '\'': sb.Append("\\'"); break;
                case '"': sb.Append("\\\""); break;
                case '\r': sb.Append("\\r"); break;
                case '\n': sb.Append("\\n"); break;
                case '\t': sb.Append("\\t"); break;
                case '<': sb.Append("\\x3c"); break;
                case '>': sb.Append("\\x3e"); break;
                case '&': sb.Append("\\x26"); break;
                default:
                    if (c < ' ' || c == '\u2028' || c == '\u2029')
                        sb.AppendFormat("\\u{0:x4}", (int)c);
                    else
                        sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void GetShow()
    {
        // Starting values handed by ref to GetParamValue; whatever each one holds afterwards is
        // what the controls display.
        string ColId = "0";
        string idChildCol = "False";
        string IsParentColumn_ = "False";
        string Columns = "1";
        string InfoNum = "10";
        string Layout_ = "table";
        string style = "0";
        string strId = "0";
        string Order = "id desc";
        string RowInsert = "";
        string InsertHtml = "";
        string Link = "";
        string length = "23";
        string ftId = "";
        string DivDirection = "H";
        string p = "p";
        string divRepId = "";
        string divRepClass = "";
        
        bllCreate.GetParamValue(html, "ColId", ref ColId);
        bllCreate.GetParamValue(html, "IsChildCol", ref idChildCol);
        bllCreate.GetParamValue(html, "IsParentColumn", ref IsParentColumn_);
        bllCreate.GetParamValue(html, "Columns", ref Columns);

        ColumnType.SelectedValue = ColId;
        // Boolean.Parse accepts only "True" or "False" in any case; Button1_Click writes
        // bool.ToString(), so its own output reads back correctly.
        IsChildColumn.Checked = Boolean.Parse(idChildCol);
        IsParentColumn.Checked = Boolean.Parse(IsParentColumn_);
        txtColumn.Text = Columns;

        string tmpWhere = "";
        bllCreate.GetParamValue(html, "Where", ref tmpWhere);
        if (ChkWhere.Items.Count > 0)
        {
            for (int i = 0; i < ChkWhere.Items.Count; i++)
            {
                // A case-insensitive substring search for "[Name]", matching the bracketed form
                // Button1_Click writes into Where.
                if (tmpWhere.ToLower().IndexOf("[" + ChkWhere.Items[i].Value.ToLower() + "]") != -1)
                    ChkWhere.Items[i].Selected = true;
            }
        }

        string selectColumn = "";
        bllCreate.GetParamValue(html, "SelectColumn", ref selectColumn);
        txtSelectColumn.Text = selectColumn;

        bllCreate.GetParamValue(html, "InfoNum", ref InfoNum);
        txtInfoNum.Text = InfoNum;

        bllCreate.GetParamValue(html, "Layout", ref Layout_);
        Layout.SelectedValue = Layout_;

        bllCreate.GetParamValue(html, "StyleId", ref style);
        // StyleId must be an integer for int.Parse. If no style comes back, the style boxes keep
        // their rendered values.
        modelStyle = bllStyle.GetModel(int.Parse(style));

        bllCreate.GetParamValue(html, "DivDirection", ref DivDirection);
        RadDirectionList_1.SelectedValue = DivDirection;

        bllCreate.GetParamValue(html, "DivRepP", ref p);
        txtDivRepP.Text = p;

        bllCreate.GetParamValue(html, "DivRepId", ref divRepId);
        txtDivRepId.Text = divRepId;

        bllCreate.GetParamValue(html, "DivRepClass", ref divRepClass);
        txtDivRepClass.Text = divRepClass;

        if (modelStyle != null)
        {
            txtStyleName.Text = modelStyle.Name;
            txtStyleId.Text = style;
        }

        // DateRange is read into strId and shown as-is.
        bllCreate.GetParamValue(html, "DateRange", ref strId);
        txtDateRange.Text = strId;

        bllCreate.GetParamValue(html, "Order", ref Order);
        // Only these four order values get a display name; any other value leaves txtOrderName
        // unchanged, while txtOrderId still receives the raw value.
        switch (Order.ToLower())
        {
            case "addtime desc":
                txtOrderName.Text = "添加日期降序";
                break;
            case "addtime asc":
                txtOrderName.Text = "添加日期升序";
                break;
            case "click desc":
                txtOrderName.Text = "文章点击降序";
                break;
            case "click asc":
                txtOrderName.Text = "文章点击升序";
                break;
        }
        txtOrderId.Text = Order;

        bllCreate.GetParamValue(html, "RowInsert", ref RowInsert);
        txtRowInsert.Text = RowInsert;

        bllCreate.GetParamValue(html, "InsertHtml", ref InsertHtml);
        txtInsertHtml.Text = InsertHtml;

        bllCreate.GetParamValue(html, "Link", ref Link);
        radioLink.SelectedValue = Link;

        bllCreate.GetParamValue(html, "Length", ref length);
        txtLength.Text = length;

        bllCreate.GetParamValue(html, "FormatTime", ref ftId);
        txtFormatTimeId.Text = ftId;

        // Maps a known date format to a fixed sample rendering for the readonly name box; an
        // unrecognised format leaves that box unchanged.
        switch (ftId)
        {
            case "yyyy-MM-dd":
                txtFormatTimeName.Text = "2009-06-19";
                break;
            case "yyyy-M-dd":
                txtFormatTimeName.Text = "2009-6-19";
                break;
            case "MM-dd":
                txtFormatTimeName.Text = "06-19";
                break;
            case "M-dd":
                txtFormatTimeName.Text = "6-19";
                break;
            case "MM/dd":
                txtFormatTimeName.Text = "06/19";
                break;
            case "M/dd":
                txtFormatTimeName.Text = "6/19";
                break;
            case "HH:mm:ss":
                txtFormatTimeName.Text = "14:10:30";
                break;
            case "MM-dd-yyyy":
                txtFormatTimeName.Text = "06-19-2009";
                break;
        }
        string tmpstyle = "";
        bllCreate.GetParamValue(html, "Ajax", ref tmpstyle);
        if (tmpstyle.Length > 0)
        {
            // First part "ajax" in any case checks ajax1. Anything else checks ajax2 and puts the
            // second comma-separated part into Timer; for example, "ajaxtimer,5" gives Timer "5".
            string[] tmpArrTagStyle = tmpstyle.Split(',');
            if (tmpArrTagStyle[0].ToLower() == "ajax")
            {
                ajax1.Checked = true;
            }
            else
            {
                ajax2.Checked = true;
                Timer.Text = tmpArrTagStyle[1];
            }
        }
        // Column type "2" skips these client calls; otherwise selColumn, ListLayout and Direction
        // run, with ColId escaped because it came from the query text.
        if (ColId != "2")
            LitMsg.Text = "<script>selColumn('" + JsStringEncode(ColId) + "','txtSelectColumn','');ListLayout('Layout','1');Direction('1')</script>";
    }

}

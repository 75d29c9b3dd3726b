/*
 * Builds and edits a column navigation tag of the form {$D Id="ColumnNavigation" .../} for one
 * information model. Page_Load reads the model id and an optional existing tag from the query
 * string. It then fills the style repeaters and the field and column lists, and when a tag was
 * passed, GetShow copies that tag's parameters back into the controls. Button8_Click reads the
 * controls back into a new tag string: with no incoming tag it writes the output of
 * WinOpenLhgDialog, otherwise it replaces the tag inside the incoming text and pushes the result
 * into the parent window's txtHtml box. The html field links these steps, since it is refilled
 * from the query string on every request, postbacks included.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Data;
using System.Text.RegularExpressions;
using AjaxControlToolkit;

public class admin_label_columnzhanshi : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected RadioButtonList RadTransfer;
    protected TextBox txtColumnNum;
    protected Repeater Repeater4;
    protected Repeater Repeater8;
    protected TextBox txtColNavStyleName;
    protected TextBox txtColNavStyleId;
    protected RadioButtonList RadNavigationLayout;
    protected RadioButtonList RadDirectionList_3;
    protected TextBox txtNavigationColumn;
    protected TextBox txtDivRepP3;
    protected TextBox txtDivRepId3;
    protected TextBox txtDivRepClass3;
    protected ListBox ListFieldName;
    protected HtmlTableCell tdFieldName;
    protected ListBox ColumnList;
    protected System.Web.UI.UpdatePanel UpdatePanel7;
    protected CheckBox CheckIsMyColumn;
    protected CheckBox CheckIsChildColumn;
    protected RadioButtonList RadioChild;
    protected CheckBox ChColNavAjax;
    protected Button Button8;
    protected HtmlForm form1;
    protected Literal LitMsg;
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.Model.M_Style modelStyle = new D.Model.M_Style();
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    protected int ModelId;//模型ID
    /// <summary>
    /// Incoming tag text from the Html query value; it stays empty when none is passed, and that
    /// empty value makes Button8_Click open a dialog instead of rewriting an existing tag.
    /// </summary>
    string html = string.Empty;
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    /// <summary>
    /// Runs on every request, so ModelId and html are read again on postbacks and Button8_Click
    /// sees the same values the first load used.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断有没管理模块的标签页的权限
        bllAdmin.CheckIsLogin("Label");
        if (! string.IsNullOrEmpty(Request.QueryString["Html"]))
        {
            try
            {
                html = Request.QueryString["Html"];
            }
            catch { };
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                // A missing or non-numeric ModelId leaves the field at 0, which is then looked up
                // like any other id.
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { };
        }
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        // A null model is reported through AdminMsg with a link that closes the window.
        if (modelInfoModel == null) D.Common.Function.AdminMsg(0, "<li>该模型不存在或已经删除</li><li><a href='javascript:window.close()'>关闭本页</a></li>");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            txtColNavStyleName.Attributes.Add("readonly", "");
            DataTable dt = bllStyle.GetModelStyle(modelInfoModel.TableName);
            DataView dv_ColumnNav = new DataView(dt);
            DataView dv_ColumnCom = new DataView(bllStyle.GetCommonageStyle());
            // Keeps only the model's styles whose UseType equals the integer of Style_UseType.栏目导航
            // for Repeater4; Repeater8 gets the common styles unfiltered.
            dv_ColumnNav.RowFilter = "UseType=" + ((int)D.Model.Style_UseType.栏目导航).ToString();
            this.Repeater4.DataSource = dv_ColumnNav;
            this.Repeater4.DataBind();
            this.Repeater8.DataSource = dv_ColumnCom;
            this.Repeater8.DataBind();
            BindField(modelInfoModel.TableName);
            // GetShow must come after BindField, because it marks entries of ColumnList as
            // selected and those entries only exist once the columns of the first field are bound.
            if (html.Length > 0) GetShow();
        }
    }
    /// <summary>
    /// Fills ListFieldName with one entry per column-linked field of the model table, each valued
    /// as "ColId,Name", then preselects the first and binds its column tree. The field picker cell
    /// is hidden when there are zero or one fields, since there is nothing to choose; with two or
    /// more, its style is removed so it shows.
    /// </summary>
    private void BindField(string tablename)
    {
        DataTable dt = bllInfoModel.GetModelUseColumnField(tablename);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ListFieldName.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["ColId"].ToString() + "," + dt.Rows[i]["Name"].ToString()));
            }
            ListFieldName.Items[0].Selected = true;
            BindColumn(int.Parse(dt.Rows[0]["ColId"].ToString()));
        }
        if (dt.Rows.Count <= 1)
        {
            tdFieldName.Attributes.Add("style", "display:none");
        }
        else
        {
            tdFieldName.Attributes.Remove("style");
        }
    }
    /// <summary>
    /// Clears ColumnList and rebinds it for the first selected field, taking the ColId part before
    /// the comma; for a value "4,Title" this calls BindColumn(4). If nothing is selected, the list
    /// stays empty.
    /// </summary>
    protected void ListFieldName_SelectedIndexChanged(object sender, EventArgs e)
    {
        ColumnList.Items.Clear();
        for (int i = 0; i < ListFieldName.Items.Count; i++)
        {
            if (ListFieldName.Items[i].Selected)
            {
                string strField = ListFieldName.Items[i].Value;
                BindColumn(int.Parse(strField.Split(',')[0]));
                break;
            }
        }
    }
    /// <summary>
    /// Appends one entry per row of the column tree under ColId, showing CnName and valued by
    /// ColId, without clearing; the selection handler clears ColumnList before rebinding.
    /// </summary>
    private void BindColumn(int ColId)
    {
        DataTable dt = bllColumn.GetColumnTree(ColId, true);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            ColumnList.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["ColId"].ToString()));
        }
    }
    /// <summary>
    /// Turns the current control values into a ColumnNavigation tag. Check boxes are written as
    /// "True" or "False" through bool.ToString, the same text GetShow later feeds to bool.Parse.
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)
    {
        string ColumnNav = txtColNavStyleId.Text;
        string CheckChildColumn = CheckIsChildColumn.Checked.ToString();
        string CheckIsMyColumn1 = CheckIsMyColumn.Checked.ToString();
        // A style id of "0" or empty calls AlertJsSkip with a message asking for a style and the
        // current URL.
        if (ColumnNav == "0" || ColumnNav.Length == 0) D.Common.Function.AlertJsSkip("请选择样式", Request.Url.AbsoluteUri);
        string colnavTransfer = RadTransfer.SelectedValue;
        string chColNavAjax = ChColNavAjax.Checked.ToString();
        string colnavNavigationLayout = RadNavigationLayout.SelectedValue;
        string colnavNavigationColumn = txtNavigationColumn.Text;
        string radiochild = RadioChild.SelectedValue;
        StringBuilder colnavige = new StringBuilder();
        if (ColumnList.Items.Count > 0)
        {
            for (int i = 0; i < ColumnList.Items.Count; i++)
            {
                // Collects the value of every selected column followed by a comma; for example,
                // columns 3 and 5 give "3,5,".
                if (ColumnList.Items[i].Selected) colnavige.Append(ColumnList.Items[i].Value + ",");
            }
        }
        // Drops that last comma, so the example becomes "3,5"; with nothing selected, the builder
        // stays empty.
        if (colnavige.ToString().EndsWith(",")) colnavige.Remove(colnavige.Length - 1, 1);
        // Transfer "1" needs at least one selected column, otherwise the same alert call is made.
        if (colnavTransfer == "1" && colnavige.Length == 0) D.Common.Function.AlertJsSkip("请指定栏目", Request.Url.AbsoluteUri);
        // Where and ParamValue are always written empty; every other attribute comes from a
        // control or field, and text box values are trimmed except Columns.
        string Str = "{$D Id=\"ColumnNavigation\" ModelId=\"" + ModelId + "\" ColumnNum=\"" + txtColumnNum.Text.Trim() + "\" StyleId=\"" + ColumnNav + "\" Transfer=\"" + colnavTransfer + "\" IsMyColumn=\"" + CheckIsMyColumn1 + "\" IsChildColumn=\"" + CheckChildColumn + "\" RadioChild=\"" + radiochild + "\" Layout=\"" + colnavNavigationLayout + "\" DivDirection=\"" + RadDirectionList_3.SelectedValue + "\" DivRepP=\"" + txtDivRepP3.Text.Trim() + "\" DivRepId=\"" + txtDivRepId3.Text.Trim() + "\" DivRepClass=\"" + txtDivRepClass3.Text.Trim() + "\" Where=\"\" Columns=\"" + colnavNavigationColumn + "\" ColumnList=\"" + colnavige.ToString() + "\" Ajax=\"" + chColNavAjax + "\" ParamValue=\"\"/}";
        if (html.Length == 0)
        {
            Response.Write(bllCommon.WinOpenLhgDialog(Str, (int)D.Model.TagsType.栏目展开));
            return;
        }
        // Replaces each {$D ... id="..." .../} tag found in the incoming html, matched
        // case-insensitively and lazily up to the first "/}", with the new tag, then escapes the
        // whole text for a single-quoted JavaScript literal.
        Str = HttpUtility.JavaScriptStringEncode(Regex.Replace(html, "{\\$D.*?\\bid=\"(.*?)\".*?/}", Str, RegexOptions.IgnoreCase));
        // Writes the rewritten text into the parent's txtHtml, sets txtTypeId to the integer of
        // TagsType.栏目展开 and closes the hosting dialog through frameElement.api.
        Response.Write("<script>window.parent.ObriLin_$(\"txtHtml\").focus();window.parent.ObriLin_$(\"txtHtml\").value = '" + Str + "';window.parent.ObriLin_$(\"txtTypeId\").value=" + (int)D.Model.TagsType.栏目展开 + ";frameElement.api.close();</script>");
    }
    /// <summary>
    /// Restores the controls from the tag held in html. Each local starts at the value the control
    /// should show when the tag lacks that parameter, and is passed by ref to GetParamValue so a
    /// found value can replace it.
    /// </summary>
    private void GetShow()
    {
        string colnavTransfer = "0";
        string colnavNum = "-1";
        string colnavStyle = "0";
        string colnavNavigationLayout = "table";
        string colnavDivDirection = "H",
            colnavDivRepP = "p",
            colnavDivRepId = "",
            colnavDivRepClass = "",
            colnavNavigationColumn = "0",
            colList = "",
            chColNavAjax = "0",
            CheckChildColumn = "False",
            CheckIsMyColumn1 = "False",
            radiochild = "1";
        bllCreate.GetParamValue(html, "Transfer", ref colnavTransfer);
        bllCreate.GetParamValue(html, "ColumnNum", ref colnavNum);
        bllCreate.GetParamValue(html, "StyleId", ref colnavStyle);
        bllCreate.GetParamValue(html, "Layout", ref colnavNavigationLayout);
        RadTransfer.SelectedValue = colnavTransfer;
        txtColumnNum.Text = colnavNum;
        // The style name and id boxes are filled only when StyleId resolves to a style; otherwise
        // they keep their markup values.
        modelStyle = bllStyle.GetModel(int.Parse(colnavStyle));
        if (modelStyle != null)
        {
            txtColNavStyleName.Text = modelStyle.Name;
            txtColNavStyleId.Text = colnavStyle;
        }
        bllCreate.GetParamValue(html, "Layout", ref colnavNavigationLayout);
        RadNavigationLayout.SelectedValue = colnavNavigationLayout;
        bllCreate.GetParamValue(html, "StyleId", ref colnavStyle);
        modelStyle = bllStyle.GetModel(int.Parse(colnavStyle));
        bllCreate.GetParamValue(html, "DivDirection", ref colnavDivDirection);
        RadDirectionList_3.SelectedValue = colnavDivDirection;
        bllCreate.GetParamValue(html, "DivRepP", ref colnavDivRepP);
        txtDivRepP3.Text = colnavDivRepP;
        bllCreate.GetParamValue(html, "DivRepId", ref colnavDivRepId);
        txtDivRepId3.Text = colnavDivRepId;
        bllCreate.GetParamValue(html, "DivRepClass", ref colnavDivRepClass);
        txtDivRepClass3.Text = colnavDivRepClass;
        bllCreate.GetParamValue(html, "Columns", ref colnavNavigationColumn);
        txtNavigationColumn.Text = colnavNavigationColumn;
        bllCreate.GetParamValue(html, "ColumnList", ref colList);
        if (colList.Length > 0)
        {
            // Wrapping the list in commas makes the lookup match whole ids: "1,12" becomes
            // ",1,12,", so item 12 matches ",12," while item 2 looks for ",2," and stays
            // unselected.
            colList = "," + colList + ",";
            if (ColumnList.Items.Count > 0)
            {
                for (int i = 0; i < ColumnList.Items.Count; i++)
                {
                    if (colList.IndexOf("," + ColumnList.Items[i].Value + ",") != -1) ColumnList.Items[i].Selected = true;
                }
            }
        }
        bllCreate.GetParamValue(html, "Ajax", ref chColNavAjax);
        // bool.Parse accepts "True" and "False" in any case, the form Button8_Click writes.
        ChColNavAjax.Checked = bool.Parse(chColNavAjax);
        bllCreate.GetParamValue(html, "IsMyColumn", ref CheckIsMyColumn1);
        CheckIsMyColumn.Checked = bool.Parse(CheckIsMyColumn1);
        bllCreate.GetParamValue(html, "IsChildColumn", ref CheckChildColumn);
        CheckIsChildColumn.Checked = bool.Parse(CheckChildColumn);
        bllCreate.GetParamValue(html, "RadioChild", ref radiochild);
        RadioChild.SelectedValue = radiochild;
        // Emits a script that calls Transfer, ListLayout and Direction on the client once the
        // controls hold the restored values.
        LitMsg.Text = "<script>Transfer();ListLayout('RadNavigationLayout','3');Direction('3')</script>";
    }
}

/*
 * Builds an UltimateList label tag from a large option form for one info model and returns it to
 * the opening page. Page_Load rereads the Html and ModelId query values on every request, so
 * postbacks still see them. The first load binds the style lists and pager dropdown and, when Html
 * holds a tag, GetShow copies its parameters into the form. Button5_Click reads the form,
 * normalizes the Where list and assembles the tag, then either hands it to WinOpenLhgDialog or
 * swaps it into Html for the parent's editor.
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
using System.Text;
using D.Common;
using D.BLL;
using D.DBUtility;
using D.Model;

public class admin_label_ultimatelist : System.Web.UI.Page
{
    protected int ModelId;
    protected HtmlLink CssName;
    protected DropDownList UltimateColumnType;
    protected CheckBox UltimateIsChildColumn;
    protected CheckBox IsParentColumn;
    protected TextBox txtUltimateColumnType;
    protected TextBox txtUltimateInfoNum;
    protected RadioButtonList UltimateLayout;
    protected RadioButtonList RadDirectionList_2;
    protected TextBox txtUltimateColumn;
    protected TextBox txtDivRepP2;
    protected TextBox txtDivRepId2;
    protected TextBox txtDivRepClass2;
    protected Repeater Repeater3;
    protected Repeater Repeater6;
    protected TextBox txtUltimateStyleName;
    protected TextBox txtUltimateStyleId;
    protected TextBox txtUltimateDateRange;
    protected TextBox txtOrderName;
    protected TextBox txtOrderId;
    protected TextBox txtLength;
    protected TextBox txtFormatTimeName;
    protected TextBox txtFormatTimeId;
    protected TextBox txtUltimateRowInsert;
    protected TextBox txtUltimateInsertHtml;
    protected TextBox txtPageSize;
    protected TextBox NumericText;
    protected TextBox FirstPageText;
    protected TextBox PrevPageText;
    protected TextBox NextPageText;
    protected TextBox LastPageText;
    protected TextBox txtCssName;
    protected DropDownList DropPager;
    protected Button Button5;
    protected HtmlForm form1;
    protected Literal LitMsg;

    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private M_InfoModel modelInfoModel = new M_InfoModel();
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    private D.Model.M_Style modelStyle = new D.Model.M_Style();
    private D.BLL.B_Pager bllPager = new D.BLL.B_Pager();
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
                // When present, Html is the text whose {$D .../} tag this form replaces on submit;
                // when empty, the new tag goes to WinOpenLhgDialog instead.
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
        // ModelId stays 0 when it is absent or not numeric; the result of GetModel is checked for
        // null below.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
            Function.AdminMsg(0, "<li>该模型不存在或已经删除</li><li><a href='javascript:window.close()'>关闭本页</a></li>");
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            // These name boxes are read-only in the browser; the matching id boxes carry the
            // values the click handler reads.
            txtUltimateStyleName.Attributes.Add("readonly", "");
            txtOrderName.Attributes.Add("readonly", "");
            txtFormatTimeName.Attributes.Add("readonly", "");
            DataTable dt = bllStyle.GetModelStyle(modelInfoModel.TableName);
            DataView dv = new DataView(dt);
            DataView dv2 = new DataView(bllStyle.GetCommonageStyle());
            // Lists model styles of UseType 1 or 2, plus all common styles in Repeater6.
            dv.RowFilter = "UseType=1 or UseType=2";
            Repeater3.DataSource = dv;
            Repeater3.DataBind();
            Repeater6.DataSource = dv2;
            Repeater6.DataBind();

            DataTable PagerDT = bllPager.GetAll();
            for (int i = 0; i < PagerDT.Rows.Count; i++)
                DropPager.Items.Add(new ListItem(PagerDT.Rows[i]["Name"].ToString(), PagerDT.Rows[i]["Id"].ToString()));

            if (html.Length > 0)
                GetShow();
        }
    }

    protected void Button5_Click(object sender, EventArgs e)
    {
        #region 获取表单信息
        string ColId = UltimateColumnType.SelectedValue;
        // Checkbox states become "True" or "False"; GetShow compares IsChildCol against "true"
        // case-insensitively.
        string IsChildCol = UltimateIsChildColumn.Checked.ToString();
        // The local IsParentColumn shadows the checkbox field, so the field is reached through
        // this.
        string IsParentColumn = this.IsParentColumn.Checked.ToString();
        string Columns = txtUltimateColumn.Text;
        string StyleId = txtUltimateStyleId.Text;
        string Layout = UltimateLayout.SelectedValue;
        string InfoNum = txtUltimateInfoNum.Text;
        string DateRange = txtUltimateDateRange.Text;
        string Order = txtOrderId.Text;
        string Where = txtUltimateColumnType.Text;
        string RowInsert = txtUltimateRowInsert.Text;
        string InsertHtml = txtUltimateInsertHtml.Text;
        string PageSize = txtPageSize.Text;
        // This local CssName is the pager style name from txtCssName, not the page's CssName link.
        string CssName = txtCssName.Text;
        string FirstPageText = this.FirstPageText.Text.Trim();
        string PrevPageText = this.PrevPageText.Text.Trim();
        string NextPageText = this.NextPageText.Text.Trim();
        string LastPageText = this.LastPageText.Text.Trim();
        string NumericText = this.NumericText.Text.Trim();
        #endregion
        // An empty id or 0 means no style was picked.
        if (StyleId == "0" || StyleId.Length == 0)
            Function.AlertJsSkip("请选择样式", Request.Url.AbsoluteUri);
        // Where is a comma list of column entries. An entry may carry its own &suffix, and entries
        // without one get &and appended.
        if (Where.EndsWith(","))
            Where = Where.Substring(0, Where.Length - 1);
        StringBuilder sb = new StringBuilder();
        if (Where.Length > 0)
        {
            string[] values = Where.Split(',');
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i].IndexOf("&") ==-1)
                    sb.Append(values[i] + "&and,");
                else
                    sb.Append(values[i] + ",");
            }
        }
        Where = sb.ToString();
        if (Where.EndsWith(","))
            Where = Where.Substring(0, Where.Length - 1);
        // The rebuild drops the &suffix only from the last entry. Example: "3,5&or,7," becomes
        // "3&and,5&or,7&and" and then "3&and,5&or,7". An empty Where stays empty because splitting
        // it yields one empty item.
        string[] values2 = Where.Split(',');
        Where = string.Empty;
        for (int i = 0; i < values2.Length; i++)
        {
            if (i == values2.Length - 1)
            {
                if (values2[i].IndexOf("&") != -1)
                    Where = Where + values2[i].Split('&')[0];
                else
                    Where = Where + values2[i];
            }
            else
                Where = Where + values2[i] + ",";
        }
        string colIds = string.Empty;
        // ColId 1 switches the tag Id to D_UltimateList; other values keep UltimateList.
        if (ColId == "1")
            colIds = "D_";
        // The parameter names here must match those GetShow reads back; ParamValue is always
        // written empty.
        string labelStr = "{$D Id=\"" + colIds + "UltimateList\" ModelId=\"" + ModelId + "\" ColId=\"" + ColId + "\" IsChildCol=\"" + IsChildCol + "\" IsParentColumn=\"" + IsParentColumn + "\" Columns=\"" + Columns + "\" DivDirection=\"" + RadDirectionList_2.SelectedValue.ToString() + "\" DivRepP=\"" + txtDivRepP2.Text.Trim() + "\" DivRepId=\"" + txtDivRepId2.Text.Trim() + "\" DivRepClass=\"" + txtDivRepClass2.Text.Trim() + "\" StyleId=\"" + StyleId + "\" Layout=\"" + Layout + "\" InfoNum=\"" + InfoNum + "\" Length=\"" + txtLength.Text.Trim() + "\" FormatTime=\"" + txtFormatTimeId.Text.Trim() + "\" PageSize=\"" + PageSize + "\" NumericText=\"" + NumericText + "\" FirstPageText=\"" + FirstPageText + "\" PrevPageText=\"" + PrevPageText + "\" NextPageText=\"" + NextPageText + "\" LastPageText=\"" + LastPageText + "\" CssName=\"" + CssName + "\" PagerId=\"" + DropPager.SelectedValue + "\" DateRange=\"" + DateRange + "\" Where=\"" + Where.ToString() + "\" Order=\"" + Order + "\" RowInsert=\"" + RowInsert + "\" InsertHtml=\"" + InsertHtml + "\" ParamValue=\"\"/}";
        if (html.Length == 0)
        {
            // The other branch writes the same type number 4 to txtTypeId.
            Response.Write(bllCommon.WinOpenLhgDialog(labelStr,4));
            return;
        }
        // Replaces each {$D .../} tag with an Id attribute in Html by the new tag, then escapes
        // the text for a single-quoted JavaScript string. The backslash goes first so later
        // escapes aren't doubled; single quotes, CR, LF and tab follow. < becomes \x3C so the text
        // can't form a closing script tag. U+2028 and U+2029 are escaped because older JavaScript
        // treats them as line breaks inside strings.
        labelStr = Regex.Replace(html, @"{\$D.*?\bid=""(.*?)"".*?/}", labelStr, RegexOptions.IgnoreCase).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t").Replace("<", "\\x3C").Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
        Response.Write("<script>window.parent.ObriLin_$(\"txtHtml\").focus();window.parent.ObriLin_$(\"txtHtml\").value = '" + labelStr + "';window.parent.ObriLin_$(\"txtTypeId\").value=4;frameElement.api.close();</script>");
    }

    /// <summary>
    /// Fills the form from the parameters of the tag in Html. Each local starts with a seed value
    /// and is passed by ref to GetParamValue with its parameter name, and the result is copied into
    /// its control.
    /// </summary>
    private void GetShow()
    {
        string StyleId = string.Empty;
        string DateRange = string.Empty;
        string ColId = "0";
        string IsChildCol = "False";
        string Columns = "1";
        string Layout = "table";
        string Order = "addtime desc";
        string RowInsert = "0";
        string InsertHtml = string.Empty;
        string PageSize = "10";
        string NumericText ="10";
        string FirstPageText = "首页";
        string PrevPageText = "上一页";
        string NextPageText = "下一页";
        string LastPageText = "尾页";
        string CssName = "viciao";
        string Where = string.Empty;
        string InfoNum = "10";
        string Length = "23";
        string FormatTimeId = "";
        string DivDirection = "H";
        string DivRepP = "p";
        string DivRepId = "";
        string DivRepClass = "";
        string PagerId = "0";

        bllCreate.GetParamValue(html, "ColId", ref ColId);
        // In ASP.NET, assigning SelectedValue throws if no list item has that value, so ColId,
        // Layout, DivDirection and PagerId must match items in their lists.
        UltimateColumnType.SelectedValue = ColId;
        bllCreate.GetParamValue(html, "IsChildCol", ref IsChildCol);
        // Only a case-insensitive "true" sets the box.
        if (IsChildCol.ToLower() == "true")
            UltimateIsChildColumn.Checked = true;
        bllCreate.GetParamValue(html, "Columns", ref Columns);
        txtUltimateColumn.Text = Columns;
        bllCreate.GetParamValue(html, "InfoNum", ref InfoNum);
        txtUltimateInfoNum.Text = InfoNum;
        bllCreate.GetParamValue(html, "Layout", ref Layout);
        UltimateLayout.SelectedValue = Layout;
        bllCreate.GetParamValue(html, "StyleId", ref StyleId);
        // The style id is parsed and looked up; the name and id boxes are filled only when a style
        // exists.
        modelStyle = bllStyle.GetModel(int.Parse(StyleId));
        if (modelStyle != null)
        {
            txtUltimateStyleName.Text = modelStyle.Name;
            txtUltimateStyleId.Text = StyleId;
        }
        bllCreate.GetParamValue(html, "DivDirection", ref DivDirection);
        RadDirectionList_2.SelectedValue = DivDirection;
        bllCreate.GetParamValue(html, "DivRepP", ref DivRepP);
        txtDivRepP2.Text = DivRepP;
        bllCreate.GetParamValue(html, "DivRepId", ref DivRepId);
        txtDivRepId2.Text = DivRepId;
        bllCreate.GetParamValue(html, "DivRepClass", ref DivRepClass);
        txtDivRepClass2.Text = DivRepClass;
        bllCreate.GetParamValue(html, "DateRange", ref DateRange);
        txtUltimateDateRange.Text = DateRange;
        bllCreate.GetParamValue(html, "Order", ref Order);
        // Maps the four known sort keys to display names. Any other key leaves txtOrderName
        // unchanged, while txtOrderId still gets the raw key.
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
        txtUltimateRowInsert.Text = RowInsert;
        bllCreate.GetParamValue(html, "InsertHtml", ref InsertHtml);
        txtUltimateInsertHtml.Text = InsertHtml;
        bllCreate.GetParamValue(html, "PageSize", ref PageSize);
        txtPageSize.Text = PageSize;
        bllCreate.GetParamValue(html, "NumericText", ref NumericText);
        this.NumericText.Text = NumericText;
        bllCreate.GetParamValue(html, "FirstPageText", ref FirstPageText);
        this.FirstPageText.Text = FirstPageText;
        bllCreate.GetParamValue(html, "PrevPageText", ref PrevPageText);
        this.PrevPageText.Text = PrevPageText;
        bllCreate.GetParamValue(html, "NextPageText", ref NextPageText);
        this.NextPageText.Text = NextPageText;
        bllCreate.GetParamValue(html, "LastPageText", ref LastPageText);
        this.LastPageText.Text = LastPageText;
        bllCreate.GetParamValue(html, "CssName", ref CssName);
        txtCssName.Text = CssName;
        bllCreate.GetParamValue(html, "Where", ref Where);
        // The Where list goes back into the same box the click handler reads it from.
        txtUltimateColumnType.Text = Where;
        bllCreate.GetParamValue(html, "Length", ref Length);
        txtLength.Text = Length;
        bllCreate.GetParamValue(html, "FormatTime", ref FormatTimeId);
        this.txtFormatTimeId.Text = FormatTimeId;
        // Shows a sample rendering for each of eight known date patterns. An unlisted pattern
        // leaves the sample box unchanged but still keeps the pattern in txtFormatTimeId.
        switch (FormatTimeId)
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
      
        bllCreate.GetParamValue(html, "PagerId", ref PagerId);
        // PagerId selects the dropdown item whose value is that pager Id, as bound in Page_Load.
        DropPager.SelectedValue = PagerId;

        // For any ColId except 2, emits a script that calls the page's selColumn, ListLayout and
        // Direction functions with the restored ColId and fixed arguments.
        if (ColId != "2")
        LitMsg.Text = "<script>selColumn('" + ColId + "','txtUltimateColumnType','Ultimate');ListLayout('UltimateLayout','2');Direction('2')</script>";
    }
}

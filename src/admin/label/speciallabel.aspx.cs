/*
 * Admin dialog that builds a special-topic list tag of the form {$D Id="SpecialList" .../}.
 * Page_Load checks the "Label" permission and, on first load, binds the shared styles, fills the
 * model dropdown and makes the topic name box readonly. Choosing a model rebinds that model's
 * styles and bit-field checkboxes and resets the chosen style. Button2_Click then rejects a
 * missing topic, model or style, composes the tag from the controls, and writes the
 * WinOpenLhgDialog output. No existing tag is read back here, so each submit builds a fresh tag.
 */
using System;
using System.Data;
using System.Text;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;

/// <summary>
/// 说明：专题标签类
/// </summary>
public class admin_label_speciallabel : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlLink CssName;
    protected ScriptManager ScriptManager1;
    protected TextBox txtSpecial;
    protected TextBox txtSpecialId;
    protected CheckBox IsChildColumn;
    protected DropDownList SpecialModel;
    protected TextBox txtInfoNum;
    protected RadioButtonList Layout;
    protected RadioButtonList RadDirectionList_2;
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
    protected Button Button2;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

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
    B_InfoModel bllInfoModel = new B_InfoModel();
    /// <summary>
    /// Replaced by BindSpecialStyle on each model change, which reads its TableName.
    /// </summary>
    M_InfoModel modelInfoModel = new M_InfoModel();

    B_Field bllField = new B_Field();

    B_Common bllCommon = new B_Common();

    
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Label");
        if (!IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            txtStyleName.Attributes.Add("readonly", "");
            txtOrderName.Attributes.Add("readonly", "");
            txtFormatTimeName.Attributes.Add("readonly", "");

            // Shared styles are bound once; Repeater1 stays empty until a model is chosen.
            DataView dv5 = new DataView(bllStyle.GetCommonageStyle());
            Repeater5.DataSource = dv5;
            Repeater5.DataBind();

            BindInfoModel();
            // Only the display name is readonly; the topic check in Button2_Click reads
            // txtSpecialId.
            txtSpecial.Attributes.Add("readonly", "");
        }
    }
    /// <summary>
    /// 绑定模型
    /// </summary>
    private void BindInfoModel()
    {
        // Each model row adds an item with ModelName as text and ModelId as value, appended after
        // any items already in the list.
        DataTable dt = bllInfoModel.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            SpecialModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
        }
    }
    /// <summary>
    /// 选中模型
    /// </summary>
    protected void SpecialModel_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The "0" choice is refused before int.Parse, so only real model ids reach
        // BindSpecialStyle.
        if (SpecialModel.SelectedValue == "0") Function.AlertJsSkip("请指定模型", Request.Url.AbsoluteUri);
        BindSpecialStyle(int.Parse(SpecialModel.SelectedValue));
    }
    /// <summary>
    /// 绑定模型样式
    /// </summary>
    private void BindSpecialStyle(int ModelId)
    {
        // The model looked up here supplies the table name for both the style list and the
        // bit-field list.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        DataTable StyleTable = bllStyle.GetModelStyle(modelInfoModel.TableName);
        DataView dv = new DataView(StyleTable);
        // Unlike a UseType 1-or-2 filter, only UseType 1 styles are offered here.
        dv.RowFilter = "UseType=1";
        Repeater1.DataSource = dv;
        Repeater1.DataBind();
        // Resets the style to "0", so a style picked for the previous model must be chosen again,
        // or Button2_Click refuses the submit.
        txtStyleName.Text = "选择样式";
        txtStyleId.Text = "0";

        // Cleared before refilling, so switching models does not pile up fields from earlier
        // choices.
        ChkWhere.Items.Clear();
        DataTable dtWhere = new DataTable();
        dtWhere = bllField.GetBitLabel(modelInfoModel.TableName);
        if (dtWhere.Rows.Count > 0)
        {
            for (int i = 0; i < dtWhere.Rows.Count; i++)
            {
                ChkWhere.Items.Add(new ListItem(dtWhere.Rows[i]["Alias"].ToString(), dtWhere.Rows[i]["Name"].ToString()));
            }
        }
    }
    

    protected void Button2_Click(object sender, EventArgs e)
    {
        //.获取参数
        string SpecialId = txtSpecialId.Text;
        bool idChildCol = IsChildColumn.Checked;
        string idChildCol_ = idChildCol.ToString();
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
        string SpecialModelId = SpecialModel.SelectedValue;
        // Only the literal "0" is refused for topic, model and style; an empty txtStyleId or
        // txtSpecialId passes these checks.
        if (txtSpecialId.Text == "0") Function.AlertJsSkip("请指定专题", Request.Url.AbsoluteUri);
        if (SpecialModel.SelectedValue == "0") Function.AlertJsSkip("请选择模型", Request.Url.AbsoluteUri);
        if (StyleId == "0") Function.AlertJsSkip("请选择样式", Request.Url.AbsoluteUri);
        //格式化检索条件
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
        // Drops the final "&"+Link+"," (Link.Length+2 characters), leaving
        // "[Hot](=)<true>&L,[Top](=)<true>" in the example.
        if (TmpArrDate.ToString().EndsWith("&" + Link + ",")) TmpArrDate.Remove(TmpArrDate.Length - Link.Length - 2, Link.Length + 2);

        // ajax1 wins if both boxes are checked. With ajax2 and Timer "5", the value is
        // "ajaxtimer,5".
        if (ajax1.Checked) iajax = "ajax"; else if (ajax2.Checked) iajax = "ajaxtimer," + Timer.Text.Trim();
        // ModelId comes from the dropdown value, and IsChildCol is "True" or "False" from
        // bool.ToString().
        string tmpWhere = "{$D Id=\"SpecialList\" ModelId=\"" + SpecialModelId + "\" SpecialId=\"" + SpecialId + "\" IsChildCol=\"" + idChildCol_.ToString() + "\" Columns=\"" + Columns + "\"" +
             " DivDirection=\"" + RadDirectionList_2.SelectedValue + "\" DivRepP=\"" + txtDivRepP.Text.Trim() + "\" DivRepId=\"" + txtDivRepId.Text.Trim() + "\" DivRepClass=\"" + txtDivRepClass.Text.Trim() + "\"" +
             " StyleId=\"" + StyleId + "\" Layout=\"" + Layout_ + "\" InfoNum=\"" + InfoNum + "\"" +
             " Length=\"" + txtLength.Text.Trim() + "\" FormatTime=\"" + txtFormatTimeId.Text.Trim() + "\" DateRange=\"" + DateRange + "\" Where=\"" + TmpArrDate.ToString() + "\" Link=\"" + Link + "\"" +
             " Order=\"" + OrderId + "\"" +
             " RowInsert=\"" + RowInsert + "\" InsertHtml=\"" + InsertHtml + "\" Ajax=\"" + iajax + "\" /}";
        // WinOpenLhgDialog is called here with only the tag, and its output is the whole response
        // of the click.
        Response.Write(bllCommon.WinOpenLhgDialog(tmpWhere));
    }
}

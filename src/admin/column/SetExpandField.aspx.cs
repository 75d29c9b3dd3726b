/*
 * Creates or edits one expand field of a column, taking ColId and FieldId from the query string,
 * where FieldId 0 means a new field. The first request builds a breadcrumb of ancestor columns and
 * fills the regex drop-down. When editing, it also loads the stored field through GetShow.
 * Button1_Click packs the settings of the chosen field type into a single Content string of
 * comma-separated Key=Value pairs, and GetShow unpacks that string by position, so both switches
 * must write and read the same entries in the same order. Saving calls bllExpandField.Add or
 * Update and shows a message with follow-up links.
 */
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using System.Data.SqlClient;
using D.Common;
using D.Model;

using System.Web.Profile;
using AjaxControlToolkit;

public class admin_column_SetExpandField : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Literal LitColumn;
    protected Literal Literal1;
    protected ScriptManager ScriptManager1;
    protected TextBox Alias;
    protected TextBox Description;
    protected RadioButtonList IsNotNull;
    protected DropDownList DropRegex;
    protected RadioButtonList FieldData;
    protected TextBox Text_TextLength;
    protected RadioButtonList Text_IsPassWord;
    protected TextBox Text_DefaultValue;
    protected RadioButtonList Multiple_IsHtml;
    protected DropDownList Multiple_IsEditor;
    protected TextBox Multiple_1_Width;
    protected TextBox Multiple_1_Height;
    protected CheckBox Multiple_1_SavePic;
    protected CheckBox Multiple_1_SaveSwf;
    protected TextBox Multiple_0_Width;
    protected TextBox Multiple_0_Height;
    protected RadioButtonList BitType_Direction;
    protected RadioButtonList Bit_GeShi;
    protected RadioButtonList Date_Data;
    protected RadioButtonList Date_GeShi;
    protected TextBox txtInt;
    protected TextBox RadioType_Name;
    protected TextBox RadioType_Id;
    protected TextBox RadioType_Class;
    protected TextBox RadioType_Default;
    protected RadioButtonList RadioType_Direction;
    protected TextBox RadioType_Columns;
    protected NumericUpDownExtender NumericUpDownExtender1;
    protected RadioButtonList RadioType_Type;
    protected Button ObriLin_Submit;
    protected Literal LitMsg;
    protected HtmlForm form1;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    B_ExpandField bllExpandField = new B_ExpandField();

    M_ExpandField modelExpandField = new M_ExpandField();
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_Regex bllRegex = new B_Regex();

    private int ColId = 0, FieldId = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                // A non-numeric value falls into the empty catch and leaves 0. For FieldId that
                // puts the page in add mode.
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try
            {
                FieldId = int.Parse(Request.QueryString["FieldId"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // Exposes B_CHS2PinYin's methods to client script through AjaxPro.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_CHS2PinYin));

            modelColumn = bllColumn.GetModel(ColId);
            // Set before the breadcrumb loop, because that loop overwrites modelColumn with each
            // ancestor. At this point it still names the column being edited.
            Literal1.Text = "<a href='ExpandFieldList.aspx?ColId=" + ColId + "'>【" + modelColumn.CnName + "】扩展字段列表</a>";
            if (modelColumn.ParentId != 0)
            {
                string strContent = string.Empty;
                // GetParentColId returns comma-separated ids, and each one is loaded and appended
                // as " >> " plus a ColumnList.aspx link, so ids "1,5" give two links in that
                // order. A root column (ParentId 0) gets no breadcrumb.
                string[] strArr = bllColumn.GetParentColId(modelColumn.ParentId, true).Split(',');
                for (int i = 0; i < strArr.Length; i++)
                {
                    modelColumn = bllColumn.GetModel(int.Parse(strArr[i].ToString()));
                    strContent += " >> <a href=\"ColumnList.aspx?ParentId=" + modelColumn.ColId + "\">" + modelColumn.CnName + "</a>";
                }
                LitColumn.Text = strContent;
            }

            DataTable dt = new DataTable();
            dt = bllRegex.GetAll();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                    DropRegex.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["RegexId"].ToString()));
            }

            if (FieldId != 0)
            {
                GetShow();
                // Calls the client functions SelFieldType and SelMultiple only after GetShow has
                // set the selections.
                LitMsg.Text = "<script>SelFieldType();SelMultiple()</script>";
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelExpandField.ColId = ColId;
        modelExpandField.Alias = Alias.Text.Trim();
        modelExpandField.Description = Description.Text;
        // The list values must parse as bool. GetShow sets them from bool.ToString, so "True" and
        // "False" round-trip.
        modelExpandField.IsNotNull = bool.Parse(IsNotNull.SelectedValue);
        modelExpandField.RegexId = int.Parse(DropRegex.SelectedValue);
        modelExpandField.FieldData = FieldData.SelectedValue;

        string strContent = string.Empty;
        // Matching ignores the case of the selected value. A type not listed here leaves Content
        // empty.
        switch (FieldData.SelectedValue.ToLower())
        {
            case "text":
                // A length of 50 and an empty default give "TextLength=50,IsPassWord=" plus the
                // selected value plus ",DefaultValue=". GetShow takes the text after '=' in entry
                // 2 and gets the empty default back. A comma or '=' typed into a value would shift
                // the positions GetShow reads.
                strContent = "TextLength=" + Text_TextLength.Text.Trim() + ",IsPassWord=" + Text_IsPassWord.SelectedValue + ",DefaultValue=" + Text_DefaultValue.Text.Trim();
                break;
            case "multiple":
                // Eight entries in a fixed order. The checkbox booleans concatenate as "True" or
                // "False", which bool.Parse accepts when GetShow reads entries 6 and 7.
                strContent = "IsHtml=" + Multiple_IsHtml.SelectedValue + ",IsEditor=" + Multiple_IsEditor.SelectedValue + ",MultipleWidth=" + Multiple_1_Width.Text.Trim() + ",MultipleHeight=" + Multiple_1_Height.Text.Trim() + ",TextWidth=" + Multiple_0_Width.Text.Trim() + ",TextHeight=" + Multiple_0_Height.Text.Trim() + ",SavePic=" + Multiple_1_SavePic.Checked + ",SaveSwf=" + Multiple_1_SaveSwf.Checked.ToString();
                break;
            case "date":
                strContent = "Data=" + Date_Data.SelectedValue + ",GeShi=" + Date_GeShi.SelectedValue;
                break;
            case "bit":
                strContent = "Direction=" + BitType_Direction.SelectedValue + ",GeShi=" + Bit_GeShi.SelectedValue;
                break;
            case "int":
                strContent = "TextLength=" + txtInt.Text.Trim();
                break;
            case "radio":
                // The first pair has no fixed key: its key is RadioType_Name and its value
                // RadioType_Id. Name "Sex" with id "sex" starts the string as "Sex=sex", and
                // GetShow reads both halves of entry 0.
                strContent = RadioType_Name.Text + "=" + RadioType_Id.Text + ",DefaultValue=" + RadioType_Default.Text + ",Type=" + RadioType_Type.SelectedValue + ",Direction=" + RadioType_Direction.SelectedValue + ",Columns=" + RadioType_Columns.Text + ",Class=" + RadioType_Class.Text.Trim();
                break;
        }
        modelExpandField.Content = strContent;
        // AddDate is reset to the current time on edits as well as on adds.
        modelExpandField.AddDate = System.DateTime.Now;
        if (FieldId == 0)//添加
        {
            // Add returns the new id, which the message's edit link then uses.
            FieldId = bllExpandField.Add(modelExpandField);
            Function.AdminMsg(1, "<li>成功添加扩展字段</li><li><a href='column/expandfieldlist.aspx?ColId=" + ColId + "'>返回字段列表</a>  <a href='column/setexpandfield.aspx?ColId=" + ColId + "&FieldId=" + FieldId + "'>修改字段</a> <a href='column/setexpandfield.aspx?ColId=" + ColId + "'>继续添加字段</a></li>");
        }
        else//修改
        {
            // The model built above holds only the form values, so the existing id is copied in
            // for Update to find the row.
            modelExpandField.FieldId = FieldId;
            bllExpandField.Update(modelExpandField);
            Function.AdminMsg(1, "<li>成功修改扩展字段</li><li><a href='column/expandfieldlist.aspx?ColId=" + ColId + "'>返回字段列表</a>  <a href='column/setexpandfield.aspx?ColId=" + ColId + "&FieldId=" + FieldId + "'>修改字段</a> <a href='column/setexpandfield.aspx?ColId=" + ColId + "'>继续添加字段</a></li>");
        }
    }
    private void GetShow()
    {
        // Replaces the field-initialised model with the stored one. A null result leaves the form
        // untouched.
        modelExpandField = bllExpandField.GetModel(FieldId);
        if (modelExpandField != null)
        {
            Alias.Text = modelExpandField.Alias;
            Description.Text = modelExpandField.Description;
            IsNotNull.SelectedValue = modelExpandField.IsNotNull.ToString();
            FieldData.SelectedValue = modelExpandField.FieldData;

            switch (modelExpandField.FieldData.ToLower())
            {
                case "text":
                    // Each setting is taken from its index in the comma split, and its value is
                    // the part after '='. A Content with fewer entries than the type expects
                    // throws IndexOutOfRangeException.
                    Text_TextLength.Text = modelExpandField.Content.Split(',')[0].Split('=')[1];
                    Text_IsPassWord.SelectedValue = modelExpandField.Content.Split(',')[1].Split('=')[1];
                    Text_DefaultValue.Text = modelExpandField.Content.Split(',')[2].Split('=')[1];
                    break;
                case "multiple":
                    Multiple_IsHtml.SelectedValue = modelExpandField.Content.Split(',')[0].Split('=')[1];
                    Multiple_IsEditor.SelectedValue = modelExpandField.Content.Split(',')[1].Split('=')[1];
                    Multiple_1_Width.Text = modelExpandField.Content.Split(',')[2].Split('=')[1];
                    Multiple_1_Height.Text = modelExpandField.Content.Split(',')[3].Split('=')[1];
                    Multiple_0_Width.Text = modelExpandField.Content.Split(',')[4].Split('=')[1];
                    Multiple_0_Height.Text = modelExpandField.Content.Split(',')[5].Split('=')[1];
                    Multiple_1_SavePic.Checked = bool.Parse(modelExpandField.Content.Split(',')[6].Split('=')[1]);
                    Multiple_1_SaveSwf.Checked = bool.Parse(modelExpandField.Content.Split(',')[7].Split('=')[1]);
                    break;
                case "date":
                    Date_Data.SelectedValue = modelExpandField.Content.Split(',')[0].Split('=')[1];
                    Date_GeShi.SelectedValue = modelExpandField.Content.Split(',')[1].Split('=')[1];
                    break;
                case "bit":
                    BitType_Direction.SelectedValue = modelExpandField.Content.Split(',')[0].Split('=')[1];
                    Bit_GeShi.SelectedValue = modelExpandField.Content.Split(',')[1].Split('=')[1];
                    break;
                case "int":
                    txtInt.Text = modelExpandField.Content.Split(',')[0].Split('=')[1];
                    break;
                case "radio":
                    RadioType_Name.Text = modelExpandField.Content.Split(',')[0].Split('=')[0];
                    RadioType_Id.Text = modelExpandField.Content.Split(',')[0].Split('=')[1];
                    RadioType_Default.Text = modelExpandField.Content.Split(',')[1].Split('=')[1];
                    RadioType_Type.SelectedValue = modelExpandField.Content.Split(',')[2].Split('=')[1];
                    RadioType_Direction.SelectedValue = modelExpandField.Content.Split(',')[3].Split('=')[1];
                    RadioType_Columns.Text = modelExpandField.Content.Split(',')[4].Split('=')[1];
                    RadioType_Class.Text = modelExpandField.Content.Split(',')[5].Split('=')[1];
                    break;
            }
        }
    }
}

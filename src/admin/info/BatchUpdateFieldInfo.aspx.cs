/*
 * Runs a regular-expression find-and-replace on one field across a comma-separated list of records
 * that belong to one content model. On first load it reads the model and record ids from the query
 * string, fills the radio list with the model's fields, and shows the chosen field's value from
 * one record as a preview. On the button click, each record's field value is read and decoded
 * according to how the field is stored, then run through Regex.Replace, re-encoded and written
 * back through a small name/value/type table keyed on Id. Page_Load sets ModelId, InfoId and
 * modelInfoModel, and both handlers read them, so it must run before either one.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using D.BLL;
using D.Model;

public class admin_info_BatchUpdateFieldInfo : System.Web.UI.Page
{
    #region 控件
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected Literal LitModelName;
    protected TextBox txtInfoId;
    protected TextBox FilePicPath;
    protected TextBox txtContent;
    protected RadioButtonList RadioField;
    protected TextBox txtEndCode;
    protected TextBox txtReplace;
    protected Button Button1;
    protected HtmlForm form1;
    #endregion

    #region 初始化数据
    /// <summary>
    /// Stays 0 when ModelId is missing or not an integer, because the parse failure is swallowed.
    /// </summary>
    private int ModelId;
    /// <summary>
    /// Comma-separated record ids copied from the query string as they are, e.g. "3,7,12". Each
    /// piece is parsed with int.Parse only when it is used.
    /// </summary>
    private string InfoId = string.Empty;
    B_Info bllInfo = new B_Info();
    B_Admin bllAdmin = new B_Admin();

    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();

    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    #endregion

    #region Load事件
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["InfoId"]))
        {
            try
            {
                InfoId = Request.QueryString["InfoId"];
            }
            catch { }
        }
        // Loaded on every request, postbacks included, because Button1_Click and ShowContent read
        // TableName from this model.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        // Used only to build the return link in the message shown after the replacement.
        UrlReferrer = D.Common.Function.UrlDecode(Request.QueryString["UrlReferrer"]);
        // The field list and preview are built on first load only. On postback they come back from
        // view state, so the admin's field choice is kept.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            LitModelName.Text = "<a href='InfoList.aspx?ModelId=" + ModelId + "'>" + modelInfoModel.ModelName + "</a>";
            txtInfoId.Text = InfoId;
            // Also fills txtContent with the first field's preview.
            BindModelField();
        }
    }

    private string UrlReferrer = string.Empty;
    #endregion

    #region 替换记录
    /// <summary>
    /// Processes each id in InfoId in turn, and each record is written back on its own.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Both texts go straight to Regex.Replace, matched without case. The replacement may use
        // group references such as $1.
        string txtEndB64 = txtEndCode.Text;
        string txtReplace2 = txtReplace.Text;
        int FieldId = 0;
        try
        {
            // FieldId stays 0 when nothing is selected. The null check on modelField below then
            // skips the whole loop.
            FieldId = int.Parse(RadioField.SelectedValue);
        }
        catch { }
        modelField = bllField.GetModel(FieldId);
        // Splitting an empty InfoId gives one empty element, which is why the loop is guarded by
        // InfoId.Length > 0.
        string[] arrayInfoId = InfoId.Split(',');
        string content = string.Empty;
        if (InfoId.Length > 0 && modelField != null)
        {
            for (int i = 0; i < arrayInfoId.Length; i++)
            {
                // A fresh table for each record. The first row carries the new field value and the
                // second the Id key, each with its type name in FieldData.
                System.Data.DataTable dt = new System.Data.DataTable();
                dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
                dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
                dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
                DataRow dr = null;
                DataRow dro = bllInfo.GetInfo(modelInfoModel.TableName, "Id", int.Parse(arrayInfoId[i]));
                if (dro != null)
                {
                    // For "multiple" fields, the value of the first key=value entry in Content
                    // picks the decoding: "1" is HTML and "0" is text. For example, Content
                    // "x=1,y=2" yields "1".
                    switch (modelField.FieldData.ToLower())
                    {
                        case "multiple":
                            switch (modelField.Content.Split(',')[0].Split('=')[1])
                            {
                                //HTML
                                case "1":
                                    content = D.Common.Function.HtmlDecode(dro[modelField.Name].ToString());
                                    break;
                                //文本
                                case "0":
                                    content = D.Common.Function.Decode(dro[modelField.Name].ToString());
                                    break;
                            }
                            break;
                        default://一般信息
                            content = dro[modelField.Name].ToString();
                            break;
                    }
                    //正则表达式替换
                    content = Regex.Replace(content, txtEndB64, txtReplace2, RegexOptions.IgnoreCase);
                    dr = dt.NewRow();
                    dr[0] = modelField.Name;
                    // Re-encodes with the same rule used to decode above, so the stored format is
                    // kept. Multiple fields are typed LongVarChar and all others VarChar.
                    switch (modelField.FieldData.ToLower())
                    {
                        case "multiple":
                            switch (modelField.Content.Split(',')[0].Split('=')[1])
                            {
                                case "1":
                                    dr[1] = D.Common.Function.HtmlEncode(content);
                                    break;
                                case "0":
                                    dr[1] = D.Common.Function.Encode(content);
                                    break;
                            }
                            dr[2] = "LongVarChar";
                            break;
                        default:
                            dr[1] = content;
                            dr[2] = "VarChar";
                            break;
                    }
                    dt.Rows.Add(dr);

                    // This row tells UpdateInfoModel which record to change, since "Id" is passed
                    // as the key column.
                    dr = dt.NewRow();
                    dr[0] = "Id";
                    dr[1] = arrayInfoId[i];
                    dr[2] = "Integer";
                    dt.Rows.Add(dr);
                }
                // Called for every id. When GetInfo returns null, dt has its columns but no rows.
                bllModel.UpdateInfoModel(modelInfoModel.TableName, dt, "Id");
            }
        }
        // The referrer is HTML-encoded and single quotes become &#39; because it sits inside a
        // single-quoted href.
        D.Common.Function.AdminMsg(1, "<li>成功替换选中记录</li><li><a href='" + HttpUtility.HtmlEncode(UrlReferrer ?? string.Empty).Replace("'", "&#39;") + "'>返回信息列表</a></li>");
    }
    #endregion

    #region 显示内容 
    /// <summary>
    /// Previews the field from one record picked at random among InfoId, decoded as in
    /// Button1_Click, so the admin sees the text the pattern will run against. With no ids, the
    /// text box is cleared.
    /// </summary>
    private void ShowContent(int FieldId)
    {
        modelField = bllField.GetModel(FieldId);
        string[] arrayInfoId = InfoId.Split(',');
        string content = string.Empty;
        if (InfoId.Length > 0)
        {
            Random rd = new Random();
            // Next(0, n) returns 0 to n-1. For example, three ids give index 0, 1 or 2.
            int i = rd.Next(0, arrayInfoId.Length);
            DataRow dro = bllInfo.GetInfo(modelInfoModel.TableName, "Id", int.Parse(arrayInfoId[i]));
            if (dro != null)
            {
                switch (modelField.FieldData.ToLower())
                {
                    case "multiple":
                        switch (modelField.Content.Split(',')[0].Split('=')[1])
                        {
                            //HTML
                            case "1":
                                content = D.Common.Function.HtmlDecode(dro[modelField.Name].ToString());
                                break;
                            //文本
                            case "0":
                                content = D.Common.Function.Decode(dro[modelField.Name].ToString());
                                break;
                        }
                        break;
                    default://一般信息
                        content = dro[modelField.Name].ToString();
                        break;
                }
            }
        }
        txtContent.Text = content;
    }
    #endregion

    #region 字段选择改变事件
    /// <summary>
    /// Refreshes the preview for the field just selected.
    /// </summary>
    protected void RadioField_SelectedIndexChanged(object sender, EventArgs e)
    {
        ShowContent(int.Parse(RadioField.SelectedValue));
    }
    #endregion

    #region 绑定字段
    /// <summary>
    /// Lists each field with its Alias as text and its FieldId as value, then selects the first one
    /// and previews it. Items[0] requires the table to return at least one field row.
    /// </summary>
    private void BindModelField()
    {
        DataTable dtField = bllField.GetList(modelInfoModel.TableName);
        for (int i = 0; i < dtField.Rows.Count; i++)
            RadioField.Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["FieldId"].ToString()));

        RadioField.Items[0].Selected = true;
        ShowContent(int.Parse(RadioField.SelectedValue));
    }
    #endregion

    /// <summary>
    /// Used by Button1_Click to write each updated record back to the model's table.
    /// </summary>
    B_Model bllModel = new B_Model();
}

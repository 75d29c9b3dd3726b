/*
 * Edits a collection filter record. On the first request, an Id query value loads that record into
 * the form, and saving adds a new record when Id is 0 or updates the existing one otherwise. The
 * Type chosen in RadType switches the form between a single code to remove ("1") and a begin/end
 * pair ("2"), hiding or showing the end-code row. Button3 previews the filter on text in txtHtml
 * without saving anything. Button1 runs the Exists checks before building and saving the model.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;

public class admin_Collection_SetCollectionFilter : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected TextBox txtName;
    protected RadioButtonList RadType;
    protected Literal LitBegin;
    protected TextBox txtBeginCode;
    protected TextBox txtHtml;
    protected TextBox txtEndCode;
    protected HtmlTableRow EndCode;
    protected TextBox txtReplace;
    protected Button Button1;
    protected Button Button3;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    B_Admin bllAdmin = new B_Admin();
    B_Collection_Filter bllCollection_Filter = new B_Collection_Filter();
    M_Collection_Filter modelCollection_Filter = new M_Collection_Filter();
    B_Collection_Common bllCollection_Common= new B_Collection_Common();
    /// <summary>
    /// 0 means a new record; it is set from the Id query value and stays 0 when that value is
    /// missing or not an integer.
    /// </summary>
    private int Id;

    #region 属性使代码智能感应彻底支持DefaultProfile
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }

    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return base.Context.ApplicationInstance;
        }
    }
    #endregion



    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Collection");
        if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";
            // Existing values are loaded only for a non-zero Id on the first request, so postbacks
            // keep what the user typed.
            if (Id != 0) GetShow();
        }
    }

    protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Re-applies the label text and end-code row visibility for the newly selected type.
        SetRadType();
    }
    /// <summary>
    /// 设置过滤类型
    /// </summary>
    private void SetRadType()
    {
        // Values other than "1" or "2" leave the label and the row as they are.
        switch (RadType.SelectedValue)
        {
            case "1":
                LitBegin.Text = "要过滤的代码";
                EndCode.Style.Value = "display:none";
                break;
            case "2":
                // "display:" with no value clears the inline display setting, so the row shows
                // again.
                EndCode.Style.Value = "display:";
                LitBegin.Text = "要过滤的开始代码";
                break;
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        string Html = txtHtml.Text;
        string BeginCode = txtBeginCode.Text;
        string EndCode = txtEndCode.Text;
        string Replace = txtReplace.Text;
        if (RadType.SelectedValue == "1")
        {
            // Type 1 replaces every occurrence of BeginCode with Replace. An empty BeginCode is
            // skipped because String.Replace throws ArgumentException on an empty search string.
            if (BeginCode.Length > 0) txtHtml.Text = txtHtml.Text.Replace(BeginCode, Replace);
        }
        else
        {
            // Type 2 works on the Html text captured at the start of the handler and writes the
            // result back to txtHtml.
            txtHtml.Text = bllCollection_Common.GetReplaceCode(Html, BeginCode, EndCode, Replace);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists issues its validation messages before the model is filled.
        Exists();
        // RadType's value is "1" or "2", matching the two cases in SetRadType.
        modelCollection_Filter.Type = int.Parse(RadType.SelectedValue);
        modelCollection_Filter.Name = txtName.Text;
        modelCollection_Filter.BeginCode = txtBeginCode.Text;
        modelCollection_Filter.EndCode = txtEndCode.Text;
        modelCollection_Filter.Replace = txtReplace.Text;
        if (Id == 0)
        {
            // Add returns the new record's id, which the "修改信息" link then uses.
            Id = bllCollection_Filter.Add(modelCollection_Filter);
            Function.AdminMsg(1, "<li>成功添加采集过滤</li><li><a href='collection/CollectionFilterList.aspx'>返回采集过滤列表</a> <a href='collection/SetCollectionFilter.aspx?Id=" + Id + "'>修改信息</a> <a href='collection/SetCollectionFilter.aspx'>继续添加</a></li>");
        }
        else
        {
            // Setting ID makes Update target the record named by the query string.
            modelCollection_Filter.ID = Id;
            bllCollection_Filter.Update(modelCollection_Filter);
            Function.AdminMsg(1, "<li>成功修改采集过滤</li><li><a href='collection/CollectionFilterList.aspx'>返回采集过滤列表</a> <a href='collection/SetCollectionFilter.aspx?Id=" + Id + "'>修改信息</a> <a href='collection/SetCollectionFilter.aspx'>继续添加</a></li>");
        }
    }

    private void Exists()
    {
        // Exists returns the id of a record with this trimmed name, or 0. A match is only reported
        // when it belongs to another record, so editing Id 5 under its own name (which returns 5)
        // passes.
        int upName = bllCollection_Filter.Exists(txtName.Text.Trim());
        if (upName != 0 && Id != upName) Function.AdminMsg(0, "<li>该名称已被使用</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The message reuses LitBegin's text, so it names whichever code the selected type asks
        // for.
        if (txtBeginCode.Text.Length == 0) Function.AdminMsg(0, "<li>请输入" + LitBegin.Text + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // An end code is only required for type "2".
        if (RadType.SelectedValue == "2" && txtEndCode.Text.Length == 0) Function.AdminMsg(0, "<li>请输入要过滤的结束代码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }


    private void GetShow()
    {
        modelCollection_Filter = bllCollection_Filter.GetModel(Id);
        txtName.Text = modelCollection_Filter.Name;
        txtBeginCode.Text = modelCollection_Filter.BeginCode;
        txtEndCode.Text = modelCollection_Filter.EndCode;
        txtReplace.Text = modelCollection_Filter.Replace;
        RadType.SelectedValue = modelCollection_Filter.Type.ToString();
        // Called after the type is restored, so the label and end-code row match the stored type.
        SetRadType();
    }
}

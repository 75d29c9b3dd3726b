/*
 * Admin page that lists the fields of the table named by the TableName query string and lets an
 * operator delete a field, move it up or down, or pass checked fields to a copy page. Page_Load
 * runs the admin check, reads TableName and binds the repeater on the first request through
 * FieldDataBind. RepField_ItemCommand handles row commands and then rebinds, so every action ends
 * with a fresh, reordered list. Deleting a field drops its companion columns and indexes by type
 * and name, strips its markup from templates chosen by the table-name prefix, and removes the
 * field record last. ButCopyField_Click uses GetFieldIdStr to gather checked ids before
 * redirecting.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using D.Garvanex;

/// <summary>
/// Implementing IRequiresSessionState gives the page read/write session access during its requests.
/// </summary>
public class admin_field_FieldList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// These controls are declared in the page markup; CssName gets the skin stylesheet, P_Go its
    /// image, and RepField shows one row per field.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Repeater RepField;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.Button ButCopyField;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Exposes the request profile typed as DefaultProfile by casting Context.Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// The business and model objects are created anew for each page instance, so no state carries
    /// between requests.
    /// </summary>
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    /// <summary>
    /// Stays empty when the query string lacks TableName, and every BLL call below receives that
    /// empty name.
    /// </summary>
    protected string TableName = string.Empty;
    /// <summary>
    /// Reassigned by the delete branch to the field being removed.
    /// </summary>
    D.Model.M_Field modelField = new D.Model.M_Field();
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
    D.Model.M_InsertWeb modelInsertWeb = new D.Model.M_InsertWeb();
    D.Garvanex.CreateAspx CreateAspx = new D.Garvanex.CreateAspx();
    D.Model.M_Form modelForm = new M_Form();
    D.BLL.B_Form bllForm = new B_Form();
    D.BLL.B_UserModel bllUserModel = new B_UserModel();
    D.Model.M_UserModel modelUserModel = new M_UserModel();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The admin check runs before the query string is read or any data is bound.
        bllAdmin.CheckIsLogin("Field");
        // Read on every request, postbacks included, because the command and button handlers also
        // depend on TableName.
        if (!string.IsNullOrEmpty(Request.QueryString["TableName"]))
        {
            try
            {
                TableName = Request.QueryString["TableName"];
            }
            catch { }
        }
        // Only the first request sets the stylesheet and binds; postbacks rebind through the
        // command handler instead.
        if (!this.Page.IsPostBack)
        {
            // If GetCssName returns "blue", the link points to "../css/skin/blue/css.css".
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            FieldDataBind();
        }
    }

    private void FieldDataBind()
    {
        // ResetOrder runs before each listing, so the rows appear in the order it leaves behind.
        bllField.ResetOrder(TableName);
        RepField.DataSource = bllField.GetList(TableName);
        RepField.DataBind();
    }
    protected void RepField_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Lower-casing lets "Delete", "delete" or "DELETE" reach the same branch.
        switch (e.CommandName.ToLower())
        {
            case "delete":
                // CommandArgument must hold an integer, or Convert.ToInt32 throws before anything
                // is deleted.
                int id = Convert.ToInt32(e.CommandArgument);    //获取当前要删除的字段ID
                modelField=bllField.GetModel(id);
                // Type-specific cleanup: radio and listbox fields keep a companion Name_Id column;
                // a failed index drop is swallowed, a failed column drop is not.
                switch (modelField.FieldData.ToLower())
                {
                    case "radio":
                        try
                        {
                            bllField.DeleteFieldIndex(TableName, modelField.Name + "_Id");
                        }
                        catch
                        {
                        }
                        bllField.DeleteField(TableName, modelField.Name + "_Id");
                        break;
                    case "listbox":
                        try
                        {
                            bllField.DeleteFieldIndex(TableName, modelField.Name + "_Id");
                        }
                        catch
                        {
                        }
                        bllField.DeleteField(TableName, modelField.Name + "_Id");
                        break;
                    // File fields have a Name_Click column to drop as well.
                    case "file":
                        bllField.DeleteField(TableName, modelField.Name + "_Click");
                        break;
                    // Content is comma-separated, and its third item is key=value whose value
                    // names a linked column; for "a,b,Parent=City" the code drops "City" and
                    // "City_Id". The drops outside the try throw if Content lacks that third item.
                    case "erlink":
                        try
                        {
                            bllField.DeleteFieldIndex(TableName, modelField.Name + "_Id");
                            bllField.DeleteFieldIndex(TableName, modelField.Content.Split(',')[2].Split('=')[1]+"_Id");
                            bllField.DeleteField(TableName, modelField.Name + "_Id");
                        }
                        catch { }
                        bllField.DeleteField(TableName, modelField.Content.Split(',')[2].Split('=')[1]?? "");
                        bllField.DeleteField(TableName, modelField.Content.Split(',')[2].Split('=')[1]+"_Id"); //后台相关联分类字段
                        break;
                    // Same pattern as erlink, but the third and fifth items of Content each name a
                    // linked column.
                    case "sanlink":
                        try
                        {
                            bllField.DeleteFieldIndex(TableName, modelField.Name + "_Id");
                            bllField.DeleteFieldIndex(TableName, modelField.Content.Split(',')[2].Split('=')[1] + "_Id");
                            bllField.DeleteFieldIndex(TableName, modelField.Content.Split(',')[4].Split('=')[1] + "_Id");
                        }
                        catch { }
                        bllField.DeleteField(TableName, modelField.Name + "_Id");
                        bllField.DeleteField(TableName, modelField.Content.Split(',')[2].Split('=')[1] ?? "");
                        bllField.DeleteField(TableName, modelField.Content.Split(',')[2].Split('=')[1] + "_Id"); //后台相关联分类字段1
                        bllField.DeleteField(TableName, modelField.Content.Split(',')[4].Split('=')[1] ?? "");
                        bllField.DeleteField(TableName, modelField.Content.Split(',')[4].Split('=')[1] + "_Id"); //后台相关联分类字段2
                        break;
                    // Only the index is dropped here; the Name column itself goes in the general
                    // drop below.
                    case "int":
                        try
                        {
                            bllField.DeleteFieldIndex(TableName, modelField.Name);
                        }
                        catch
                        {
                        }
                        break;
                }
                // A second switch on the field name runs independently of the type switch, so a
                // field can match both.
                switch (modelField.Name.ToLower())
                {
                    case "userid":
                    case "adminid":
                    case "addtime":
                    case "updatetime":
                    case "click":
                    case "auditing":
                        try
                        {
                            bllField.DeleteFieldIndex(TableName, modelField.Name);
                        }
                        catch { }
                        break;
                    // Power fields carry a separate user-group column that must go with them.
                    case "readpower":
                        try
                        {
                            bllField.DeleteField(TableName, "ReadUserGroup");
                        }
                        catch { }
                        break;
                    case "downpower":
                        try
                        {
                            bllField.DeleteField(TableName, "DownUserGroup");
                        }
                        catch { }
                        break;
                    case "domain":
                        try
                        {
                            bllField.DeleteField(TableName, "Domain_Id");
                            bllField.DeleteFieldIndex(TableName, "Domain_Id");
                        }
                        catch { }
                        break;
                    case "specifications":
                        try
                        {
                            bllField.DeleteField(TableName, "Specifications_Id");
                        }
                        catch { }
                        break;
                }
                // The main column is dropped last and its errors are swallowed, so template
                // cleanup and record deletion still run.
                try
                {
                    bllField.DeleteField(TableName, modelField.Name);
                }
                catch { }
                #region 替换自动生成的模版代码
                // Builds the exact table row a generated template holds for this field, so it can
                // be removed as one block.
                string userhtml = string.Empty;
                System.Text.StringBuilder sbFieldHtml = new System.Text.StringBuilder();
                sbFieldHtml.AppendLine("<tr>");
                sbFieldHtml.AppendLine("<td class=\"bqleft\">" + modelField.Alias + "：</td>");
                sbFieldHtml.AppendLine("<td class=\"bqright\">{D_F_"+modelField.Name+"}</td>");
                sbFieldHtml.AppendLine("</tr>");
                // Prefix tests are lower-cased, match anywhere in the name, and are tried in
                // order: d_u_, then d_f_, then d_user_.
                if (TableName.ToLower().IndexOf("d_u_") != -1)
                {
                    // The web id is fetched before the insert HTML is edited, then pages are
                    // regenerated through CreateAspx.Start.
                    int webid = bllInsertWeb.GetSystemWebId(TableName);
                    bllField.ReplaceInsertHtml(TableName, modelField.Name);
                    CreateAspx.Start(webid,0);
                }
                else if (TableName.ToLower().IndexOf("d_f_") != -1)
                {
                    modelForm = bllForm.GetModel(TableName);
                    // Each of the three form templates is edited only when its auto flag is true;
                    // hand-written templates are left alone.
                    if (modelForm.IsAutoUserHtml == true)
                    {
                        userhtml = modelForm.UserHtml;
                        // The row is escaped so its markup is matched literally and
                        // case-insensitively; the next line removes any {D_F_Name} placeholder
                        // left outside that row.
                        userhtml = System.Text.RegularExpressions.Regex.Replace(userhtml, System.Text.RegularExpressions.Regex.Escape(sbFieldHtml.ToString()), "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        userhtml = System.Text.RegularExpressions.Regex.Replace(userhtml, "{D_F_" + modelField.Name + "}", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        bllForm.UpdateUserHtml(userhtml, modelForm.FormId);
                    }
                    if (modelForm.IsAutoAdminHtml == true)
                    {
                        userhtml = modelForm.AdminHtml;
                        userhtml = System.Text.RegularExpressions.Regex.Replace(userhtml, System.Text.RegularExpressions.Regex.Escape(sbFieldHtml.ToString()), "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        userhtml = System.Text.RegularExpressions.Regex.Replace(userhtml, "{D_F_" + modelField.Name + "}", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        bllForm.UpdateAdminHtml(userhtml, modelForm.FormId);
                    }
                    if (modelForm.IsAutoHtmlHtml == true)
                    {
                        userhtml = modelForm.HtmlHtml;
                        userhtml = System.Text.RegularExpressions.Regex.Replace(userhtml, System.Text.RegularExpressions.Regex.Escape(sbFieldHtml.ToString()), "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        userhtml = System.Text.RegularExpressions.Regex.Replace(userhtml, "{D_F_" + modelField.Name + "}", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        bllForm.UpdateHtmlHtml(userhtml, modelForm.FormId);
                    }
                }
                else if (TableName.ToLower().IndexOf("d_user_") != -1)
                {
                    modelUserModel = bllUserModel.GetModel(TableName);
                    // The user model template is rewritten only when IsHtml is false.
                    if (modelUserModel.IsHtml == false)
                    {
                        userhtml = modelUserModel.Html;
                        userhtml = System.Text.RegularExpressions.Regex.Replace(userhtml, System.Text.RegularExpressions.Regex.Escape(sbFieldHtml.ToString()), "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        userhtml = System.Text.RegularExpressions.Regex.Replace(userhtml, "{D_F_" + modelField.Name + "}", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        bllUserModel.UpdateHtml(userhtml, modelUserModel.ModelId);
                    }

                }
                #endregion
                // The field record goes last, after its columns and template markup are gone.
                bllField.Delete(TableName, id);
                break;
            case "up":
                // CommandArgument carries two integers, so "12,3" passes 12 and 3 to MoveField; a
                // missing second value throws.
                string[] strs = e.CommandArgument.ToString().Split(',');
                bllField.MoveField(TableName, int.Parse(strs[0]), int.Parse(strs[1]), "up");
                break;
            case "down":
                string[] strs2 = e.CommandArgument.ToString().Split(',');
                bllField.MoveField(TableName, int.Parse(strs2[0]), int.Parse(strs2[1]), "down");
                break;
        }
        // The list is rebound after every command, unknown ones included, which also reruns
        // ResetOrder.
        FieldDataBind();
    }
    /// <summary>
    /// 获得字段ID
    /// </summary>
    private string GetFieldIdStr()
    {
        // Walks the repeater rows and joins the txtFieldId text of each row whose CheckBox1 is
        // checked; if ids 5 and 9 are checked the result is "5,9", and an empty string if none
        // are.
        string s = string.Empty;
        if (RepField.Items.Count > 0)
        {
            for (int i = 0; i < RepField.Items.Count; i++)
            {
                if (((CheckBox)RepField.Items[i].FindControl("CheckBox1")).Checked == true)
                {
                    s += ((TextBox)RepField.Items[i].FindControl("txtFieldId")).Text + ",";
                }
            }
        }
        // Drops the trailing comma left by the loop.
        if (s.EndsWith(","))
            s = s.Substring(0, s.Length - 1);
        return s;
    }
    #region 按钮事件
    protected void ButCopyField_Click(object sender, EventArgs e)
    {
        string FieldIds = GetFieldIdStr();
        // With nothing checked, a message is shown and the redirect is skipped.
        if(FieldIds.Length==0)
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何字段</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        // CopyField.aspx receives the table name and the comma-joined ids in its query string.
        Response.Redirect("CopyField.aspx?tableName="+TableName+"&FieldId=" + FieldIds);
    }
    #endregion
}

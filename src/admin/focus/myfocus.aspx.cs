/*
 * Admin page that builds a "myFocus" template tag for a focus advertisement from one info model's
 * fields. The model list uses each model's table name as its value. Picking a model reloads the
 * title, content, picture and link lists from that table's fields. The button joins every chosen
 * option into a single {$D ... /} tag and writes the output of WinOpenLhgDialog for that tag to
 * the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
public partial class admin_focus_myfocus : System.Web.UI.Page
{
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            
            // Each model becomes an item showing ModelName with its table name as value; the first
            // model's fields are loaded so the lists start filled, and with no models every list
            // stays empty.
            DataTable modeltable = bllInfoModel.GetAll();
            if (modeltable.Rows.Count > 0)
            {
                for (int i = 0; i < modeltable.Rows.Count; i++)
                    dropModel.Items.Add(new ListItem(modeltable.Rows[i]["ModelName"].ToString(), modeltable.Rows[i]["tablename"].ToString()));
                bindDrop(modeltable.Rows[0]["tablename"].ToString());
            }

        }
    }
    protected void dropModel_SelectedIndexChanged(object sender, EventArgs e)
    {
        string modelTableName = dropModel.SelectedValue;
        // Reloads all field lists for the table of the newly selected model.
        bindDrop(modelTableName);
    }
    private void bindDrop(string tableName)
    {
        //索引
        dropTitle.Items.Clear();
        // All lists are cleared before refilling so fields from the previous model don't pile up;
        // dropLink then gets a fixed first item with value "0" for linking by model.
        dropContent.Items.Clear();
        dropPicField.Items.Clear();
        dropLink.Items.Clear();
        dropLink.Items.Add(new ListItem("按模型链接", "0"));
        DataTable dtAllfield = bllField.GetList(tableName);
        for (int i = 0; i < dtAllfield.Rows.Count; i++)
        {
            // Title and content lists offer every field, showing Alias and storing Name.
            dropTitle.Items.Add(new ListItem(dtAllfield.Rows[i]["Alias"].ToString(), dtAllfield.Rows[i]["Name"].ToString()));
            dropContent.Items.Add(new ListItem(dtAllfield.Rows[i]["Alias"].ToString(), dtAllfield.Rows[i]["Name"].ToString()));
        }
        DataView dvimg = new DataView(dtAllfield);
        // Only fields whose FieldData is 'Pic' can be the picture field; with none, a placeholder
        // with value "-1" is offered instead.
        dvimg.RowFilter = "FieldData='Pic'";
        if (dvimg.Count > 0)
        {
            for (int i = 0; i < dvimg.Count; i++)
                dropPicField.Items.Add(new ListItem(dvimg[i]["Alias"].ToString(), dvimg[i]["Name"].ToString()));
        }
        else
            dropPicField.Items.Add(new ListItem("无图片字段，不能够创建焦点广告", "-1"));
        //索引2
        DataTable dtField = bllField.GetUseColumn(tableName);
        // After the fixed "0" entry, the link list gets the fields returned by GetUseColumn.
        for (int i = 0; i < dtField.Rows.Count; i++)
            dropLink.Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["Name"].ToString()));
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Target is the checkbox's bool printed as "True" or "False"; Where is left empty and
        // Order is fixed to "Id desc", and the other values go in as selected or typed.
        string str = "{$D Id=\"myFocus\" TableName=\"" + dropModel.SelectedValue + "\" PicField=\"" + dropPicField.SelectedValue + "\" TitleField=\"" + dropTitle.SelectedValue + "\" TitleLength=\"" + txtTitleLength.Text + "\" ContentField=\"" + dropContent.SelectedValue + "\" ContentLength=\"" + txtContentLength.Text + "\" Link=\"" + dropLink.SelectedValue + "\" Target=\"" + checkTarget.Checked + "\" InfoNum=\"" + txtInfoNum.Text.Trim() + "\" Pattern=\"" + focus_pattern.SelectedValue + "\" HeZiId=\"" + txtHeZiId.Text.Trim() + "\" HeZiDaXiao=\"" + txtHeZiDaXiao.Text.Trim() + "\" Time=\"" + txtTime.Text.Trim() + "\" Trigger=\"" + radiotrigger.SelectedValue + "\" PicWidth=\"" + txtPicWidth.Text.Trim() + "\" PicHeight=\"" + txtPicHeight.Text.Trim() + "\" FontHeight=\"" + txtFontHeight.Text.Trim() + "\" IsLoading=\"" + radioLoading.SelectedValue + "\" Where=\"\" Order=\"Id desc\" /}";
        // The tag and 2 are passed to WinOpenLhgDialog, and its returned string is written
        // straight into the response.
        Response.Write(bllCommon.WinOpenLhgDialog(str, 2));
    }
}

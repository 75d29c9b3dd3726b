/*
 * Edits one multi-condition filter record: an admin picks an info model, ticks the fields to
 * filter on, sets per-field condition, display and search values, and saves. Page_Load reads Id
 * from the query string on every request, so Button1_Click knows whether to add (Id 0) or update.
 * BindModel fills RadioModel and binds the first model's fields. BindField binds one field table
 * to both DataField (tick boxes) and Repeater1 (per-field settings), and items in the two lists
 * are paired by their txtFieldId text. Button1_Click packs the settings into one FieldValue
 * string, and GetShow unpacks that same string, so both must agree on its format.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;

public partial class admin_model_setmorewhere : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    B_Admin bllAdmin = new B_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Field bllField = new B_Field();
    B_MoreWhere bllMoreWhere = new B_MoreWhere();
    D.Model.M_MoreWhere modelMoreWhere = new D.Model.M_MoreWhere();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            // A missing or non-numeric Id leaves the field at 0, so the page treats the record as
            // new and Button1_Click adds instead of updating.
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindModel();
            // GetShow must follow BindModel because it reselects the stored model and rebinds its
            // fields, replacing the first model's fields bound above.
            if (Id != 0)
                GetShow();
        }
    }
    //绑定模型列表
    private void BindModel()
    {
        // Each radio item shows modelname and carries tablename as its value, which BindField and
        // the saved TableName use.
        System.Data.DataTable dt = bllInfoModel.GetList();
        for (int i = 0; i < dt.Rows.Count; i++)
            RadioModel.Items.Add(new ListItem(dt.Rows[i]["modelname"].ToString(), dt.Rows[i]["tablename"].ToString()));
        // With no models, no item is selected and no fields are bound.
        if (dt.Rows.Count > 0)
        {
            RadioModel.Items[0].Selected = true;
            BindField(dt.Rows[0]["tablename"].ToString());
        }
    }

    private void BindField(string tableName)
    {
        // Both lists are bound from one table, so each field appears once in each; later code
        // pairs them by the txtFieldId text, not by position.
        System.Data.DataTable dt = bllField.GetList(tableName);
        DataField.DataSource = dt; DataField.DataBind();//模型字段
        Repeater1.DataSource = dt; Repeater1.DataBind();//模型字段默认显示内容设置
    }

    /// <summary>
    /// Picking another model rebinds both lists, so ticks and values entered for the previous model
    /// are lost.
    /// </summary>
    protected void RadioModel_SelectedIndexChanged(object sender, EventArgs e)
    {
        string tableName = RadioModel.SelectedValue;
        BindField(tableName);
    }
    protected void DataField_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // Clicking the box calls a client script function named CheckField with this row's
            // FieldId.
            System.Data.DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
            (e.Item.FindControl("CheckBox1") as CheckBox).Attributes.Add("onclick", "CheckField(this,'" + dr["FieldId"].ToString() + "')");
        }
    }
    //字段默认值
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            System.Data.DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
            // The field type in fielddata decides which comma-separated item of Content holds the
            // setting: item 5 for radio and sanlink, item 3 for erlink, item 4 for listbox, each
            // read as its second '='-separated part. For example, a Content whose sixth item is
            // "x=1" gives "1" for a radio field.
            switch (dr["fielddata"].ToString().ToLower())
            {
                case "radio":
                case "sanlink":
                    // Only a setting of "1" locks the condition choice and hides the value boxes
                    // and hints. Any other setting returns early and leaves the row editable with
                    // empty hints.
                    if (dr["Content"].ToString().Split(',')[5].Split('=')[1] != "1") return;
                    (e.Item.FindControl("RadioWhere") as RadioButtonList).Enabled = false;
                    (e.Item.FindControl("txtShowValue") as TextBox).Visible = false;
                    (e.Item.FindControl("txtSearchValue") as TextBox).Visible = false;
                    (e.Item.FindControl("Literal1") as Literal).Visible = false;
                    (e.Item.FindControl("Literal2") as Literal).Visible = false;
                    break;
                case "erlink":
                    if (dr["Content"].ToString().Split(',')[3].Split('=')[1] != "1") return;
                    (e.Item.FindControl("RadioWhere") as RadioButtonList).Enabled = false;
                    (e.Item.FindControl("txtShowValue") as TextBox).Visible = false;
                    (e.Item.FindControl("txtSearchValue") as TextBox).Visible = false;
                    (e.Item.FindControl("Literal1") as Literal).Visible = false;
                    (e.Item.FindControl("Literal2") as Literal).Visible = false;
                    break;
                case "listbox":
                    if (dr["Content"].ToString().Split(',')[4].Split('=')[1] != "1") return;
                    (e.Item.FindControl("RadioWhere") as RadioButtonList).Enabled = false;
                    (e.Item.FindControl("txtShowValue") as TextBox).Visible = false;
                    (e.Item.FindControl("txtSearchValue") as TextBox).Visible = false;
                    (e.Item.FindControl("Literal1") as Literal).Visible = false;
                    (e.Item.FindControl("Literal2") as Literal).Visible = false;
                    break;

                // Other field types always take free values: the hints show example ranges for
                // display and search text, and the condition defaults to "2".
                default:
                    (e.Item.FindControl("Literal1") as Literal).Text = "<br><font color=#999999>100元以下,100-500元,500-1000元,1000-1500元 多个值用“,”隔开</font>";
                    (e.Item.FindControl("Literal2") as Literal).Text = "<br><font color=#999999>0-100,100-500,500-1000,1000-1500 多个值用“,”隔开</font>";
                    (e.Item.FindControl("RadioWhere") as RadioButtonList).SelectedValue = "2";
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelMoreWhere.Name = txtName.Text.Trim();
        modelMoreWhere.ModelName = RadioModel.SelectedItem.Text;
        modelMoreWhere.TableName = RadioModel.SelectedValue;
        modelMoreWhere.URLRewriter = bool.Parse(RadioURLRewriter.SelectedValue);
        modelMoreWhere.MoRenHtml = txtMoRenHtml.Text.Trim();
        modelMoreWhere.XuanZhongHtml = txtXuanZhongHtml.Text.Trim();
        modelMoreWhere.AddTime = System.DateTime.Now;
        modelMoreWhere.UpdateTime = System.DateTime.Now;
        modelMoreWhere.BuXian = txtBuXian.Text.Trim();
        modelMoreWhere.SearchName = txtSearchName.Text.Trim();

        // Leading and trailing commas let the IndexOf test below match whole Ids. For example, Id
        // 3 is looked up as ",3," and cannot match inside ",13,".
        string FieldId_Str = ",";//字段Id集合
        for (int i = 0; i < DataField.Items.Count; i++)
        {
            if ((DataField.Items[i].FindControl("CheckBox1") as CheckBox).Checked)
                FieldId_Str += (DataField.Items[i].FindControl("txtFieldId") as TextBox).Text + ",";
        }
        #region 循环字段
        string fieldValue = string.Empty;
        // Only Repeater1 rows whose Id was ticked in DataField are written, in Repeater1 order.
        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            string _fieldId = (Repeater1.Items[i].FindControl("txtFieldId") as TextBox).Text;
            if (FieldId_Str.IndexOf("," + _fieldId + ",") != -1)
            {
                string _fieldData = (Repeater1.Items[i].FindControl("txtFieldData") as TextBox).Text;
                string _content = (Repeater1.Items[i].FindControl("txtContent") as TextBox).Text;
                // Each entry starts with the field Id and the RadioWhere choice, separated by ★.
                fieldValue += _fieldId + "★" + (Repeater1.Items[i].FindControl("RadioWhere") as RadioButtonList).SelectedValue;
                string showValue = string.Empty;
                string searchValue = string.Empty;
                switch (_fieldData.ToLower())
                {
                    case "radio":
                    case "sanlink":
                        // Show and search values are kept only when the type's Content setting is
                        // "2"; otherwise two empty slots keep the entry at four parts.
                        if (_content.Split(',')[5].Split('=')[1] == "2")
                        {
                            showValue = (Repeater1.Items[i].FindControl("txtShowValue") as TextBox).Text;
                            searchValue = (Repeater1.Items[i].FindControl("txtSearchValue") as TextBox).Text;
                            fieldValue = fieldValue + "★" + showValue + "★" + searchValue;
                        }
                        else
                            fieldValue += "★★";
                        break;
                    case "erlink":
                        if (_content.Split(',')[3].Split('=')[1] == "2")
                        {
                            showValue = (Repeater1.Items[i].FindControl("txtShowValue") as TextBox).Text;
                            searchValue = (Repeater1.Items[i].FindControl("txtSearchValue") as TextBox).Text;
                            fieldValue = fieldValue + "★" + showValue + "★" + searchValue;
                        }
                        else
                            fieldValue += "★★";
                        break;
                    case "listbox":
                        if (_content.Split(',')[4].Split('=')[1] == "2")
                        {
                            showValue = (Repeater1.Items[i].FindControl("txtShowValue") as TextBox).Text;
                            searchValue = (Repeater1.Items[i].FindControl("txtSearchValue") as TextBox).Text;
                            fieldValue = fieldValue + "★" + showValue + "★" + searchValue;
                        }
                        else
                            fieldValue += "★★";
                        break;
                    // Types not listed always keep their show and search values.
                    default:
                        showValue = (Repeater1.Items[i].FindControl("txtShowValue") as TextBox).Text;
                        searchValue = (Repeater1.Items[i].FindControl("txtSearchValue") as TextBox).Text;
                        fieldValue = fieldValue + "★" + showValue + "★" + searchValue;
                        break;

                }
                // ☂ separates entries. Example: field 3 (text field, condition 2, values "0-100")
                // and field 7 (radio, setting 1, condition 1) give "3★2★0-100★0-100☂7★1★★" once
                // the trailing ☂ is cut below.
                fieldValue += "☂";
            }
        }
        #endregion
        // With no ticked fields the string stays empty and nothing is trimmed.
        if (fieldValue.EndsWith("☂"))
            fieldValue = fieldValue.Substring(0, fieldValue.Length - 1);
        modelMoreWhere.FieldValue = fieldValue;

        // Id 0 means add. The value Add returns becomes Id, so the success message links to
        // editing the new record.
        if (Id == 0)
        {
            Id = bllMoreWhere.Add(modelMoreWhere);
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='model/morewherelist.aspx'>返回信息列表</a> <a href='model/setmorewhere.aspx?Id=" + Id + "'>修改信息</a> <a href='model/setmorewhere.aspx'>继续添加</a></li>");
        }
        else
        {
            modelMoreWhere.Id = Id;
            bllMoreWhere.Update(modelMoreWhere);
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='model/morewherelist.aspx'>返回信息列表</a> <a href='model/setmorewhere.aspx?Id=" + Id + "'>修改信息</a> <a href='model/setmorewhere.aspx'>继续添加</a></li>");
        }
    }

    /// <summary>
    /// Set from the query string on each request; 0 means a new record.
    /// </summary>
    private int Id;

    private void GetShow()
    {
        modelMoreWhere = bllMoreWhere.GetModel(Id);
        txtName.Text = modelMoreWhere.Name;
        txtBuXian.Text = modelMoreWhere.BuXian;
        txtSearchName.Text = modelMoreWhere.SearchName;
        txtMoRenHtml.Text = modelMoreWhere.MoRenHtml;
        txtXuanZhongHtml.Text = modelMoreWhere.XuanZhongHtml;
        RadioURLRewriter.SelectedValue = modelMoreWhere.URLRewriter.ToString();
        // The stored table must be selected and its fields rebound before ticks and values are
        // restored, because binding recreates the list items.
        RadioModel.SelectedValue = modelMoreWhere.TableName;
        BindField(modelMoreWhere.TableName);
        // The model cannot be changed from the form while editing, so the stored field Ids match
        // the bound table.
        RadioModel.Enabled = false;

        // Reverses Button1_Click's format: splitting on ☂ gives one entry per field, and part 0 of
        // each entry split on ★ is the field Id.
        string[] fieldValue = modelMoreWhere.FieldValue.Split('☂');
        string FieldStr = string.Empty;
        for (int i = 0; i < fieldValue.Length; i++)
            FieldStr += fieldValue[i].Split('★')[0] + ",";
        // FieldStr becomes a plain comma list such as "3,7", used to tick DataField boxes and
        // written to FieldString.
        if (FieldStr.EndsWith(",")) FieldStr = FieldStr.Substring(0, FieldStr.Length - 1);
        string[] fields = FieldStr.Split(',');
        for (int i = 0; i < fields.Length; i++)
        {
            for (int j = 0; j < DataField.Items.Count; j++)
                if ((DataField.Items[j].FindControl("txtFieldId") as TextBox).Text == fields[i])
                    (DataField.Items[j].FindControl("CheckBox1") as CheckBox).Checked = true;
        }
        FieldString.Text = FieldStr;

        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            string _fieldId = (Repeater1.Items[i].FindControl("txtFieldId") as TextBox).Text;
            string _fieldData = (Repeater1.Items[i].FindControl("txtFieldData") as TextBox).Text;
            string _content = (Repeater1.Items[i].FindControl("txtContent") as TextBox).Text;
            // Each Repeater1 row searches all entries for its own field Id; rows with no entry
            // keep their bound defaults.
            for (int k = 0; k < fieldValue.Length; k++)
            {
                if (fieldValue[k].Split('★')[0] == _fieldId)//匹配该字段
                {
                    switch (_fieldData.ToLower())
                    {
                        case "radio":
                        case "sanlink":
                            // A setting of "2" restores parts 1 to 3 as condition, show value and
                            // search value; any other setting only hides the two hint literals.
                            if (_content.Split(',')[5].Split('=')[1] == "2")
                            {
                                (Repeater1.Items[i].FindControl("RadioWhere") as RadioButtonList).SelectedValue = fieldValue[k].Split('★')[1];
                                (Repeater1.Items[i].FindControl("txtShowValue") as TextBox).Text = fieldValue[k].Split('★')[2];
                                (Repeater1.Items[i].FindControl("txtSearchValue") as TextBox).Text = fieldValue[k].Split('★')[3];
                                break;
                            }
                            (Repeater1.Items[i].FindControl("Literal1") as Literal).Visible = false;
                            (Repeater1.Items[i].FindControl("Literal2") as Literal).Visible = false;
                            break;
                        case "erlink":
                            if (_content.Split(',')[3].Split('=')[1] == "2")
                            {
                                (Repeater1.Items[i].FindControl("RadioWhere") as RadioButtonList).SelectedValue = fieldValue[k].Split('★')[1];
                                (Repeater1.Items[i].FindControl("txtShowValue") as TextBox).Text = fieldValue[k].Split('★')[2];
                                (Repeater1.Items[i].FindControl("txtSearchValue") as TextBox).Text = fieldValue[k].Split('★')[3];
                                break;
                            }
                            (Repeater1.Items[i].FindControl("Literal1") as Literal).Visible = false;
                            (Repeater1.Items[i].FindControl("Literal2") as Literal).Visible = false;
                            break;
                        case "listbox":
                            if (_content.Split(',')[4].Split('=')[1] == "2")
                            {
                                (Repeater1.Items[i].FindControl("RadioWhere") as RadioButtonList).SelectedValue = fieldValue[k].Split('★')[1];
                                (Repeater1.Items[i].FindControl("txtShowValue") as TextBox).Text = fieldValue[k].Split('★')[2];
                                (Repeater1.Items[i].FindControl("txtSearchValue") as TextBox).Text = fieldValue[k].Split('★')[3];
                                break;
                            }
                            (Repeater1.Items[i].FindControl("Literal1") as Literal).Visible = false;
                            (Repeater1.Items[i].FindControl("Literal2") as Literal).Visible = false;
                            break;
                        // Other types always restore all three parts.
                        default:
                            (Repeater1.Items[i].FindControl("RadioWhere") as RadioButtonList).SelectedValue = fieldValue[k].Split('★')[1];
                            (Repeater1.Items[i].FindControl("txtShowValue") as TextBox).Text = fieldValue[k].Split('★')[2];
                            (Repeater1.Items[i].FindControl("txtSearchValue") as TextBox).Text = fieldValue[k].Split('★')[3];
                            break;
                    }
                }
            }
        }
    }
}

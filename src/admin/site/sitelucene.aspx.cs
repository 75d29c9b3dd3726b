/*
 * Edits the full-text index settings and the per-model search field choices, and can also generate
 * the search page. On first load, BindModel lists every info model in a repeater, and
 * ItemDataBound fills each row's title, content, URL and picture lists from that model's fields.
 * The pager list is filled next, and GetShow then selects the saved values, which works only
 * because those lists already hold their items. Saving packs the repeater rows into one string,
 * with fields joined by $ and rows by ☂, and GetShow unpacks the same format.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Text;

using D.BLL;
using D.Model;
using System.Collections.Generic;
using D.DBUtility;

public partial class admin_site_sitelucene : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Pager bllPager = new B_Pager();
    //初始化全文索引操作
    B_SiteLucene bllSiteLucene = new B_SiteLucene();
    M_SiteLucene modelSiteLucene = new M_SiteLucene();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindModel(); ;
            // The pager list is filled before GetShow so the saved PagerId can be found and
            // selected.
            DataTable Dt_Pager = bllPager.GetAll();
            for (int i = 0; i < Dt_Pager.Rows.Count; i++)
            {
                DropPager.Items.Add(new ListItem(Dt_Pager.Rows[i]["Name"].ToString(), Dt_Pager.Rows[i]["Id"].ToString()));
            }
            GetShow();
        }
    }
    /// <summary>
    /// 绑定模型
    /// </summary>
    private void BindModel()
    {
        RepModel.DataSource = bllInfoModel.GetAll();
        RepModel.DataBind();
    }
    protected void RepModel_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows carry no data item, so only data rows are filled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            int MId = int.Parse(dr["ModelId"].ToString());
            modelInfoModel = bllInfoModel.GetModel(MId);
            DataTable Dt = bllField.GetList(modelInfoModel.TableName);
            // Every field goes into both the title and content lists, with Alias as the text and
            // Name as the value. The URL and picture lists get only the field types matched below,
            // and the switch ignores case because of ToLower.
            for (int k = 0; k < Dt.Rows.Count; k++)
            {
                ((DropDownList)e.Item.FindControl("dropTitle")).Items.Add(new ListItem(Dt.Rows[k]["Alias"].ToString(), Dt.Rows[k]["Name"].ToString()));
                ((DropDownList)e.Item.FindControl("dropContent")).Items.Add(new ListItem(Dt.Rows[k]["Alias"].ToString(), Dt.Rows[k]["Name"].ToString()));

                switch (Dt.Rows[k]["FieldData"].ToString().ToLower())
                {
                    case "radio":
                        // Content is a comma-separated list of key=value parts read by position.
                        // For radio, the value in the sixth part must be "1" before the field is
                        // offered as a URL choice. Example: in "a=x,b=x,c=x,d=x,e=x,f=1", part [5]
                        // is "f=1", so its value is "1". Fewer than six parts, or a part without
                        // '=', throws IndexOutOfRangeException.
                        if (Dt.Rows[k]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                        {
                            ((DropDownList)e.Item.FindControl("dropURL")).Items.Add(new ListItem("按" + Dt.Rows[k]["Alias"].ToString(), Dt.Rows[k]["Name"].ToString()));
                        }
                        break;
                    case "erlink":
                        // For erlink the flag sits in part 3. When it is "1", the field itself is
                        // added, plus a second choice labelled from the value in part 1 and keyed
                        // by the value in part 2.
                        if (Dt.Rows[k]["Content"].ToString().Split(',')[3].Split('=')[1] == "1")
                        {
                            ((DropDownList)e.Item.FindControl("dropURL")).Items.Add(new ListItem("按" + Dt.Rows[k]["Alias"].ToString(), Dt.Rows[k]["Name"].ToString()));
                            ((DropDownList)e.Item.FindControl("dropURL")).Items.Add(new ListItem("按" + Dt.Rows[k]["Content"].ToString().Split(',')[1].Split('=')[1], Dt.Rows[k]["Content"].ToString().Split(',')[2].Split('=')[1]));
                        }
                        break;
                    case "sanlink":
                        // For sanlink the flag sits in part 5, and two extra choices come from
                        // parts 1 and 2 and from parts 3 and 4, each pair giving a label and then
                        // a value.
                        if (Dt.Rows[k]["Content"].ToString().Split(',')[5].Split('=')[1] == "1")
                        {
                            ((DropDownList)e.Item.FindControl("dropURL")).Items.Add(new ListItem("按" + Dt.Rows[k]["Alias"].ToString(), Dt.Rows[k]["Name"].ToString()));
                            ((DropDownList)e.Item.FindControl("dropURL")).Items.Add(new ListItem("按" + Dt.Rows[k]["Content"].ToString().Split(',')[1].Split('=')[1], Dt.Rows[k]["Content"].ToString().Split(',')[2].Split('=')[1]));
                            ((DropDownList)e.Item.FindControl("dropURL")).Items.Add(new ListItem("按" + Dt.Rows[k]["Content"].ToString().Split(',')[3].Split('=')[1], Dt.Rows[k]["Content"].ToString().Split(',')[4].Split('=')[1]));
                        }
                        break;
                    case "pic":
                    case "piccut":
                    case "image":
                        {
                            ((DropDownList)e.Item.FindControl("dropPic")).Items.Add(new ListItem(Dt.Rows[k]["Alias"].ToString(), Dt.Rows[k]["Name"].ToString()));
                        }
                        break;
                }
            }
        }
    }
    /// <summary>
    /// 设置参数
    /// </summary>
    protected void Button10_Click(object sender, EventArgs e)
    {
        // int.Parse on the pager, Aspxcs and page-size values throws FormatException for empty or
        // non-numeric text, and that happens before anything is saved.
        modelSiteLucene.IndexPath = txtIndexPath.Text.Trim();
        modelSiteLucene.FilePath = txtFilePath.Text.Trim();
        modelSiteLucene.FileName = txtFileName.Text.Trim();
        modelSiteLucene.Template = txtTemplate.Text.Trim();
        modelSiteLucene.CssName = txtCssName.Text.Trim();
        modelSiteLucene.PagerId = int.Parse(DropPager.SelectedValue);
        modelSiteLucene.ItemHtml = D.Common.Function.Decode(txtItemHtml.Text.Trim());
        modelSiteLucene.IsAspxcs = int.Parse(RadAspxcs.SelectedValue);
        modelSiteLucene.PageSize = int.Parse(txtPageSize.Text.Trim());
        #region 检索模型
        StringBuilder InfoModel = new StringBuilder();
        for (int i = 0; i < RepModel.Items.Count; i++)
        {
            string Id = ((Literal)RepModel.Items[i].FindControl("LitModelId")).Text;
           
            bool flag = ((CheckBox)RepModel.Items[i].FindControl("CheckOpen")).Checked;
            string open = flag.ToString();
            string title = ((DropDownList)RepModel.Items[i].FindControl("dropTitle")).SelectedValue;
            string content = ((DropDownList)RepModel.Items[i].FindControl("dropContent")).SelectedValue;
            string url = ((DropDownList)RepModel.Items[i].FindControl("dropURL")).SelectedValue;
            string pic = ((DropDownList)RepModel.Items[i].FindControl("dropPic")).SelectedValue;
            string where = ((TextBox)RepModel.Items[i].FindControl("txtwhere")).Text;
            // Each repeater row gives one record: the id, the open flag as "True" or "False", the
            // title, content, URL and picture selections, and the where text. An empty list
            // selects "", so model 3, checked, with Title and Content chosen and nothing else,
            // gives "3$True$Title$Content$$$☂".
            InfoModel.Append(Id + "$" + open + "$" + title + "$" + content + "$" + url + "$" + pic + "$" + where + "☂");

        }
        // Dropping the final ☂ keeps GetShow from splitting off an empty trailing record; with no
        // rows, the string stays empty.
        if (InfoModel.ToString().EndsWith("☂")) InfoModel.Remove(InfoModel.Length - 1, 1);
        modelSiteLucene.InfoModel = InfoModel.ToString();
        #endregion
        bllSiteLucene.SetSite(modelSiteLucene);
       
        string isccstr = "成功设置全文索引参数";

        // This handler also serves Button17, which runs CreateSearch only after SetSite has stored
        // the new settings.
        if (((Button)sender).ID == "Button17")
        {
            //执行生成查询页
            bllSiteLucene.CreateSearch();
             
            isccstr = "成功设置参数并生成查询文件";
        }

        PanGuLuceneHelper.instance._directory = null;
        PanGuLuceneHelper.instance._directory_luce = null;
         
        //执行成功
        D.Common.Function.AdminMsg(1, "<li>" + isccstr + "</li>" + "<li><a href='site/sitelucene.aspx'>返回参数设置页面</a></li>");
    }

    /// <summary>
    /// 显示
    /// </summary>
    private void GetShow()
    {
        modelSiteLucene = bllSiteLucene.GetModel();
        txtIndexPath.Text = modelSiteLucene.IndexPath;
        txtFileName.Text = modelSiteLucene.FileName;
        txtFilePath.Text = modelSiteLucene.FilePath;
        txtItemHtml.Text = modelSiteLucene.ItemHtml;
        // SelectedValue is set only when the saved id is in the list, because a value that is not
        // in the list makes the DropDownList throw ArgumentOutOfRangeException.
        if (DropPager.Items.FindByValue(modelSiteLucene.PagerId.ToString()) != null) DropPager.SelectedValue = modelSiteLucene.PagerId.ToString();
        txtCssName.Text = modelSiteLucene.CssName;
        RadAspxcs.SelectedValue = modelSiteLucene.IsAspxcs.ToString();
        txtTemplate.Text = modelSiteLucene.Template;
        txtPageSize.Text = modelSiteLucene.PageSize.ToString();
        string infomodel = modelSiteLucene.InfoModel;
        if (infomodel.Length > 0)
        {
            //ModelId$true$Title$Content$URL$Pic$Where☂ModelId$true$Title$Content$URL$Pic$Where
            string[] models = infomodel.Split('☂');
            for (int i = 0; i < RepModel.Items.Count; i++)
            {
                string Id = ((Literal)RepModel.Items[i].FindControl("LitModelId")).Text;
                // Each row takes the first record whose id matches it, and rows with no record
                // keep their defaults. Parts are read up to index 6, which the seven-part records
                // written on save supply. Boolean.Parse accepts the "True" or "False" that
                // bool.ToString wrote.
                for (int k = 0; k < models.Length; k++)
                {
                    string[] model = models[k].Split('$');
                    if (model[0] == Id)
                    {
                        ((CheckBox)RepModel.Items[i].FindControl("CheckOpen")).Checked = Boolean.Parse(model[1]);
                        // Each list is set only if it still contains the saved value; otherwise
                        // that list keeps its default selection.
                        if (((DropDownList)RepModel.Items[i].FindControl("dropTitle")).Items.FindByValue(model[2]) != null) ((DropDownList)RepModel.Items[i].FindControl("dropTitle")).SelectedValue = model[2];
                        if (((DropDownList)RepModel.Items[i].FindControl("dropContent")).Items.FindByValue(model[3]) != null) ((DropDownList)RepModel.Items[i].FindControl("dropContent")).SelectedValue = model[3];
                        if (((DropDownList)RepModel.Items[i].FindControl("dropURL")).Items.FindByValue(model[4]) != null) ((DropDownList)RepModel.Items[i].FindControl("dropURL")).SelectedValue = model[4];
                        if (((DropDownList)RepModel.Items[i].FindControl("dropPic")).Items.FindByValue(model[5]) != null) ((DropDownList)RepModel.Items[i].FindControl("dropPic")).SelectedValue = model[5];
                        ((TextBox)RepModel.Items[i].FindControl("txtwhere")).Text = model[6];
                        break;
                    }
                }
            }
        }
    }
}

/*
 * Edits one survey question and its answer options on an admin page. The options are kept in
 * txtContent as a single string: records are separated by '☀', and each record holds an id, title,
 * style, order and keep flag separated by '☂'. The grid's add, edit and remove handlers rewrite
 * that string and then rebuild the grid through ItemBind. The database is only touched when
 * btnSubmit_Click saves the question and then walks the string to add, update or delete option
 * rows. When ItemId is given, GetShow first fills the form and the string from stored data.
 */
using D.BLL;
using D.BLL.Survey;
using D.Common;
using D.Model;
using D.Model.Survey;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Xml.Linq;
using System.Data.SqlClient;


public partial class admin_survey_setsurveyitem : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private M_Admin modelAdmin = new M_Admin();
    private B_VoteLimit bllVoteLimit = new B_VoteLimit();
    private B_Survey bllSurvey = new B_Survey();
    private M_Survey modelSurvey = new M_Survey();
    private B_Model bllModel = new B_Model();
    private DataTable dt = new DataTable();
    private B_Survey_Item bllSurveyItem = new B_Survey_Item();
    private M_Survey_Item modelSurveyItem = new M_Survey_Item();
    private B_Survey_ItemTitle bllSurveyItemTitle = new B_Survey_ItemTitle();
    private M_Survey_ItemTitle modelSurveyItemTitle = new M_Survey_ItemTitle();
    /// <summary>
    /// Both ids come from the query string and stay 0 when absent. An ItemId of 0 means a new
    /// question is being created.
    /// </summary>
    protected int SurveyId;
    protected int ItemId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        if (!String.IsNullOrEmpty(Request.QueryString["SurveyId"])) //取得Request参数SurveyId
        {
            // A non-numeric value is swallowed here and the field stays 0, so the page behaves as
            // if no id was passed.
            try
            {
                SurveyId = Int32.Parse(Request.QueryString["SurveyId"]);
            }
            catch { }
        }
        if (!String.IsNullOrEmpty(Request.QueryString["ItemId"])) //取得Request参数ItemId
        {
            try
            {
                ItemId = Int32.Parse(Request.QueryString["ItemId"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // GetShow must run before ItemBind because ItemBind builds the grid from the
            // txtContent text that GetShow fills.
            if (ItemId != 0) GetShow();
            ItemBind();
        }
    }

    //表单提交上来，写入数据到数据库
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Exists hands an error message to Function.AdminMsg when the title is empty.
        Exists();
        modelSurveyItem.Title = Function.Encode(txtTitle.Text.Trim());
        modelSurveyItem.Class = radClass.SelectedValue;
        modelSurveyItem.ClassName = radClass.SelectedItem.Text;
        modelSurveyItem.Other = int.Parse(radIsOther.SelectedValue);
        // The two texts for a yes/no question are stored joined by '|', and GetShow splits them
        // back at positions 0 and 1.
        modelSurveyItem.BitText = bitTrueTxt.Text.Trim() + "|" + bitFalseTxt.Text.Trim();
        modelSurveyItem.AddTime = DateTime.Now;
        modelSurveyItem.UpdateTime = DateTime.Now;
        modelSurveyItem.SurveyId = SurveyId;
        modelSurveyItem.OrderId = int.Parse(txtOrderId2.Text.Trim());
        // The flag is taken before ItemId is replaced by the id that Add returns, and it later
        // chooses between the "added" and "changed" message.
        bool isNew = ItemId == 0;
        if (ItemId == 0) ItemId = bllSurveyItem.Add(modelSurveyItem);
        else
        {
            modelSurveyItem.Id = ItemId;
            bllSurveyItem.Update(modelSurveyItem);
        }

        string sContent = txtContent.Text;
        // Questions of class "bit" skip option rows entirely, because their answer texts live in
        // BitText.
        if (sContent.Length > 0 && radClass.SelectedValue != "bit")
        {
            string[] sTempArray = sContent.Split('☀');
            // One model object is reused for every record; only SurveyId and ItemId are set once,
            // and every other field is overwritten on each pass.
            modelSurveyItemTitle.SurveyId = SurveyId;
            modelSurveyItemTitle.ItemId = ItemId;
            for (int i = 0; i < sTempArray.Length; i++)
            {
                // The fields are, in order: option id, title, style, order, and keep flag (1
                // keeps, 0 removes).
                int j = Int32.Parse(sTempArray[i].Split('☂')[0]);
                string w = sTempArray[i].Split('☂')[1];
                string x = sTempArray[i].Split('☂')[2];
                int y = Int32.Parse(sTempArray[i].Split('☂')[3]);
                int z = Int32.Parse(sTempArray[i].Split('☂')[4]);
                modelSurveyItemTitle.Title = w;
                modelSurveyItemTitle.Id = j;
                modelSurveyItemTitle.Style = x;
                modelSurveyItemTitle.OrderId = y;
                modelSurveyItemTitle.AddTime = DateTime.Now;
                modelSurveyItemTitle.UpdateTime = DateTime.Now;

                // Positive ids are stored rows and zero or negative ids are unsaved ones. For
                // example, "5☂A☂☂1☂0" calls Delete(5), "5☂A☂☂1☂1" calls Update, "-2☂B☂☂3☂1" calls
                // Add, and "-1☂C☂☂2☂0" (added and then removed before saving) does nothing.
                if (j > 0)
                {
                    if (z == 0)
                        bllSurveyItemTitle.Delete(j);
                    else
                        bllSurveyItemTitle.Update(modelSurveyItemTitle);
                }
                else if (z != 0)
                {
                    bllSurveyItemTitle.Add(modelSurveyItemTitle);
                }
            }

        }
        if (isNew)
        {
            Function.AdminMsg(1, "<li>成功添加调查选项</li><li><a href='survey/surveyitemlist.aspx?surveyid=" + SurveyId + "'>返回调查选项列表</a> <a href='survey/setsurveyitem.aspx?surveyid=" + SurveyId + "'>继续添加</a> <a href='survey/setsurveyitem.aspx?surveyid=" + SurveyId + "&ItemId=" + ItemId + "'>修改调查</a></li>");
        }
        else
        {
            Function.AdminMsg(1, "<li>成功修改调查选项</li><li><a href='survey/surveyitemlist.aspx?surveyid=" + SurveyId + "'>返回调查选项列表</a> <a href='survey/setsurveyitem.aspx?surveyid=" + SurveyId + "'>继续添加</a> <a href='survey/setsurveyitem.aspx?surveyid=" + SurveyId + "&ItemId=" + ItemId + "'>修改调查</a></li>");
        }
    }
    private void Exists()
    {
        if (txtTitle.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入调查名称</li>" +
                "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }



    private void ItemBind()
    {
        // The five columns mirror the five '☂' fields of a record, and the grid's data key is read
        // from the Id column.
        dt.Columns.Add(new DataColumn("Id", typeof(int)));
        dt.Columns.Add(new DataColumn("Name", typeof(string)));
        dt.Columns.Add(new DataColumn("Style", typeof(string)));
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("IsDel", typeof(int)));


        // The grid's whole state is carried in txtContent across postbacks, so every rebind
        // reparses it.
        string sContent = txtContent.Text;
        string[] sTempArray = sContent.Split('☀');
        if (sTempArray.Length > 0 && sContent.Length > 0)
        {
            for (int i = 0; i < sTempArray.Length; i++)
            {
                // Only records flagged 1 are shown. Removed records stay in the string with flag 0
                // so that btnSubmit_Click can still delete their stored rows.
                if (int.Parse(sTempArray[i].Split('☂')[4]) == 1)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = sTempArray[i].Split('☂')[0];
                    dr[1] = sTempArray[i].Split('☂')[1];
                    dr[2] = sTempArray[i].Split('☂')[2];
                    dr[3] = int.Parse(sTempArray[i].Split('☂')[3]);
                    dr[4] = int.Parse(sTempArray[i].Split('☂')[4]);
                    dt.Rows.Add(dr);
                }
            }
        }
        DataView dv = new DataView(dt);
        // Rows appear in OrderId order, not in the order they sit in the string.
        dv.Sort = "OrderId";
        GridView1.DataSource = dv;
        GridView1.DataBind();
    }

    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridView1.EditIndex = -1;
        ItemBind();
    }

    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridView1.EditIndex = e.NewEditIndex;
        ItemBind();
    }

    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        //获取被删除的行ID
        int intId = (int)GridView1.DataKeys[e.RowIndex].Value;
        string sContent = txtContent.Text;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        string[] sTempArray = sContent.Split('☀');
        if (sTempArray.Length > 0 && sContent.Length > 0)
        {
            for (int i = 0; i < sTempArray.Length; i++)
            {
                // Records whose id is not the chosen one are copied unchanged, each followed by a
                // separator.
                if (int.Parse(sTempArray[i].Split('☂')[0]) != intId)
                    sb.Append(sTempArray[i] + "☀");
                else
                {
                    // The chosen record is kept but its flag is set to 0 rather than dropped, so
                    // the saved row can be deleted on submit.
                    sb.Append(sTempArray[i].Split('☂')[0] + "☂" + Function.Encode(sTempArray[i].Split('☂')[1]) + "☂" + sTempArray[i].Split('☂')[2] + "☂" + sTempArray[i].Split('☂')[3] + "☂0☀");
                }
            }
        }
        // The loop leaves a trailing '☀'. If it stayed, splitting would yield an empty last
        // record, and parsing its fields would fail.
        if (sb.ToString().EndsWith("☀")) sb.Remove(sb.Length - 1, 1); ;
        txtContent.Text = sb.ToString();
        GridView1.EditIndex = -1;
        ItemBind();
    }

    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        int intId = (int)GridView1.DataKeys[e.RowIndex].Value;
        string sContent = txtContent.Text;
        // The edit-row text boxes are looked up by id inside the row being updated.
        string sTitle = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txtTitle")).Text.Trim();
        string sStyple = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txtStyle")).Text.Trim();
        string sOrderId = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txtOrderId")).Text.Trim();
        string[] sTempArray = sContent.Split('☀');
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        if (sTempArray.Length > 0 && sContent.Length > 0)
        {
            for (int i = 0; i < sTempArray.Length; i++)
            {
                if (int.Parse(sTempArray[i].Split('☂')[0]) == intId)
                {
                    // The edited record keeps its id, takes the new title, style and order, and is
                    // marked 1 again.
                    sb.Append(intId + "☂" + Function.Encode(sTitle) + "☂" + sStyple + "☂" + sOrderId + "☂1☀");
                }
                else
                    sb.Append(sTempArray[i] + "☀");
            }
        }
        if (sb.ToString().EndsWith("☀")) sb.Remove(sb.Length - 1, 1);
        txtContent.Text = sb.ToString();
        GridView1.EditIndex = -1;
        ItemBind();
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        string sTitle = txtName.Text.Trim();
        string sStyple = txtStyle.Text.Trim();
        string sOrderId = txtOrderId.Text.Trim();
        // New options get decreasing negative ids, so they never clash with stored ids and are
        // later sent to Add. For example, with txtId at 0, the new record gets -1 and txtId
        // becomes -1, so the next record gets -2.
        string sNewItem = (int.Parse(txtId.Text.Trim()) - 1).ToString() + "☂" + Function.Encode(sTitle) + "☂" + sStyple + "☂" + sOrderId + "☂1";
        string sContent = txtContent.Text;
        
        txtId.Text = (int.Parse(txtId.Text.Trim()) - 1).ToString();

        // The first record is written without a leading separator, which keeps the string
        // splittable.
        if (sContent.Length == 0)
            txtContent.Text = sNewItem;
        else
            txtContent.Text = sContent + "☀" + sNewItem;

        ItemBind();
    }
    private void GetShow()
    {
        modelSurveyItem = bllSurveyItem.GetModel(ItemId);
        txtTitle.Text = Function.Decode(modelSurveyItem.Title);
        // GetContent supplies the options in the same '☀'/'☂' string format that the handlers
        // above parse.
        txtContent.Text = bllSurveyItemTitle.GetContent(ItemId);

        radClass.SelectedValue = modelSurveyItem.Class;
        // The question's class cannot be changed once it is saved.
        radClass.Enabled = false;
        // Only "bit" changes the layout here, hiding the option panel and showing the yes/no text
        // panel.
        switch (modelSurveyItem.Class)
        {
            case "bit":
                divradio.Attributes.Add("style", "display:none");
                divbit.Attributes.Add("style", "display:");
                break;
        }


        radIsOther.SelectedValue = modelSurveyItem.Other.ToString();
        bitTrueTxt.Text = modelSurveyItem.BitText.Split('|')[0];
        // This expects BitText to contain a '|', as written by btnSubmit_Click.
        bitFalseTxt.Text = modelSurveyItem.BitText.Split('|')[1];



    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows get no hover styles or confirmation.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "this.className='tdMoveTrBg'");
            e.Row.Attributes.Add("onmouseout", "this.className='tdMoveTr'");
            switch (e.Row.RowState)
            {
                // Only rows in display mode carry the delete link in cell 4, so rows being edited
                // are skipped.
                case DataControlRowState.Normal:
                case DataControlRowState.Alternate:
                    ((LinkButton)e.Row.Cells[4].Controls[0]).Attributes.Add("onclick", "javascript:return confirm('您确认要移除该选项吗？')");
                    break;
            }
        }
    }
}

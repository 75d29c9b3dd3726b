/*
 * Edits a vote and its options. The options live in txtContent as text: records separated by ☂,
 * each with seven |-separated fields Id, Title, Style, Number, OrderId, Field1 and Field2, where
 * Id 0 marks an unsaved option. Button1_Click and the grid handlers only rewrite this string and
 * call VoteBind to rebuild the grid from it. Button2_Click saves the vote, then adds or updates
 * stored results from the string. It deletes stored results that appear in txtoldContent, the
 * string as loaded, but no longer in txtContent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections.Generic;
using D.BLL;
using D.Model;
using D.Common;
public partial class admin_form_setvote : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_UserGroup bllUserGroup = new B_UserGroup();
    /// <summary>
    /// Fresh on each request. VoteBind adds its columns here, so it runs once per request: on first
    /// load from Page_Load, and on postback from a grid handler or Button1_Click.
    /// </summary>
    DataTable dt = new DataTable();
    B_VoteLimit bllVoteLimit = new B_VoteLimit();
    B_Vote bllVote = new B_Vote();
    M_Vote modelVote = new M_Vote();
    B_VoteResult bllVoteResult = new B_VoteResult();
    M_VoteResult modelVoteResult = new M_VoteResult();
    /// <summary>
    /// 0 means a new vote. Otherwise the existing vote is loaded on first display and updated on
    /// save.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]) && !(string.IsNullOrEmpty(Request.QueryString["Id"])))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // The limit list must be filled before GetShow sets its SelectedValue.
            BindVoteLimit();
            if(Id !=0)
              GetShow();
            VoteBind();
        }
    }

    private void BindVoteLimit()
    {
        System.Data.DataTable dt = new System.Data.DataTable();
        dt = bllVoteLimit.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
            DropVoteLimit.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
    }

    private void VoteBind()
    {
        dt.Columns.Add(new DataColumn("Id", typeof(int)));
        dt.Columns.Add(new DataColumn("ItemId", typeof(int))); 
        dt.Columns.Add(new DataColumn("Title", typeof(string)));
        dt.Columns.Add(new DataColumn("Style", typeof(string)));
        dt.Columns.Add(new DataColumn("Number", typeof(int)));
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("Field1", typeof(string)));
        dt.Columns.Add(new DataColumn("Field2", typeof(string)));
                    string strWhere = txtContent.Text;
                    string[] strList = strWhere.Split('☂');
                    // Splitting an empty string still yields one empty element, so the length
                    // check on strWhere is what skips parsing when there are no options.
                    if (strList.Length > 0 && strWhere.Length > 0)
                    {
                        for (int i = 0; i < strList.Length; i++)
                        {
                            DataRow row = dt.NewRow();
                            // Column 0 holds the record's position in the string, not its stored
                            // Id. The row handlers read this key as an index into the split
                            // string, so the index stays correct even though the grid shows the
                            // rows sorted.
                            row[0] = i;
                            // The ItemId column receives the record's first field, which is the
                            // stored result Id, or 0 for an unsaved option.
                            row[1] = strList[i].Split('|')[0];
                            row[2] = strList[i].Split('|')[1];
                            row[3] = strList[i].Split('|')[2];
                            // The int.Parse calls rely on the TryParse checks made when options
                            // are added or edited.
                            row[4] = int.Parse(strList[i].Split('|')[3]);
                            row[5] = int.Parse(strList[i].Split('|')[4]);
                            row[6] = strList[i].Split('|')[5];
                            row[7] = strList[i].Split('|')[6];
                            dt.Rows.Add(row);
                        }                    
                    }
        DataView dv = new DataView(dt);
        // No filter is set, so dv.Count equals dt.Rows.Count, and the last sorted row has the
        // highest OrderId. Orders 1, 3, 2 sort to 1, 2, 3, so the suggested next OrderId is 4.
        dv.Sort = "OrderId";
        if (dv.Count > 0)
            txtOrderId.Text = (int.Parse(dv[dt.Rows.Count - 1]["OrderId"].ToString()) + 1).ToString();
        else
            txtOrderId.Text = "1";
        GridView1.DataSource = dv;
        GridView1.DataBind();
    }

    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridView1.EditIndex = e.NewEditIndex;
        VoteBind();
    }

    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The key is the record's position in txtContent, so the record at that position is
        // dropped while the others keep their order.
        int Index = (int)GridView1.DataKeys[e.RowIndex].Value;

            string strWhere = txtContent.Text;
            StringBuilder sb = new StringBuilder();
            string[] strList = strWhere.Split('☂');
            if (strList.Length > 0 && strWhere.Length > 0)
            {
                for (int i = 0; i < strList.Length; i++)
                {
                    if (i != Index)
                        sb.Append(strList[i] + "☂");
                }
            }
            // The loop appends a separator after every kept record, so the trailing one is
            // removed. Deleting the only record leaves an empty string.
            if (sb.ToString().EndsWith("☂"))
                sb.Remove(sb.Length - 1, 1);

            txtContent.Text = sb.ToString();
        GridView1.EditIndex = -1;
        VoteBind();
    }

    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridView1.EditIndex = -1;
        VoteBind();
    }

    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        int Index = (int)GridView1.DataKeys[e.RowIndex].Value;

        string Content = txtContent.Text;
        string Title, Style, Number, OrderId,Field1,Field2;
        Title = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txtTitle")).Text.Trim();
        Style = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txtStyle")).Text.Trim();
        Number = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txtNumber")).Text.Trim();
        OrderId = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txtOrderId")).Text.Trim();
        Field1 = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txtField1")).Text.Trim();
        Field2 = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txtField2")).Text.Trim();
        int parsed;
        // Rejects a non-integer Number or OrderId, and any text containing | or ☂, which would
        // break the split format. txtContent is left unchanged in that case.
        if (!int.TryParse(Number, out parsed) || !int.TryParse(OrderId, out parsed) || HasSeparator(Title, Style, Field1, Field2))
        {
            e.Cancel = true;
            return;
        }
        string strWhere = Content;
        string[] strList = strWhere.Split('☂');
        StringBuilder sb = new StringBuilder();

        if (strList.Length > 0 && Content.Length > 0)
        {
            for (int i = 0; i < strList.Length; i++)
            {
                if (i == Index)
                    sb.Append(strList[i].Split('|')[0] + "|" + Title + "|" + Style + "|" + Number + "|" + OrderId + "|" + Field1 + "|" + Field2 + "☂");
                else
                    sb.Append(strList[i] + "☂");
            }
        }
        if (sb.ToString().EndsWith("☂"))
            sb.Remove(sb.Length - 1, 1);
        txtContent.Text = sb.ToString();
        GridView1.EditIndex = -1;
        VoteBind();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        modelVote.Name = txtName.Text;
        modelVote.VoteType = int.Parse(RadioType.SelectedValue);
        modelVote.VoteLimitId = int.Parse(DropVoteLimit.SelectedValue);
        modelVote.Content = txtDes.Text;
        modelVote.AddTime = DateTime.Now;
        modelVote.UpdateTime = DateTime.Now;
        // Captured before Id is replaced by the new vote's id, so the right message is chosen at
        // the end.
        bool isAdd = Id == 0;
        if (Id == 0)
            Id = bllVote.Add(modelVote);
        else
        {
            modelVote.Id = Id;
            bllVote.Update(modelVote);
        }
        List<int> resultIds = new List<int>();
        // Ids of the results stored for this vote. Updates and deletes below act only on ids in
        // this list.
        DataTable rdt = bllVoteResult.GetList(Id);
        for (int i = 0; i < rdt.Rows.Count; i++)
            resultIds.Add(int.Parse(rdt.Rows[i]["Id"].ToString()));
        string Content = txtContent.Text;
        {
        string[] strList = Content.Split('☂');
        if (strList.Length > 0 && Content.Length > 0)
        {

            for (int i = 0; i < strList.Length; i++)
            {
                // modelVoteResult is reused for every record, with ItemId set to the saved vote's
                // Id.
                modelVoteResult.Id = int.Parse( strList[i].Split('|')[0]);
                modelVoteResult.ItemId = Id;
                modelVoteResult.Title = strList[i].Split('|')[1];
                modelVoteResult.Style = strList[i].Split('|')[2];
                modelVoteResult.Number = int.Parse(strList[i].Split('|')[3]);
                modelVoteResult.OrderId = int.Parse(strList[i].Split('|')[4]);
                modelVoteResult.Field1 = strList[i].Split('|')[5];
                modelVoteResult.Field2 = strList[i].Split('|')[6];
                // A first field of "0" inserts a new result. A nonzero id is updated only if it
                // belongs to this vote, and any other id is ignored.
                if (strList[i].Split('|')[0]=="0")
                    bllVoteResult.Add(modelVoteResult);
                else if (resultIds.Contains(modelVoteResult.Id))
                    bllVoteResult.Update(modelVoteResult);
            }
        }
        }

        //如果项目已经删除清空数据
        {
        // Wrapping the content in separators lets a search for "☂id|" match the first and last
        // records too. For "5|a|...☂0|b|...", searching "☂5|" finds the first record.
        string newstr = "☂" + Content + "☂";
        // Holds the string as GetShow built it, so for a new vote it is empty and nothing is
        // deleted.
        string oldContent = txtoldContent.Text;
        string[] strList = oldContent.Split('☂');
        if (strList.Length > 0 && oldContent.Length > 0)
        {
            for (int i = 0; i < strList.Length; i++)
            {
                // An old record whose id no longer starts any current record was removed in the
                // grid, so its stored result is deleted if it belongs to this vote.
                if (newstr.IndexOf("☂" + strList[i].Split('|')[0] + "|") == -1)
                {
                    int oldId = int.Parse(strList[i].Split('|')[0]);
                    if (resultIds.Contains(oldId))
                        bllVoteResult.Delete(oldId);
                }
            }
        }
        }

        if (isAdd)
        {
            Function.AdminMsg(1, "<li>成功添加投票</li><li><a href='form/votelist.aspx'>返回投票列表</a>  <a href='form/setvote.aspx?Id=" + Id + "'>修改投票</a> <a href='form/setvote.aspx'>继续添加投票</a></li>");
        }
        else
           Function.AdminMsg(1, "<li>成功修改投票</li><li><a href='form/votelist.aspx'>返回投票列表</a>  <a href='form/setvote.aspx?Id=" + Id + "'>修改投票</a> <a href='form/setvote.aspx'>继续添加投票</a></li>");
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        int parsed;
        if (!int.TryParse(txtNumber.Text.Trim(), out parsed) || !int.TryParse(txtOrderId.Text.Trim(), out parsed) || HasSeparator(txtTitle.Text, txtStyle.Text, txtField1.Text, txtField2.Text))
            return;
        // New options start with Id 0, so Button2_Click inserts them instead of updating them.
        string value = "0|" + txtTitle.Text.Trim() + "|" + txtStyle.Text.Trim() + "|" + txtNumber.Text.Trim() + "|" + txtOrderId.Text.Trim() + "|" + txtField1.Text.Trim() + "|" + txtField2.Text.Trim();
        string content = txtContent.Text;

        // The separator is added only when records already exist, so the string never starts with
        // an empty record.
        if (content.Length == 0)
            txtContent.Text = value;
        else
            txtContent.Text = content + "☂" + value;
        VoteBind();
    }

    /// <summary>
    /// Returns true as soon as any value contains either delimiter of the option string format.
    /// </summary>
    private static bool HasSeparator(params string[] values)
    {
        foreach (string v in values)
            if (v.IndexOf('|') >= 0 || v.IndexOf('☂') >= 0)
                return true;
        return false;
    }

    /// <summary>
    /// Builds the option string from the stored results in the order GetList returns them. It fills
    /// both txtContent and txtoldContent, so Button2_Click can tell which stored options were
    /// removed.
    /// </summary>
    private void GetShow()
    {
        modelVote = bllVote.GetModel(Id);
        txtName.Text = modelVote.Name;
        RadioType.SelectedValue = modelVote.VoteType.ToString();
        DropVoteLimit.SelectedValue = modelVote.VoteLimitId.ToString();
        txtDes.Text = modelVote.Content;
        string VoteValue=string.Empty;
        DataTable edt = bllVoteResult.GetList(Id);
        for (int i = 0; i < edt.Rows.Count; i++)
        {
            VoteValue += edt.Rows[i]["Id"].ToString() + "|" + edt.Rows[i]["Title"].ToString() + "|" + edt.Rows[i]["Style"].ToString() + "|" + edt.Rows[i]["Number"].ToString() + "|" + edt.Rows[i]["OrderId"].ToString() + "|" + edt.Rows[i]["Field1"].ToString() + "|" + edt.Rows[i]["Field2"].ToString() + "☂";
        }
        // Drops the separator appended after the last record. With no results the string stays
        // empty.
        if (VoteValue.EndsWith("☂"))
            VoteValue = VoteValue.Substring(0, VoteValue.Length - 1);
        txtContent.Text = txtoldContent.Text = VoteValue;
    }
}

/*
 * Shows the comment list in the admin area, with filters, paging and actions on each comment.
 * Page_Load first checks the admin login, then reads TypeId, ModelId, Id and p from the query
 * string. On the first request it sets the skin and tabs and calls BindList. BindList builds a
 * filter string and pages rows from D_Comment. RepCommentList_ItemDataBound fills each row with
 * its action links and the content it belongs to. The delete, audit, recommend and batch-delete
 * handlers change comments and then call BindList again with the same query-string filters.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_info_CommentList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    Pager page = new Pager();
    /// <summary>
    /// Current page index, read from "p" and 1 when absent; protected so the markup can read it.
    /// </summary>
    protected int P = 1;
    B_Comment bllComment = new B_Comment();
    M_Comment modelComment = new M_Comment();
    B_Info bllInfo = new B_Info();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_Create bllCreate = new B_Create();
    B_SiteUser bllSiteUser = new B_SiteUser();
    /// <summary>
    /// Audit filter: 1 keeps audited comments, 2 keeps unaudited ones, and 0 applies no audit
    /// filter.
    /// </summary>
    int TypeId = 0;
    /// <summary>
    /// Id of one info item; the comments are narrowed to it only when ModelId is also non-zero.
    /// </summary>
    int Id = 0;
    int ModelId = 0;

    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        // The "Comment" login check runs before any query value is read.
        bllAdmin.CheckIsLogin("Comment");
        if (!string.IsNullOrEmpty(Request.QueryString["TypeId"]))
        {
            // A value that is not an integer is swallowed, so the field keeps its default.
            try
            {
                TypeId = int.Parse(Request.QueryString["TypeId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            {
            }
        }
        // The list is bound only on the first request; on a postback the event handlers rebind it
        // themselves.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            _Title();
            BindList();
        }
    }
    #endregion
   
    #region 页面Title
    void _Title()
    {
        // For any TypeId other than 1 or 2, the tab classes stay as the markup sets them.
        switch (TypeId)
        {
            case 1:
                TabTitle0.Attributes.Add("class", "title5");
                TabTitle1.Attributes.Add("class", "title6");
                TabTitle2.Attributes.Add("class", "title5");
                break;
            case 2:
                TabTitle0.Attributes.Add("class", "title5");
                TabTitle1.Attributes.Add("class", "title5");
                TabTitle2.Attributes.Add("class", "title6");
                break;
        }
    }
    #endregion

    #region 绑定数据
    private void BindList()
    {
        string strWhere = string.Empty;
        // Filter terms take the form Field[type](op)value and are joined by "@and;".
        switch (TypeId)
        {
            case 1:
                strWhere = "Auditing[boolean](=)true";
                break;
            case 2:
                strWhere = "Auditing[boolean](=)false";
                break;
        }
        // Both values must be non-zero. For example, TypeId=2, ModelId=3 and Id=7 give
        // "Auditing[boolean](=)false@and;ModelId[integer](=)3@and;InfoId[integer](=)7". For TypeId
        // 0 the string starts with no joiner.
        if (ModelId != 0 && Id != 0)
        {
            switch (TypeId)
            {
                case 0:
                    strWhere = "ModelId[integer](=)" + ModelId + "@and;InfoId[integer](=)" + Id;
                    break;
                default:
                    strWhere += "@and;ModelId[integer](=)" + ModelId + "@and;InfoId[integer](=)" + Id;
                    break;
            }
        }
        // The same filtered table feeds both GetPage and RecordCount, so the rows shown and the
        // record total agree.
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_Comment";
        page.Id = "Id";
        page.strOrder = "Id desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepCommentList.DataSource = page.GetPage(dt);
        RepCommentList.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // Shows the current page, the page count, the record total and the page size.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    #endregion

    #region 评论的删除、审核、推荐
    /// <summary>
    /// CommandArgument holds the comment id, and the command name is lowercased so case does not
    /// matter. An unknown command only rebinds the list. This local Id hides the field Id.
    /// </summary>
    protected void RepCommentList_Delete(object sender, RepeaterCommandEventArgs e)
    {
        int Id = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllComment.Delete(Id);
                break;
            case "auditing":
                bllComment.Auditing(Id);
                break;
            case "commend":
                bllComment.Commend(Id, true);
                break;
            case "commend2":
                bllComment.Commend(Id, false);
                break;
        }
        BindList();
    }
    #endregion

    #region 数据绑定
    protected void RepCommentList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows have no data item, so they are skipped.
        if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
        {
            DataRow dr=((DataRowView)e.Item.DataItem).Row;
            // The value is compared as lowercase text, so the audit link disappears once a comment
            // is audited.
            if(dr["Auditing"].ToString().ToLower()=="true") ((LinkButton)e.Item.FindControl("lnkAuditing")).Visible=false;
            // Only one of the two recommend links is visible: set or unset, depending on the
            // current state.
            if(dr["IsCommend"].ToString().ToLower()=="true")
            {
                ((LinkButton)e.Item.FindControl("lnkCommend")).Visible=false;
                ((LinkButton)e.Item.FindControl("lnkCommend2")).Visible=true;
            }
            else
            {
                ((LinkButton)e.Item.FindControl("lnkCommend2")).Visible=false;
                ((LinkButton)e.Item.FindControl("lnkCommend")).Visible=true;
            }
            // If no model is found, the nickname, info and "all comments" literals stay unset.
            modelInfoModel = bllInfoModel.GetModel(int.Parse(dr["ModelId"].ToString()));
            if(modelInfoModel!=null)
            {
                // strField is the column of the info row that supplies the link text below.
                string strField = bllSiteUser.GetCommentTitle(modelInfoModel.ModelId);//显示的字段名
                DataRow drModel=bllInfo.GetInfo(modelInfoModel.TableName, "Id", int.Parse(dr["InfoId"].ToString()));
                if(drModel!=null)
                {
                    // A UserId of "0" marks a comment with no linked user; its nickname is shown
                    // as encoded text without a link.
                    if (dr["UserId"].ToString() != "0")
                    {
                        modelUser = bllUser.GetModel(int.Parse(dr["UserId"].ToString()));
                        if (modelUser != null)
                        {
                            ((Literal)e.Item.FindControl("LitNickName")).Text = "<a href=\"../user/setuser.aspx?ModelId=" + modelUser.ModelId + "&UserId=" + dr["UserId"].ToString() + "\">" + HttpUtility.HtmlEncode(dr["NickName"].ToString()) + "</a>";
                        }
                        else
                        {
                            ((Literal)e.Item.FindControl("LitNickName")).Text = HttpUtility.HtmlEncode(dr["NickName"].ToString());
                        }
                    }
                    else
                    {
                        ((Literal)e.Item.FindControl("LitNickName")).Text = HttpUtility.HtmlEncode(dr["NickName"].ToString());
                    }
                }
                // The URL is built even when the info row is missing, but it is used only when the
                // row exists.
                string url=bllCreate.GetInfoUrl(false,modelInfoModel.ModelId,0,int.Parse(dr["InfoId"].ToString()));

                if(drModel!=null) ((Literal)e.Item.FindControl("LitInfo")).Text="<a href=\""+url+"\" target=\"_blank\">"+drModel[strField].ToString()+"</a>";
                else ((Literal)e.Item.FindControl("LitInfo")).Text="该内容已被删除";

                ((Literal)e.Item.FindControl("LitAllInfoComment")).Text = "<a href=\"?TypeId="+TypeId+"&ModelId="+dr["ModelId"].ToString()+"&Id="+dr["InfoId"].ToString()+"\">所有评论</a>";
            }
        }
    }
    #endregion

    #region 批量删除
    /// <summary>
    /// Deletes every checked row, reading each comment id from the row's TextBox1 text, and then
    /// rebinds the list once after the loop.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        for (int i = 0; i < RepCommentList.Items.Count; i++)
        {
            if (((CheckBox)RepCommentList.Items[i].FindControl("CheckBox1")).Checked)
            {
                bllComment.Delete(int.Parse(((TextBox)RepCommentList.Items[i].FindControl("TextBox1")).Text.Trim()));
            }
        }
        BindList();
    }
    #endregion
}

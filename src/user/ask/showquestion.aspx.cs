/*
 * Shows one of the logged-in user's questions with all its answers and lets the asker pick a
 * satisfying answer. Page_Load reads Id, loads the question and compares its UserId with the
 * logged-in user's before anything is bound. BindQuestion then fills the literals, and BindAnswer
 * fills the repeater. RepAnswer_ItemDataBound offers the pick link only while the question's
 * Status is 0, and RepAnswer_ItemCommand records the choice.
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
using D.BLL;
using D.Model.Ask;
using D.BLL.Ask;

public class user_ask_showquestion : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected System.Web.UI.WebControls.Literal LitTitle;
    protected System.Web.UI.WebControls.Literal LitStatus;
    protected System.Web.UI.WebControls.Literal LitContent;
    protected System.Web.UI.WebControls.Literal LitClassName;
    protected System.Web.UI.WebControls.Literal LitReward;
    protected System.Web.UI.WebControls.Literal LitClick;
    protected System.Web.UI.WebControls.Literal LitAddTime;
    protected System.Web.UI.WebControls.Repeater RepAnswer;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private D.BLL.Ask.B_Question bllQuestion = new D.BLL.Ask.B_Question();
    private D.Model.Ask.M_Question modelQuestion = new D.Model.Ask.M_Question();
    private D.BLL.Ask.B_Answer bllAnswer = new D.BLL.Ask.B_Answer();
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    /// <summary>
    /// Question key from the query string, 0 when missing or not an integer. The accept command
    /// also uses it as the question to update.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        // Loaded on every request, postbacks included, because the ownership check and
        // RepAnswer_ItemDataBound both read modelQuestion.
        modelQuestion = bllQuestion.GetModel(Id);
        // A question asked by another user triggers the permission message through
        // Function.UserMsg.
        if (modelQuestion.UserId != modelUser.UserId)
            Function.UserMsg(0, "<li>权限错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            BindQuestion();
            BindAnswer();
        }
    }
    #region BindQuestion 绑定问题信息===============

    private void BindQuestion()
    {
        LitStatus.Text = D.BLL.Ask.B_Question.GetStatus(modelQuestion.Status.ToString());
        LitAddTime.Text = modelQuestion.AddTime.ToString();
        LitTitle.Text = modelQuestion.Title;
        // Decoded so that markup stored in Content renders as HTML in the literal.
        LitContent.Text = Function.HtmlDecode(modelQuestion.Content);
        LitClassName.Text = modelQuestion.ClassName;
        LitReward.Text = modelQuestion.Reward.ToString();
        LitClick.Text = modelQuestion.Click.ToString();
    }

    #endregion
    #region  BindAnswer 绑定回复列表=========================
    private void BindAnswer()
    {
        DataTable DtData = bllAnswer.GetList(Id, -1);
        RepAnswer.DataSource = DtData;
        RepAnswer.DataBind();
    }
    #endregion
    #region RepAnswer_ItemDataBound====================
    protected void RepAnswer_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // While Status is 0, every answer gets the pick link. Otherwise the links are hidden,
            // and only the answer whose Accept is 1 is labelled as chosen, while the others show
            // ---.
            if (modelQuestion.Status == 0)
            {
                ((LinkButton)e.Item.FindControl("LinkBtnStatus")).Text = "设为满意答案";
            }
            else
            {    // 有满意答复           
                if (dr["Accept"].ToString() == "1")
                    ((Literal)e.Item.FindControl("LitAccept")).Text = "<font color=red>该回答已设为满意答案</font>";
                else
                    ((Literal)e.Item.FindControl("LitAccept")).Text = "---";
                ((LinkButton)e.Item.FindControl("LinkBtnStatus")).Visible = false;
            }
        }
    }
    #endregion
    #region RepAnswer_ItemCommand设置满意答案===========================
    protected void RepAnswer_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument holds the answer's Id, while the page field Id is the question's.
        int IId = int.Parse(e.CommandArgument.ToString());
        // The command name is lower-cased, so both Accept and accept match.
        switch (e.CommandName.ToLower())
        {
            case "accept":
                // The answer is marked through Auditing with the value 2, then UpdateStatus
                // receives both the question Id and the chosen answer Id, and a success message
                // with links back follows.
                bllAnswer.Auditing(IId, 2);
                bllAnswer.UpdateStatus(Id, IId);
                Function.UserMsg(1, "<li>成功设置满意答案</li><li><a href='ask/infolist.aspx'>返回问题列表</a> <a href='ask/showquestion.aspx?Id=" + Id + "'>查看问题</a></li>");
                break;
        }
    }

    #endregion
}

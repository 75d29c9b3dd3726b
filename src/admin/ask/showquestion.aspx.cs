/*
 * Admin page that shows one question's details and its answers, and lets an admin audit or delete
 * an answer or accept one as the satisfied answer. The question is loaded on every request,
 * including postbacks, because the answer repeater's item binding reads its Status when answers
 * are rebound after a command. Audit and delete rebind the answers. Accept marks the answer,
 * updates the question and then shows a message instead of rebinding.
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
public partial class admin_ask_showquestion : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.Ask.B_Question bllQuestion = new D.BLL.Ask.B_Question();
    D.Model.Ask.M_Question modelQuestion = new D.Model.Ask.M_Question();
    D.BLL.Ask.B_Answer bllAnswer = new D.BLL.Ask.B_Answer();
    /// <summary>
    /// Stays 0 when the query value is missing or invalid, and that 0 is still passed to GetModel.
    /// </summary>
    private int Id = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        // 检查是否登录
        bllAdmin.CheckIsLogin();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                this.Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        // Loaded before the postback check so RepAnswer_ItemDataBound can read Status when
        // BindAnswer runs from a command.
        modelQuestion = bllQuestion.GetModel(Id);

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";

            BindQuestion();
            BindAnswer();
        }
    }
    private void BindQuestion()
    {
        // GetStatus is static and turns the numeric status, passed as a string, into its display
        // text.
        LitStatus.Text = D.BLL.Ask.B_Question.GetStatus(modelQuestion.Status.ToString());
        LitIp.Text = modelQuestion.Ip;
        LitAddTime.Text = modelQuestion.AddTime.ToString();
        LitTitle.Text = modelQuestion.Title;
        // Content is HTML-decoded before it goes into the literal, so stored encoded markup
        // renders as HTML.
        LitContent.Text = Function.HtmlDecode(modelQuestion.Content);
        LitClassName.Text = modelQuestion.ClassName;
        LitReward.Text = modelQuestion.Reward.ToString();
        LitClick.Text = modelQuestion.Click.ToString();
    }
    private void BindAnswer()
    {
        // Passes -1 to GetList for this question and binds every row it returns.
        DataTable dt = bllAnswer.GetList(this.Id, -1);
        RepAnswer.DataSource = dt;
        RepAnswer.DataBind();
    }
    protected void RepAnswer_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            if (dr["Auditing"].ToString() == "1")
            {
                ((LinkButton)e.Item.FindControl("LinkBtnAuditing")).Text = "已审核";
                ((LinkButton)e.Item.FindControl("LinkBtnAuditing")).Enabled = false;
            }
            else
            {
                ((LinkButton)e.Item.FindControl("LinkBtnAuditing")).Text = "未审核";
            }
            // While Status is 0, each answer offers the accept button. For any other status, the
            // button is hidden and the answer whose Accept is "1" is marked as the satisfied
            // answer, with "---" for the others.
            if (modelQuestion.Status == 0)
            {
                ((LinkButton)e.Item.FindControl("LinkBtnStatus")).Text = "设为满意答案";
            }
            else
            {
                if (dr["Accept"].ToString() == "1")
                    ((Literal)e.Item.FindControl("LitAccept")).Text = "<font color=red>该回答已设为满意答案</font>";
                else ((Literal)e.Item.FindControl("LitAccept")).Text = "---";
                ((LinkButton)e.Item.FindControl("LinkBtnStatus")).Visible = false;
            }
        }
    }
    protected void RepAnswer_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument holds the answer id, and this.Id holds the question it belongs to.
        int rid = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "auditing":
                bllAnswer.Auditing(rid, 1);
                BindAnswer();
                break;
            case "del":
                bllAnswer.Delete(rid);
                BindAnswer();
                break;
            case "accept":
                // The answer is first marked through Auditing with 2, and UpdateStatus then
                // records it against the question.
                bllAnswer.Auditing(rid, 2);
                bllAnswer.UpdateStatus(this.Id, rid);
                // This shows a message with links back to the list and to this question; the
                // answers are not rebound here.
                Function.AdminMsg(1, "<li>成功设置满意答案</li><li><a href='ask/infolist.aspx'>返回问题列表</a> <a href='ask/showquestion.aspx?Id=" + this.Id + "'>查看问题</a></li>");
                break;
            default:
                break;
        }
    }
}

/*
 * Generates the static pages of specials chosen in an admin list box, either the ticked entries or
 * every entry. Page_Load checks the admin login and loads the site settings into modelSite. On the
 * first request it also fills the list from the special tree, marking in red the entries whose
 * CreatePage flag is off. Both button handlers join the list values into a comma-separated id
 * string and then branch on modelSite.ServerThread. With 1 they store the job in static members of
 * B_Create and redirect to the create page; otherwise they generate the pages inline and report
 * progress through bllCreate.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.BLL;
using D.Model;
using D.Common;


//生成专题页面
public partial class admin_special_CreateSpecial : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Create bllCreate = new B_Create();
    B_Special bllSpecial = new B_Special();
    /// <summary>
    /// Reused as scratch: each loop overwrites it with the model of the special being handled.
    /// </summary>
    M_Special modelSpecial = new M_Special();

    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        // Loaded on every request, not only the first, because the click handlers read
        // ServerThread from it.
        modelSite = bllSite.GetModel();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            BindField();
        }
    }

    private void BindField()
    {
        DataTable dt = new DataTable();
        // GetTree(0, false) supplies rows with Id and CnName columns. Each row's Id is then
        // fetched as a full model so its CreatePage flag can be read.
        dt = bllSpecial.GetTree(0, false);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                modelSpecial = bllSpecial.GetModel(int.Parse(dt.Rows[i]["Id"].ToString()));
                if (modelSpecial != null)
                {
                    this.SpecialList.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["Id"].ToString()));
                    // Specials with CreatePage off still appear, but in red, and the generation
                    // loops skip them.
                    if (!modelSpecial.CreatePage)
                        this.SpecialList.Items[i].Attributes.Add("style", "color:red");
                }
            }
        }
    }

    protected void Button1_Click(object sender, System.EventArgs e)
    {
        #region 生成选择的专题
        StringBuilder sb = new StringBuilder();
        for (int j = 0; j < SpecialList.Items.Count; j++)
        {
            if (SpecialList.Items[j].Selected)		//如果被选中
            {
                sb.Append(SpecialList.Items[j].Value + ",");		//输出tagId的值           
            }
        }
        // Trims the trailing comma so that Split(',') later yields only ids. Otherwise "3,8,"
        // would end in an empty element that int.Parse rejects.
        if (sb.ToString().EndsWith(","))
        {
            sb.Remove(sb.Length - 1, 1);
        }
        if (sb.Length == 0)
            Function.AdminMsg(0, "<li>请选择需要生成的专题</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        #region 多线程
        if (modelSite.ServerThread == 1)
        {   //多线程     
            // IsExecute is static, so every request shares it, and a second job is refused while
            // one is flagged as running.
            if (D.BLL.B_Create.IsExecute)
                Function.AdminMsg(0, "<li>当前线程正在运行生成任务</li><li><a href='Create/Create.aspx'>查看生成任务</a></li>");
            D.BLL.B_Create.strSpecialId = sb.ToString();
            // The job fields are filled in before IsExecute is set to true.
            D.BLL.B_Create.Tatal = -1;
            D.BLL.B_Create.CreateValue = "special";

            D.BLL.B_Create.ProgValue = 0;
            D.BLL.B_Create.IsExecute = true;
            Response.Redirect("../create/Create.aspx");
            return;
        }
        #endregion
        #region 单线程

        #region 原始添加
        string[] strSpecialId = sb.ToString().Split(',');
        int intTatal = strSpecialId.Length;
        // Progress calls run in this order: begin, set total, set 0, one update per item, 100,
        // finish. ClearHashTable runs after the last page.
        bllCreate.beginProgress();
        bllCreate.setTatal(intTatal);
        bllCreate.setProgress(0);
        for (int i = 0, count = 0; i < strSpecialId.Length; i++)
        {
            count++;
            modelSpecial = bllSpecial.GetModel(int.Parse(strSpecialId[i]));
            if (modelSpecial.CreatePage)
                bllCreate.CreateSpecial(int.Parse(strSpecialId[i]), true);
            // Integer percentage of the items handled so far. With 3 ids it reports 33, 66 and
            // then 100. Specials skipped for CreatePage still count toward it.
            int currentPercent = count * 100 / intTatal;
            bllCreate.setProgress(currentPercent);
        }

        bllCreate.setProgress(100);
        bllCreate.finishProgress();
        bllCreate.ClearHashTable();
        // Ends the response after the inline run, so nothing else is rendered for this postback.
        Response.End();
        #endregion

        #endregion
        #endregion
    }

    protected void Button2_Click(object sender, System.EventArgs e)
    {
        #region 生成所有的专题
        // Same as Button1_Click, except that every list entry is taken whether or not it is
        // selected.
        StringBuilder sb = new StringBuilder();
        for (int j = 0; j < this.SpecialList.Items.Count; j++)
        {
            sb.Append(this.SpecialList.Items[j].Value + ",");		//输出tagId的值           
        }
        if (sb.ToString().EndsWith(","))
        {
            sb.Remove(sb.Length - 1, 1);
        }
        if (sb.Length == 0)
            Function.AdminMsg(0, "<li>没有任何专题可生成</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        #region 多线程
        if (modelSite.ServerThread == 1)
        {   //多线程     
            if (D.BLL.B_Create.IsExecute)
                Function.AdminMsg(0, "<li>当前线程正在运行生成任务</li><li><a href='Create/Create.aspx'>查看生成任务</a></li>");
            D.BLL.B_Create.strSpecialId = sb.ToString();
            D.BLL.B_Create.Tatal = -1;
            D.BLL.B_Create.CreateValue = "special";

            D.BLL.B_Create.ProgValue = 0;
            D.BLL.B_Create.IsExecute = true;
            Response.Redirect("../create/Create.aspx");
            return;
        }
        #endregion
        #region 单线程

        #region 原始添加
        string[] strSpecialId = sb.ToString().Split(',');
        int intTatal = strSpecialId.Length;
        bllCreate.beginProgress();
        bllCreate.setTatal(intTatal);
        bllCreate.setProgress(0);
        for (int i = 0, count = 0; i < strSpecialId.Length; i++)
        {
            count++;
            modelSpecial = bllSpecial.GetModel(int.Parse(strSpecialId[i]));
            if (modelSpecial.CreatePage)
                bllCreate.CreateSpecial(int.Parse(strSpecialId[i]), true);
            int currentPercent = count * 100 / intTatal;
            bllCreate.setProgress(currentPercent);
        }

        bllCreate.setProgress(100);
        bllCreate.finishProgress();
        bllCreate.ClearHashTable();
        Response.End();
        #endregion

        #endregion
        #endregion
    }

}

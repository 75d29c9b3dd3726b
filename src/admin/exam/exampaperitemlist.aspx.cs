/*
 * Admin list of the entries of one exam paper, chosen by ItemId in the query string, with a
 * per-row delete and alternating row styles. Page_Load checks the permission and binds the
 * repeater on first load. After a delete, the ItemCommand handler rebinds so the removed row
 * disappears. ThemeSource and ThemeValue are public helpers for the repeater template that turn
 * stored codes into labels and numbers.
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


using D.Exam.DAL;
using D.Exam.Model;
using D.Exam.BLL;

public partial class admin_exam_exampaperitemlist : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();

    B_PaperItem bllPaperItem = new B_PaperItem();

    private int ItemId;
    /// <summary>
    /// Read by the row template and set by OnItemDataBound for each row.
    /// </summary>
    protected string RowStyle = "tdMoveTr";

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamZuJuan", "exam");

        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try
            {
                // A malformed ItemId leaves the field at 0, and that value is still passed to
                // GetExamPaperItemList.
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }
            catch
            {
            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            BindExamPaperItem();
        }
    }

    /// <summary>
    /// 绑定试卷
    /// </summary>
    void BindExamPaperItem()
    {
        RepExampaperItem.DataSource = bllPaperItem.GetExamPaperItemList(ItemId);
        RepExampaperItem.DataBind();
    }

    /// <summary>
    /// 出题方式
    /// </summary>
    /// <param name="v"></param>
    /// <returns></returns>
    public string ThemeSource(string v)
    {
        // Maps the mode code: "1" manual setting, "2" automatic assignment, "3" random assignment
        // at exam time. Any other value, null included, falls through to an empty string.
        switch (v)
        {
            case "1":
                return "手动设置试题";
            case "2":
                return "系统自动分配";
            case "3":
                return "考试时随机分配";
        }

        return string.Empty;
    }

    /// <summary>
    /// 自动分配试题数
    /// </summary>
    /// <param name="id"></param>
    /// <param name="t"></param>
    /// <returns></returns>
    public string ThemeValue(string id, string t)
    {
        // For entry id, t "1" returns GetThemeNum and t "2" returns GetThemeTotalValue. Any other
        // t gives an empty string, and int.Parse throws if id is not numeric.
        switch (t)
        {
            case "1":
                return bllPaperItem.GetThemeNum(int.Parse(id)).ToString();
            case "2":
                return bllPaperItem.GetThemeTotalValue(int.Parse(id)).ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="source"></param>
    /// <param name="e"></param>
    protected void RepExampaperItem_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The command name is not checked, so any repeater command deletes the entry whose id is
        // in CommandArgument.
        int Id = System.Convert.ToInt32(e.CommandArgument);

        bllPaperItem.Delete(Id);

        BindExamPaperItem();
    }

    /// <summary>
    /// 列表Tr颜色
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void RepExampaperItem_OnItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // ItemIndex is zero-based, so the 1st, 3rd, … rows get tdMoveTr2 and the 2nd, 4th, … get
        // tdMoveTr.
        if ((e.Item.ItemIndex + 1) % 2 == 0)
        {
            RowStyle = "tdMoveTr";
        }
        else
        {
            RowStyle = "tdMoveTr2";
        }
    }
}

/*
 * Admin list of the exam classes under the ParentId query value, with a breadcrumb of its
 * ancestors and per-row delete. ClassBind runs on first load and again after every repeater
 * command, so a deletion shows in the same response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;
using D.Exam.BLL;
using Wuqi.Webdiyer;

public partial class admin_exam_examclasslist : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    private int ParentId;
    protected string RowStyle = "tdMoveTr";
    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamThemeClass", "exam");
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            if (ParentId != 0)
            {
                string C = string.Empty;
                // GetParentId yields a comma-separated id chain; e.g. "1,5" gives two " >> "
                // links, each showing the class name cut at the first '☂'.
                string[] s = bllClass.GetParentId(ParentId, true).Split(',');
                for (int i = 0; i < s.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(s[i].ToString()));
                    C += string.Format(" >> <a href=\"examclassList.aspx?ParentId={0}\">{1}</a>", modelClass.Id, modelClass.Name.Split('☂')[0]);
                }
                LitColumn.Text = C;
            }
            ClassBind();
        }
    }
    private void ClassBind()
    {
        RepClass.DataSource = bllClass.GetChild(ParentId, "exam");
        RepClass.DataBind();
    }
    protected void RepClass_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Only the "delete" command deletes, using the id from the command argument; any other
        // command just rebinds.
        if (e.CommandName == "delete")
        {
            int id = Convert.ToInt32(e.CommandArgument);
            bllClass.Delete(id);
        }
        ClassBind();
    }
    protected void RepClass_OnItemDataBound(Object sender, RepeaterItemEventArgs e)
    {
        // Alternates RowStyle: index 0 gives (0+1)%2=1, so tdMoveTr2, and index 1 gives tdMoveTr.
        if ((e.Item.ItemIndex + 1) % 2 == 0) RowStyle = "tdMoveTr"; else RowStyle = "tdMoveTr2";
    }
    public string GetName(string name)
    {
        return name.Split('☂')[0];
    }
}

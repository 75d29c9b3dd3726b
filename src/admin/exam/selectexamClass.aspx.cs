/*
 * Pop-up browser for B_Class classes of the "exam" kind, showing one level at a time. Class names
 * hold two parts split by '☂': the first part is shown, and the second decides whether the class
 * gets a select link. The ParentId query value picks the level and, when non-zero, a breadcrumb of
 * ancestor links. ControlId1 and ControlId2 travel in each of those links.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;

public partial class admin_exam_selectexamClass : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();
    protected string ControlId1 = string.Empty;
    protected string ControlId2 = string.Empty;
    int ParentId;
    protected string RowStyle = "tdMoveTr";
    #region 系统常规
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckExamIsLogin();
        if (!string.IsNullOrEmpty(this.Request.QueryString["ParentId"]))
        {
            try
            {
                // A missing or non-numeric ParentId leaves 0, which means the top level and no
                // breadcrumb.
                this.ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(this.Request.QueryString["ControlId1"]))
        {
            try
            {
                this.ControlId1 = Request.QueryString["ControlId1"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(this.Request.QueryString["ControlId2"]))
        {
            try
            {
                this.ControlId2 = Request.QueryString["ControlId2"];
            }
            catch { }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            if (ParentId != 0)
            {
                string Str = string.Empty;
                string bgStr = bllClass.GetParentId(ParentId, true);
                string[] bgTree = bgStr.Split(',');
                for (int i = 0; i < bgTree.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(bgTree[i].ToString()));
                    // Only the display part of the name, before '☂', goes into the link text.
                    Str += " >> <a href=\"selectexamClass.aspx?ControlId1=" + HttpUtility.UrlEncode(ControlId1) + "&ControlId2=" + HttpUtility.UrlEncode(ControlId2) + "&ParentId=" + modelClass.Id + "\">" + modelClass.Name.Split('☂')[0] + "</a>";
                }
                LitColumn.Text = Str;
            }
            ClassBind();
        }
    }

    #region 栏目绑定
    /// <summary>
    /// 栏目绑定
    /// </summary>
    private void ClassBind()
    {
        // The children of ParentId are requested with the kind "exam" to feed the repeater.
        this.RepClass.DataSource = bllClass.GetChild(ParentId, "exam");
        this.RepClass.DataBind();
    }
    protected void RepClass_OnItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemIndex + 1) % 2 == 0)
        {
            RowStyle = "tdMoveTr";
        }
        else
        {
            RowStyle = "tdMoveTr2";
        }
        // Header, footer and separator items carry no DataItem, so only data rows are examined.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // Each name must contain '☂', or index 1 fails. A name "Physics☂1" with Id 12 gets a
            // 选择 link calling Sel('Physics','12'), while "Physics☂0" gets none.
            if (dr["Name"].ToString().Split('☂')[1] == "1")
            {
                ((Literal)e.Item.FindControl("Literal1")).Text = "<a href=\"javascript:\" onclick=\"Sel('" + dr["Name"].ToString().Split('☂')[0] + "','" + dr["Id"].ToString() + "')\">选择</a>";
            }
        }
    }
    /// <summary>
    /// Strips the flag part for display, so "Physics☂1" becomes "Physics"; a name without '☂' is
    /// returned whole.
    /// </summary>
    public string GetName(string name)
    {
        return name.Split('☂')[0];
    }
    #endregion
}

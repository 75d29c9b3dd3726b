/*
 * A class picker listing the child classes of ParentId of kind "exam" in a repeater, with a
 * breadcrumb of the ancestor classes above it. ControlId1 and ControlId2 from the query string are
 * carried in every breadcrumb link, so navigating keeps the same values. Class names hold parts
 * separated by "☂": the first part is shown, and a second part of "1" makes the class selectable.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class user_exam_selectexamClass : System.Web.UI.Page
{
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    protected string ControlId1 = string.Empty;
    protected string ControlId2 = string.Empty;
    private int ParentId;
    /// <summary>
    /// A page field rewritten for each repeater item, so markup reads the value set for the item
    /// being bound.
    /// </summary>
    protected string RowStyle = "tdMoveTr";
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    protected void Page_Load(object sender, System.EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId1"]))
        {
            try
            {
                this.ControlId1 = Request.QueryString["ControlId1"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId2"]))
        {
            try
            {
                this.ControlId2 = Request.QueryString["ControlId2"];
            }
            catch { }
        }
        if (!this.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            // With ParentId 0, whether absent or unparsable, no breadcrumb is built.
            if (ParentId != 0)
            {
                string str = string.Empty;
                // The result is split on commas and each part is parsed as a class id, giving one
                // breadcrumb link per class.
                string[] strs = bllClass.GetParentId(ParentId, true).Split(Convert.ToChar(","));
                for (int i = 0; i < strs.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(strs[i].ToString()));
                    // ControlId values are URL-encoded so they survive as query parameters in the
                    // link.
                    str = str + " >> <a href=\"selectexamClass.aspx?ControlId1=" + HttpUtility.UrlEncode(this.ControlId1) + "&ControlId2=" + HttpUtility.UrlEncode(this.ControlId2) + "&ParentId=" + modelClass.Id + "\">" + modelClass.Name.Split(Convert.ToChar("☂"))[0] + "</a>";
                }
                this.LitColumn.Text = str;
            }
            ClassBind();
        }
    }
    private void ClassBind()
    {
        this.RepClass.DataSource = bllClass.GetChild(this.ParentId, "exam");
        this.RepClass.DataBind();
    }
    protected void RepClass_OnItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Even 1-based positions get tdMoveTr and odd ones tdMoveTr2, e.g. index 0 gives tdMoveTr2
        // and index 1 gives tdMoveTr.
        if ((e.Item.ItemIndex + 1) % 2 == 0)
            this.RowStyle = "tdMoveTr";
        else
            this.RowStyle = "tdMoveTr2";
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow model = ((DataRowView)e.Item.DataItem).Row;
            // Only classes whose second name part is "1" get the link, which calls the client-side
            // Sel with the display name and id.
            if (model["Name"].ToString().Split(Convert.ToChar("☂"))[1] == "1")
            {
                Literal Litkc = (Literal)e.Item.FindControl("Literal1");
                Litkc.Text = "<a href=\"javascript:\" onclick=\"Sel('" + model["Name"].ToString().Split(Convert.ToChar("☂"))[0] + "','" + model["Id"].ToString() + "')\">选择</a>";
            }
        }

    }
    public string GetName(string name)
    {
        // Returns the text before the first "☂"; a name without that separator comes back whole.
        return name.Split(Convert.ToChar("☂"))[0];
    }
}

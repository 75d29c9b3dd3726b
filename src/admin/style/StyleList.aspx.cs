/*
 * Lists the style classes under ParentId and the styles in that class, paged, with delete, copy
 * and search-by-id actions. Page_Load reads ParentId and the page number p. On first load it binds
 * the child classes, the style page, a breadcrumb of ancestor classes and a class drop-down.
 * StyleBind builds a filter string for the pager helper page and feeds its rows and counts into
 * the Pager control. StyleUrl is called from the markup to route each style to the editor matching
 * its UseType.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;

public partial class admin_style_StyleList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    B_Style bllStyle = new B_Style();
    D.Model.M_Style modelStyle = new D.Model.M_Style();
    Pager page = new Pager();
    protected int ParentId;
    /// <summary>
    /// This is the page number from the "p" query value. A missing or non-numeric value keeps page
    /// 1.
    /// </summary>
    protected int P = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Style");
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch
            { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            StyleClassBind();
            StyleBind("");
            if (ParentId != 0)
            {
                string str = string.Empty;
                // GetParentId returns a comma-separated id list, and each id becomes a " >> " link
                // back to this page for that class. Example: "2,9" yields links to ParentId=2 and
                // ParentId=9, each labelled with that class's Name.
                string[] strs = bllClass.GetParentId(ParentId, true).Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(strs[i]));
                    str += " >> <a href='StyleList.aspx?ParentId=" + strs[i] + "'>" + modelClass.Name + "</a>";
                }
                LitStyleClass.Text = str;
            }

            DataTable dt = new DataTable();
            dt = bllClass.GetTree(0, "style");
            for (int i = 0; i < dt.Rows.Count; i++) dropStyleClass.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["Id"].ToString()));
            dropStyleClass.SelectedValue = ParentId.ToString();

        }
    }
    private void StyleClassBind()
    {
        RepStyleClass.DataSource = bllClass.GetChild(ParentId, "style");
        RepStyleClass.DataBind();
    }
    private void StyleBind(string @where)
    {
        string style = string.Empty;
        if (@where.Length != 0) style = "StyleId[Integer](=)" + @where;
        else style = "ClassId[Integer](=)" + ParentId;
        DataTable dt = page.GetWhereTable(style);
        page.tableName = "D_Style";
        page.Id = "StyleId";
        page.strOrder = "StyleId desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepStyle.DataSource = page.GetPage(dt);
        RepStyle.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepStyleClass_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int id = Convert.ToInt32(e.CommandArgument);
        // ToLower makes the command names case-insensitive.
        switch (e.CommandName.ToLower())
        {
            case "delete":
                // After the class row is removed, its id goes to UpdateClassId. Only the class
                // list is rebound, not the style list.
                bllClass.Delete(id);
                bllStyle.UpdateClassId(id);
                break;
        }
        StyleClassBind();
    }
    protected void RepStyle_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int id = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllStyle.Delete(id);
                break;
            case "copy":
                modelStyle = bllStyle.GetModel(id);
                // A copy is the loaded record with "_复制" appended to its name, saved through Add.
                // For example, "Header" becomes "Header_复制".
                modelStyle.Name = modelStyle.Name + "_复制";
                bllStyle.Add(modelStyle);
                break;
        }
        // Rebinding with an empty filter returns to the class listing even if a search was active.
        StyleBind("");
    }



    protected void Button1_Click(object sender, EventArgs e)
    {
        string strid = txtStyleId.Text.Trim();
        if (Function.CheckNumber(strid))
        {
            StyleBind(strid);
        }
        else
            Function.AdminMsg(0, "<li>样式ID为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    /// <summary>
    /// UseType arrives as a string from the data row. The values -4 and -5 share one editor, and
    /// unknown values fall through to SetStyle.aspx. Only the -1 and default links carry TableName.
    /// </summary>
    public string StyleUrl(string StyleId, string TableName, string ParentId,string UseType)
    {
        switch (UseType)
        {
            case "-1":
                return "FormInfoSytle.aspx?StyleId=" + StyleId + "&ParentId=" + ParentId + "&TableName=" + TableName + "";
            case "-2":
                return "CommonageStyle.aspx?StyleId=" + StyleId + "&ParentId=" + ParentId + "";
            case "-3":
                return "UserInfoStyle.aspx?StyleId=" + StyleId + "&ParentId=" + ParentId + "";
            case "-4":
            case "-5":
                return "../exam/setexamstyle.aspx?StyleId=" + StyleId + "&ParentId=" + ParentId + "";
            case "-6":
                return "../info/singlepagestyle.aspx?StyleId=" + StyleId + "&ParentId=" + ParentId + "";
            case "-7":
                return "../special/style.aspx?StyleId=" + StyleId + "&ParentId=" + ParentId + "";
            case "-8":
                return "../form/votestyle.aspx?StyleId=" + StyleId + "&ParentId=" + ParentId + "";
            case "-9":
                return "../ask/style.aspx?StyleId=" + StyleId + "&ParentId=" + ParentId + "";
            case "-10":
                return "dictionarystyle.aspx?StyleId=" + StyleId + "&ParentId=" + ParentId + "";
            default:
                return "SetStyle.aspx?StyleId=" + StyleId + "&TableName=" + TableName + "&ParentId=" + ParentId + "";
        }
    }
}

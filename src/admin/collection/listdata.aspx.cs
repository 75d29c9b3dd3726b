/*
 * Shows an admin page for the "Collection" area with the child classes of ParentId and a paged
 * list of D_Collection_ListData rows whose ClassId equals ParentId. On the first request it also
 * builds a breadcrumb of parent classes. Item commands delete or copy a list-data row through
 * B_Collection_ListData and then rebind the list. GetIsCollection reports, per item id, whether
 * the stored FieldContent is non-empty.
 */
using System;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using D.Common;
using Wuqi.Webdiyer;
using D.BLL;
using D.Model;
using System.Web.UI.WebControls;
public class admin_Collection_listdata : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected Literal LitStyleClass;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected Repeater RepCollectionClass;
    protected Repeater RepCollectionItem;
    protected AspNetPager Pager;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    B_Admin bllAdmin = new B_Admin();
    Pager page = new Pager();
    /// <summary>
    /// Page index from the "p" query value; 1 when that value is missing or not an integer.
    /// </summary>
    protected int P = 1; //Repeater分页用的

    
    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();
    B_Collection_ListData bllCollectionListData = new B_Collection_ListData();
    M_Collection_ListData modelCollectionListData = new M_Collection_ListData();
    /// <summary>
    /// 0 when the ParentId query value is missing or not an integer; the breadcrumb is only built
    /// for a non-zero value.
    /// </summary>
    protected int ParentId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Collection");
        if (!String.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!String.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        // Both repeaters and the breadcrumb are bound only on the first request.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            
            P_Go.ImageUrl = "../images/p_go.gif";
            CollectionClassBind();
            CollectionItemBind();
            if (ParentId != 0)
            {
                string styleClass = string.Empty;
                // Each comma-separated ancestor id goes through int.Parse and becomes a " >> "
                // link to collectionList.aspx carrying that id.
                string[] classId = bllClass.GetParentId(ParentId, true).Split(',');
                for (int i = 0; i < classId.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(classId[i]));
                    styleClass += " >> <a href='collectionList.aspx?ParentId=" + classId[i] + "'>" + modelClass.Name + "</a>";
                }
                LitStyleClass.Text = styleClass;
            }
        }
    }

    #region 绑定数据
    private void CollectionClassBind()
    {
        RepCollectionClass.DataSource = bllClass.GetChild(ParentId, "collection");
        RepCollectionClass.DataBind();
    }
    private void CollectionItemBind()
    {
        // For ParentId 5 this gives "ClassId[Integer](=)5", the filter form that
        // Pager.GetWhereTable reads.
        string strWhere = "ClassId[Integer](=)" + ParentId;
        System.Data.DataTable dt = page.GetWhereTable(strWhere);
        // Rows come from D_Collection_ListData, keyed and ordered by ItemId descending, so the
        // highest ids appear first.
        page.tableName = "D_Collection_ListData";
        page.Id = "ItemId";
        page.pageSize = Pager.PageSize;
        page.strOrder = "ItemId desc";
        page.pageIndex = P;
        RepCollectionItem.DataSource = page.GetPage(dt);
        RepCollectionItem.DataBind();
        // AspNetPager computes PageCount from this count and PageSize; for example, 45 rows at 20
        // per page gives 3 pages.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = String.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条",
        Pager.CurrentPageIndex,
        Pager.PageCount,
        Pager.RecordCount,
        Pager.PageSize
        );
    }
    #endregion

    protected void RepCollectionItem_Delete(object sender, RepeaterCommandEventArgs e)
    {
        int Id = Convert.ToInt32(e.CommandArgument);
        // Lower-casing lets "Delete" and "delete" both match; other command names only trigger the
        // rebind.
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllCollectionListData.Delete(Id);
                break;
            case "copy":
                bllCollectionListData.CopyListData(Id);
                break;
        }
        CollectionItemBind();
    }
    protected void RepCollectionClass_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            int intId = System.Convert.ToInt32(e.CommandArgument);
        }
        CollectionClassBind();
    }
    #region 属性使代码智能感应彻底支持DefaultProfile
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return base.Context.ApplicationInstance;
        }
    }
    #endregion

    public string GetIsCollection(string ItemId)
    {

        // ItemId goes through int.Parse. The result is "1" when FieldContent holds at least one
        // character, so "" gives "0" and "x" gives "1".
        modelCollectionListData = bllCollectionListData.GetModel(int.Parse(ItemId));
        if (modelCollectionListData.FieldContent.Length > 0) return "1"; else return "0";
    }
}

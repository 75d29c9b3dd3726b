/*
 * Shows one level of ad categories: the ad zones filed under the category in ParentId, its child
 * categories, and a breadcrumb of links up the category path. Page_Load reads ParentId and the
 * page number, binds zones through AdZoneBind and child categories through AdClassBind, and builds
 * the breadcrumb only for a non-zero ParentId. Deleting a zone is refused while it still holds
 * ads. Deleting a category also passes its Id to UpdateClassId on the zone layer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using D.BLL;
using D.Common;

public partial class admin_ad_adzonelist : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    protected int P = 1;
    /// <summary>
    /// Category Id from the query. It is 0 when absent or not numeric, which lists zones with
    /// ClassId 0 and the child categories of 0.
    /// </summary>
    protected int ParentId;

    private B_AdZone bllAdZone = new B_AdZone();
    private B_Ad bllAd = new B_Ad();

    private B_Class bllClass = new B_Class();
    private D.Model.M_Class modelClass = new D.Model.M_Class();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                this.ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                this.P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            AdZoneBind();
            AdClassBind();
            if (this.ParentId != 0)
            {
                string strNav = string.Empty;
                // GetParentId returns a comma-separated Id list. For "1,4" the loop appends two "
                // >> " links, one per Id, each pointing back to this page with that ParentId.
                string strId = bllClass.GetParentId(this.ParentId, true);
                string[] arrId = strId.Split(',');
                for (int i = 0; i < arrId.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(arrId[i]));
                    strNav += " >> <a href='adzoneList.aspx?ParentId=" + arrId[i] + "'>" + modelClass.Name + "</a>";
                }
                LitStyleClass.Text = strNav;
            }
        }
    }

    //绑定广告类别
    private void AdClassBind()
    {
        // Only children of type "ad" under the current ParentId are listed.
        RepAdClass.DataSource = bllClass.GetChild(this.ParentId, "ad");
        RepAdClass.DataBind();
    }

    private void AdZoneBind()
    {
        // For ParentId 3 the filter reads "ClassId[Integer](=)3". The same table drives both the
        // page rows and the record count.
        string strWhere = "ClassId[Integer](=)" + this.ParentId;
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_AdZone";
        page.Id = "Id";
        page.pageSize = Pager.PageSize;
        page.strOrder = "Id desc";
        page.pageIndex = P;
        RepAdZone.DataSource = page.GetPage(dt);
        RepAdZone.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepAdZone_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                // A zone that GetIsChildAd reports as holding ads is not deleted. AdminMsg with
                // code 0 reports this instead.
                if (bllAd.GetIsChildAd(id))
                    Function.AdminMsg(0, "<li>该广告位下还存在广告，不能够删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                else
                    bllAdZone.Delete(id);
                break;
        }
        // Rebinds the zone list after any command, keeping page P.
        AdZoneBind();
    }

    /// <summary>
    /// Zone display modes: "1" is weighted random, "2" is weight priority and "3" is creation time.
    /// Other values give an empty string.
    /// </summary>
    public string GetShowType(string showtype)
    {
        switch (showtype)
        {
            case "1":
                return "权重随机";
            case "2":
                return "权重优先";
            case "3":
                return "创建时间";
        }
        return string.Empty;
    }

    protected void RepAdClass_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Matched case-sensitively against "delete". Any other command only rebinds the zones.
        if (e.CommandName == "delete")
        {
            int Id = System.Convert.ToInt32(e.CommandArgument);
            bllClass.Delete(Id);
            // Runs after the category Delete, with the same Id.
            bllAdZone.UpdateClassId(Id);
        }
        AdZoneBind();
    }
}

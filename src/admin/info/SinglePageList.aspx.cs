/*
 * Admin page that lists single pages and their classes under the class given by the ParentId query
 * value, and acts on them. Query values are parsed on every request, while the breadcrumb and both
 * repeaters are built only on the first load. The class repeater deletes, copies or generates the
 * pages of a class. The page repeater and the buttons delete, copy or generate individual pages,
 * or all of them. Handlers that change the list call the bind methods again so the repeaters show
 * current data.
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
using D.Model;
using D.Common;

public partial class admin_info_SinglePageList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    D.BLL.B_SinglePage bllSinglePage = new D.BLL.B_SinglePage();
    D.Model.M_SinglePage modelSinglePage = new D.Model.M_SinglePage();
   D.Model.M_SinglePage modelStyle = new D.Model.M_SinglePage();
    /// <summary>
    /// Paging helper that SinglePageBind configures with the table, key, order, size and index
    /// before it fetches a page of rows.
    /// </summary>
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Query values land in these fields; if a value is missing or not a number, the field keeps
    /// its default of ParentId 0, id 0 and P 1.
    /// </summary>
    protected int ParentId;
    protected int P = 1;
    private int id;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before any query value is read or any data is bound.
        bllAdmin.CheckIsLogin("SinglePage");
        #region 参数判断
        // Each parse sits in its own try with an empty catch, so a bad value such as "p=abc"
        // leaves P at 1 rather than failing the page.
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["id"]))
        {
            try
            {
                id = int.Parse(Request.QueryString["id"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            {
            }
        }
        #endregion
        // The stylesheet, image and bindings are set only on the first load; on postbacks the
        // command handlers rebind the lists themselves.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
                 
            SinglePageClassBind();
            SinglePageBind();
            // A ParentId of 0 means the top level, which has no breadcrumb.
            if (ParentId != 0)
            {
                string navigate = string.Empty;
                string strClass = bllClass.GetParentId(ParentId, true);
                // GetParentId is split on commas into class ids, and each becomes a breadcrumb
                // link; for "1,5" the text is " >> (link to class 1) >> (link to class 5)".
                string[] strid = strClass.Split(',');
                for (int i = 0; i < strid.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(strid[i]));
                    navigate = navigate + " >> <a href='SinglePageList.aspx?ParentId=" + strid[i] + "'>" + modelClass.Name + "</a>";
                }
                LitSinglePageClass.Text = navigate;
            }
  
        }
    }
    private void SinglePageClassBind()
    {
        // Binds the child classes of the current ParentId of kind "singlepage".
        RepSinglePageClass.DataSource = bllClass.GetChild(ParentId, "singlepage");
        RepSinglePageClass.DataBind();
    }
    private void SinglePageBind()
    {
        // Builds the Pager filter string; with ParentId 3 and id 7 it becomes
        // "ClassId[Integer](=)3@and;Id[Integer](=)7".
        string strWhere = "ClassId[Integer](=)" + ParentId;//筛选指定表的ClassId字段值为ParentId的数据
        #region 按编号筛选
        if (id != 0)
        {
            strWhere += "@and;Id[Integer](=)" + id;
        }
        #endregion
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_SinglePage";
        page.Id = "Id";
        page.strOrder = "OrderId asc,id asc";
        // The page size comes from the pager control on the page, so the query and the pager count
        // rows the same way.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        //得到指定表的数据表
        DataTable dtInfo = page.GetPageCreate(dt);
        RepSinglePage.DataSource = dtInfo;
        RepSinglePage.DataBind();
        //绑定页码相关属性
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
        // Both tables are emptied and disposed once the repeater and pager have been bound.
        dtInfo.Clear();
        dtInfo.Dispose();
        dt.Clear();
        dt.Dispose();
    }
    /// <summary>
    /// Handles commands on class rows, matched without regard to case.
    /// </summary>
    protected void RepSinglePageClass_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int classId = System.Convert.ToInt32(e.CommandArgument);//得到ID子

        switch (e.CommandName.ToLower())//命令名转换为小写后匹配
        {
            #region 删除信息
            case "delete":
                bllClass.Delete(classId);
                SinglePageClassBind();
                break;
            #endregion
            #region 生成信息
            // Generates every single page under the class and shows a message with links back to
            // the list and to that class, instead of rebinding.
            case "create":
                bllSinglePage.CreateSinglePageClass(classId);
                D.Common.Function.AdminMsg(1, "<li>成功生成该分类下所有单页</li><li><a href='info/SinglePageList.aspx'>返回单页列表</a> <a href='info/SinglePageList.aspx?ParentId=" + classId + "'>返回同级列表</a></li>", false);
                break;
            #endregion
            #region 复制类别
            case "copy":
                // Copies the class, then rebinds the class list so the copy appears.
                bllSinglePage.CopySingleClass(classId, 0);
                SinglePageClassBind();
                break;
            #endregion
        }
    }
    /// <summary>
    /// Handles commands on page rows; names are matched with exact case ("delete", "Create",
    /// "copy"), and the list is rebound after any command.
    /// </summary>
    protected void RepSinglePage_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        //从CommandArgument属性中获取参数绑给infoId
        int infoId = System.Convert.ToInt32(e.CommandArgument);//得到ID子
        #region
        switch (e.CommandName)//进行判断匹配
        {
            #region 删除信息
            case "delete":
                bllSinglePage.Delete(infoId);
                break;
            #endregion
            #region 生成信息
            case "Create":
                try
                {
                    modelSinglePage = bllSinglePage.GetModel(infoId);
                    bllSinglePage.CreateSinglePage(false, infoId);
                    // The mobile version is generated only when the page has a non-empty
                    // MobileTemplate.
                    if (modelSinglePage.MobileTemplate.Length > 0) bllSinglePage.CreateSinglePage(true, infoId);
                    D.Common.Function.AdminMsg(1, "<li>成功生成单页</li><li><a href='info/SinglePageList.aspx'>返回单页列表</a></li>",false);
                }
                catch (Exception ex)
                {
                    // When generation fails, the exception message is shown instead of the success
                    // message.
                    D.Common.Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='info/SinglePageList.aspx'>返回单页列表</a></li>");
                }
                break;
            #endregion
            #region 复制信息
            case "copy":
                bllSinglePage.CopyInfo(infoId.ToString());
                break;
            #endregion
        }
        #endregion
        SinglePageBind();
    }
    #region 主表的按钮操作
    /// <summary>
    /// Generates each checked row, reading its id from the Literal1 text; the success message
    /// appears only when the list has rows.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        #region 生成选中信息
        if (RepSinglePage.Items.Count > 0)
        {
            for (int i = 0; i < RepSinglePage.Items.Count; i++)
            {
                if (((CheckBox)RepSinglePage.Items[i].FindControl("CheckBox1")).Checked)
                {
                    int infoId = int.Parse(((Literal)RepSinglePage.Items[i].FindControl("Literal1")).Text);//得到ID子
                    modelSinglePage = bllSinglePage.GetModel(infoId);
                    bllSinglePage.CreateSinglePage(false, infoId);
                    if (modelSinglePage.MobileTemplate.Length > 0) bllSinglePage.CreateSinglePage(true, infoId);
                }
            }
            D.Common.Function.AdminMsg(1, "<li>成功生成选中单页</li><li><a href='info/SinglePageList.aspx'>返回单页列表</a></li>");
        }

        #endregion
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        #region 生成所有信息
        // Generates every single page from GetAll, whatever class or filter is shown.
        DataTable dt = bllSinglePage.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int infoId = int.Parse(dt.Rows[i]["Id"].ToString());//得到ID子
            modelSinglePage = bllSinglePage.GetModel(infoId);
            bllSinglePage.CreateSinglePage(false, infoId);
            if (modelSinglePage.MobileTemplate.Length > 0) bllSinglePage.CreateSinglePage(true, infoId);
        }
        D.Common.Function.AdminMsg(1, "<li>成功生成所有单页</li><li><a href='info/SinglePageList.aspx'>返回单页列表</a></li>");
        #endregion
    }

    /// <summary>
    /// Copies each checked row by its Literal1 id, then rebinds so the copies appear.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        #region 复制信息
        if (RepSinglePage.Items.Count > 0)
        {
            for (int i = 0; i < RepSinglePage.Items.Count; i++)
            {
                if (((CheckBox)RepSinglePage.Items[i].FindControl("CheckBox1")).Checked)
                {
                    string infoId = ((Literal)RepSinglePage.Items[i].FindControl("Literal1")).Text;//得到ID子
                    bllSinglePage.CopyInfo(infoId);
                }
            }
        }
        SinglePageBind();
        #endregion
    }
    #endregion
    protected void Button4_Click(object sender, EventArgs e)
    {
        string strid = txtid.Text;
        // The redirect carries no ParentId, so the reloaded list filters on ClassId 0 plus the
        // typed id; text that is not a number leaves id at 0.
        Response.Redirect("singlepagelist.aspx?id=" + strid);
    }

}

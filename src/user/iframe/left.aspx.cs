/*
 * Builds the logged-in member's left navigation tree. Page_Load checks the login, loads the user,
 * the user's group and the group's user model, and on first load calls TreeInfoModelBind. That
 * method adds one top-level node for each information model the group may insert into and one for
 * each form open to the group. Single-table models get one child per enabled entry, and column
 * models get a column tree from the recursive BindColumn. Nodes open their pages in the InfoFrame
 * frame, and column nodes carry list and add links in their text, filtered by the group's
 * permissions.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Model;
using D.Common;

public partial class user_Left : System.Web.UI.Page
{
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
    D.Model.M_UserModel modelUserModel = new D.Model.M_UserModel();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.BLL.B_Form bllForm = new D.BLL.B_Form();
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_ExpandField bllExpandField = new D.BLL.B_ExpandField();

    private int UserId;
    /// <summary>
    /// Parsed from the Id query string; it stays 0 when the value is missing or is not an integer.
    /// </summary>
    protected int LeftId;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                LeftId = int.Parse(Request.QueryString["Id"]);
            }
            catch
            { }
        }
        // The group lookup below reads modelUser.UserGroupId, so a missing login is reported
        // first.
        if (modelUser == null)
            D.Common.Function.UserMsg(0, "<li>登录失效，请重新登录</li><li><a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");

        modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);
        if (modelUserGroup == null)
            D.Common.Function.UserMsg(0, "<li>用户组不存在，登录失效</li><li><a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");

        UserId = modelUser.UserId;
        modelUserModel = bllUserModel.GetModel(modelUserGroup.ModelId);

        // The profile link points at a page named after the user model id, for example User_3.aspx
        // for model 3.
        UserData.Text = "<a href=\"../User_" + modelUserModel.ModelId + ".aspx\" target=\"InfoFrame\">修改资料</a>";

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            TreeInfoModelBind();
        }
    }
    /// <summary>
    /// 绑定TreeInfoModel
    /// </summary>
    private void TreeInfoModelBind()
    {
        DataTable Dt = new DataTable();
        DataTable DtWeb = new DataTable();

        // p counts the top-level nodes added here, so TreeInfoModel.Nodes[p] is the node just
        // added. This holds only because models the group may not insert into add no node and
        // leave p unchanged, and it assumes the tree starts empty.
        int p = 0;//父节点次序
        //绑定模型栏目,//开始模型节点循环
        Dt = bllInfoModel.GetList();
        for (int i = 0; i < Dt.Rows.Count; i++)
        {
            // InsertPower checks this model id against the group's insert permission value; a
            // model that fails gets no node at all.
            if (bllUserGroup.InsertPower(int.Parse(Dt.Rows[i]["ModelId"].ToString()), modelUserGroup.InsertPower))
            {

                //设置父节点
                TreeNode tn = new TreeNode();
                tn.Text = Dt.Rows[i]["ModelName"].ToString();
                tn.NavigateUrl = "../info/InfoList.aspx?ModelId=" + Dt.Rows[i]["ModelId"];
                tn.Target = "InfoFrame";
                tn.ImageUrl = "../images/control_play_blue.gif";
                TreeInfoModel.Nodes.Add(tn);

                // ColId 0 takes the single-table path, whose entries come from InsertWeb for the
                // model's table name; any other value is used as the root column of a column tree.
                if (Dt.Rows[i]["ColId"].ToString() == "0")
                {
                    //绑定单表型子节点                    
                    DtWeb = bllInsertWeb.GetListTableName(Dt.Rows[i]["TableName"].ToString());
                    DataView dvWeb = new DataView(DtWeb);
                    // Only entries with IsUse 2 and IsEnabled true are listed, and each must also
                    // pass the group's per-entry insert check.
                    dvWeb.RowFilter = "IsUse=2 and IsEnabled=true";

                    for (int j = 0; j < dvWeb.Count; j++)
                    {
                        if (bllUserGroup.GetInsertPower(int.Parse(dvWeb[j]["Id"].ToString()), modelUserGroup.InsertPower, 1))
                        {
                            TreeNode children = new TreeNode();
                            // The default entry is shown in red and links to
                            // Set_{ModelEnName}.aspx; other entries add their Id, for example
                            // Set_News_5.aspx for entry 5 of a model named News.
                            if (dvWeb[j]["IsDefault"].ToString() == "True")
                            {
                                children.Text = "<font color='#ff0000'>" + dvWeb[j]["Name"].ToString() + "</font>";
                                children.NavigateUrl = "../info/Set_" + Dt.Rows[i]["ModelEnName"].ToString() + ".aspx";
                            }
                            else
                            {
                                children.Text = dvWeb[j]["Name"].ToString();
                                children.NavigateUrl = "../info/Set_" + Dt.Rows[i]["ModelEnName"].ToString() + "_" + dvWeb[j]["Id"].ToString() + ".aspx";
                            }
                            children.Target = "InfoFrame";
                            TreeInfoModel.Nodes[p].ChildNodes.Add(children);
                        }
                    }
                }
                else
                {
                    //绑定多栏目节点
                    BindColumn(int.Parse(Dt.Rows[i]["ColId"].ToString()), TreeInfoModel.Nodes[p], Dt.Rows[i]);
                }
                p = p + 1;
            }
        }
        //绑定表单数据

        DataTable DtForm = new DataTable();
        DtForm = bllForm.GetAll();
        string strUserGroupId = string.Empty;
        for (int k = 0; k < DtForm.Rows.Count; k++)
        {
            // Wrapping GroupIdStr in commas makes the search match whole ids: for "1,12" the text
            // becomes ",1,12,", so group 12 matches ",12," while group 2 finds no ",2,".
            strUserGroupId = "," + DtForm.Rows[k]["GroupIdStr"].ToString() + ",";
            if (strUserGroupId.IndexOf("," + modelUser.UserGroupId + ",") != -1)
            {
                //添加父节点
                TreeNode tnForm = new TreeNode();
                tnForm.Text = DtForm.Rows[k]["Name"].ToString();
                tnForm.NavigateUrl = "../form/InfoList.aspx?FormId=" + DtForm.Rows[k]["FormId"];
                tnForm.Target = "InfoFrame";
                tnForm.ImageUrl = "../images/control_play_blue.gif";
                TreeInfoModel.Nodes.Add(tnForm);

                //绑定表单发布子节点
                TreeNode childrenForm = new TreeNode();
                childrenForm.Text = "发布信息";
                childrenForm.NavigateUrl = "../form/Set_" + DtForm.Rows[k]["FormId"].ToString() + ".aspx";
                childrenForm.Target = "InfoFrame";
                // Each form node gets exactly one child, the publish link to Set_{FormId}.aspx.
                TreeInfoModel.Nodes[p].ChildNodes.Add(childrenForm);
                p = p + 1;
            }
        }
    }
    /// <summary>
    /// 递归绑定多栏目类别
    /// </summary>
    /// <param name="ParentId">栏目父节点</param>
    /// <param name="tn">TreeView节点</param>
    /// <param name="drInfoModel">当前模型</param>
    private void BindColumn(int ParentId, TreeNode tn, DataRow drInfoModel)
    {
        // The rows fetched for ParentId become this node's children, and each is recursed into, so
        // the walk ends wherever a column yields no rows.
        DataTable Dt = bllColumn.GetList(ParentId, false);
        for (int i = 0; i < Dt.Rows.Count; i++)
        {
            TreeNode child = new TreeNode();

            // Only columns with IsAddData true get links, and each link depends on permission. The
            // column name links to the info list when UserAddData gives the group the "list"
            // right; otherwise it is a disabled anchor. An add link follows only when the group
            // has the "insert" right.
            if (Dt.Rows[i]["IsAddData"].ToString().ToLower() == "true")
            {

                //是否绑定扩展类别名称
                if (Dt.Rows[i]["IsExpandHtml"].ToString().ToLower() == "true")
                {
                    //从父类获取模板
                    if (Dt.Rows[i]["IsParentExpand"].ToString().ToLower() == "false")
                    {
                        //用户组权限列表
                        string strXmlColumn = string.Empty;
                        // Columns with IsExpandHtml true and IsParentExpand "false" use an add
                        // page named after their own id, such as Set_News_Column_8.aspx?ColId=8.
                        if (bllColumn.getColumnAddData(Dt.Rows[i]["UserAddData"].ToString(), modelUser.UserGroupId, "list"))
                        {
                            strXmlColumn = "<a href='../info/infolist.aspx?modelid=" + drInfoModel["ModelId"].ToString() + "&Col=" + Dt.Rows[i]["ColId"].ToString() + "' title='信息列表' target='InfoFrame'>" + Dt.Rows[i]["CnName"].ToString() + "</a>";
                        }
                        else
                        {
                            strXmlColumn = "<a disabled>" + Dt.Rows[i]["CnName"].ToString() + "</a>";
                        }
                        //添加单个链接
                        if (bllColumn.getColumnAddData(Dt.Rows[i]["UserAddData"].ToString(), modelUser.UserGroupId, "insert"))
                        {
                            strXmlColumn = strXmlColumn + " ┊ <a href='../info/Set_" + drInfoModel["ModelEnName"].ToString() + "_Column_" + Dt.Rows[i]["ColId"].ToString() + ".aspx?ColId=" + Dt.Rows[i]["ColId"].ToString() + "' target='InfoFrame'>添加</a>";
                        }
                        child.Text = strXmlColumn;
                    }
                    else
                    {
                        //获取父类板模，判断 权限
                        string strXmlColumn = string.Empty;
                        // Any other IsParentExpand value puts the id from GetParentExpandId into
                        // the page name, while the ColId in the query string stays this column's
                        // own id.
                        if (bllColumn.getColumnAddData(Dt.Rows[i]["UserAddData"].ToString(), modelUser.UserGroupId, "list"))
                        {
                            strXmlColumn = "<a href='../info/infolist.aspx?modelid=" + drInfoModel["ModelId"].ToString() + "&Col=" + Dt.Rows[i]["ColId"].ToString() + "' title='信息列表' target='InfoFrame'>" + Dt.Rows[i]["CnName"].ToString() + "</a>";
                        }
                        else
                        {
                            strXmlColumn = "<a disabled>" + Dt.Rows[i]["CnName"].ToString() + "</a>";
                        }
                        //添加单个链接
                        if (bllColumn.getColumnAddData(Dt.Rows[i]["UserAddData"].ToString(), modelUser.UserGroupId, "insert"))
                        {
                            strXmlColumn = strXmlColumn + " ┊ <a href='../info/Set_" + drInfoModel["ModelEnName"].ToString() + "_Column_" + bllExpandField.GetParentExpandId(int.Parse(Dt.Rows[i]["ColId"].ToString())) + ".aspx?ColId=" + Dt.Rows[i]["ColId"].ToString() + "' target='InfoFrame'>添加</a>";
                        }
                        child.Text = strXmlColumn;
                    }
                }
                else
                {
                    //用户组权限												
                    string strXmlColumn = string.Empty;
                    // Columns without IsExpandHtml share the model's plain Set_{ModelEnName}.aspx
                    // page and pass the column only as ColId.
                    if (bllColumn.getColumnAddData(Dt.Rows[i]["UserAddData"].ToString(), modelUser.UserGroupId, "list"))
                    {
                        strXmlColumn = "<a href='../info/infolist.aspx?modelid=" + drInfoModel["ModelId"].ToString() + "&Col=" + Dt.Rows[i]["ColId"].ToString() + "' title='信息列表' target='InfoFrame'>" + Dt.Rows[i]["CnName"].ToString() + "</a>";
                    }
                    else
                    {
                        strXmlColumn = "<a disabled>" + Dt.Rows[i]["CnName"].ToString() + "</a>";
                    }
                    //添加单个链接
                    if (bllColumn.getColumnAddData(Dt.Rows[i]["UserAddData"].ToString(), modelUser.UserGroupId, "insert"))
                    {
                        strXmlColumn += " ┊ <a href='../info/Set_" + drInfoModel["ModelEnName"].ToString() + ".aspx?ColId=" + Dt.Rows[i]["ColId"].ToString() + "' target='InfoFrame'>添加</a>";
                    }
                    child.Text = strXmlColumn;
                }
            }
            else
            {
                // Columns that take no data are shown as a disabled name with an empty javascript:
                // link.
                child.Text = "<a disabled>" + Dt.Rows[i]["CnName"].ToString() + "</a>";
                child.NavigateUrl = "javascript:";
            }
            // tn.ChildNodes[i] is the child just added only because tn had no children before this
            // call, which holds because every node passed in is newly created.
            tn.ChildNodes.Add(child);
            //递归
            BindColumn(int.Parse(Dt.Rows[i]["ColId"].ToString()), tn.ChildNodes[i], drInfoModel);
        }

    }
}

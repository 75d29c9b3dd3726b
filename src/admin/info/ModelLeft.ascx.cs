/*
 * Builds the admin left-hand navigation tree for information model 1. Page_Load checks the login,
 * chooses the permission id, sets a link prefix from the admin style setting, and then calls
 * TreeInfoModelBind. If the permission check passes, that method adds one root node. When the
 * model has no column, its children come from the enabled rows of the model table list. Otherwise
 * BindColumn walks the column hierarchy recursively. A recycle bin node is appended when the model
 * table has an IsDelete field. BindColumn reads modelAdmin and path, so Page_Load must set them
 * before the tree is bound.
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
using D.Model;
public class admin_info_ModelLeft : System.Web.UI.UserControl
{
    protected TreeView TreeInfoModel;
    /// <summary>
    /// Id passed to InsertPower. It is the admin's own PowerId when custom power is set, and the
    /// GroupId otherwise.
    /// </summary>
    private int PowerId;
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_InsertWeb bllInsertWeb = new B_InsertWeb();
    B_Column bllColumn = new B_Column();
    B_Field bllField = new B_Field();
    B_ExpandField bllExpandField = new B_ExpandField();
    M_InfoModel modelInfoModel = new M_InfoModel();
    /// <summary>
    /// Prefix placed before the "info/..." links built in BindColumn. It is either empty or "../".
    /// </summary>
    private string path = string.Empty;


    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before the login model is read, since every later step uses that
        // model.
        bllAdmin.CheckIsLogin();

        //加载管理员数据
        modelAdmin = bllAdmin.GetLoginModel();
        // Example: an admin with IsCustomPower true and PowerId 7 is checked with 7. Without
        // custom power, the admin's GroupId is used instead.
        if (modelAdmin.IsCustomPower)
            this.PowerId = modelAdmin.PowerId;
        else
            this.PowerId = modelAdmin.GroupId;

        // When the setting returns "1", links become "../info/infolist.aspx?..." instead of
        // "info/infolist.aspx?...". The same setting picks the system row colour further down.
        if (D.Common.Function.GetAdminFengGe() == "1")
            path = "../";

        TreeInfoModelBind();
    }


    /// <summary>
    /// 加载树形控件
    /// </summary>
    private void TreeInfoModelBind()
    {
        // The tree is built for model id 1 only.
        int ModelId = 1;
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        DataTable dtable = new DataTable();

        // When InsertPower returns false, no node is added and the tree stays empty.
        if (bllPowerGroup.InsertPower(ModelId, PowerId))
        {
            TreeNode mNode = new TreeNode();

            mNode.Text = modelInfoModel.ModelName;
            // With ColId 0 the root opens the model's list page. Otherwise the root does nothing
            // when clicked, and its children come from the column tree.
            if (modelInfoModel.ColId == 0)
            {
                mNode.NavigateUrl = "InfoList.aspx?ModelId=" + ModelId;
                mNode.Target = "InfoFrame";
            }
            else
            {
                mNode.NavigateUrl = "javascript:";
            }
            // Later code attaches children through Nodes[0], which is this root when the tree
            // starts empty.
            TreeInfoModel.Nodes.Add(mNode);
            //绑定子节点
            if (modelInfoModel.ColId == 0)
            {
                dtable = bllInsertWeb.GetListTableName(modelInfoModel.TableName);
                DataView dv = new DataView(dtable);
                // Only rows with IsUse equal to 1 and IsEnabled true become child nodes.
                dv.RowFilter = "IsUse=1 and IsEnabled=true";
                for (int i = 0; i < dv.Count; i++)
                {
                    TreeNode mNode1 = new TreeNode();
                    // The flag is compared with the text "True", which is how a boolean column
                    // value prints. System rows are shown in colour and link to the shared Set_
                    // page.
                    if (dv[i]["IsSystem"].ToString() == "True")
                    {
                        if (D.Common.Function.GetAdminFengGe() == "1")
                            mNode1.Text = "<font color='#ff0000'>" + dv[i]["Name"].ToString() + "</font>";
                        else
                            mNode1.Text = "<font color='#ffffff'>" + dv[i]["Name"].ToString() + "</font>";

                        mNode1.NavigateUrl = "Set_" + modelInfoModel.ModelEnName + ".aspx";
                    }
                    else
                    {
                        mNode1.Text = dv[i]["Name"].ToString();
                        // Example: ModelEnName "News" and Id 5 give the link "Set_News_5.aspx".
                        mNode1.NavigateUrl = "Set_" + modelInfoModel.ModelEnName + "_" + dv[i]["Id"].ToString() + ".aspx";
                    }
                    mNode1.Target = "InfoFrame";
                    TreeInfoModel.Nodes[0].ChildNodes.Add(mNode1);
                }
            }
            else
            {
                BindColumn(modelInfoModel.ColId, TreeInfoModel.Nodes[0], modelInfoModel);
            }

            #region 判断是否显示回收站
            // The recycle bin node is added only when the model table has an IsDelete field. It is
            // added after the other children, so it appears last.
            if (bllField.GetOneField(modelInfoModel.TableName, "IsDelete") != null)
            {
                TreeNode mNode2 = new TreeNode();
                mNode2.Text = "<font color='green'>回收站</font>";
                mNode2.NavigateUrl = "Recyclebin.aspx?ModelId=" + ModelId;
                mNode2.Target = "InfoFrame";
                TreeInfoModel.Nodes[0].ChildNodes.Add(mNode2);
            }
            #endregion
        }
    }

    /// <summary>
    /// 递归绑定节点
    /// </summary>
    private void BindColumn(int ParentId, TreeNode tn, M_InfoModel modelInfoModel)
    {

        // Adds one node per child column of ParentId, then recurses with that column's ColId. The
        // recursion stops at columns whose GetList call returns no rows.
        DataTable dtColLeft = bllColumn.GetList(ParentId, false);
        for (int i = 0; i < dtColLeft.Rows.Count; i++)
        {
            TreeNode childNode = new TreeNode();
            // Where IsAddData is true, the text is either a list link or, without the "list"
            // right, a disabled label. An "添加" link is appended when the admin group has the
            // "insert" right.
            if (dtColLeft.Rows[i]["IsAddData"].ToString().ToLower() == "true")
            {
                #region true
                // The three branches differ only in the insert page. With IsExpandHtml set and
                // IsParentExpand unset, the page name uses the column's own ColId. For example,
                // ColId 12 and "News" give "Set_News_Column_12.aspx?ColId=12".
                if (dtColLeft.Rows[i]["IsExpandHtml"].ToString().ToLower() == "true")
                {
                    #region IsExpandHtml=true
                    if (dtColLeft.Rows[i]["IsParentExpand"].ToString().ToLower() == "false")
                    {
                        #region IsParentExpand=false
                        string addStr = string.Empty;
                        if (bllColumn.getColumnAddData(dtColLeft.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "list"))
                        {
                            addStr = "<a href='" + path + "info/infolist.aspx?modelid=" + modelInfoModel.ModelId + "&Column=" + dtColLeft.Rows[i]["ColId"].ToString() + "' title='信息列表' target='InfoFrame'>" + dtColLeft.Rows[i]["CnName"].ToString() + "</a>";
                        }
                        else
                        {
                            addStr = "<a disabled>" + dtColLeft.Rows[i]["CnName"].ToString() + "</a>";
                        }
                        if (bllColumn.getColumnAddData(dtColLeft.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "insert"))
                        {
                            addStr = addStr + " ┊ <a href='" + path + "info/Set_" + modelInfoModel.ModelEnName + "_Column_" + dtColLeft.Rows[i]["ColId"].ToString() + ".aspx?ColId=" + dtColLeft.Rows[i]["ColId"].ToString() + "' target='InfoFrame'>添加</a>";
                        }

                        // The anchors sit inside the node text, and NavigateUrl is not set here,
                        // so clicks follow the embedded links.
                        childNode.Text = addStr;
                        #endregion
                    }
                    else
                    {
                        #region IsParentExpand=true
                        string addStrE = string.Empty;
                        if (bllColumn.getColumnAddData(dtColLeft.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "list"))
                        {
                            addStrE = "<a href='" + path + "info/infolist.aspx?modelid=" + modelInfoModel.ModelId + "&Column=" + dtColLeft.Rows[i]["ColId"].ToString() + "' title='信息列表' target='InfoFrame'>" + dtColLeft.Rows[i]["CnName"].ToString() + "</a>";
                        }
                        else
                        {
                            addStrE = "<a disabled>" + dtColLeft.Rows[i]["CnName"].ToString() +"</a>";
                        }
                        if (bllColumn.getColumnAddData(dtColLeft.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "insert"))
                        {
                            // With IsParentExpand set, the page name uses the id returned by
                            // GetParentExpandId for this column. The ColId query value is still
                            // the column's own id.
                            addStrE = addStrE + " ┊ <a href='" + path + "info/Set_" + modelInfoModel.ModelEnName + "_Column_" + bllExpandField.GetParentExpandId(int.Parse(dtColLeft.Rows[i]["ColId"].ToString())) + ".aspx?ColId=" + dtColLeft.Rows[i]["ColId"].ToString() + "' target='InfoFrame'>添加</a>";
                        }
                        childNode.Text = addStrE;
                        
                        #endregion
                    }
                    #endregion
                }
                else
                {
                    #region IsExpandHtml=false
                    string addStrC = string.Empty;
                    if (bllColumn.getColumnAddData(dtColLeft.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "list"))
                    {
                        addStrC = "<a href='" + path + "info/infolist.aspx?modelid=" + modelInfoModel.ModelId + "&Column=" + dtColLeft.Rows[i]["ColId"].ToString() + "' title='信息列表' target='InfoFrame'>" + dtColLeft.Rows[i]["CnName"].ToString() + "</a>";
                    }
                    else
                    {
                        addStrC = "<a disabled>" + dtColLeft.Rows[i]["CnName"].ToString() + "</a>";
                    }
                    if (bllColumn.getColumnAddData(dtColLeft.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "insert"))
                    {
                        // Without expand HTML, every column uses the shared Set_{ModelEnName}.aspx
                        // page and is told apart only by the ColId query value.
                        addStrC = addStrC + " ┊ <a href='" + path + "info/Set_" + modelInfoModel.ModelEnName + ".aspx?ColId=" + dtColLeft.Rows[i]["ColId"].ToString() + "' target='InfoFrame'>添加</a>";
                    }

                    childNode.Text = addStrC;
                    #endregion
                }
                #endregion
            }
            else
            {
                #region false
                // Columns that do not accept data get an inert label. They are still recursed into
                // below, so their sub-columns appear.
                childNode.Text = "<a disabled>" + dtColLeft.Rows[i]["CnName"].ToString() + "</a>";
                childNode.NavigateUrl = "javascript:";
                #endregion
            }
            tn.ChildNodes.Add(childNode);
            // tn.ChildNodes[i] is the node just added, because tn has no children before the loop
            // and gains exactly one per row.
            BindColumn(int.Parse(dtColLeft.Rows[i]["ColId"].ToString()), tn.ChildNodes[i],modelInfoModel);
        }

    }
    
}

/*
 * Builds the admin content tree on every page load. It adds one node per information model the
 * current admin may insert into and, under each model, either its enabled insert pages or its
 * column hierarchy, plus a recycle-bin link when the model's table has an IsDelete field.
 * Page_Load must set PowerId and path before TreeInfoModelBind runs, because both are read while
 * the tree is built. BindColumn calls itself once per column, so the tree's depth follows the
 * column hierarchy.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.Model;
using D.BLL;

public partial class admin_info_LeftInfo : System.Web.UI.UserControl
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_InsertWeb bllInsertWeb = new B_InsertWeb();
    B_Column bllColumn = new B_Column();
    B_Field bllField = new B_Field();
    B_ExpandField bllExpandField = new B_ExpandField();
    /// <summary>
    /// Permission id passed to InsertPower: the admin's own PowerId when IsCustomPower is set,
    /// otherwise the admin's GroupId.
    /// </summary>
    int PowerId;
    /// <summary>
    /// Prefix for the hrefs built in BindColumn; it is "../" when GetAdminFengGe returns "1" and
    /// empty otherwise.
    /// </summary>
    string path = string.Empty; 

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        
        modelAdmin = bllAdmin.GetLoginModel();
        
        if (modelAdmin.IsCustomPower) PowerId = modelAdmin.PowerId; else PowerId = modelAdmin.GroupId;

        if (Function.GetAdminFengGe() == "1") path = "../";
        TreeInfoModelBind();
       
    }

    private void TreeInfoModelBind()
    {  
        TreeNode TreeNode1 = new TreeNode();
        TreeNode1.Text = "ObriLin";
        TreeNode1.Target = "_blank";
        TreeNode1.ToolTip = "内容管理系统";
        TreeNode1.ImageUrl = "../images/world.gif";
        TreeNode1.NavigateUrl = "http://www.cmsvendor.example";
        TreeInfoModel.Nodes.Add(TreeNode1);

        DataTable dtInfoModel = new DataTable();
        DataTable dtInsertWeb = new DataTable();

        dtInfoModel = bllInfoModel.GetList();
        // j counts only the model nodes actually added, so ChildNodes[j] is the node for the
        // current row. For example, if row 0 has ModelType 4 and is skipped, row 1's node is
        // ChildNodes[0].
        int j = 0;
        for (int i = 0; i < dtInfoModel.Rows.Count; i++)
        {
            // Skips rows whose ModelType is "4" and rows where InsertPower denies this model to
            // PowerId; neither kind gets a node.
            if (dtInfoModel.Rows[i]["ModelType"].ToString() != "4" && bllPowerGroup.InsertPower(int.Parse(dtInfoModel.Rows[i]["ModelId"].ToString()), PowerId))
            {
                TreeNode tnInfoModel = new TreeNode();
                tnInfoModel.Text = dtInfoModel.Rows[i]["ModelName"].ToString();
                // A ColId of "0" means the model has no column root, so the node opens InfoList in
                // InfoFrame. Otherwise the "javascript:" link keeps the node from navigating, and
                // the column subtree supplies the links.
                if (dtInfoModel.Rows[i]["ColId"].ToString() == "0")
                {
                    tnInfoModel.NavigateUrl = "InfoList.aspx?ModelId=" + dtInfoModel.Rows[i]["ModelId"];
                    tnInfoModel.Target = "InfoFrame";
                }
                else
                    tnInfoModel.NavigateUrl = "javascript:";

                TreeInfoModel.Nodes[0].ChildNodes.Add(tnInfoModel);

                if (dtInfoModel.Rows[i]["ColId"].ToString() == "0")
                {
                    dtInsertWeb = bllInsertWeb.GetListTableName(dtInfoModel.Rows[i]["TableName"].ToString());
                    DataView dv = new DataView(dtInsertWeb);
                    // Only insert pages with IsUse=1 and IsEnabled=true become child nodes.
                    dv.RowFilter = "IsUse=1 and IsEnabled=true";
                    for (int k = 0; k < dv.Count; k++)
                    {
                        TreeNode tn1 = new TreeNode();
                        // A system page links to the model's base form, Set_{ModelEnName}.aspx,
                        // and its name is coloured red or white depending on GetAdminFengGe. Any
                        // other page gets its Id appended: for ModelEnName "News" and Id 7 the
                        // link is Set_News_7.aspx.
                        if (dv[k]["IsSystem"].ToString() == "True")
                        {
                            if (Function.GetAdminFengGe() == "1") tn1.Text = "<font color='#ff0000'>" + dv[k]["Name"].ToString() + "</font>";
                            else tn1.Text = "<font color='#ffffff'>" + dv[k]["Name"].ToString() + "</font>";
                            
                            tn1.NavigateUrl = "Set_" + dtInfoModel.Rows[i]["ModelEnName"].ToString() + ".aspx";
                        }
                        else
                        {
                            tn1.Text = dv[k]["Name"].ToString();
                            tn1.NavigateUrl = "Set_" + dtInfoModel.Rows[i]["ModelEnName"].ToString() + "_" + dv[k]["Id"].ToString() + ".aspx";
                        }

                        tn1.Target = "InfoFrame";
                        TreeInfoModel.Nodes[0].ChildNodes[j].ChildNodes.Add(tn1);
                    }
                }
                else
                {
                    BindColumn(int.Parse(dtInfoModel.Rows[i]["ColId"].ToString()), TreeInfoModel.Nodes[0].ChildNodes[j], dtInfoModel.Rows[i]);
                }
                //回收站
                if (bllField.GetOneField(dtInfoModel.Rows[i]["TableName"].ToString(), "IsDelete") != null)
                {
                    TreeNode tnRecyclebin = new TreeNode();
                    tnRecyclebin.Text = "<font color='green'>回收站</font>";
                    tnRecyclebin.NavigateUrl = "Recyclebin.aspx?ModelId=" + dtInfoModel.Rows[i]["ModelId"].ToString();
                    tnRecyclebin.Target = "InfoFrame";
                    TreeInfoModel.Nodes[0].ChildNodes[j].ChildNodes.Add(tnRecyclebin);
                }

                // Incremented only inside the permission check, which keeps j aligned with the
                // added model nodes.
                j = j + 1;
            }
        }

    }

    /// <summary>
    /// Adds a node under tn for each child column of ParentId and then recurses into that node. The
    /// recursion stops at columns that GetList returns no rows for.
    /// </summary>
    private void BindColumn(int ParentId, TreeNode tn, DataRow drInfoModel)
    {
        DataTable dt = bllColumn.GetList(ParentId, false);

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            TreeNode tn1 = new TreeNode();
            // The boolean fields are compared as lowercase strings, so both "True" and "true"
            // match.
            if (dt.Rows[i]["IsAddData"].ToString().ToLower() == "true")
            {
                if (dt.Rows[i]["IsExpandHtml"].ToString().ToLower() == "true")
                {
                    // Each branch builds the same list link, titled with CnName when
                    // getColumnAddData allows "list" for the admin's GroupId and rendered as
                    // disabled text otherwise. The branches differ only in the add page:
                    // Set_{En}_Column_{ColId}.aspx here, Set_{En}_Column_{parent expand id}.aspx
                    // when IsParentExpand is true, and Set_{En}.aspx without expand HTML. Each add
                    // URL carries ?ColId=.
                    if (dt.Rows[i]["IsParentExpand"].ToString().ToLower() == "false")
                    {
                        string strTn1Text = string.Empty;
                        
                        if (bllColumn.getColumnAddData(dt.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId,"list")) strTn1Text = "<a href='" + path + "info/infolist.aspx?modelid=" + drInfoModel["ModelId"].ToString() + "&Col=" + dt.Rows[i]["ColId"].ToString() + "' title='信息列表' target='InfoFrame'>" + dt.Rows[i]["CnName"].ToString() + "</a>";
                        else strTn1Text = "<a disabled>" + dt.Rows[i]["CnName"].ToString() + "</a>";

                        // For ModelEnName "News" and ColId 12 this link is
                        // Set_News_Column_12.aspx?ColId=12; it is appended only when "insert" is
                        // allowed.
                        if (bllColumn.getColumnAddData(dt.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "insert")) strTn1Text = strTn1Text + " ┊ <a href='" + path + "info/Set_" + drInfoModel["ModelEnName"].ToString() + "_Column_" + dt.Rows[i]["ColId"].ToString() + ".aspx?ColId=" + dt.Rows[i]["ColId"].ToString() + "' target='InfoFrame'>添加</a>";
                        tn1.Text = strTn1Text;
                    }
                    else
                    {
                        string strTn1Text = string.Empty;


                        
                        if (bllColumn.getColumnAddData(dt.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "list")) strTn1Text = "<a href='" + path + "info/infolist.aspx?modelid=" + drInfoModel["ModelId"].ToString() + "&Col=" + dt.Rows[i]["ColId"].ToString() + "' title='信息列表' target='InfoFrame'>" + dt.Rows[i]["CnName"].ToString() + "</a>";
                        else strTn1Text = "<a disabled>" + dt.Rows[i]["CnName"].ToString() + "</a>";

                        if (bllColumn.getColumnAddData(dt.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "insert")) strTn1Text = strTn1Text + " ┊ <a href='" + path + "info/Set_" + drInfoModel["ModelEnName"].ToString() + "_Column_" + bllExpandField.GetParentExpandId(int.Parse(dt.Rows[i]["ColId"].ToString())) + ".aspx?ColId=" + dt.Rows[i]["ColId"].ToString() + "' target='InfoFrame'>添加</a>";
                        tn1.Text = strTn1Text;

                    }
                }
                else
                {
                    string strTn1Text = string.Empty;

                    if (bllColumn.getColumnAddData(dt.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "list")) strTn1Text = "<a href='" + path + "info/infolist.aspx?modelid=" + drInfoModel["ModelId"].ToString() + "&Col=" + dt.Rows[i]["ColId"].ToString() + "' title='信息列表' target='InfoFrame'>" + dt.Rows[i]["CnName"].ToString() + "</a>";
                    else strTn1Text = "<a disabled>" + dt.Rows[i]["CnName"].ToString() + "</a>";

                    if (bllColumn.getColumnAddData(dt.Rows[i]["AdminAddData"].ToString(), modelAdmin.GroupId, "insert")) strTn1Text = strTn1Text + " ┊ <a href='" + path + "info/Set_" + drInfoModel["ModelEnName"].ToString() + ".aspx?ColId=" + dt.Rows[i]["ColId"].ToString() + "' target='InfoFrame'>添加</a>";
                    tn1.Text = strTn1Text;
                }

            }
            else
            {
                // A column that does not accept data gets no links, but its children are still
                // bound below.
                tn1.Text = "<a disabled>" + dt.Rows[i]["CnName"].ToString() + "</a>"; tn1.NavigateUrl = "javascript:";
            }
            tn.ChildNodes.Add(tn1);

            // Reaching the node through tn.ChildNodes[i] requires that tn had no children before
            // this loop, so index i is the node added just above.
            BindColumn(int.Parse(dt.Rows[i]["ColId"].ToString()), tn.ChildNodes[i], drInfoModel);
        }
    }

}

/*
 * Lets a logged-in admin move several columns at once under one target column, re-parenting each
 * chosen column by changing its ParentId. The page fills both list boxes from the same column tree
 * on first load and relies on view state to keep the items and selections across the postback.
 * Button1_Click first runs Exists to check that both lists have a selection. It then collects the
 * columns to move, dropping any that lie under a column already collected. Next it applies the
 * top-level rule against the target, and finally updates each column unless the target lies inside
 * that column's own subtree.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Model;
using D.BLL;
using D.Common;
public partial class admin_column_BatchMoveColumn : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Column bllColumn = new B_Column();
    /// <summary>
    /// Reused as scratch storage in Button1_Click, holding whichever column was fetched last.
    /// </summary>
    M_Column modelColumn = new M_Column();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any list is filled or any move is
        // made.
        bllAdmin.CheckIsLogin("Column");
        // Items are added only on the first load; on postback they and their selections come back
        // from view state, so adding them again would duplicate every entry.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            ColumnTree();
        }
    }
    private void ColumnTree()
    {
        DataTable dt = new DataTable();
        // Both list boxes get the same rows in the same order, each showing CnName and carrying
        // ColId as its value.
        dt = bllColumn.GetColumnTree(0);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ListBox1.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["ColId"].ToString()));
                ListBox2.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["ColId"].ToString()));
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        int MyColId = 0;
        string str = string.Empty;
        System.Collections.ArrayList ColIdArry = new System.Collections.ArrayList();
        if (ListBox1.Items.Count > 0)
        {
            for (int i = 0; i < ListBox1.Items.Count; i++)
            {
                if (ListBox1.Items[i].Selected)
                {
                    MyColId = int.Parse(ListBox1.Items[i].Value);
                    // Only columns collected earlier in list order are checked. A descendant
                    // listed before its ancestor is therefore still kept.
                    if (ColIdArry.Count > 0)
                    {
                        bool isChild = false;
                        for (int j = 0; j < ColIdArry.Count; j++)
                        {
                            // Wrapping the id list in commas makes the match exact. If GetChildId
                            // returns "3,7,12", str is ",3,7,12," and ",12," matches 12 but not
                            // 112.
                            str = "," + bllColumn.GetChildId(int.Parse(ColIdArry[j].ToString()), true) + ",";
                            if (str.IndexOf("," + MyColId + ",") != -1)
                            {
                                isChild = true;
                                break;
                            }
                        }
                        // IndexOf compares the boxed ints by value, so a column is never collected
                        // twice.
                        if (!isChild && ColIdArry.IndexOf(MyColId) == -1)
                            ColIdArry.Add(MyColId);
                    }
                    else
                    {
                        ColIdArry.Add(MyColId);
                    }
                }
            }
        }
        int ColId = 0;
        if (ListBox2.Items.Count > 0)
        {
            for (int i = 0; i < ListBox2.Items.Count; i++)
            {
                if (ListBox2.Items[i].Selected)
                {
                    // Only the first selected target counts. If none is selected, ColId stays 0.
                    ColId = int.Parse(ListBox2.Items[i].Value);
                    break;
                }
            }
        }
        bool status = false;
        for (int i = 0; i < ColIdArry.Count; i++)
        {
            modelColumn = bllColumn.GetModel(int.Parse(ColIdArry[i].ToString()));
            if (modelColumn != null)
            {
                // A column with ParentId 0 is top-level. One such column among those being moved
                // is enough to apply the top-level rule below.
                if (modelColumn.ParentId == 0)
                {
                    status = true;
                    break;
                }
            }
        }
        if (status)
        {
            // The target must itself be top-level when a top-level column is moved. A target that
            // cannot be read gives its own error message.
            modelColumn = bllColumn.GetModel(ColId);
            if (modelColumn != null)
            {
                if (modelColumn.ParentId != 0)
                    Function.AdminMsg(0, "<li>移动栏目中包含顶级栏目，目标栏目必须为顶级栏目</li><li><a href='column/ColumnList.aspx'>返回栏目列表</a> <a href='column/BatchMoveColumn.aspx'>重新移动栏目</a></li>");
            }
            else
            {
                Function.AdminMsg(0, "<li>目标栏目读取错误</li><li><a href='column/ColumnList.aspx'>返回栏目列表</a> <a href='column/BatchMoveColumn.aspx'>重新移动栏目</a></li>");
            }
        }
        for (int i = 0; i < ColIdArry.Count; i++)
        {
            str = "," + bllColumn.GetChildId(int.Parse(ColIdArry[i].ToString()), true) + ",";
            // Columns whose own subtree contains the target are skipped silently. This keeps a
            // column from being placed under itself or one of its descendants.
            if (str.IndexOf("," + ColId + ",") == -1)
            {
                modelColumn = bllColumn.GetModel(int.Parse(ColIdArry[i].ToString()));
                modelColumn.ParentId = ColId;
                bllColumn.Update(modelColumn);
            }
        }
        // Reported as success even when some or all columns were skipped above.
        Function.AdminMsg(1, "<li>成功移动栏目</li><li><a href='column/ColumnList.aspx'>返回栏目列表</a> <a href='column/BatchMoveColumn.aspx'>重新移动栏目</a></li>");
    }
    private void Exists()
    {
        // Each check scans its list for any selected item and shows an error message if none is
        // found.
        bool status = false;
        if (ListBox1.Items.Count > 0)
        {
            for (int i = 0; i < ListBox1.Items.Count; i++)
            {
                if (ListBox1.Items[i].Selected)
                {
                    status = true;
                    break;
                }
            }
        }
        if (!status)
            Function.AdminMsg(0, "<li>请选择需要移动的栏目</li><li><a href='column/ColumnList.aspx'>返回栏目列表</a> <a href='column/BatchMoveColumn.aspx'>重新移动栏目</a></li>");
        bool status2 = false;
        if (ListBox2.Items.Count > 0)
        {
            for (int i = 0; i < ListBox2.Items.Count; i++)
            {
                if (ListBox2.Items[i].Selected)
                {
                    status2 = true;
                    break;
                }
            }
        }
        if (!status2)
            Function.AdminMsg(0, "<li>请选择目标栏目</li><li><a href='column/ColumnList.aspx'>返回栏目列表</a> <a href='column/BatchMoveColumn.aspx'>重新移动栏目</a></li>");
    }
}

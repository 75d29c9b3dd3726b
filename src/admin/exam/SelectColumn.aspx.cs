/*
 * Lets a logged-in admin tick exam classes in a checkbox tree, review them in a list with per-row
 * options, and send a condition string back to the window that opened it. Page_Load builds the
 * root level, and ColTree_PopulateNodes fills in a node's children only when that node is
 * expanded. Button1_Click walks the checked nodes into SelName and SelId, then RepBind turns SelId
 * into Repeater1's rows. Those builders are per-request fields, so the walk must run first in the
 * same request. Button2_Click reads the repeater's controls, builds the string and writes a script
 * that sets the opener's control.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using NineRays.WebControls;
using D.BLL;
using D.Model;

public partial class admin_exam_SelectColumn : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// Holds the checked node texts and values, each followed by '$'. GetCheckedNode fills them,
    /// and they start empty on every request because the page object is new each time.
    /// </summary>
    StringBuilder SelName = new StringBuilder();
    StringBuilder SelId = new StringBuilder();
    B_Field bllField = new B_Field();
    protected string ControlId = string.Empty;
    B_ExamClass bllExamClass = new B_ExamClass();
    M_ExamClass modelExamClass = new M_ExamClass();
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
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        // ControlId is read on every request, postbacks included, so Button2_Click still knows
        // which opener control to fill.
        if (!string.IsNullOrEmpty(this.Request.QueryString["ControlId"]))
        {
            try
            {
                this.ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            ColTreeBind(ColTree.Nodes);
            ColTree.Attributes.Add("onclick", "tree_oncheck()");
        }
    }

    #region 栏目树
    /// <summary>
    /// 绑定栏目树
    /// </summary>
    /// <param name="nodes">节点信息</param>
    private void ColTreeBind(FlyTreeNodeCollection nodes)
    {
        DataTable dt = bllExamClass.GetAll();//获取栏目
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            FlyTreeNode docNode = new FlyTreeNode();
            docNode.Text = dt.Rows[i]["CnName"].ToString();//栏目名称
            // Root values are "Id,CnName", and child nodes copy this second part. A class 3 named
            // Math gives "3,Math", and its child 7 gives "7,Math".
            docNode.Value = dt.Rows[i]["Id"].ToString() + "," + dt.Rows[i]["CnName"].ToString();//栏目ID
            docNode.IsCheckbox = true;
            nodes.Add(docNode);
            try
            {
                // Children are loaded on demand only if the class has any. This costs one extra
                // GetList query per node. A failure shows the exception message as an encoded
                // child node and does not stop the rest of the tree.
                docNode.PopulateNodesOnDemand = (bllExamClass.GetList(int.Parse(dt.Rows[i]["Id"].ToString())).Rows.Count > 0);
            }
            catch (Exception ex)
            {
                AddExceptionNode(docNode.ChildNodes, ex);
            }
        }
    }
    /// <summary>
    /// 栏目列表绑定
    /// </summary>
    /// <param name="nodes">节点集</param>
    /// <param name="ColId">栏目Id</param>
    /// <param name="FieldName">所属字段</param>
    public void ColTreeColumnNodes(FlyTreeNodeCollection nodes, int ColId, string FieldName)
    {
        DataTable dt = bllExamClass.GetList(ColId);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            FlyTreeNode docNode = new FlyTreeNode();
            docNode.Text = dt.Rows[i]["CnName"].ToString();  //栏目名称
            docNode.Value = dt.Rows[i]["Id"].ToString() + "," + FieldName;//栏目ID
            docNode.NavigateTarget = "InfoFrame";
            docNode.IsCheckbox = true;
            nodes.Add(docNode);
            try
            {
                docNode.PopulateNodesOnDemand = (bllExamClass.GetList(int.Parse(dt.Rows[i]["Id"].ToString())).Rows.Count > 0);
            }
            catch (Exception ex)
            {
                AddExceptionNode(docNode.ChildNodes, ex);
            }
        }
    }
    /// <summary>
    /// 栏目绑定
    /// </summary>
    protected void ColTree_PopulateNodes(object sender, FlyTreeNodeEventArgs e)
    {
        FlyTreeNodeCollection childNodes = e.Node.ChildNodes;
        // The node value is split on ',' into the class Id whose children are loaded and the name
        // handed down to them.
        ColTreeColumnNodes(childNodes, int.Parse(e.Node.Value.Split(',')[0]), e.Node.Value.Split(',')[1]);
    }
    /// <summary>
    /// 增加树节点
    /// </summary>
    private void AddExceptionNode(FlyTreeNodeCollection nodes, Exception ex)
    {
        FlyTreeNode node = new FlyTreeNode();
        node.Text = HttpUtility.HtmlEncode(ex.Message);
        node.NodeTypeID = "errorType";
        nodes.Add(node);
    }
    /// <summary>
    /// Tree确定按钮
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        GetCheckedNode(ColTree.Nodes);
        RepBind();
    }
    /// <summary>
    /// 获取选定值，绑定到SelName及SelId
    /// </summary>
    public void GetCheckedNode(FlyTreeNodeCollection tnc)
    {
        foreach (FlyTreeNode tn in tnc)//用foreach遍历tnc
        {
            if (tn.Checked)
            {
                SelName.Append(tn.Text + "$");
                SelId.Append(tn.Value + "$");
            }
            // The recursion also goes into children of unchecked nodes, but it only reaches nodes
            // already loaded into the tree.
            GetCheckedNode(tn.ChildNodes);//递归
        }
    }
    #endregion

    #region 选中列表
    /// <summary>
    /// 选中列表绑定
    /// </summary>
    private void RepBind()
    {
        string Id = SelId.ToString();
        // Dropping the trailing '$' keeps Split from yielding an empty last element. With nothing
        // checked, no rows are added, but the empty table is still bound, so the list clears.
        if (Id.EndsWith("$")) Id = Id.Substring(0, Id.Length - 1);
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("Id", System.Type.GetType("System.Int32")));
        dt.Columns.Add(new DataColumn("CnName", System.Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("FieldName", System.Type.GetType("System.String")));
        if (Id.Length > 0)
        {
            DataRow dr = null;
            foreach (string element in Id.Split('$'))
            {
                // CnName comes from a fresh lookup of the class, while FieldName stays the root
                // name carried in the value. The Id string is converted to Int32 by the DataTable.
                modelExamClass = bllExamClass.GetModel(int.Parse(element.Split(',')[0]));
                dr = dt.NewRow();
                dr[0] = element.Split(',')[0];
                dr[1] = modelExamClass.CnName;
                dr[2] = element.Split(',')[1];
                dt.Rows.Add(dr);
            }
        }
        Repeater1.DataSource = dt;
        Repeater1.DataBind();
    }
    /// <summary>
    /// 确定按钮
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        string Str = string.Empty;
        for (int i = 0; i < Repeater1.Items.Count; i++)
        {
            if (((RadioButtonList)Repeater1.Items[i].FindControl("RadioButtonList1")).SelectedValue == "1")
            {
                // A row whose first option is "1" emits an (in) clause with its Literal1 text in
                // angle brackets; any other row emits an (=) clause. Each clause ends with "@",
                // the row's second choice and ";".
                Str += "ColId[int](in)<"
                    + ((Literal)Repeater1.Items[i].FindControl("Literal1")).Text + ">@"
                    + ((RadioButtonList)Repeater1.Items[i].FindControl("RadioButtonList2")).SelectedValue
                    + ";";
            }
            else
            {
                Str += "ColId[int](=)"
                    + ((Literal)Repeater1.Items[i].FindControl("Literal1")).Text + "@"
                    + ((RadioButtonList)Repeater1.Items[i].FindControl("RadioButtonList2")).SelectedValue
                    + ";";
            }
        }
        // With two (=) rows whose Literal1 texts are 3 and 7 and joiners "and" then "or", the
        // string "ColId[int](=)3@and;ColId[int](=)7@or;" loses only its final "@or;". A trailing
        // clause with any other joiner is kept whole.
        if (Str.EndsWith("@and;")) Str = Str.Substring(0, Str.Length - 5);
        if (Str.EndsWith("@or;")) Str = Str.Substring(0, Str.Length - 4);
        // Both values are JavaScript-string encoded before going inside the quoted literals of the
        // written script, which then closes the window.
        Response.Write("<script>window.opener.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\").value = \"" + HttpUtility.JavaScriptStringEncode(Str) + "\";window.close();</script>");
    }
    #endregion
}

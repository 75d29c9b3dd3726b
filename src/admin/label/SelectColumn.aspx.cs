/*
 * Lets an administrator pick columns from a tree tied to one info model, then builds a condition
 * string from choices made for each picked column. Page_Load reads ModelId and ControlId and loads
 * the model. On first load it builds root nodes from the model's column fields, and deeper levels
 * are fetched on expand through ColTree_PopulateNodes. Button1_Click gathers checked nodes into
 * the "$"-separated SelId buffer, RepBind turns that into Repeater rows, and ItemDataBound fills
 * each row's field list. Button2_Click reads the rows back and writes the result into element
 * ControlId of another window before closing the dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NineRays.WebControls;
using System.Text;
using D.Common;
using D.BLL;
using D.Model;


 

public class admin_label_SelectColumn : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected ScriptManager ScriptManager1;
    protected FlyTreeView ColTree;
    protected Repeater Repeater1;
    protected Button Button1;
    protected Button Button2;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    #region 初始化页面
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    B_Column bllColumn = new B_Column();
    private M_Column modelColumn = new M_Column();
    B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// SelName and SelId are filled only by GetCheckedNode. The page object is created per request,
    /// so both start empty on each postback. Each checked node appends its text or value followed
    /// by "$".
    /// </summary>
    private StringBuilder SelName = new StringBuilder();
    private StringBuilder SelId = new StringBuilder();
    /// <summary>
    /// Id of the element that receives the condition string in Button2_Click. It stays empty when
    /// the query string omits it.
    /// </summary>
    protected string ControlId = string.Empty;
    B_Field bllField = new B_Field(); 
    B_InfoModel bllInfoModel = new B_InfoModel();
    /// <summary>
    /// Replaced in Page_Load on every request. Its TableName drives the root nodes and the field
    /// lookups in Repeater1_ItemDataBound.
    /// </summary>
    M_InfoModel modelInfoModel = new M_InfoModel();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        #region 获取参数
        // A non-numeric ModelId is swallowed and leaves ModelId at 0, which is then looked up like
        // any other id.
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
                //所带参数不正确
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            {
                //所带参数不正确
            }
        }
        // Runs on postbacks too, because the tree, the Repeater binding and the field lookups all
        // need the model's table name. A missing model is reported through AdminMsg.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
        {
            Function.AdminMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        #endregion
        if (!this.Page.IsPostBack)
        {
            // 为特定的style样式文件添加CS路径链接
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            
            #region 栏目树形结构
            // Only root nodes are built here. Child levels load lazily when a node marked
            // PopulateNodesOnDemand is expanded.
            ColTreeBind(ColTree.Nodes);
            ColTree.Attributes.Add("onclick","tree_oncheck()");
            #endregion
        }
    }
    /// <summary>
    /// Set in Page_Load; stays 0 when the query string lacks ModelId or it does not parse.
    /// </summary>
    private int ModelId;
    #endregion

    #region 栏目树形结构-以下

    #region 绑定第一级节点
    /// <summary>
    /// Builds one root node per row of the model's column-field table. Each Value packs
    /// "ColId,Name" so ColTree_PopulateNodes can recover both parts later; for example, column 12
    /// with field Title gives "12,Title".
    /// </summary>
    private void ColTreeBind(FlyTreeNodeCollection nodes)
    {
        DataTable modelColumn = bllInfoModel.GetModelUseColumnField(modelInfoModel.TableName);
        for (int i = 0; i < modelColumn.Rows.Count; i++)
        {
            //用返回的表创建根节点
            FlyTreeNode rootNode = new FlyTreeNode();
            //name字段是树型菜单的文本
            rootNode.Text = modelColumn.Rows[i]["Alias"].ToString();
            //id字段是树型菜单隐藏域的值
            rootNode.Value = modelColumn.Rows[i]["ColId"].ToString() + "," + modelColumn.Rows[i]["Name"].ToString();
            nodes.Add(rootNode);
            //根据值判断是否有子节点
            try
            {
                // Fetches the column's children only to decide whether the node gets an expander;
                // the rows are fetched again when the node opens. A failure, such as a non-numeric
                // ColId, becomes an error child node instead of stopping the page.
                if (bllColumn.GetList(int.Parse(modelColumn.Rows[i]["ColId"].ToString()), false).Rows.Count > 0)
                {
                    rootNode.PopulateNodesOnDemand = true;
                }
                else
                {
                    rootNode.PopulateNodesOnDemand = false;
                }
            }
            catch (Exception ex)
            {
                this.AddExceptionNode(rootNode.ChildNodes, ex);
            }
        }
    }
    #endregion

    #region 绑定子级节点
    /// <summary>
    /// 绑定子级节点主方法
    /// </summary>
    /// <param name="nodes">节点集</param>
    /// <param name="ColId">父级节点ID</param>
    public void ColTreeColumnNodes(FlyTreeNodeCollection nodes, int ColId,string FieldName)
    {
        // The parent's field name is copied into every child's Value, so a checked node at any
        // depth still carries "childColId,FieldName". Children are checkable, which GetCheckedNode
        // relies on.
        DataTable table = bllColumn.GetList(ColId, false);
        for (int i = 0; i < table.Rows.Count; i++)
        {
            //用返回的表创建根节点
            FlyTreeNode rootNode = new FlyTreeNode();
            //name字段是树型菜单的文本
            rootNode.Text = table.Rows[i]["CnName"].ToString();
            //id字段是树型菜单隐藏域的值
            rootNode.Value = table.Rows[i]["ColId"].ToString() + "," + FieldName;
            rootNode.NavigateTarget = "InfoFrame";
            //是否有复选框
            rootNode.IsCheckbox = true;
            nodes.Add(rootNode);
            
                try
                {
                    // Same lazy-expand test as ColTreeBind, one level deeper.
                    if (bllColumn.GetList(int.Parse(table.Rows[i]["ColId"].ToString()), false).Rows.Count > 0)
                    {
                        rootNode.PopulateNodesOnDemand = true;
                    }
                    else
                    {
                        rootNode.PopulateNodesOnDemand = false;
                    }
                }
                catch (Exception ex)
                {
                    this.AddExceptionNode(rootNode.ChildNodes, ex);
                }
        }
    }
    #endregion
    #region 展开事件
    protected void ColTree_PopulateNodes(object sender, FlyTreeNodeEventArgs e)
    {
        FlyTreeNodeCollection nodes = e.Node.ChildNodes;
                
        // Part 0 of the expanded node's Value is the column id and part 1 is the field name,
        // matching the format written by both binders.
        ColTreeColumnNodes(nodes,int.Parse(e.Node.Value.Split(',')[0]),e.Node.Value.Split(',')[1]);
    }
    #endregion

    #region 将异常信息添加到指定节点集
    /// <summary>
    /// Shows an exception as a tree node. The message is HTML-encoded because it becomes node text,
    /// and the node is tagged with the errorType node type.
    /// </summary>
    private void AddExceptionNode(FlyTreeNodeCollection nodes, Exception ex)
    {
        FlyTreeNode node = new FlyTreeNode();
        node.Text = HttpUtility.HtmlEncode(ex.Message);
        node.NodeTypeID = "errorType";
        nodes.Add(node);
    }
    #endregion
    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        // SelId must be filled before RepBind reads it. The tree state posted back decides which
        // nodes count as checked.
        GetCheckedNode(ColTree.Nodes);
        RepBind();
    }

    /// <summary>
    /// 取得选中节点
    /// </summary>
    /// <param name="tnc">node集</param>
    public void GetCheckedNode(FlyTreeNodeCollection tnc)
    {
        // Depth-first walk over the whole tree, including children of unchecked nodes, so a
        // checked child under an unchecked parent is still collected. The "$" list follows tree
        // order.
        foreach (FlyTreeNode tn in tnc)
        {
            if (tn.Checked == true)
            {
                SelName.Append(tn.Text + "$");
                SelId.Append(tn.Value + "$");
            }
            //递归取得子节点判断是否有选中节点
            this.GetCheckedNode(tn.ChildNodes);
        }
    }
    #region 绑定Repeater列表
    private void RepBind()
    {

        //修剪最后面的$
        string IdList = SelId.ToString();
        // Trims one trailing "$": "12,Title$15,Title$" becomes "12,Title$15,Title", which splits
        // into two entries.
        if (IdList.EndsWith("$")) { IdList = IdList.Substring(0, IdList.Length - 1); }


        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("Id", typeof(int)));       
        dt.Columns.Add(new DataColumn("CnName",typeof(string)));
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        // With no checked nodes the table stays empty and the Repeater renders no rows.
        if (IdList.Length > 0)
        {
            DataRow row = null;
            foreach (string IdStr in IdList.Split('$'))
            {
                // Each entry is "ColId,FieldName". The id looks up the column's display name, and
                // the field name is kept for ItemDataBound.
                modelColumn = bllColumn.GetModel(int.Parse(IdStr.Split(',')[0]));
                row = dt.NewRow();
                row[0] = IdStr.Split(',')[0];
                row[1] = modelColumn.CnName;
                row[2] = IdStr.Split(',')[1];
                dt.Rows.Add(row);
            }
        }
        
        Repeater1.DataSource = dt;
        Repeater1.DataBind();
    }
    #endregion

    /// <summary>
    /// 绑定内容选择
    /// </summary>
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items have no data row, so only data items are filled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow row = ((DataRowView)e.Item.DataItem).Row;
            string FieldName = row["FieldName"].ToString();

            // Reads this field's definition from the model's table; its FieldData type decides how
            // many options DropField gets.
            DataRow dr = bllField.GetOneField(modelInfoModel.TableName, FieldName);
            //绑定Field字段
            string DisanName = string.Empty, DierName = string.Empty, DisiName = string.Empty;
            DisanName = dr["Name"].ToString();
            // radio and listbox add only the field name. erlink also adds a second name, and
            // sanlink adds a second and a third, each read from Content. Other types add nothing
            // here.
            switch (dr["FieldData"].ToString().ToLower())
            {
                case "radio":
                case "listbox":
                    ((DropDownList)e.Item.FindControl("DropField")).Items.Add(new ListItem(DisanName, DisanName));
                    break;
                case "erlink":
                    // Takes Content's third comma-separated piece and keeps the text after its
                    // "="; for example, "a,b,x=City" yields "City".
                    DierName = dr["Content"].ToString().Split(',')[2].Split('=')[1];
                    ((DropDownList)e.Item.FindControl("DropField")).Items.Add(new ListItem(DisanName, DisanName));
                    ((DropDownList)e.Item.FindControl("DropField")).Items.Add(new ListItem(DierName, DierName));
                    break;
                case "sanlink":
                    DierName = dr["Content"].ToString().Split(',')[2].Split('=')[1];
                    // sanlink reads the fifth piece the same way for its third name.
                    DisiName = dr["Content"].ToString().Split(',')[4].Split('=')[1];
                    ((DropDownList)e.Item.FindControl("DropField")).Items.Add(new ListItem(DisanName, DisanName));
                    ((DropDownList)e.Item.FindControl("DropField")).Items.Add(new ListItem(DierName, DierName));
                    ((DropDownList)e.Item.FindControl("DropField")).Items.Add(new ListItem(DisiName, DisiName));
                    break;
            }
        }
    }

    /// <summary>
    /// 提交信息
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Builds one clause per row whose DropField is not "0", in the form
        // "[field](operator)<value>@flag". The flag comes from RadioButtonList1 only for in, not
        // in, like and not like; every other operator gets @0. The clause is followed by
        // "&connector," when DropDownList2 has a value, and by "," otherwise.
        string Stringsql = string.Empty;
        for (int i = 0; i < Repeater1.Items.Count; i++)
        {

            if (((DropDownList)Repeater1.Items[i].FindControl("DropField")).SelectedValue != "0")
            {
                if (((DropDownList)Repeater1.Items[i].FindControl("DropDownList1")).SelectedValue == "in" || ((DropDownList)Repeater1.Items[i].FindControl("DropDownList1")).SelectedValue == "not in" || ((DropDownList)Repeater1.Items[i].FindControl("DropDownList1")).SelectedValue == "like" || ((DropDownList)Repeater1.Items[i].FindControl("DropDownList1")).SelectedValue == "not like")
                {
                    // For example, field Title, operator like, literal abc, radio 1 and connector
                    // and give "[Title](like)<abc>@1&and,".
                    Stringsql = Stringsql + "[" + ((DropDownList)Repeater1.Items[i].FindControl("DropField")).SelectedValue + "](" + ((DropDownList)Repeater1.Items[i].FindControl("DropDownList1")).SelectedValue + ")<" + ((Literal)Repeater1.Items[i].FindControl("Literal1")).Text.Trim() + ">@" + ((RadioButtonList)Repeater1.Items[i].FindControl("RadioButtonList1")).SelectedValue;
                }
                else
                {
                    Stringsql = Stringsql + "[" + ((DropDownList)Repeater1.Items[i].FindControl("DropField")).SelectedValue + "](" + ((DropDownList)Repeater1.Items[i].FindControl("DropDownList1")).SelectedValue + ")<" + ((Literal)Repeater1.Items[i].FindControl("Literal1")).Text.Trim() + ">@0";
                }
                if (((DropDownList)Repeater1.Items[i].FindControl("DropDownList2")).SelectedValue != "")
                {
                    Stringsql = Stringsql + "&" + ((DropDownList)Repeater1.Items[i].FindControl("DropDownList2")).SelectedValue + ",";
                }
                else
                {
                    Stringsql = Stringsql + ",";
                }
            }

        }

        // Only a trailing connector is removed: "...@1&and," loses five characters and "...@0&or,"
        // loses four. A last row without a connector keeps its trailing comma.
        if (Stringsql.EndsWith("&and,"))
        {
            Stringsql = Stringsql.Substring(0, Stringsql.Length - 5);
        }
        if (Stringsql.EndsWith("&or,"))
        {
            Stringsql = Stringsql.Substring(0, Stringsql.Length - 4);
        }
        // Sets the element ControlId in the window returned by frameElement.api.get('obrilin'),
        // then closes the dialog. ControlId is JavaScript-encoded before it goes into the script.
        Response.Write("<script>frameElement.api.get('obrilin').document.getElementById(\""+HttpUtility.JavaScriptStringEncode(ControlId)+"\").value = \"" + Stringsql+"\";frameElement.api.close();</script>");

    }
}

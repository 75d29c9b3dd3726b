/*
 * Builds the left-hand navigation tree of the style admin area on each load. One root node is
 * added first, and every entry hangs under it as a child. There is one child per information model
 * and one per form, then fixed entries for user info, single page, special topics, votes and the
 * data dictionary, and finally ask and exam entries for the SQL data layer. Each child carries a
 * span whose onclick calls ObriLin with a URL and a title, and it also sets NavigateUrl with
 * InfoFrame as its target.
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

public partial class admin_style_LeftStyle : System.Web.UI.UserControl
{
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
    D.BLL.B_Form bllForm = new D.BLL.B_Form();
    D.BLL.B_FormInfo bllFormInfo = new D.BLL.B_FormInfo();
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        AddStyleTreeBind();
    }


    /// <summary>
    /// 绑定树形菜单
    /// </summary>
    private void AddStyleTreeBind()
    {
        // The root has no NavigateUrl; its Text is markup that indents the label.
        TreeNode RootNode = new TreeNode();//创建节点
        RootNode.Text = "<font style='margin-left:10px'>创建样式</font>";
        RootNode.Target = "InfoFrame";
        RootNode.ImageUrl = "../images/layout_content.gif";
        // Children are attached through Nodes[0], so this root must be added before any of the
        // loops below.
        AddStyleTree.Nodes.Add(RootNode);//添加节点


        DataTable dt = new DataTable();
        dt = bllInfoModel.GetList();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            TreeNode CnlNode = new TreeNode();
            // TableName feeds SetStyle.aspx, which loads the model by that name; the dialog title
            // is ModelName followed by 样式, so a model named News gives News样式.
            CnlNode.Text = "<span onclick=\"ObriLin('../style/SetStyle.aspx?TableName=" + dt.Rows[i]["TableName"] + "', '" + dt.Rows[i]["ModelName"].ToString() + "样式')\">" + dt.Rows[i]["ModelName"].ToString();
            // NavigateUrl is relative to this folder, while the onclick URL goes up one level and
            // back into style, so both reach the same page.
            CnlNode.NavigateUrl = "SetStyle.aspx?TableName=" + dt.Rows[i]["TableName"];
            CnlNode.Target = "InfoFrame";
            AddStyleTree.Nodes[0].ChildNodes.Add(CnlNode);
        }

        DataTable FormDataTable = new DataTable();//表单模型
        // Forms are listed after the models and link to FormInfoSytle.aspx by their TableName.
        FormDataTable = bllFormInfo.GetAll();
        for (int j = 0; j < FormDataTable.Rows.Count; j++)
        {        
            //创建子节点
            TreeNode CnlNode = new TreeNode();
            // Unlike the model nodes, the form name is wrapped in an orange font element.
            CnlNode.Text = "<span onclick=\"ObriLin('../style/FormInfoSytle.aspx?TableName=" + FormDataTable.Rows[j]["TableName"].ToString() + "', '" + FormDataTable.Rows[j]["Name"].ToString() + "样式')\"><font  color=\"#ff6600\">" + FormDataTable.Rows[j]["Name"].ToString() + "</font>";
            CnlNode.NavigateUrl = "FormInfoSytle.aspx?TableName=" + FormDataTable.Rows[j]["TableName"].ToString();
            CnlNode.Target = "InfoFrame";
            AddStyleTree.Nodes[0].ChildNodes.Add(CnlNode);
        }
        // The form table is cleared and disposed once its rows have become nodes.
        FormDataTable.Clear();
        FormDataTable.Dispose();

        //用户信息
        TreeNode UserStyle = new TreeNode();
        UserStyle.Text = "<span onclick=\"ObriLin('../style/UserInfoStyle.aspx', '用户信息样式')\">用户信息";
        UserStyle.NavigateUrl = "UserInfoStyle.aspx";
        UserStyle.Target = "InfoFrame";
        AddStyleTree.Nodes[0].ChildNodes.Add(UserStyle);

        //单页展示
        TreeNode SingStyle = new TreeNode();
        // This entry and the special, vote, ask and exam entries point outside the style folder,
        // so both their onclick and NavigateUrl values start with ../.
        SingStyle.Text = "<span onclick=\"ObriLin('../info/singlepagestyle.aspx', '单页样式')\">单页样式";
        SingStyle.NavigateUrl = "../info/singlepagestyle.aspx";
        SingStyle.Target = "InfoFrame";
        AddStyleTree.Nodes[0].ChildNodes.Add(SingStyle);

        //专题
        TreeNode SpecialStyle = new TreeNode();
        SpecialStyle.Text = "<span onclick=\"ObriLin('../special/style.aspx', '专题展示')\">专题展示";
        SpecialStyle.NavigateUrl = "../special/style.aspx";
        SpecialStyle.Target = "InfoFrame";
        AddStyleTree.Nodes[0].ChildNodes.Add(SpecialStyle);

        //投票
        TreeNode VoteStyle = new TreeNode();
        VoteStyle.Text = "<span onclick=\"ObriLin('../form/votestyle.aspx', '投票样式')\">投票样式";
        VoteStyle.NavigateUrl = "../form/votestyle.aspx";
        VoteStyle.Target = "InfoFrame";
        AddStyleTree.Nodes[0].ChildNodes.Add(VoteStyle);

        //数据字典
        TreeNode DictionaryStyle = new TreeNode();
        DictionaryStyle.Text = "<span onclick=\"ObriLin('../style/dictionarystyle.aspx', '数据字典样式')\">数据字典";
        DictionaryStyle.NavigateUrl = "dictionarystyle.aspx";
        DictionaryStyle.Target = "InfoFrame";
        AddStyleTree.Nodes[0].ChildNodes.Add(DictionaryStyle);

        //问答系统
        if (Param.Path.ToLower() == "d.sqldal") //非XML版才可以执行
        {
            // These two entries are added only when Param.Path, lowercased, equals d.sqldal; any
            // other data layer path leaves both out.
            TreeNode AskStyle = new TreeNode();
            AskStyle.Text = "<span onclick=\"ObriLin('../ask/style.aspx', '问答样式')\">问答样式";
            AskStyle.NavigateUrl = "../ask/style.aspx";
            AskStyle.Target = "InfoFrame";
            AddStyleTree.Nodes[0].ChildNodes.Add(AskStyle);
            //考试系统
            TreeNode ExamStyle = new TreeNode();
            ExamStyle.Text = "<span onclick=\"ObriLin('../exam/SetExamStyle.aspx', '考试系统样式')\">考试系统";
            ExamStyle.NavigateUrl = "../exam/SetExamStyle.aspx";
            ExamStyle.Target = "InfoFrame";
            AddStyleTree.Nodes[0].ChildNodes.Add(ExamStyle);
        }
    }
}

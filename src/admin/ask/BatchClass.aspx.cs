/*
 * Admin page that adds several question categories in one submit. The first load checks the login,
 * registers B_Column with AjaxPro, links the skin stylesheet and fills the parent list from the
 * class tree. On submit, the Chinese and English name boxes are split into lines and paired by
 * index. Each pair becomes one category, and every pair shares the same parent, templates,
 * keywords, description, order, click count, image and timestamps.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL.Ask;
using System.Text.RegularExpressions;
using D.Model.Ask;
using D.Common;
using D.BLL;

public partial class admin_ask_batchclass : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private D.BLL.Ask.B_Class bllClass = new D.BLL.Ask.B_Class(); M_Class modelClass = new M_Class();


    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();

        if (!Page.IsPostBack)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Column));
   
			CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");


            P_Go.ImageUrl = "../images/p_go.gif";

            ClassTree();
        }
    }
    //分类树
    private void ClassTree()
    {
        DataTable tree = new DataTable();
        // Each tree row gives its CnName as the list text and its ClassId as the value, so the
        // selected value later parses straight into ParentId.
        tree = bllClass.GetClassTree(0);//0 表示顶级父类
        if (tree.Rows.Count > 0)
        {
            for (int i = 0; i < tree.Rows.Count; i++)
                dropParentId.Items.Add(new ListItem(tree.Rows[i]["CnName"].ToString(), tree.Rows[i]["ClassId"].ToString()));//绑定树
        }
    }
    //提交处理页面
    protected void Button2_Click(object sender, EventArgs e)
    {
        #region 批量判断栏目中文名英文名数量是否相等
        string cnColumn = txtCnColumn.Text.Trim();
        // Line breaks become "$" and the text is then split on "$", so "News\r\nSports" gives
        // ["News", "Sports"]. A "$" typed inside a name also splits it. Because of the Trim, an
        // empty box still yields one empty entry.
        cnColumn = Regex.Replace(cnColumn, "\\r\\n", "$", RegexOptions.IgnoreCase);
        string[] cnColumns = cnColumn.Split('$');
        string enColumn = txtEnColumn.Text.Trim();
        enColumn = Regex.Replace(enColumn, "\\r\\n", "$", RegexOptions.IgnoreCase);
        string[] enColumns = enColumn.Split('$');
        // The pairing below relies on both arrays having the same length, for example three
        // Chinese lines against three English lines.
        if (cnColumns.Length != enColumns.Length) Function.AdminMsg(0, "<li>批量设置的分类中文名称和英文名称数据不相等</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        #endregion
        #region 添加分类
        // int.Parse throws on text that is not a number, and the order and click boxes below are
        // parsed without any prior check.
        modelClass.ParentId = int.Parse(dropParentId.SelectedValue);
        modelClass.Template = txtTemplate.Text;
        modelClass.Template1 = txtTemplate1.Text;
        modelClass.Template2 = txtTemplate2.Text;
        modelClass.Template3 = txtTemplate3.Text;
        modelClass.Template4 = txtTemplate4.Text;
        modelClass.Template5 = txtTemplate5.Text;
        modelClass.KeyWords = txtKeyWords.Text.Trim();
        modelClass.Description = txtDescription.Text;
        modelClass.OrderId = int.Parse(txtOrderId.Text);
        modelClass.Click = int.Parse(txtClick.Text);
        // AddTime and UpdateTime are read once, so every category added in this batch gets the
        // same timestamps.
        modelClass.AddTime = System.DateTime.Now;
        modelClass.UpdateTime = System.DateTime.Now;
        modelClass.Image = txtImage.Text.Trim();
        // The same modelClass object is passed to Add on every pass, and only CnName and EnName
        // change between calls.
        for (int i = 0; i < cnColumns.Length; i++)
        {
            modelClass.CnName = cnColumns[i];
            modelClass.EnName = enColumns[i];
            bllClass.Add(modelClass);
        }
        // The "same level" link passes the selected parent back as ParentId.
        Function.AdminMsg(1, "<li>成功批量添加分类</li><li><a href='ask/classlist.aspx'>返回分类列表</a> <a href='ask/classlist.aspx?ParentId=" + dropParentId.SelectedValue + "'>返回同级列表</a></li>");

        #endregion


    }
}

/*
 * Admin page that creates a new special or edits an existing one. A valid numeric Id in the query
 * string selects edit mode, and a missing or unparsable Id leaves it at 0, which selects add mode.
 * The first load registers the pinyin helper for AjaxPro, fills the parent tree, builds the rich
 * editor from the site settings, lists the allowed file extensions and, in edit mode, loads the
 * stored special into the form. On submit, CheckExists validates the input, the form is copied
 * into modelSpecial, and the model is either added or updated. Keywords, description and expand
 * fields 3 and 4 are stored with Function.Encode and shown with Decode, while field 5 uses
 * HtmlEncode and HtmlDecode.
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

public partial class admin_Special_setSpecial : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// modelSite supplies the editor type and the allowed file extensions.
    /// </summary>
    private B_Site bllSite = new B_Site(); M_Site modelSite = new M_Site();
    private B_Special bllSpecial = new B_Special(); M_Special modelSpecial = new M_Special();
    /// <summary>
    /// The value 0 means add mode, and any other value is the special being edited.
    /// </summary>
    private int Id;//定义该页面操作的专题Id

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();

        // The site model is loaded on every request, including postbacks.
        modelSite = bllSite.GetModel();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // The empty catch leaves Id at 0 for input such as "abc", so that input opens add
                // mode.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            //定义AjaxPro 对应的pinyin
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_CHS2PinYin));
           
			CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";

            SpecialTree();

            //编辑器
            #region 编辑器
            string editorOld = modelSite.Editor;
            // When the site editor is "fckeditor", the plain textarea is hidden.
            if (editorOld == "fckeditor") txtExpandField5.Style.Add("display", "none");
            // The returned HTML must contain the '☂' separator. The script part goes to LitJs and
            // the content part goes to LitContent. Without the separator, indexing [1] throws.
            string editorNew = B_Common.getEditorHTML("txtExpandField5", "99%", "400px", "user|0");
            LitJs.Text = editorNew.Split('☂')[0];
            LitContent.Text = editorNew.Split('☂')[1];
            #endregion

            FilePostfixBind();
            // GetShow runs after the parent list and the extension list are filled, because it
            // selects stored values in those lists.
            if (Id != 0) GetShow();//为修改专题设置
        }
    }
    //专题树
    private void SpecialTree()
    {
        System.Data.DataTable tree = new System.Data.DataTable();
        // Tree rows give the list text from CnName and the value from Id.
        tree = bllSpecial.GetTree(0, false);//0 表示顶级父类
        if (tree.Rows.Count > 0)
        {
            for (int i = 0; i < tree.Rows.Count; i++)
                dropParentId.Items.Add(new ListItem(tree.Rows[i]["CnName"].ToString(), tree.Rows[i]["Id"].ToString()));//绑定树
        }
    }
    //绑定文件后缀名
    private void FilePostfixBind()
    {
        // The extension setting is split on "|", so "html|htm" yields two items. The first item is
        // preselected, and GetShow may replace that choice in edit mode.
        string[]ExpandNames=modelSite.FilePostfix.Split('|');
        for (int t = 0; t < ExpandNames.Length; t++)
            ExpandName.Items.Add(new ListItem(ExpandNames[t].ToString(),ExpandNames[t].ToString()));
        ExpandName.Items[0].Selected = true;
    }
    //提交处理页面
    protected void Button2_Click(object sender, EventArgs e)
    {
        // All validation runs before any field is parsed or saved.
        CheckExists();

        #region 添加专题
        modelSpecial.ParentId = int.Parse(dropParentId.SelectedValue.ToString());
        modelSpecial.CnName = txtCnName.Text.Trim();
        modelSpecial.EnName = txtEnName.Text.Trim();
        modelSpecial.Image = txtImage.Text;
        modelSpecial.Tips = txtTips.Text;
        modelSpecial.Memo = txtMemo.Text;
        modelSpecial.Keywords = Function.Encode(txtKeywords.Text);
        modelSpecial.Description = Function.Encode(txtDescription.Text);
        modelSpecial.ExpandName = ExpandName.SelectedValue.ToString();
        modelSpecial.SaveDir = int.Parse(SaveDir.SelectedValue.ToString());
        modelSpecial.Template = txtTemplate.Text;
        // bool.Parse needs the list values to be "True" or "False", which matches what GetShow
        // writes back with ToString().
        modelSpecial.CreatePage = bool.Parse(CreatePage.SelectedValue.ToString());
        modelSpecial.ExpandField1 = int.Parse(txtExpandField1.Text.Trim());
        modelSpecial.ExpandField2 = int.Parse(txtExpandField2.Text.Trim());
        modelSpecial.ExpandField3 = Function.Encode(txtExpandField3.Text);
        modelSpecial.ExpandField4 = Function.Encode(txtExpandField4.Text);
        modelSpecial.ExpandField5 = Function.HtmlEncode(txtExpandField5.Text);
        modelSpecial.OrderId = int.Parse(txtOrderId.Text);
        modelSpecial.AddTime = System.DateTime.Now;
        modelSpecial.UpdateTime = System.DateTime.Now;
        modelSpecial.Click = int.Parse(txtClick.Text.Trim());
        #endregion
        if (Id == 0)
                        {
            // Add returns the new Id, which the success links use to open the new special for
            // editing.
            Id = bllSpecial.Add(modelSpecial);

            Function.AdminMsg(1, "<li>成功添加专题</li><li><a href='special/speciallist.aspx'>返回专题列表</a> <a href='special/Setspecial.aspx?Id=" + Id + "'>修改专题</a> <a href='special/Setspecial.aspx'>继续添加</a></li>");

        }
        else//修改模式
        {
            // In edit mode the model has no Id until this line, so Update receives the Id taken
            // from the query string.
            modelSpecial.Id = Id;
            bllSpecial.Update(modelSpecial);

            Function.AdminMsg(1, "<li>成功修改专题</li><li><a href='special/speciallist.aspx'>返回专题列表</a> <a href='special/Setspecial.aspx?Id=" + Id + "'>修改专题</a> <a href='special/Setspecial.aspx'>继续添加</a></li>");

        }
    }
    //添加前判断
    private void CheckExists()
    {
        if (txtCnName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入专题中文名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtEnName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入专题英文名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Only add mode checks whether the English name already exists. In edit mode the name box
        // is disabled by GetShow.
        if (Id == 0)//添加模式
        {
            if (bllSpecial.Exists(txtEnName.Text.Trim())) Function.AdminMsg(0, "<li>该英文名称已经存在，请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        }
        else//修改模式
        {
            // Choosing the special itself as its parent is rejected. For example, editing 5 with
            // parent 5 fails.
            if (Id == int.Parse(dropParentId.SelectedValue))
            {//如果父类是自己
                Function.AdminMsg(0, "<li>本专题不能属于本专题分类</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            //如果父类是子类
            System.Data.DataTable tree = new System.Data.DataTable();
            // The parent is also rejected when it appears among the rows GetList returns for this
            // Id. For example, if those rows include Id 8 and 8 is selected, the save is refused.
            tree = bllSpecial.GetList(Id, false);
            System.Data.DataView dv = new System.Data.DataView(tree);
            dv.RowFilter = "Id=" + dropParentId.SelectedValue;
            if (dv.Count > 0) Function.AdminMsg(0, "<li>本专题不能属于下级专题分类</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (!D.Common.Function.CheckLetterAndNumber(txtEnName.Text.Trim())) Function.AdminMsg(0, "<li>专题英文名只能够是数字、字母和下划线组成</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtTemplate.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请选择专题模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // These number checks cover the order value and expand fields 1 and 2, which Button2_Click
        // later passes to int.Parse.
        if (!Function.CheckNumber(txtOrderId.Text.Trim())) Function.AdminMsg(0, "<li>排序值只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (!Function.CheckNumber(txtExpandField1.Text.Trim())) Function.AdminMsg(0, "<li>扩展字段一只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (!Function.CheckNumber(txtExpandField2.Text.Trim())) Function.AdminMsg(0, "<li>扩展字段二只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");



    }
    //显示专题
    private void GetShow()
    {
        // The stored model is copied back into the form, and each encoded field is decoded with
        // the counterpart of its encoding.
        modelSpecial = bllSpecial.GetModel(Id);
        dropParentId.SelectedValue = modelSpecial.ParentId.ToString();
        txtCnName.Text = modelSpecial.CnName;
        // In edit mode the English name is shown but disabled.
        txtEnName.Text = modelSpecial.EnName; txtEnName.Enabled = false;
        txtImage.Text = modelSpecial.Image;
        txtTips.Text = modelSpecial.Tips;
        txtMemo.Text = modelSpecial.Memo;
        txtKeywords.Text = Function.Decode(modelSpecial.Keywords);
        txtDescription.Text = Function.Decode(modelSpecial.Description);
        ExpandName.SelectedValue = modelSpecial.ExpandName;
        SaveDir.SelectedValue = modelSpecial.SaveDir.ToString();
        txtTemplate.Text = modelSpecial.Template;
        CreatePage.SelectedValue = modelSpecial.CreatePage.ToString();
        txtExpandField1.Text = modelSpecial.ExpandField1.ToString();
        txtExpandField2.Text = modelSpecial.ExpandField2.ToString();
        txtExpandField3.Text = Function.Decode(modelSpecial.ExpandField3);
        txtExpandField4.Text = Function.Decode(modelSpecial.ExpandField4);
        txtExpandField5.Text = Function.HtmlDecode(modelSpecial.ExpandField5);
        txtOrderId.Text = modelSpecial.OrderId.ToString();
        txtClick.Text = modelSpecial.Click.ToString();

    }
}

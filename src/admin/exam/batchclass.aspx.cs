/*
 * Edits several exam classes at once. Each load checks the "ExamPaperClass" permission under
 * "exam" and loads the site settings. The first request then fills the class list and the
 * extension list. On submit, each selected class is loaded from the store. Only the fields whose
 * checkbox is ticked are overwritten, then the class is stamped and saved.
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
public partial class admin_exam_Batchclass : System.Web.UI.Page
{
    private D.BLL.B_ExamClass bllClass = new D.BLL.B_ExamClass();
    private D.Model.M_ExamClass modelClass = new D.Model.M_ExamClass();
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    /// <summary>
    /// Parsed from the query string; it stays 0 when the parameter is missing or not an integer.
    /// </summary>
    int Id = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamPaperClass", "exam");

        // Loaded on every request before binding, because FilePostfixBind reads FilePostfix from
        // this model.
        modelSite = bllSite.GetModel();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        // Lists are filled only on the first request; on postback they keep their items and the
        // user's selections through view state.
        if (!Page.IsPostBack)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_CHS2PinYin));
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            BindParent();
            FilePostfixBind();
        }
    }

    private void BindParent()
    {
        // Each row of GetClassTree(0) becomes one item, with CnName as the text and Id as the
        // value.
        DataTable dt = new DataTable(); dt = bllClass.GetClassTree(0);
        for (int i = 0; i < dt.Rows.Count; i++)
            ListColumn.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["Id"].ToString()));
    }

    /// <summary>
    /// 绑定附件后缀
    /// </summary>
    private void FilePostfixBind()
    {
        String s_FilePostfix = modelSite.FilePostfix;
        // For example "jpg|gif" gives two items, jpg and gif, and the first is selected below; an
        // empty string gives one item with empty text.
        string[] extList = s_FilePostfix.Split('|');
        for (int i = 0; i < extList.Length; i++)
            ExpandName.Items.Add(new ListItem(extList[i].ToString(), extList[i].ToString()));
        ExpandName.Items[0].Selected = true;
    }

    protected void ObriLin_Submit_Click(object sender, EventArgs e)
    {
        // This checks only that the list has items, so with nothing selected no class is updated
        // but the success message is still shown.
        if (ListColumn.Items.Count > 0)
        {
            int ClassId = 0;
            for (int i = 0; i < ListColumn.Items.Count; i++)
            {
                if (ListColumn.Items[i].Selected)
                {
                    try
                    {
                        // A value that does not parse leaves ClassId at its previous value, which
                        // is 0 before the first parsed item.
                        ClassId = int.Parse(ListColumn.Items[i].Value);
                    }
                    catch { }
                    modelClass = bllClass.GetModel(ClassId);
                    // A class that GetModel cannot find is skipped.
                    if (modelClass != null)
                    {
                        // Each checkbox gates one field; unticked fields keep the values just read
                        // from the store.
                        if (CheckImage.Checked)
                            modelClass.Image = txtImage.Text.Trim();
                        if (CheckKeyWords.Checked)
                            modelClass.KeyWords = txtKeyWords.Text.Trim();
                        // Stored encoded; setclass.aspx decodes it with Function.Decode when
                        // showing the form.
                        if (CheckDescription.Checked)
                            modelClass.Description = Function.Encode(txtDescription.Text);
                        if (CheckTemplate.Checked)
                            modelClass.Template = txtTemplate.Text;
                        if (CheckMobileTemplate.Checked)
                            modelClass.MobileTemplate = txtMobileTemplate.Text;
                        if (CheckIsCreate.Checked)
                            modelClass.IsCreate = bool.Parse(IsCreate.SelectedValue);
                        if (CheckSaveDir.Checked)
                            modelClass.SaveDir = int.Parse(SaveDir.SelectedValue);
                        if (CheckExpandName.Checked)
                            modelClass.ExpandName = ExpandName.SelectedValue;
                        // int.Parse throws on a non-integer order box, which stops the loop with
                        // earlier classes already saved.
                        if (CheckOrderId.Checked)
                            modelClass.OrderId = int.Parse(txtOrderId.Text.Trim());
                        // Set on every selected class, even when no field checkbox is ticked.
                        modelClass.UpdateTime = System.DateTime.Now;
                        bllClass.Update(modelClass);
                    }
                }
            }
            Function.AdminExamMsg(1, "<li>成功批量修改分类</li><li><a href='classlist.aspx'>返回分类列表</a></li>");
        }
        else
        {
            Function.AdminExamMsg(0, "<li>无指定任何分类</li><li><a href='classlist.aspx'>返回分类列表</a> <a href='batchclass.aspx'>重新修改</a></li>");
        }
    }

    #region 自定义函数
    private void Exists()
    {
    }
    #endregion
}

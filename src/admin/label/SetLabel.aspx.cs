/*
 * An admin page for creating or editing a label, which is a block of HTML saved through B_Label
 * under a name stored as "{D_L_" + name + "}". Page_Load checks the login and reads LabelId and
 * ParentId from the query string. On the first request it fills the class drop-downs and the model
 * list, then loads the existing label when LabelId is nonzero. Button5_Click validates input
 * through CheckExists, then adds or updates the label and reports through AdminMsg. The public
 * Get... methods return hidden pop-up menus whose entries open dialogs or insert label code into
 * the txtHtml box.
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

public partial class admin_label_SetLabel : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    D.Model.M_Class modeClass = new D.Model.M_Class();
    B_Field bllField = new B_Field();
    B_Label bllLabel = new B_Label();
    /// <summary>
    /// GetShow replaces this with the stored label when editing, and Button5_Click fills it before
    /// saving; a new instance exists for each request.
    /// </summary>
    D.Model.M_Label modelLabel = new D.Model.M_Label();
    /// <summary>
    /// Both stay 0 when the query value is missing or not an integer, and LabelId 0 means "add a
    /// new label".
    /// </summary>
    int LabelId, ParentId;
    B_InfoModel bllInfoModel = new B_InfoModel();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any query parsing or data access, so the login check with the "Label"
        // argument comes first on every request, postbacks included.
        bllAdmin.CheckIsLogin("Label");
        if (!string.IsNullOrEmpty(Request.QueryString["LabelId"]))
        {
            // A parse failure is swallowed, so LabelId=abc leaves LabelId at 0 and the page works
            // in add mode instead of failing.
            try { LabelId = int.Parse(Request.QueryString["LabelId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try { ParentId = int.Parse(Request.QueryString["ParentId"]); }
            catch { }
        }
        // The query string is parsed on every request, postbacks included, so Button5_Click sees
        // the same LabelId and ParentId as the first load; only control filling is limited to the
        // first request.
        if (!Page.IsPostBack)
        {
            // Points the page's stylesheet link at the css.css of the current skin folder.
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Class must hold its items before its SelectedValue is set below.
            LabelClassBind();
            ModelBind();

            Class.SelectedValue = ParentId.ToString();
            // Runs after the ParentId selection, so an edited label's own ClassId overrides the
            // class taken from the query string.
            if (LabelId != 0)
                GetShow();

            // Fills a second drop-down from the same "label" tree; it keeps the ParentId selection
            // even when an existing label is loaded.
            DataTable dt = new DataTable();
            dt = bllClass.GetTree(0, "label");
            for (int i = 0; i < dt.Rows.Count; i++)
                dropLabelClass.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["Id"].ToString()));
            dropLabelClass.SelectedValue = ParentId.ToString();
        }
    }

    /// <summary>
    /// Binds every info model to ModelList; each entry's Id and name are the values GetDivList
    /// takes.
    /// </summary>
    private void ModelBind()
    {
        ModelList.DataSource = bllInfoModel.GetList();
        ModelList.DataBind();
    }
    /// <summary>
    /// Each row of the "label" class tree becomes one item, with its name as text and its id as the
    /// value that Button5_Click parses into ClassId.
    /// </summary>
    private void LabelClassBind()
    {
        DataTable dt = new DataTable();
        dt = bllClass.GetTree(0, "label");
        for (int i = 0; i < dt.Rows.Count; i++)
            Class.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
    }
    /// <summary>
    /// Saves the form as a label, adding when LabelId is 0 and updating otherwise.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        // Validation runs before any field is copied into modelLabel.
        CheckExists();
        // Wraps the typed name in the stored form, so "news" becomes "{D_L_news}", the same form
        // CheckExists searches for and GetShow strips.
        modelLabel.Name = "{D_L_" + txtName.Text.Trim() + "}";
        modelLabel.ClassId = int.Parse(Class.SelectedValue);
        modelLabel.Html = txtHtml.Text;
        modelLabel.AddTime = DateTime.Now;
        modelLabel.UpdateTime = DateTime.Now;
        // int.Parse throws FormatException on an empty or non-numeric type id; nothing here
        // catches it.
        modelLabel.TypeId = int.Parse(txtTypeId.Text);

        if (LabelId == 0)
        {
            // The id returned by Add becomes LabelId, so the "修改标签" link in the message opens the
            // new record.
            LabelId = bllLabel.Add(modelLabel);
            D.Common.Function.AdminMsg(1, "<li>成功添加标签</li><li><a  href='label/labelList.aspx'>返回标签列表</a> <a href='label/LabelList.aspx?ParentId=" + modelLabel.ClassId + "'>返回同级列表</a>  <a href='label/Setlabel.aspx?LabelId=" + LabelId + "'>修改标签</a> <a href='label/SetLabel.aspx'>添加标签</a></li>");
        }
        else
        {
            // Setting LabelId on the model is what tells Update which existing record to
            // overwrite.
            modelLabel.LabelId = LabelId;
            bllLabel.Update(modelLabel);
            D.Common.Function.AdminMsg(1, "<li>成功修改标签</li><li><a  href='label/labelList.aspx'>返回标签列表</a> <a href='label/LabelList.aspx?ParentId=" + modelLabel.ClassId + "'>返回同级列表</a>  <a href='label/Setlabel.aspx?LabelId=" + LabelId + "'>修改标签</a> <a href='label/SetLabel.aspx'>添加标签</a></li>");
        }
    }
    //检查是否添加重复
    private void CheckExists()
    {
        // A name that is empty after trimming is rejected before the duplicate lookup runs.
        if (txtName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入标签名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"label/labelList.aspx\">返回标签列表</a></li>");
        // In add mode any nonzero result from Exists means some label already holds the name.
        if (LabelId == 0)
        {
            if (bllLabel.Exists("{D_L_" + txtName.Text.Trim() + "}") != 0)
                D.Common.Function.AdminMsg(0, "<li>该标签名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"label/labelList.aspx\">返回标签列表</a></li>");
        }
        else
        {
            // In edit mode Exists returns the id of the label holding the name, so the label's own
            // name is allowed: editing label 7 with Exists returning 7 passes, 0 passes, and 9 is
            // a clash.
            int id = bllLabel.Exists("{D_L_" + txtName.Text.Trim() + "}");
            if (LabelId != id && id != 0)
                D.Common.Function.AdminMsg(0, "<li>该标签名称已经存在</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"label/labelList.aspx\">返回标签列表</a></li>");
        }
        // The HTML content must not be blank after trimming, though the untrimmed text is what
        // gets saved.
        if (txtHtml.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入填写标签内容</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"label/labelList.aspx\">返回标签列表</a></li>");
    }
    /// <summary>
    /// Loads label LabelId into the form, turning the stored name back into the bare name the user
    /// typed.
    /// </summary>
    private void GetShow()
    {
        modelLabel = bllLabel.GetModel(LabelId);
        // Strips the prefix and every "}" from the name, so "{D_L_news}" shows as "news", the
        // inverse of the wrapping in Button5_Click.
        txtName.Text = modelLabel.Name.Replace("{D_L_", "").Replace("}", "");
        txtHtml.Text = modelLabel.Html;
        Class.SelectedValue = modelLabel.ClassId.ToString();
        txtTypeId.Text = modelLabel.TypeId.ToString();
    }
    /// <summary>
    /// 绑定列表标签
    /// </summary>
    /// <param name="ModelId">模型Id</param>
    /// <param name="ModelName">模型名称</param>
    /// <returns></returns>
    public string GetDivList(string ModelId, string ModelName)
    {
        // Builds a hidden absolutely positioned menu whose id is "Href" + ModelId; ShowDiv and
        // HiddenDiv get the same ModelId, so the menu stays open while the mouse is over it.
        System.Text.StringBuilder divStr = new System.Text.StringBuilder();
        divStr.AppendLine("<div onmouseover=\"ShowDiv('" + ModelId + "')\" onmouseout=\"HiddenDiv('" + ModelId + "')\" id=\"Href" + ModelId + "\" style=\"Z-INDEX:100;margin-left:1px;display:none;width:111px;position:absolute; VISIBILITY:visible;margin-top:24px;\">");
        divStr.AppendLine("<table align=\"center\" cellpadding=\"2\" cellspacing=\"0\" width=\"100%\" class=\"xiala\">");
        // Each entry calls WinOpenLhgFocusDialog with the target box txtHtml, a title naming the
        // model, a dialog page under the admin folder with ModelId in its query, a width and
        // height in pixels, and the skin name.
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置普通列表标签【" + ModelName + "】','../../" + D.Common.Function.GetAdminFolder() + "/label/putonglist.aspx?ModelId=" + ModelId + "',600,450,'" + D.Common.Function.GetCssName() + "')\">普通列表</a></span></td></tr>");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置终极列表标签【" + ModelName + "】','../../" + D.Common.Function.GetAdminFolder() + "/label/ultimatelist.aspx?ModelId=" + ModelId + "',800,480,'" + D.Common.Function.GetCssName() + "')\">终极列表</a></span></td></tr>");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置栏目展示标签【" + ModelName + "】','../../" + D.Common.Function.GetAdminFolder() + "/label/columnzhanshi.aspx?ModelId=" + ModelId + "',700,550,'" + D.Common.Function.GetCssName() + "')\">栏目展示</a></span></td></tr>");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置内容浏览标签【" + ModelName + "】','../../" + D.Common.Function.GetAdminFolder() + "/label/infobrowse.aspx?ModelId=" + ModelId + "',600,220,'" + D.Common.Function.GetCssName() + "')\">内容页浏览</a></span></td></tr>");
        // The five entries differ only in title, dialog page and size; all of them pass the same
        // ModelId.
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置指定内容标签【" + ModelName + "】','../../" + D.Common.Function.GetAdminFolder() + "/label/zhidinginfo.aspx?ModelId=" + ModelId + "',600,220,'" + D.Common.Function.GetCssName() + "')\">指定内容</a></span></td></tr>");
        divStr.AppendLine("</table>");
        divStr.AppendLine("</div>");
        return divStr.ToString();
    }
    /// <summary>
    /// 获取模型附属的标签
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetModelFuZhu(string type)
    {
        // Same menu layout as GetDivList, but type is used only for the div id and the show and
        // hide calls; the four dialog pages are fixed and take no model id.
        System.Text.StringBuilder divStr = new System.Text.StringBuilder();
        divStr.AppendLine("<div onmouseover=\"ShowDiv('" + type + "')\" onmouseout=\"HiddenDiv('" + type + "')\" id=\"Href" + type + "\" style=\"Z-INDEX: 100;display:none;WIDTH:120px; POSITION: absolute;VISIBILITY:visible;margin-top:24px;\">");
        divStr.AppendLine("<table align=\"center\" cellpadding=\"2\" cellspacing=\"0\" width=\"100%\" class=\"xiala\">");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置专题展示标签','../../" + D.Common.Function.GetAdminFolder() + "/special/specialzhanshi.aspx',600,450,'" + D.Common.Function.GetCssName() + "')\">专题展示</a></span></td></tr>");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置专题信息列表标签','../../" + D.Common.Function.GetAdminFolder() + "/label/speciallabel.aspx',600,480,'" + D.Common.Function.GetCssName() + "')\">专题信息列表</a></span></td></tr>");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置相关内容标签','../../" + D.Common.Function.GetAdminFolder() + "/label/AssistantLabel.aspx',600,480,'" + D.Common.Function.GetCssName() + "')\">相关内容</a></span></td></tr>");
        // This dialog opens at 700 by 480, wider than the other entries in this menu.
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置多模型数据列表（即在多个模型中调用相应的数据列表）','../../" + D.Common.Function.GetAdminFolder() + "/label/moremodeldatalist.aspx',700,480,'" + D.Common.Function.GetCssName() + "')\">多模型数据列表</a></span></td></tr>");
        divStr.AppendLine("</table>");
        divStr.AppendLine("</div>");
        return divStr.ToString();
    }
    public string GetUserSpace(string type)
    {
        // A three-entry user menu: the first opens a dialog, and the other two insert fixed tags
        // straight into txtHtml.
        System.Text.StringBuilder divStr = new System.Text.StringBuilder();
        divStr.AppendLine("<div onmouseover=\"ShowDiv('" + type + "')\" onmouseout=\"HiddenDiv('" + type + "')\" id=\"Href" + type + "\" style=\"Z-INDEX: 100;display:none; WIDTH:80px; POSITION: absolute;VISIBILITY:visible;margin-top:24px;\">");
        divStr.AppendLine("<table align=\"center\" cellpadding=\"2\" cellspacing=\"0\" width=\"100%\" class=\"xiala\">");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','获取用户信息','../../" + D.Common.Function.GetAdminFolder() + "/label/userinfolabel.aspx',600,300,'" + D.Common.Function.GetCssName() + "')\">用户信息</a></span></td></tr>");
        // CreateRange inserts the tag text into txtHtml and HiddenDiv then closes the menu; the
        // &quot; entities become real quotes once the browser decodes the attribute, so the
        // inserted text is {$D id="DomainToUserId" value=""/}.
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"CreateRange('txtHtml','{$D id=&quot;DomainToUserId&quot; value=&quot;&quot;/}');HiddenDiv('" + type + "')\">用户Id</a></span></td></tr>");
        // Inserts a space-address tag with UserId "1" and FileName "index.aspx" as literal values,
        // which the editor can change afterwards.
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"CreateRange('txtHtml','{$D id=&quot;UserSpaceUrl&quot; UserId=&quot;1&quot; FileName=&quot;index.aspx&quot;/}');HiddenDiv('" + type + "')\">空间地址</a></span></td></tr>");
        divStr.AppendLine("</table>");
        divStr.AppendLine("</div>");
        return divStr.ToString();
    }
    public string GetExamStyle(string type)
    {
        // An exam menu with four dialog entries whose pages lie under the exam folder of the admin
        // area.
        System.Text.StringBuilder divStr = new System.Text.StringBuilder();
        divStr.AppendLine("<div onmouseover=\"ShowDiv('" + type + "')\" onmouseout=\"HiddenDiv('" + type + "')\" id=\"Href" + type + "\" style=\"Z-INDEX: 100;display:none; WIDTH:80px; POSITION: absolute;VISIBILITY:visible;margin-top:24px;\">");
        divStr.AppendLine("<table align=\"center\" cellpadding=\"2\" cellspacing=\"0\" width=\"100%\" class=\"xiala\">");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置试卷普通列表标签','../../" + D.Common.Function.GetAdminFolder() + "/exam/putonglist.aspx',600,480,'" + D.Common.Function.GetCssName() + "')\">普通列表</a></span></td></tr>");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置试卷终极列表标签','../../" + D.Common.Function.GetAdminFolder() + "/exam/ultimatelist.aspx',600,480,'" + D.Common.Function.GetCssName() + "')\">终极列表</a></span></td></tr>");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置分类展示标签','../../" + D.Common.Function.GetAdminFolder() + "/exam/classzhanshi.aspx',700,480,'" + D.Common.Function.GetCssName() + "')\">分类展示</a></span></td></tr>");
        // Opens the exam SystemCommon page at 600 by 480 in the same target box.
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设试卷其他信息','../../" + D.Common.Function.GetAdminFolder() + "/exam/SystemCommon.aspx',600,480,'" + D.Common.Function.GetCssName() + "')\">其他信息</a></span></td></tr>");
        divStr.AppendLine("</table>");
        divStr.AppendLine("</div>");
        return divStr.ToString();
    }
    public string GetSinglePageStyle(string type)
    {
        // A two-entry single-page menu whose dialog pages lie under the info folder.
        System.Text.StringBuilder divStr = new System.Text.StringBuilder();
        divStr.AppendLine("<div onmouseover=\"ShowDiv('" + type + "')\" onmouseout=\"HiddenDiv('" + type + "')\" id=\"Href" + type + "\" style=\"Z-INDEX: 100;display:none; WIDTH:80px; POSITION: absolute;VISIBILITY:visible;margin-top:24px;\">");
        divStr.AppendLine("<table align=\"center\" cellpadding=\"2\" cellspacing=\"0\" width=\"100%\" class=\"xiala\">");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置单页普通列表标签','../../" + D.Common.Function.GetAdminFolder() + "/info/singlepageputonglist.aspx',600,260,'" + D.Common.Function.GetCssName() + "')\">普通列表</a></span></td></tr>");
        // The class display dialog opens taller, 600 by 500, than the 600 by 260 list dialog
        // above.
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置单页分类展示标签','../../" + D.Common.Function.GetAdminFolder() + "/info/singlepageclasszhanshi.aspx',600,500,'" + D.Common.Function.GetCssName() + "')\">分类展示</a></span></td></tr>");
        divStr.AppendLine("</table>");
        divStr.AppendLine("</div>");
        return divStr.ToString();
    }
    public string GetAskStyle(string type)
    {
        // An ask menu with four dialog entries: the first opens the info folder's
        // singlepageputonglist page, and the other three open pages under the ask folder.
        System.Text.StringBuilder divStr = new System.Text.StringBuilder();
        divStr.AppendLine("<div onmouseover=\"ShowDiv('" + type + "')\" onmouseout=\"HiddenDiv('" + type + "')\" id=\"Href" + type + "\" style=\"Z-INDEX: 100;display:none; WIDTH:80px; POSITION: absolute;VISIBILITY:visible;margin-top:24px;\">");
        divStr.AppendLine("<table align=\"center\" cellpadding=\"2\" cellspacing=\"0\" width=\"100%\" class=\"xiala\">");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置单页普通列表标签','../../" + D.Common.Function.GetAdminFolder() + "/info/singlepageputonglist.aspx',700,460,'" + D.Common.Function.GetCssName() + "')\">问答参数</a></span></td></tr>");
        // Opens the ask folder's putonglist page at 600 by 400.
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置问答普通列表标签','../../" + D.Common.Function.GetAdminFolder() + "/ask/putonglist.aspx',600,400,'" + D.Common.Function.GetCssName() + "')\">普通列表</a></span></td></tr>");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置问答终极列表标签','../../" + D.Common.Function.GetAdminFolder() + "/ask/ultimatelist.aspx',600,480,'" + D.Common.Function.GetCssName() + "')\">终极列表</a></span></td></tr>");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','设置问答分类展示标签','../../" + D.Common.Function.GetAdminFolder() + "/ask/classzhanshi.aspx',700,500,'" + D.Common.Function.GetCssName() + "')\">问答分类</a></span></td></tr>");
        divStr.AppendLine("</table>");
        divStr.AppendLine("</div>");
        return divStr.ToString();
    }
    public string GetFocusStyle(string type)
    {
        // A two-entry focus menu; each entry opens a dialog page under the focus folder of the
        // admin area.
        System.Text.StringBuilder divStr = new System.Text.StringBuilder();
        divStr.AppendLine("<div onmouseover=\"ShowDiv('" + type + "')\" onmouseout=\"HiddenDiv('" + type + "')\" id=\"Href" + type + "\" style=\"Z-INDEX: 100;display:none; WIDTH:80px; POSITION: absolute;VISIBILITY:visible;margin-top:24px;\">");
        divStr.AppendLine("<table align=\"center\" cellpadding=\"2\" cellspacing=\"0\" width=\"100%\" class=\"xiala\">");
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','焦点广告（myFocus）特效','../../" + D.Common.Function.GetAdminFolder() + "/focus/myfocus.aspx',700,460,'" + D.Common.Function.GetCssName() + "')\">myFocus</a></span></td></tr>");
        // The SuperSlide dialog opens at 810 by 480, larger than the myFocus dialog.
        divStr.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\"><span><a href=\"javascript:\" onclick=\"WinOpenLhgFocusDialog('txtHtml','焦点广告（SuperSlide）特效','../../" + D.Common.Function.GetAdminFolder() + "/focus/superslide.aspx',810,480,'" + D.Common.Function.GetCssName() + "')\">SuperSlide</a></span></td></tr>");
        divStr.AppendLine("</table>");
        divStr.AppendLine("</div>");
        return divStr.ToString();
    }
}

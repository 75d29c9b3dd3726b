/*
 * An admin page that lists labels within a class tree, behind a "Label" login check. The query
 * string supplies the class being browsed (ParentId) and the page number (p), and both keep their
 * defaults when missing or malformed. On first load the page binds the child classes, a paged
 * label list, a breadcrumb of ancestor classes and a class dropdown. The repeater delete commands
 * remove a class or a label and then rebind. GetStyleList builds a style-edit link from the first
 * styleid attribute found in a label's HTML.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using System.Data;
using System.Text.RegularExpressions;

public partial class admin_label_labellist : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    /// <summary>
    /// Scratch model, overwritten for each ancestor while the breadcrumb is built.
    /// </summary>
    M_Class modelClass = new M_Class();
    B_Label bllLabel = new B_Label();
    /// <summary>
    /// Shared paging helper; LabelBind sets its table, key, order, size and index before each
    /// query.
    /// </summary>
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Current page; stays 1 when p is absent or not an integer.
    /// </summary>
    protected int P = 1;
    B_LabelToFile bllLabelToFile = new B_LabelToFile();
    B_Create bllCreate = new B_Create();
    B_Style bllStyle = new B_Style();
    /// <summary>
    /// Overwritten by each GetStyleList call with the style it looked up.
    /// </summary>
    M_Style modelStyle = new M_Style();

    /// <summary>
    /// Class being browsed; 0 when absent or unparsable, and it drives the class filter, the
    /// breadcrumb and the dropdown selection.
    /// </summary>
    protected int ParentId;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before any query-string value is read.
        bllAdmin.CheckIsLogin("Label");
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                // int.Parse throws on text such as "abc"; the empty catch leaves ParentId at 0.
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }

        // Runs on first load only; postback handlers rebind the repeaters themselves.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            LabelClassBind();
            // The search box is empty on first load, so the list is filtered by class; braces are
            // stripped so that typing "{Foo}" searches for "Foo".
            LabelBind(txtLabelName.Text.Trim().Replace("{", "").Replace("}", ""));

            if (ParentId != 0)
            {
                string List = string.Empty;
                // Returns a comma-separated chain of class ids; each one is looked up for its
                // name, so "3,7" yields " >> name3 >> name7" with links back to this page. Every
                // segment must be numeric or int.Parse throws.
                string P_id = bllClass.GetParentId(ParentId, true);
                string[] stuID = P_id.Split(',');
                for (int i = 0; i < stuID.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(stuID[i]));
                    List += " >> <a href='LabelList.aspx?ParentId=" + stuID[i] + "'>" + modelClass.Name + "</a>";
                }
                LitStyleClass.Text = List;
            }

            //绑定Class
            DataTable dtClass = new DataTable();
            // Full label class tree from the root, used to fill the class picker.
            dtClass = bllClass.GetTree(0, "label");
            for (int j = 0; j < dtClass.Rows.Count; j++)
                dropLabelClass.Items.Add(new ListItem(dtClass.Rows[j]["name"].ToString(), dtClass.Rows[j]["Id"].ToString()));
            dropLabelClass.SelectedValue = ParentId.ToString();
        }
    }

    private void LabelClassBind()
    {
        // Lists only the direct children of the current class.
        RepLabelClass.DataSource = bllClass.GetChild(ParentId, "label");
        RepLabelClass.DataBind();
    }

    private void LabelBind(string where)
    {
        string strSql = string.Empty;
        // Builds a filter expression for GetWhereTable, e.g. ParentId 5 gives
        // "ClassId[Integer](=)5" and a search for "news" gives "Name[Varchar](like)news"; a name
        // search ignores the current class.
        if (where.Length == 0)
            strSql = "ClassId[Integer](=)" + ParentId;
        else
            strSql = "Name[Varchar](like)" + where;
        DataTable dt = page.GetWhereTable(strSql);

        page.tableName = "D_Label";
        page.Id = "LabelId";
        page.strOrder = "LabelId desc";
        // Page size comes from the Pager control and the page index from the query string.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepLabel.DataSource = page.GetPage(dt);
        RepLabel.DataBind();

        // The count uses the same filter table, so the pager's page total matches the rows shown.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    protected void RepLabelClass_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            int Id = Convert.ToInt32(e.CommandArgument);
            bllClass.Delete(Id);
            // After the class is deleted, the labels that pointed to its id are updated through
            // UpdateClassId; only the class repeater is rebound.
            bllLabel.UpdateClassId(Id);
        }
        LabelClassBind();
    }

    protected void RepLabel_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            int Id = Convert.ToInt32(e.CommandArgument);
            bllLabel.Delete(Id);
        }
        // Rebinds with the current search text so the filter survives the delete.
        LabelBind(txtLabelName.Text.Trim().Replace("{", "").Replace("}", ""));
    }

    protected void RepLabel_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string where = txtLabelName.Text.Trim();
        // Search handler; braces are removed as on first load.
        LabelBind(where.Replace("{", "").Replace("}", ""));
    }

    #region sub

    /// <summary>
    /// 返回标签中所用到的样式
    /// </summary>
    /// <param name="Html"></param>
    /// <returns></returns>
    public string GetStyleList(string Html)
    {
        ///提取模版中的标签
        string regexstr = @"styleid";
        MatchCollection mc;
        // Case-insensitive, lazy match on a "{$D ... styleid="N" .../}" tag; only the first match
        // and its captured id are used.
        mc = Regex.Matches(Html, "{\\$D.*?\\b" + regexstr + "=\"(.*?)\".*?/}", RegexOptions.IgnoreCase);

        if (mc.Count > 0)
        {
            if (mc[0].Groups.Count > 1 && mc[0].Groups[1].Value != "")
            {
                //查找相应的样式
                int styleid = 0;
                try
                {
                    // A non-numeric id leaves styleid at 0, which is still passed to GetModel.
                    styleid = int.Parse(mc[0].Groups[1].Value);
                }
                catch { }
                modelStyle = bllStyle.GetModel(styleid);
                // A null model produces the red "style missing" text instead of a link.
                if (modelStyle != null)
                {
                    // UseType selects the editor page: -1 and the default branch also pass
                    // TableName, -4 and -5 share the exam page, and each other negative value has
                    // its own page.
                    if (modelStyle.UseType == -1)///从表单而来的内容
                    {
                        return " ┊ <a href='../style/FormInfoSytle.aspx?StyleId=" + mc[0].Groups[1].Value + "&TableName=" + modelStyle.TableName + "&ParentId=0'>修改样式</a>";
                    }
                    else if (modelStyle.UseType == -2)
                    {
                        return " ┊ <a href='../style/CommonageStyle.aspx?StyleId=" + mc[0].Groups[1].Value + "&ParentId=0'>修改样式</a>";
                    }
                    else if (modelStyle.UseType == -3)
                    {
                        return " ┊ <a href='../style/UserInfoStyle.aspx?StyleId=" + mc[0].Groups[1].Value + "&ParentId=0'>修改样式</a>";
                    }
                    else if (modelStyle.UseType == -4 || modelStyle.UseType == -5)
                    {
                        return " ┊ <a href='../exam/SetExamStyle.aspx?StyleId=" + mc[0].Groups[1].Value + "&ParentId=0'>修改样式</a>";
                    }
                    else if (modelStyle.UseType == -6)
                    {
                        return " ┊ <a href='../info/singlepagestyle.aspx?StyleId=" + mc[0].Groups[1].Value + "&ParentId=0'>修改样式</a>";
                    }
                    else if (modelStyle.UseType == -7)
                    {
                        return " ┊ <a href='../special/style.aspx?StyleId=" + mc[0].Groups[1].Value + "&ParentId=0'>修改样式</a>";
                    }
                    else if (modelStyle.UseType == -8)
                    {
                        return " ┊ <a href='../form/votestyle.aspx?StyleId=" + mc[0].Groups[1].Value + "&ParentId=0'>修改样式</a>";
                    }
                    else if (modelStyle.UseType == -9)
                    {
                        return " ┊ <a href='../ask/style.aspx?StyleId=" + mc[0].Groups[1].Value + "&ParentId=0'>修改样式</a>";
                    }
                    else if (modelStyle.UseType == -10)
                    {
                        return " ┊ <a href='../style/dictionarystyle.aspx?StyleId=" + mc[0].Groups[1].Value + "&ParentId=0'>修改样式</a>";
                    }
                    else
                    {
                        return " ┊ <a href='../style/SetStyle.aspx?StyleId=" + mc[0].Groups[1].Value + "&TableName=" + modelStyle.TableName + "&ParentId=0'>修改样式</a>";
                    }
                }
                else
                {
                    return " ┊ <font color='red'>样式不存在</font>";
                }
            }
        }
        // Returned when no tag matches or its styleid is empty.
        return string.Empty;
    }
    #endregion
}

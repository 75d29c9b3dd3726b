/*
 * Lists the labels used in a template file so each can be opened for editing. Page_Load reads
 * "path", and on first load labelDataBind maps it under the active template folder and reads the
 * file as UTF-8. It scans the text for two tag forms. "{D_L_...}" tags are looked up whole as
 * ordinary labels, and "{D_VS_...}" tags are looked up by their inner text. Each tag that resolves
 * becomes a row in an in-memory table bound to RepLabel, holding the id, type text, name, edit
 * link, numeric type and label HTML. GetStyleList turns a label's HTML into a link to the style it
 * uses.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

public class admin_template_labelList : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected Repeater RepLabel;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();

    string path = string.Empty;
    string filepath = string.Empty;
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.BLL.B_TemplateProgram bllTemplateProgram = new D.BLL.B_TemplateProgram();

    D.BLL.B_Label bllLabel = new D.BLL.B_Label();
    D.Model.M_Label modelLabel = new D.Model.M_Label();

    D.BLL.B_VSLabel bllVSFree = new D.BLL.B_VSLabel();
    D.Model.M_VSLabel modelVSFree = new D.Model.M_VSLabel();

    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    D.Model.M_Style modelStyle = new D.Model.M_Style();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Label");
        modelSite = bllSite.GetModel();
        #region 获取 path
        if (!string.IsNullOrEmpty(Request.QueryString["path"]))
        {
            try
            {
                path = Request.QueryString["path"];
            }
            catch
            { }
        }
        #endregion

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            labelDataBind();
        }

    }

    #region 数据绑定labelDataBind
    private void labelDataBind()
    {
        // The path is joined under the active template folder the same way the editor pages do it.
        this.filepath = Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + path);
        Response.Cache.SetNoStore();
        if (!File.Exists(filepath))
        {
            D.Common.Function.AdminMsg(0, "<li>文件不存在</li><li><a href=\"template/FolderList.aspx\">返回模板列表</a></li>");
        }
        StreamReader sr = new StreamReader(filepath, Encoding.GetEncoding("UTF-8"));
        string ystr = sr.ReadToEnd();
        sr.Close();

        DataTable dt = new DataTable();
        // Rows below are filled by index, so this column order matters: 0 LabelId, 1 LabelType, 2
        // Name, 3 url, 4 TypeId, 5 Html.
        dt.Columns.Add(new DataColumn("LabelId", typeof(int)));
        dt.Columns.Add(new DataColumn("LabelType", typeof(string)));
        dt.Columns.Add(new DataColumn("Name", typeof(string)));
        dt.Columns.Add(new DataColumn("url", typeof(string)));
        dt.Columns.Add(new DataColumn("TypeId", typeof(int)));
        dt.Columns.Add(new DataColumn("Html", typeof(string)));
        DataRow dr = null;

        // The lazy ".*?" stops at the first "}", so "{D_L_News}{D_L_Top}" gives two matches.
        // Matches are not deduplicated, so a tag used twice produces two rows.
        MatchCollection matchesLabel = Regex.Matches(ystr, "{D_L_.*?}", RegexOptions.IgnoreCase);
        if (matchesLabel.Count > 0)
        {
            foreach (Match matchLabel in matchesLabel)
            {
                //标签内容
                modelLabel = bllLabel.GetModel(matchLabel.Value);
                // A tag with no matching label is skipped and adds no row.
                if (modelLabel != null)
                {
                    dr = dt.NewRow();
                    dr[0] = modelLabel.LabelId.ToString();
                    dr[1] = "普通标签";
                    dr[2] = modelLabel.Name;
                    dr[3] = "../label/SetLabel.aspx?LabelId=" + modelLabel.LabelId;
                    // TypeId 1 marks an ordinary label; the VS rows below use 2.
                    dr[4] = 1;
                    dr[5] = modelLabel.Html;
                    dt.Rows.Add(dr);
                }
            }
        }

        //VS free
        MatchCollection matchesVSFree = Regex.Matches(ystr, "{D_VS_(.*?)}", RegexOptions.IgnoreCase);
        // Group 1 is the inner text, so "{D_VS_abc}" looks up "abc". Since "D_VS_" cannot match
        // "D_L_", no tag is counted by both patterns.
        if (matchesVSFree.Count > 0)
        {
            foreach (Match matchVSFree in matchesVSFree)
            {
                //标签内容
                modelVSFree = bllVSFree.GetModel(matchVSFree.Groups[1].Value);
                if (modelVSFree != null)
                {
                    dr = dt.NewRow();
                    dr[0] = modelVSFree.Id.ToString();
                    dr[1] = "vs free";
                    dr[2] = modelVSFree.Name;
                    dr[3] = "../label/vslabel.aspx?Id=" + modelVSFree.Id;
                    dr[4] = 2;
                    // VS rows carry no HTML, so GetStyleList returns an empty string for them.
                    dr[5] = string.Empty;
                    dt.Rows.Add(dr);
                }
            }
        }

        RepLabel.DataSource = dt;
        RepLabel.DataBind();
    }
    #endregion

    /// <summary>
    /// Only the first "{$D ... styleid="N" ... /}" tag in the HTML is used. For example, {$D_List
    /// styleid="12" /} captures "12" and looks up style 12. It returns the empty string when there
    /// is no such tag or the captured id is empty.
    /// </summary>
    public string GetStyleList(string Html)
    {
        string styleid = "styleid";
        MatchCollection matchesStyle = Regex.Matches(Html, @"{\$D.*?\b" + styleid + "=\"(.*?)\".*?/}", RegexOptions.IgnoreCase);
        if (matchesStyle.Count > 0 && matchesStyle[0].Groups.Count > 1 && matchesStyle[0].Groups[1].Value != "")
        {
            // int.Parse throws when the captured value is not a whole number, such as styleid="x".
            modelStyle = bllStyle.GetModel(int.Parse(matchesStyle[0].Groups[1].Value));
            if (modelStyle != null)
            {
                // UseType -1 links to FormInfoSytle.aspx with the table name, -2 to
                // CommonageStyle.aspx without it, and any other value to SetStyle.aspx.
                switch (modelStyle.UseType)
                {
                    case -1:
                        return " ┊ <a href='../style/FormInfoSytle.aspx?StyleId=" + matchesStyle[0].Groups[1].Value + "&TableName=" + modelStyle.TableName + "&ParentId=0'>修改样式</a>";
                    case -2:
                        return " ┊ <a href='../style/CommonageStyle.aspx?StyleId=" + matchesStyle[0].Groups[1].Value + "&ParentId=0'>修改样式</a>";
                    default:
                        return " ┊ <a href='../style/SetStyle.aspx?StyleId=" + matchesStyle[0].Groups[1].Value + "&TableName=" + modelStyle.TableName + "&ParentId=0'>修改样式</a>";
                }
            }
            else
            {
                // An id that points to no stored style yields a red "样式不存在" notice instead of a
                // link.
                return " ┊ <font color='red'>样式不存在</font>";
            }
        }
        else
        {
            return string.Empty;
        }
    }
}

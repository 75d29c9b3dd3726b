/*
 * Exports labels to an XML file. The click handler collects label ids, either all labels or a
 * typed comma list, and scans each label's Html for StyleId values in {$D .../} tags. It then
 * filters the label, style and class tables in memory and writes them as one DataSet into the
 * label folder under the conf directory. Label ids travel as a comma-joined string in sb, which
 * feeds both the per-label scan and the final RowFilter, so its format matters to both steps.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using D.Common;
using D.BLL;
using D.DBUtility;
using D.Model;

public class admin_label_ExportLabel : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected RadioButtonList RadioButtonList1;
    protected TextBox txtLabelId;
    protected Button Button2;
    protected GridView GridView1;
    protected HtmlForm form1;

    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Label bllLabel = new D.BLL.B_Label();
    private D.Model.M_Label modelLabel = new D.Model.M_Label();
    private D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    private D.BLL.B_Class bllClass = new D.BLL.B_Class();

    protected void Page_Load(object sender, EventArgs e)
    {
        //权限检查
        bllAdmin.CheckIsLogin("Label");
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        string radVal = RadioButtonList1.SelectedValue;
        StringBuilder sb = new StringBuilder();
        ArrayList styleIdIndex = new ArrayList();
        ArrayList styleIdFin = new ArrayList();
        switch (radVal)
        {
            // Option 1 takes every LabelId from the label table.
            case "1":
                DataTable dt = bllLabel.GetAll();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.Append(dt.Rows[i]["LabelId"].ToString() + ",");
                }
                break;
            case "2":
                // Option 2 parses the typed list, skipping items that aren't integers and repeats;
                // styleIdIndex holds these label ids as strings. Example: "3, 5,x,3" yields 3 and
                // 5.
                string LabelId = txtLabelId.Text.Trim();
                string[] LabelIds = LabelId.Split(',');
                int parsedLabelId;
                for (int j = 0; j < LabelIds.Length; j++)
                {
                    if (int.TryParse(LabelIds[j].Trim(), out parsedLabelId) && styleIdIndex.IndexOf(parsedLabelId.ToString()) == -1)
                        styleIdIndex.Add(parsedLabelId.ToString());
                }
                for (int z = 0; z < styleIdIndex.Count; z++)
                    sb.Append(styleIdIndex[z].ToString() + ",");
                break;
        }
        // Drops the trailing comma so the list reads "3,5", ready for the IN filter.
        if (sb.ToString().EndsWith(","))
            sb.Remove(sb.Length - 1, 1);

        if (sb.Length == 0)
            Function.AdminMsg(0, "<li>无任何标签导出</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        for (int i = 0; i < sb.ToString().Split(',').Length; i++)
        {
            int LabelId = 0;
            try
            {
                // An unparsable item leaves LabelId at 0; the null check below skips any id for
                // which GetModel returns no label.
                LabelId = int.Parse(sb.ToString().Split(',')[i]);
            }
            catch { }
            modelLabel = bllLabel.GetModel(LabelId);
            if (modelLabel != null)
            {
                // Captures the StyleId value of each {$D ... StyleId="n" .../} tag,
                // case-insensitively; each value is kept once across all exported labels.
                MatchCollection aa = Regex.Matches(modelLabel.Html, @"{\$D.*?\bstyleid=""(.*?)"".*?/}", RegexOptions.IgnoreCase);
                foreach (Match ca in aa)
                {
                    if (ca.Groups.Count > 1 && styleIdFin.IndexOf(ca.Groups[1].Value.Trim()) == -1)
                        styleIdFin.Add(ca.Groups[1].Value.Trim());
                }
            }
        }

        StringBuilder styleIdsStr = new StringBuilder(); //重新对Id进行拼字
        for (int i = 0; i < styleIdFin.Count; i++)
            styleIdsStr.Append(styleIdFin[i].ToString() + ",");
        if (styleIdsStr.ToString().EndsWith(","))
            styleIdsStr.Remove(styleIdsStr.Length - 1, 1);

        //标签表准备sql过滤条件
        DataView dv = new DataView(bllLabel.GetAll());
        dv.RowFilter = "LabelId in (" + sb.ToString() + ")";
        DataTable dt3 = new DataTable();
        dt3 = dv.ToTable();
        dt3.TableName = "Label";

        //样式表准备sql过滤条件
        DataView dv2 = new DataView(bllStyle.GetAll());
        // When no StyleId was found, no filter is set and every style row is exported.
        if (styleIdsStr.Length > 0)
            dv2.RowFilter = "StyleId in (" + styleIdsStr.ToString() + ")";
        DataTable dt2 = new DataTable();
        dt2 = dv2.ToTable();
        dt2.TableName = "Style";

        //类别表
        DataView dv3 = new DataView(bllClass.GetAll());
        // Only label and style categories go with the export.
        dv3.RowFilter = "Type='label' or Type='style'";
        DataTable dt4 = new DataTable();
        dt4 = dv3.ToTable();
        dt4.TableName = "Class";

        // The DataSet name becomes the XML root element, and the table names Label, Style and
        // Class become the row element names.
        DataSet dataSet = new DataSet("ExportLabel");
        //向DataSet中添加这个DataTable  
        dataSet.Tables.Add(dt3);
        dataSet.Tables.Add(dt2);
        dataSet.Tables.Add(dt4);

        //处理路径问题
        string xmlDir = HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/" + Param.ConfDir + "/label");
        // Creates the target folder on the first export.
        if (!Directory.Exists(xmlDir))
            Directory.CreateDirectory(xmlDir);
        string filename = Function.GetFileName();
        string filePath = xmlDir + "/" + filename + ".xml";
        //保存为xml文件  
        dataSet.WriteXml(filePath);

        dataSet.Clear();
        dataSet.Dispose();

        // The message shows the site-relative folder and file name, not the mapped disk path.
        Function.AdminMsg(1, "<li>成功导出标签</li><li>导出路径：" + Param.ApplicationRootPath + "/" + Param.ConfDir + "/label/</li><li>文件名称：" + filename + ".xml</li><li><a href='label/labellist.aspx'>返回标签列表</a></li>");
    }
}

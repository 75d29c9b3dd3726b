/*
 * Imports label, style and category definitions from an XML export in the active template folder
 * into the database, either replacing the existing ones or merging with them. Button2_Click reads
 * the file into a DataSet with Style, Label and Class tables. It then writes categories first,
 * styles second and labels last, because each later step looks up the new ids made by the earlier
 * ones. Id mappings are kept as "oldId=newId" strings in two ArrayLists: AddClass fills the
 * category list and GetClassId reads it, while GetLabelHtml reads the style list to rewrite
 * styleid attributes inside label HTML. The shared model fields are reused for every row written,
 * with their values reassigned per row.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using JRO;
using D.Model;
using D.Conn;
using System.IO;
using System.Text.RegularExpressions;
public partial class admin_label_ImportLabel : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Site bllSite = new B_Site();
    /// <summary>
    /// Single model instances reused for every row written during an import; each loop reassigns
    /// the fields it sends before calling Add or Update.
    /// </summary>
    D.Model.M_Site modelSite = new D.Model.M_Site();
    B_TemplateProgram bllTemplateProgram = new B_TemplateProgram();
    B_Style bllStyle = new B_Style();
    D.Model.M_Style modelStyle = new D.Model.M_Style();
    B_Label bllLabel = new B_Label();
    D.Model.M_Label modelLabel = new D.Model.M_Label();
    B_Class bllClass = new B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The "Label" permission is checked before anything else on every request, including the
        // import postback.
        bllAdmin.CheckIsLogin("Label");
        // Site settings load on every request, not only the first, because Button2_Click needs
        // modelSite.TemplateFolder to build the template path.
        modelSite = bllSite.GetModel();

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }
    #region 保存标签模板函数
    protected void Button2_Click(object sender, EventArgs e)
    {

        // Both paths start from the same root plus the active template folder name. The file path
        // adds the trimmed name the user entered, which may contain subfolders or "..", so it is
        // checked before use.
        string TemplateFolder = Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName());
        string File = Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + "/" + txtTemplate.Text.Trim()); ;

        // Rejects any file that resolves outside the template folder, such as a name like
        // "..\..\web.config", and shows an error with a back link instead of reading it.
        if (!IsInFolder(TemplateFolder, File))
        {
            Function.AdminMsg(0, "<li>模板文件路径无效</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }

        DataSet ds = new DataSet();
        // Each element kind in the XML becomes a table; the Tables indexer returns null for a
        // table the file does not contain.
        ds.ReadXml(File);

        DataTable dtStyle = new DataTable();
        dtStyle = ds.Tables["Style"];

        // alStyle holds "oldStyleId=newStyleId" pairs and alClass holds "oldClassId=newClassId"
        // pairs. Lookups split on '=' and take the first entry whose left side matches.
        ArrayList alStyle = new ArrayList();

        ArrayList alClass = new ArrayList();

        DataTable dtLabel = new DataTable();
        dtLabel = ds.Tables["Label"];

        DataTable dtClass = new DataTable();
        dtClass = ds.Tables["Class"];

        // Value "1" replaces: existing labels, styles and label/style categories are deleted
        // before the import. Value "2" merges: existing entries are kept, updated or skipped
        // according to the other radio lists. Any other value imports nothing but still shows the
        // success message.
        switch (RadioButtonList3.SelectedValue)
        {
            case "1":
                string strLabel = string.Empty;
                string strStyle = string.Empty;
                string strClass = string.Empty;

                // Param.Path selects the data layer: "d.accdal" for Access, "d.sqldal" for SQL
                // Server. Any other value deletes nothing, but the rows below are still added.
                switch (Param.Path.ToLower())
                {
                    case "d.accdal":
                        strLabel = "delete * from [D_Label]";
                        strStyle = "delete * from [D_Style]";
                        AccHelper.ExecuteNonQuery(CommandType.Text, strLabel);
                        AccHelper.ExecuteNonQuery(CommandType.Text, strStyle);

                        // Only categories of type label or style are removed, so categories of
                        // other types stay.
                        strClass = "delete * from [D_Class] where Type='label' or Type='style'";
                        AccHelper.ExecuteNonQuery(CommandType.Text, strClass);

                        // After the deletes, the Access file is compacted into a temporary file
                        // under App_Data with the same extension. That file is copied over the
                        // original and then deleted. Both connection strings use the configured
                        // DataPass password.
                        string strDataPath = System.Configuration.ConfigurationManager.AppSettings["DataPath"];
                        string ext = System.IO.Path.GetExtension(strDataPath);
                        string strDataSource = Server.MapPath(Param.ApplicationRootPath + "/" + strDataPath);
                        string strDataTemp = Server.MapPath(Param.ApplicationRootPath + "/App_Data/" + Function.GetFileName() + ext);
                        string olddbstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDataSource + ";Jet OLEDB:Database Password=" + ConfigurationManager.AppSettings["DataPass"];
                        string newdbstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDataTemp + ";Jet OLEDB:Database Password=" + ConfigurationManager.AppSettings["DataPass"];

                        // Any exception from compacting or copying is caught and discarded, so the
                        // import still goes on with the rows below.
                        try
                        {
                            JetEngineClass jetengineclass = new JetEngineClass();
                            jetengineclass.CompactDatabase(olddbstr, newdbstr);
                            System.IO.File.Copy(strDataTemp, strDataSource, true);
                            System.IO.File.Delete(strDataTemp);
                        }
                        catch
                        { }
                        break;
                    case "d.sqldal":
                        // TRUNCATE removes every row and, on SQL Server, also resets any identity
                        // seed of the table.
                        strLabel = "truncate table [D_Label]";
                        strStyle = "truncate table [D_Style]";
                        SqlHelper.ExecuteNonQuery(CommandType.Text, strLabel);
                        SqlHelper.ExecuteNonQuery(CommandType.Text, strStyle);

                        strClass = "delete from [D_Class] where Type='label' or Type='style'";
                        SqlHelper.ExecuteNonQuery(CommandType.Text, strClass);
                        
                        break;
                }

                // Root categories (ParentId '0' as text) are inserted first. Each new id is
                // recorded against the XML Id, and AddClass then walks that category's children.
                // Example: XML category 5 inserted as 21 adds "5=21", and its children with
                // ParentId '5' are placed under 21.
                DataView dvParent = new DataView(dtClass);
                dvParent.RowFilter = "ParentId='0'";
                for (int i = 0; i < dvParent.Count; i++)
                {
                    modelClass.Name = dvParent[i]["Name"].ToString();
                    modelClass.ParentId = 0;
                    modelClass.Content = dvParent[i]["Content"].ToString();
                    modelClass.AddTime = DateTime.Now;
                    modelClass.UpdateTime = DateTime.Now;
                    modelClass.Type = dvParent[i]["Type"].ToString();

                    int ClassId = bllClass.Add(modelClass);
                    string ClassNews = dvParent[i]["Id"].ToString()+ "=" +ClassId;
                    alClass.Add(ClassNews);
                    AddClass(dtClass, int.Parse(dvParent[i]["Id"].ToString()), ClassId, alClass);
                }
                // Styles are optional in the file. When present, each is inserted and its XML
                // StyleId is paired with the new one so labels can be rewritten.
                if (dtStyle != null)
                {
                    for (int i = 0; i < dtStyle.Rows.Count; i++)
                    {
                        modelStyle.Name = dtStyle.Rows[i]["Name"].ToString();
                        // GetClassId turns the XML ClassId into the new category id, or keeps it
                        // when no mapping exists.
                        modelStyle.ClassId = GetClassId(dtStyle.Rows[i]["ClassId"].ToString(), alClass);
                        modelStyle.Html = dtStyle.Rows[i]["Html"].ToString();
                        modelStyle.AddTime = DateTime.Now;
                        modelStyle.UpdateTime = DateTime.Now;
                        modelStyle.TableName = dtStyle.Rows[i]["TableName"].ToString();
                        // UseType and TypeId go through int.Parse, so an empty or non-numeric
                        // value throws and stops the import midway, after the deletes above.
                        modelStyle.UseType = int.Parse(dtStyle.Rows[i]["UseType"].ToString());

                        int StyleId = bllStyle.Add(modelStyle);
                        string styleNews = dtStyle.Rows[i]["StyleId"].ToString() + "=" + StyleId;
                        alStyle.Add(styleNews);
                    }
                }

                for (int i = 0; i < dtLabel.Rows.Count; i++)
                {
                    modelLabel.Name = dtLabel.Rows[i]["Name"].ToString();
                    modelLabel.ClassId = GetClassId(dtLabel.Rows[i]["ClassId"].ToString(), alClass);
                    // Style ids embedded in the label HTML are replaced from alStyle, so this loop
                    // has to run after the style loop.
                    modelLabel.Html = GetLabelHtml(dtLabel.Rows[i]["Html"].ToString(), alStyle);
                    modelLabel.AddTime = DateTime.Now;
                    modelLabel.UpdateTime = DateTime.Now;
                    modelLabel.TypeId = int.Parse(dtLabel.Rows[i]["TypeId"].ToString());
                    bllLabel.Add(modelLabel);
                }
                break;
            case "2":
                // Label categories are merged only when RadioLableClass is "1". Otherwise alClass
                // gets no label entries and labels keep their XML ClassId.
                if (RadioLableClass.SelectedValue == "1")
                {
                    DataView dvLabel = new DataView(dtClass);
                    dvLabel.RowFilter = "type='label' and ParentId='0'";
                    for (int i = 0; i < dvLabel.Count; i++)
                    {
                        D.Model.M_Class _modelClass = new D.Model.M_Class();
                        // An XML category counts as present when a stored category has the same Id
                        // and the same name, ignoring case. Then nothing is inserted and AddClass
                        // goes on with that Id as parent; otherwise a new category is added and
                        // mapped.
                        _modelClass = bllClass.GetModel(int.Parse(dvLabel[i]["Id"].ToString()));
                        bool _blNew = false;
                        if (_modelClass == null)
                            _blNew = true;
                        else if (_modelClass.Name.ToLower() != dvLabel[i]["Name"].ToString().ToLower())
                            _blNew = true;
                        if (_blNew)
                        {
                            modelClass.Name = dvLabel[i]["Name"].ToString();
                            // The filter above limits this value to '0'.
                            modelClass.ParentId = int.Parse(dvLabel[i]["ParentId"].ToString());
                            modelClass.Content = dvLabel[i]["Content"].ToString();
                            modelClass.AddTime = DateTime.Now;
                            modelClass.UpdateTime = DateTime.Now;
                            modelClass.Type = dvLabel[i]["Type"].ToString();
                            int ClassId = bllClass.Add(modelClass);
                            string ClassNews = dvLabel[i]["Id"].ToString() + "=" + ClassId;
                            alClass.Add(ClassNews);
                            AddClass(dtClass, int.Parse(dvLabel[i]["Id"].ToString()), ClassId, alClass);
                        }
                        else
                        {
                            // No mapping is recorded for a reused category; GetClassId returns an
                            // unmapped id unchanged, which gives the same id.
                            AddClass(dtClass, int.Parse(dvLabel[i]["Id"].ToString()), int.Parse(dvLabel[i]["Id"].ToString()), alClass);
                        }
                    }
                }
                // Same merge for style categories, controlled by RadioStyleClass.
                if (RadioStyleClass.SelectedValue == "1")
                {
                    DataView dvStyle = new DataView(dtClass);
                    dvStyle.RowFilter = "type='style' and ParentId='0'";
                    for (int i = 0; i < dvStyle.Count; i++)
                    {
                        D.Model.M_Class _modelClass = new D.Model.M_Class();
                        _modelClass = bllClass.GetModel(int.Parse(dvStyle[i]["Id"].ToString()));
                        bool _blNew = false;
                        if (_modelClass == null)
                            _blNew = true;
                        else if (_modelClass.Name.ToLower() != dvStyle[i]["Name"].ToString().ToLower())
                            _blNew = true;
                        if (_blNew)
                        {
                            modelClass.Name = dvStyle[i]["Name"].ToString();
                            modelClass.ParentId = int.Parse(dvStyle[i]["ParentId"].ToString());
                            modelClass.Content = dvStyle[i]["Content"].ToString();
                            modelClass.AddTime = DateTime.Now;
                            modelClass.UpdateTime = DateTime.Now;
                            modelClass.Type = dvStyle[i]["Type"].ToString();
                            int ClassId = bllClass.Add(modelClass);
                            string ClassNews = dvStyle[i]["Id"].ToString() + "=" + ClassId;
                            alClass.Add(ClassNews);
                            AddClass(dtClass, int.Parse(dvStyle[i]["Id"].ToString()), ClassId, alClass);
                        }
                        else
                        {
                            AddClass(dtClass, int.Parse(dvStyle[i]["Id"].ToString()), int.Parse(dvStyle[i]["Id"].ToString()), alClass);
                        }
                    }
                }
                
                // The null check sits in the loop condition, so a file without a Style table skips
                // this loop.
                for (int i = 0; dtStyle != null && i < dtStyle.Rows.Count; i++)
                {
                    bool _blStyle = false;

                    // Styles are matched by name, not by id; dr is the stored row, or null when
                    // there is none.
                    DataRow dr = bllStyle.GetDataRow(dtStyle.Rows[i]["Name"].ToString());
                    if (dr != null)
                        _blStyle = true;

                    modelStyle.Name = dtStyle.Rows[i]["Name"].ToString();
                    modelStyle.ClassId = GetClassId(dtStyle.Rows[i]["ClassId"].ToString(), alClass);
                    modelStyle.Html = dtStyle.Rows[i]["Html"].ToString();
                    modelStyle.AddTime = DateTime.Now;
                    modelStyle.UpdateTime = DateTime.Now;
                    modelStyle.TableName = dtStyle.Rows[i]["TableName"].ToString();
                    modelStyle.UseType = int.Parse(dtStyle.Rows[i]["UseType"].ToString());

                    int StyleId = 0;
                    if (!_blStyle)
                    {
                        StyleId = bllStyle.Add(modelStyle);
                        string styleNews = dtStyle.Rows[i]["StyleId"].ToString() + "=" + StyleId;
                        alStyle.Add(styleNews);
                    }
                    else
                    {
                        // RadioStyle "1" overwrites the stored style in place and keeps its
                        // StyleId; otherwise the stored style is left as is. Either way the XML
                        // StyleId is mapped to the stored one, e.g. "3=14", so labels point at the
                        // style already in the database.
                        if (RadioStyle.SelectedValue == "1")
                        {
                            StyleId = int.Parse(dr["StyleId"].ToString());
                            modelStyle.StyleId = StyleId;
                            bllStyle.Update(modelStyle);
                            string styleNews = dtStyle.Rows[i]["StyleId"].ToString() + "=" + StyleId;
                            alStyle.Add(styleNews);
                        }
                        else
                            alStyle.Add(dtStyle.Rows[i]["StyleId"].ToString() + "=" + dr["StyleId"].ToString());
                    }
                }

                for (int i = 0; i < dtLabel.Rows.Count; i++)
                {
                    bool _blLabel = false;

                    // Exists returns the id of a label with this name, or 0 when there is none. A
                    // non-zero id marks the label as present.
                    int LabelId = bllLabel.Exists(dtLabel.Rows[i]["Name"].ToString());
                    if (LabelId != 0)
                        _blLabel = true;

                    modelLabel.Name = dtLabel.Rows[i]["Name"].ToString();
                    modelLabel.ClassId = GetClassId(dtLabel.Rows[i]["ClassId"].ToString(), alClass);
                    modelLabel.Html = GetLabelHtml(dtLabel.Rows[i]["Html"].ToString(), alStyle);
                    modelLabel.AddTime = DateTime.Now;
                    modelLabel.UpdateTime = DateTime.Now;
                    modelLabel.TypeId = int.Parse(dtLabel.Rows[i]["TypeId"].ToString());
                    if(!_blLabel)
                        bllLabel.Add(modelLabel);
                    else
                    {
                        // Present labels are overwritten only when RadLabel is "1", reusing their
                        // LabelId; otherwise the XML row is skipped.
                        if (RadLabel.SelectedValue == "1")
                        {
                            modelLabel.LabelId = LabelId;
                            bllLabel.Update(modelLabel);
                        }
                    }
                }
                break;
        }
        Function.AdminMsg(1, "<li>成功导入标签</li><li><a href='label/labellist.aspx'>返回标签列表</a> <a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    #endregion

    /// <summary>
    /// Returns whether file resolves to a path inside folder. Both are made absolute, which
    /// resolves ".." segments. The folder gets exactly one trailing separator, so a sibling such as
    /// "Default2" does not pass as inside "Default". The comparison ignores case.
    /// </summary>
    private static bool IsInFolder(string folder, string file)
    {
        string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(file);
        return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    #region 替换标签的StyleId
    /// <summary>
    /// Rewrites style references in label HTML from old to new StyleIds. The regex finds each tag
    /// that opens with "{$D", carries a styleid="..." attribute and closes with "/}", and captures
    /// the old id. The first alStyle entry for that id then replaces every styleid="old" in the
    /// string.
    /// </summary>
    private string GetLabelHtml(string Html, ArrayList alStyle)
    {
        MatchCollection m = Regex.Matches(Html, "{\\$D.*?\\bstyleid=\"(.*?)\".*?/}", RegexOptions.IgnoreCase);
        foreach (Match ma in m)
        {
            if (ma.Groups.Count > 1)
            {
                string strStyleId = ma.Groups[1].Value.Trim();
                for (int j = 0; j < alStyle.Count; j++)
                {
                    if (alStyle[j].ToString().Split('=')[0] == strStyleId)
                    {
                        Html = Regex.Replace(Html, "styleid=\"" + strStyleId + "\"", "StyleId=\"\u0001" + alStyle[j].ToString().Split('=')[1] + "\"", RegexOptions.IgnoreCase);
                        break;
                    }
                }
            }
        }
        // Strips the markers once every match is handled, leaving StyleId="7" and StyleId="12".
        // Ids without a mapping stay unchanged, in their original casing.
        Html = Html.Replace("StyleId=\"\u0001", "StyleId=\"");
        return Html;
    }
    #endregion
    #region 添加标签分类子类
    /// <summary>
    /// Recursively copies the children of the XML category ParentId, placing new ones under
    /// NewsParentId. A child is reused when a stored category has the same Id and name; otherwise
    /// it is inserted and recorded in alClass as "oldId=newId". The recursion then descends with
    /// the child's XML Id as the next filter value and its database id as the new parent, so the
    /// subtree keeps its shape.
    /// </summary>
    private void AddClass(DataTable dt, int ParentId, int NewsParentId, ArrayList alClass)
    {
        DataView dvChild = new DataView(dt);
        // The filter compares ParentId as quoted text, like the root filters.
        dvChild.RowFilter = "ParentId='" + ParentId + "'";
        for (int y = 0; y < dvChild.Count; y++)
        {
            D.Model.M_Class _modelClass = new D.Model.M_Class();
            _modelClass = bllClass.GetModel(int.Parse(dvChild[y]["Id"].ToString()));
            bool _blNew = false;
            if (_modelClass == null)
                _blNew = true;
            else if (_modelClass.Name.ToLower() != dvChild[y]["Name"].ToString().ToLower())
                _blNew = true;
            if (_blNew)
            {
                modelClass.Name = dvChild[y]["Name"].ToString();
                modelClass.ParentId = NewsParentId;
                modelClass.Content = dvChild[y]["Content"].ToString();
                modelClass.AddTime = DateTime.Now;
                modelClass.UpdateTime = DateTime.Now;
                modelClass.Type = dvChild[y]["Type"].ToString();
                int ClassId = bllClass.Add(modelClass);
                string ClassNews = dvChild[y]["Id"].ToString() + "=" + ClassId;
                alClass.Add(ClassNews);
                AddClass(dt, int.Parse(dvChild[y]["Id"].ToString()), ClassId, alClass);
            }
            else
            {
                AddClass(dt, int.Parse(dvChild[y]["Id"].ToString()), int.Parse(dvChild[y]["Id"].ToString()), alClass);
            }
        }
    }
    #endregion 添加标签分类子类

    #region 获得新的OldId
    /// <summary>
    /// Maps an old category id to its new one: with "5=21" in alClass, "5" gives 21, while an id
    /// with no entry, such as "9", returns 9. oldId must be numeric, because int.Parse runs before
    /// the lookup and throws otherwise.
    /// </summary>
    private int GetClassId(string oldId, ArrayList alClass)
    {
        int ClassId = int.Parse(oldId);
        for (int i = 0; i < alClass.Count; i++)
        {
            if (alClass[i].ToString().Split('=')[0] == oldId)
            {
                ClassId = int.Parse(alClass[i].ToString().Split('=')[1]);
                break;
            }
        }
        return ClassId;
    }
    #endregion 获得新的OldId
}

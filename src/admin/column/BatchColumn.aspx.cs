/*
 * Creates several columns from one form submission, and all of them share one set of settings. The
 * admin types one Chinese name and one English name per line, and Button2_Click pairs the lines by
 * position. On first load, Page_Load fills the form from the site models it loads on every
 * request: the parent tree, file suffixes, user groups, plugins, admin permission groups and
 * editors. On submit, CheckExists validates the input, the form is copied into the single
 * modelColumn field, and permission and charge settings are packed into delimited strings. That
 * same object is then added once per name pair with only CnName and EnName changed, and an English
 * name already in use gets a numeric suffix through ForAddColumn.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Text;
using AjaxPro;
using D.Common;
using D.Model;
using D.BLL;
/// <summary>
/// 功能：批量添加栏目。
/// </summary>
public partial class admin_column_BatchColumn : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Column bllColumn = new B_Column();
    private M_Column modelColumn = new M_Column();
    private B_Site bllSite = new B_Site();
    private M_Site modelSite = new M_Site();
    private B_SiteUser bllSiteUser = new B_SiteUser();
    private M_SiteUser modelSiteUser = new M_SiteUser();
    private B_Common bllCommon = new B_Common();
    private D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    private D.BLL.B_InsertWeb bllInsertWeb = new D.BLL.B_InsertWeb();
    private D.BLL.B_ExpandField bllExpandField = new D.BLL.B_ExpandField();
    private D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    /// <summary>
    /// Parent column to preselect in the tree dropdown. It is set only from the query string on
    /// first load, and it stays 0 when the value is missing or is not an integer, because the parse
    /// error is swallowed.
    /// </summary>
    private int ParentId;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The login check for the "Column" area runs first on every request, postbacks included.
        bllAdmin.CheckIsLogin("Column");//判断是否登录
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();
        if (!Page.IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
            {
                try
                {
                    ParentId = int.Parse(Request.QueryString["ParentId"]);
                }
                catch
                {
                }
            }
            // Registers B_Column with AjaxPro so that page script can call its Ajax methods.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Column));//AjaxPro注册
            this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            this.P_Go.ImageUrl = "../images/p_go.gif";
            LitPoint3.Text = modelSiteUser.PointName;
            LitPoint4.Text = modelSiteUser.PointUnit;
            LitPoint5.Text = modelSiteUser.PointName;
            LitPoint6.Text = modelSiteUser.PointName;
            LitPoint7.Text = modelSiteUser.PointUnit;
            LitPoint8.Text = modelSiteUser.PointName;
            // The browser will not let the admin type into the two template boxes, but their
            // values still post back and Button2_Click reads them.
            txtColumnTemplate.Attributes.Add("readonly", "");
            txtInfoTemplate.Attributes.Add("readonly", "");
            // IsHtml.ToString() gives "True" or "False". These must match the list item values,
            // because Button2_Click reads them back with bool.Parse.
            CreateInfoPage.SelectedValue = modelSite.IsHtml.ToString();
            IsCreate.SelectedValue = modelSite.IsHtml.ToString();
            ColumnTree();
            FilePostfixBind();
            switch (modelSite.Editor)
            {
                case "fckeditor": txtExpandField5.Style.Add("display", "none"); break;
            }
            switch (modelSite.Editor)
            {
                case "fckeditor": txtExpandField5.Style.Add("display", "none"); break;
            }
            // getEditorHTML returns two parts separated by '☂': index 0 is script and index 1 is
            // editor markup. Only the first call's script part is written out (to LitJs), and the
            // other two calls use only their markup part.
            string EditorHTML1 = B_Common.getEditorHTML("txtExpandField5", "99%", "400px", "user|0");
            this.LitJs.Text = EditorHTML1.Split('☂')[0];
            this.LitContent.Text = EditorHTML1.Split('☂')[1];
            string EditorHTML2 = B_Common.getEditorHTML("txtExpandField6", "99%", "400px", "user|0");
            this.LitContent6.Text = EditorHTML2.Split('☂')[1];
            string EditorHTML3 = B_Common.getEditorHTML("txtExpandField7", "99%", "400px", "user|0");
            this.LitContent7.Text = EditorHTML3.Split('☂')[1];
            BindAdminGroup();
        }
    }
    /// <summary>
    /// Fills the parent dropdown from GetColumnTree(0) in table order, showing CnName with ColId as
    /// the value, and then preselects ParentId. An empty tree leaves the list empty and skips the
    /// preselection.
    /// </summary>
    private void ColumnTree()
    {
        DataTable dt = new DataTable();
        dt = bllColumn.GetColumnTree(0);//树型列表
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                this.dropParentId.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["ColId"].ToString()));
            }
            dropParentId.SelectedValue = ParentId.ToString();
        }
    }
    #region 文件后缀绑定==================================
    /// <summary>
    /// Splits the site's FilePostfix on '|' into both suffix lists, so ".html|.htm" gives two items
    /// in each list. For a non-null string, Split returns at least one element, so the Items[0]
    /// preselection below always has an item. The same user group table fills CheckUserGroup and
    /// the RepUserGroup repeater whose rows Button2_Click reads. Plugin items are labelled
    /// "Name(ModelName)" with Id as the value.
    /// </summary>
    private void FilePostfixBind()
    {
        string postfix = modelSite.FilePostfix;
        string[] arryPostfix = postfix.Split('|');
        for (int i = 0; i < arryPostfix.Length; i++)
        {
            this.ColumnExpandName.Items.Add(new ListItem(arryPostfix[i].ToString(), arryPostfix[i].ToString()));
            this.InfoExpandName.Items.Add(new ListItem(arryPostfix[i].ToString(), arryPostfix[i].ToString()));
        }
        ColumnExpandName.Items[0].Selected = true;
        InfoExpandName.Items[0].Selected = true;
        DataTable dt = new DataTable();
        dt = bllUserGroup.GetAll();
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                this.CheckUserGroup.Items.Add(new ListItem(dt.Rows[i]["GroupName"].ToString(), dt.Rows[i]["UserGroupId"].ToString()));
            }
        }
        this.RepUserGroup.DataSource = dt;
        this.RepUserGroup.DataBind();
        //网站地图插件
        DataTable dt1 = new DataTable();
        dt1 = bllInsertWeb.GetAll();
        for (int i = 0; i < dt1.Rows.Count; i++)
        {
            this.CheckInsertWeb.Items.Add(new ListItem(dt1.Rows[i]["Name"].ToString() + "(" + dt1.Rows[i]["ModelName"].ToString() + ")", dt1.Rows[i]["Id"].ToString()));
        }
    }
    #endregion
    /// <summary>
    /// 绑定后台权限组
    /// </summary>
    private void BindAdminGroup()
    {
        // Binds power groups to RepAdminGroup. Button2_Click expects each row to hold txtPowerId,
        // CheckList, CheckInsert and CheckEdit controls.
        DataTable dt = bllPowerGroup.GetAll();
        this.RepAdminGroup.DataSource = dt;
        this.RepAdminGroup.DataBind();
    }
    protected void Button2_Click(object sender, System.EventArgs e)
    {
        CheckExists();
        // The parent comes from the dropdown as posted, not from the ParentId field, which is only
        // set on first load.
        modelColumn.ParentId = int.Parse(dropParentId.SelectedValue);
        modelColumn.IsOut = bool.Parse(IsOut.SelectedValue);
        modelColumn.OutURL = txtOutURL.Text.Trim();
        modelColumn.ColumnTemplate = txtColumnTemplate.Text.Trim();
        modelColumn.ColumnExpandName = this.ColumnExpandName.SelectedValue;
        modelColumn.KeyWords = txtKeyWords.Text.Trim();
        modelColumn.Description = Function.Encode(txtDescription.Text.Trim());
        modelColumn.ColumnSaveDir = int.Parse(ColumnSaveDir.SelectedValue);
        modelColumn.OrderId = int.Parse(txtOrderId.Text.Trim());
        modelColumn.InfoTemplate = txtInfoTemplate.Text.Trim();
        modelColumn.InfoExpandName = InfoExpandName.SelectedValue;
        modelColumn.InfoSaveDir = int.Parse(InfoSaveDir.SelectedValue);
        modelColumn.IsCreateInfo = bool.Parse(CreateInfoPage.SelectedValue);
        modelColumn.IsCreate = bool.Parse(IsCreate.SelectedValue);
        modelColumn.AddTime = System.DateTime.Now;
        modelColumn.UpdateTime = System.DateTime.Now;
        modelColumn.Image = this.txtImage.Text;
        // int.Parse throws FormatException on non-integer text here and for txtExpandField2 and
        // txtClick; CheckExists only tests the format of OrderId.
        modelColumn.ExpandField1 = int.Parse(this.txtExpandField1.Text);
        modelColumn.ExpandField2 = int.Parse(this.txtExpandField2.Text);
        modelColumn.ExpandField3 = Function.Encode(this.txtExpandField3.Text);
        modelColumn.ExpandField4 = Function.Encode(this.txtExpandField4.Text);
        modelColumn.ExpandField5 = Function.HtmlEncode(this.txtExpandField5.Text);
        modelColumn.ExpandField6 = Function.HtmlEncode(this.txtExpandField6.Text);
        modelColumn.ExpandField7 = Function.HtmlEncode(this.txtExpandField7.Text);
        modelColumn.ExpandField8 = Function.Encode(this.txtExpandField8.Text);
        modelColumn.ExpandField9 = Function.Encode(this.txtExpandField9.Text);
        modelColumn.ExpandField10 = Function.Encode(this.txtExpandField10.Text);
        modelColumn.Click = int.Parse(txtClick.Text.Trim());
        modelColumn.IsExpandHtml = bool.Parse(this.RadIsExpandHtml.SelectedValue);
        modelColumn.IsColumnTemplate = bool.Parse(this.IsColumnTemplate.SelectedValue);
        modelColumn.IsAddData = bool.Parse(this.IsAddData.SelectedValue);
        modelColumn.MobileColumnTemplate = this.txtMobileColumnTemplate.Text;
        modelColumn.MobileInfoTemplate = this.txtMobileInfoTemplate.Text;
        modelColumn.WeiXinColumnTemplate = this.txtWeiXinColumnTemplate.Text;
        modelColumn.WeiXinInfoTemplate = this.txtWeiXinInfoTemplate.Text;
        string strInsertWeb = string.Empty;
        // Selected plugin ids are joined with commas, so ids 2 and 5 give "2,5". The trailing
        // comma is trimmed, and no selection gives an empty string.
        for (int i = 0; i < CheckInsertWeb.Items.Count; i++)
        {
            if (CheckInsertWeb.Items[i].Selected)
            {
                strInsertWeb = strInsertWeb + CheckInsertWeb.Items[i].Value + ",";
            }
        }
        if (strInsertWeb.EndsWith(",")) { strInsertWeb = strInsertWeb.Substring(0, strInsertWeb.Length - 1); }
        modelColumn.InsertWebId = strInsertWeb;
        modelColumn.IsParentExpand = bool.Parse(this.RadioIsParentExpand.SelectedValue);
        // Charge is a comma-separated list of Key=Value pairs, for example
        // "ReadColumn=1,ReadUserGroup=3-7,ReadInfo=1,Auditing=0,...". Values from text boxes are
        // appended as typed after trimming.
        StringBuilder sb = new StringBuilder();
        sb.Append("ReadColumn=" + this.RadioReadColumn.SelectedValue);
        // Selected user group ids inside ReadUserGroup are joined with '-'. With none selected,
        // the key keeps an empty value, because the trailing-dash trim fires only when a dash was
        // appended.
        if (CheckUserGroup.Items.Count > 0)
        {
            sb.Append(",ReadUserGroup=");
            for (int i = 0; i < CheckUserGroup.Items.Count; i++)
            {
                if (CheckUserGroup.Items[i].Selected)
                {
                    sb.Append(CheckUserGroup.Items[i].Value + "-");
                }
            }
            if (sb.ToString().EndsWith("-")) { sb.Remove(sb.Length - 1, 1); }
        }
        if (ReadInfo1.Checked) { sb.Append(",ReadInfo=1"); }
        else { sb.Append(",ReadInfo=2"); }
        sb.Append(",Auditing=" + this.RadAuditing.SelectedValue);
        sb.Append(",ConsumePoint=" + this.txtConsumePoint.Text.Trim());
        sb.Append(",FileConsumePoint=" + this.txtFileConsumePoint.Text.Trim());
        // The radios are tested from 1 to 6 and the first checked one wins; if none is checked the
        // value is 0. The file charge block below follows the same rule.
        if (this.RefrainCharge1.Checked) { sb.Append(",RefrainCharge=1"); }
        else if (this.RefrainCharge2.Checked) { sb.Append(",RefrainCharge=2"); }
        else if (this.RefrainCharge3.Checked) { sb.Append(",RefrainCharge=3"); }
        else if (this.RefrainCharge4.Checked) { sb.Append(",RefrainCharge=4"); }
        else if (this.RefrainCharge5.Checked) { sb.Append(",RefrainCharge=5"); }
        else if (this.RefrainCharge6.Checked) { sb.Append(",RefrainCharge=6"); }
        else { sb.Append(",RefrainCharge=0"); }
        sb.Append(",RefrainChargeHour=" + this.txtRefrainChargeHour.Text.Trim());
        sb.Append(",RefrainChargeNum=" + this.txtRefrainChargeNum.Text.Trim());
        sb.Append(",PointProportion=" + this.txtPointProportion.Text.Trim());
        if (this.FileRefrainCharge1.Checked) { sb.Append(",FileRefrainCharge=1"); }
        else if (this.FileRefrainCharge2.Checked) { sb.Append(",FileRefrainCharge=2"); }
        else if (this.FileRefrainCharge3.Checked) { sb.Append(",FileRefrainCharge=3"); }
        else if (this.FileRefrainCharge4.Checked) { sb.Append(",FileRefrainCharge=4"); }
        else if (this.FileRefrainCharge5.Checked) { sb.Append(",FileRefrainCharge=5"); }
        else if (this.FileRefrainCharge6.Checked) { sb.Append(",FileRefrainCharge=6"); }
        else { sb.Append(",FileRefrainCharge=0"); }
        sb.Append(",FileRefrainChargeHour=" + this.txtFileRefrainChargeHour.Text.Trim());
        sb.Append(",FileRefrainChargeNum=" + this.txtFileRefrainChargeNum.Text.Trim());
        sb.Append(",FilePointProportion=" + this.txtFilePointProportion.Text.Trim());
        sb.Append(",IPLimit=" + this.RadioIpLimit.SelectedValue);
        sb.Append(",DiyInfoSaveDir=" + Function.UrlEncode(this.txtDiyInfoSaveDir.Text));
        modelColumn.Charge = sb.ToString();
        //前台会员组权限
        string strUser = string.Empty;
        // Every repeater row contributes, checked or not, as id=list|insert|edit with 1/0 flags,
        // and the rows are comma-joined. Group 3 with list and edit ticked plus group 5 with
        // nothing ticked gives "3=1|0|1,5=0|0|0".
        for (int i = 0; i < this.RepUserGroup.Items.Count; i++)
        {
            int userGroupId = int.Parse(((TextBox)this.RepUserGroup.Items[i].FindControl("txtUserGroupId")).Text);
            string Checklist = "0";
            if (((CheckBox)this.RepUserGroup.Items[i].FindControl("CheckList")).Checked) { Checklist = "1"; }
            string CheckInsert = "0";
            if (((CheckBox)this.RepUserGroup.Items[i].FindControl("CheckInsert")).Checked) { CheckInsert = "1"; }
            string CheckEdit = "0";
            if (((CheckBox)this.RepUserGroup.Items[i].FindControl("CheckEdit")).Checked) { CheckEdit = "1"; }
            strUser = strUser + userGroupId.ToString() + "=" + Checklist + "|" + CheckInsert + "|" + CheckEdit + ",";
        }
        if (strUser.EndsWith(",")) { strUser = strUser.Substring(0, strUser.Length - 1); }
        //后台权限组
        string AdminUser = string.Empty;
        // Uses the same format for admin power groups, taking the id from txtPowerId, and the
        // result is stored in AdminAddData.
        for (int i = 0; i < this.RepAdminGroup.Items.Count; i++)
        {
            int adminGroupId = int.Parse(((TextBox)this.RepAdminGroup.Items[i].FindControl("txtPowerId")).Text);
            string Checklist = "0";
            if (((CheckBox)this.RepAdminGroup.Items[i].FindControl("CheckList")).Checked) { Checklist = "1"; }
            string CheckInsert = "0";
            if (((CheckBox)this.RepAdminGroup.Items[i].FindControl("CheckInsert")).Checked) { CheckInsert = "1"; }
            string CheckEdit = "0";
            if (((CheckBox)this.RepAdminGroup.Items[i].FindControl("CheckEdit")).Checked) { CheckEdit = "1"; }
            AdminUser = AdminUser + adminGroupId.ToString() + "=" + Checklist + "|" + CheckInsert + "|" + CheckEdit + ",";
        }
        if (AdminUser.EndsWith(",")) { AdminUser = AdminUser.Substring(0, AdminUser.Length - 1); }
        modelColumn.UserAddData = strUser;
        modelColumn.AdminAddData = AdminUser;
        //批量添加栏目
        string cnColumn = this.txtCnColumn.Text.Trim();
        // Every kind of line break becomes '$' before splitting. "\r\n" is replaced first so a
        // Windows break becomes one separator rather than two, which would create an empty name.
        // "News\r\nProducts" becomes ["News","Products"]. A '$' typed inside a name also splits
        // it.
        cnColumn = Regex.Replace(cnColumn, @"\r\n", "$", RegexOptions.IgnoreCase);
        cnColumn = Regex.Replace(cnColumn, @"\r", "$", RegexOptions.IgnoreCase);
        cnColumn = Regex.Replace(cnColumn, @"\n", "$", RegexOptions.IgnoreCase);
        string[] arrayCn = cnColumn.Split('$');
        string enColumn = this.txtEnColumn.Text.Trim();
        enColumn = Regex.Replace(enColumn, @"\r\n", "$", RegexOptions.IgnoreCase);
        enColumn = Regex.Replace(enColumn, @"\r", "$", RegexOptions.IgnoreCase);
        enColumn = Regex.Replace(enColumn, @"\n", "$", RegexOptions.IgnoreCase);
        string[] arrayEn = enColumn.Split('$');
        // Names pair by index, and arrayEn[i] is read for every index of arrayCn, so the two lists
        // must have the same number of lines.
        if (arrayCn.Length != arrayEn.Length)
        {
            Function.AdminMsg(0, "<li>批量设置的栏目中文名称和英文名称数据不相等</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        bool IsError = false;
        StringBuilder errorList = new StringBuilder();
        // modelColumn is the same object for every pair, so all new columns get identical settings
        // and AddTime. Only the names differ between them. Exists is checked on EnName alone, and
        // an earlier line in the batch is already added by the time a repeated English name is
        // checked. An unused name is added as typed; otherwise ForAddColumn picks a free variant.
        for (int i = 0; i < arrayCn.Length; i++)
        {
            modelColumn.CnName = arrayCn[i];
            modelColumn.EnName = arrayEn[i];
            if (!bllColumn.Exists(arrayEn[i]))
            {
                bllColumn.Add(modelColumn);
            }
            else
            {
                ForAddColumn(modelColumn, arrayEn[i]);
            }
        }
        if (errorList.ToString().EndsWith("<br>")) { errorList.Remove(errorList.Length - 4, 4); }
        if (IsError)
        {
            Function.AdminMsg(1, "<li>成功批量添加部分栏目</li><li>失败栏目：<br>" + errorList.ToString() + "</li><li><a href='column/columnlist.aspx'>返回栏目列表</a> <a href='column/columnlist.aspx?ParentId=" + dropParentId.SelectedValue + "'>返回同级列表</a></li>");
        }
        else { Function.AdminMsg(1, "<li>成功批量添加栏目</li><li><a href='column/columnlist.aspx'>返回栏目列表</a> <a href='column/columnlist.aspx?ParentId=" + dropParentId.SelectedValue + "'>返回同级列表</a></li>"); }
    }
    /// <summary>
    /// 信息校检
    /// </summary>
    private void CheckExists()
    {
        // Each failed check reports through Function.AdminMsg with status 0 and a back link.
        if (txtCnColumn.Text.Trim().Length == 0) { Function.AdminMsg(0, "<li>请输入批量栏目名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (IsOut.SelectedValue == "False" && txtOutURL.Text.Trim().Length == 0) { Function.AdminMsg(0, "<li>请输入外部栏目地址</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        // ToLower lets the list value "False" match "false".
        if (IsColumnTemplate.SelectedValue.ToLower() == "false" && txtColumnTemplate.Text.Trim().Length == 0) { Function.AdminMsg(0, "<li>请选择栏目模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>"); }
        if (!Function.CheckNumber(txtOrderId.Text.Trim())) { Function.AdminMsg(0, "<li>排序值只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>"); }
    }
    /// <summary>
    /// 自动添加名字不相同的栏目
    /// </summary>
    /// <param name="modelColumn"></param>
    /// <param name="enName"></param>
    private void ForAddColumn(M_Column modelColumn, string enName)
    {
        // Builds the next candidate from the last character alone. A last digit d is replaced by
        // d+1, and anything else gets "1" appended. The method recurses until Exists reports a
        // free name and then adds the column under that name. Example: if "news" is taken, try
        // "news1", then "news2"; when "news9" is taken, '9'+1 gives 10 and "news10". If "news10"
        // is taken, its last character '0' gives "news11". "news19" becomes "news110".
        string lastStr = enName.Substring(enName.Length - 1, 1);
        int lastId = 1;
        string newEnName = string.Empty;
        if (Function.CheckNumber(lastStr))
        {
            lastId = int.Parse(lastStr) + 1;
            newEnName = enName.Substring(0, enName.Length - 1) + lastId.ToString();
        }
        else
        {
            newEnName = enName + lastId.ToString();
        }
        if (!bllColumn.Exists(newEnName))
        {
            modelColumn.EnName = newEnName;
            bllColumn.Add(modelColumn);
        }
        else
        {
            ForAddColumn(modelColumn, newEnName);
        }
    }
}

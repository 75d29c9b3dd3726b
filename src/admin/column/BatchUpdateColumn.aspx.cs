/*
 * Applies one set of edits to many content columns at once from an admin form. Page_Load checks
 * the admin login on every request, and on the first request only it fills the column list, the
 * file-extension lists, the user-group and admin-group repeaters and the editor markup from the
 * site settings. Button2_Click walks every column selected in ListColumn and loads its model. It
 * overwrites only the properties whose companion checkbox is ticked, rewrites matching key=value
 * pairs inside the comma-separated Charge string section by section, rebuilds the per-group
 * add-data strings and saves each column. The controls filled on first load are the ones the click
 * handler reads back on postback, so the two must stay in step.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.ComponentModel;
using AjaxPro;
using D.Common;
using Newtonsoft.Json;
using D.Model;
using D.BLL;


public partial class admin_column_BatchUpdateColumn : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region 变量
    /// <summary>
    /// The business and model objects are created fresh with each page instance and are shared by
    /// Page_Load, the binding helpers and the click handler.
    /// </summary>
    B_Admin bllAdmin = new B_Admin();
    B_Column bllColumn = new B_Column();
    /// <summary>
    /// Reassigned for every selected column inside Button2_Click, so this initial empty model is
    /// never the one that gets saved.
    /// </summary>
    M_Column modelColumn = new M_Column();
    B_Site bllSite = new B_Site();
    /// <summary>
    /// Replaced by bllSite.GetModel() in Page_Load on every request before FilePostfixBind or the
    /// editor setup read it.
    /// </summary>
    M_Site modelSite = new M_Site();
    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();
    B_Common bllCommon = new B_Common();
    B_UserGroup bllUserGroup = new B_UserGroup();
    B_InsertWeb bllInsertWeb = new B_InsertWeb();
    B_ExpandField bllExpandField = new B_ExpandField();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    #endregion
    #region Profile属性和Context属性
    /// <summary>
    /// Gives the request's profile typed as DefaultProfile; the cast throws InvalidCastException if
    /// Context.Profile holds a different profile type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    /// <summary>
    /// Shortcut to the HttpApplication object serving the current request.
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    #endregion

    /// <summary>
    /// The login check and the site and site-user loading run on every request, postbacks included;
    /// everything under the IsPostBack test runs only on the first request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Called before any other work so the check comes ahead of both the first-load binding and
        // the postback click handler.
        bllAdmin.CheckIsLogin("Column");
        // Both models are reloaded on each request because the fields start out as empty models;
        // the point labels, the radio defaults, the extension lists and the editor choice all read
        // them.
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();

        if (!this.Page.IsPostBack)
        {
            // Registers B_Column with AjaxPro so the page's client script can call its
            // Ajax-exposed methods; this is needed only when the page is first rendered.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Column));

            // The skin stylesheet path is built from the current CSS name, e.g. a name of "blue"
            // gives ../css/skin/blue/css.css.
            this.CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            this.P_Go.ImageUrl = "../images/p_go.gif";

            // The point name goes to labels 3, 5, 6 and 8 and the point unit to labels 4 and 7.
            this.LitPoint3.Text = modelSiteUser.PointName;
            this.LitPoint4.Text = modelSiteUser.PointUnit;
            this.LitPoint5.Text = modelSiteUser.PointName;
            this.LitPoint6.Text = modelSiteUser.PointName;
            this.LitPoint7.Text = modelSiteUser.PointUnit;
            this.LitPoint8.Text = modelSiteUser.PointName;

            // The readonly attribute stops typing in the browser, but readonly inputs are still
            // posted, so these values reach Button2_Click when their checkboxes are ticked.
            this.txtColumnTemplate.Attributes.Add("readonly", "");
            this.txtInfoTemplate.Attributes.Add("readonly", "");


            // Both radio lists default to the site's IsHtml value as text. Each list needs an item
            // with exactly that value, and Button2_Click later runs bool.Parse on the selection,
            // so the item values must read as booleans such as "True" or "False".
            this.CreateInfoPage.SelectedValue = modelSite.IsHtml.ToString();
            this.IsCreate.SelectedValue = modelSite.IsHtml.ToString();
            // ListColumn is filled here, and Button2_Click works only from its items.
            this.ColumnTree();
            this.FilePostfixBind();

            //编辑器设置
            string isEdit = modelSite.Editor;
            // Only the setting "fckeditor" hides the plain txtExpandField5 box; any other editor
            // value leaves it visible.
            switch (isEdit)
            {
                case "fckeditor":
                    txtExpandField5.Style.Add("display", "none");
                    break;
            }
            // getEditorHTML returns two parts joined by '☂': part 0 goes to LitJs and part 1 to
            // LitContent. For fields 6 and 7 only part 1 is used, so part 0 is written to the page
            // once for all three editors. A result without the separator would throw
            // IndexOutOfRangeException on editor[1].
            string[] editor = D.BLL.B_Common.getEditorHTML("txtExpandField5", "99%", "400px", "user|0").Split('☂');
            LitJs.Text = editor[0];
            LitContent.Text = editor[1];
            editor = D.BLL.B_Common.getEditorHTML("txtExpandField6", "99%", "400px", "user|0").Split('☂');
            LitContent6.Text = editor[1];
            editor = D.BLL.B_Common.getEditorHTML("txtExpandField7", "99%", "400px", "user|0").Split('☂');
            LitContent7.Text = editor[1];


            // Admin groups are bound last. The admin add-data section of Button2_Click iterates
            // the RepAdminGroup rows.
            this.BindAdminGroup();
        }
    }

    /// <summary>
    /// 栏目树
    /// </summary>
    private void ColumnTree()
    {
        // The new DataTable is discarded at once and replaced by the result of GetColumnTree(0).
        DataTable dta = new DataTable();
        dta = bllColumn.GetColumnTree(0);
        // An empty tree adds nothing and leaves ListColumn empty, which sends Button2_Click to the
        // "no column specified" message.
        if (dta.Rows.Count > 0)
        {
            for (int i = 0; i < dta.Rows.Count; i++)
            {
                // Each row becomes an item with CnName as its text and ColId as its value;
                // Button2_Click parses that value into the column id it loads.
                ListColumn.Items.Add(new ListItem(dta.Rows[i]["CnName"].ToString(), dta.Rows[i]["ColId"].ToString()));
            }
        }
    }

    /// <summary>
    /// 加载扩展名
    /// </summary>
    private void FilePostfixBind()
    {
        // FilePostfix is a '|'-separated list; e.g. "html|htm|shtml" yields three items in each
        // extension list, each with the same text and value.
        string file = modelSite.FilePostfix;
        string[] arr = file.Split('|');
        for (int i = 0; i < arr.Length; i++)
        {
            ColumnExpandName.Items.Add(new ListItem(arr[i].ToString(), arr[i].ToString()));
            InfoExpandName.Items.Add(new ListItem(arr[i].ToString(), arr[i].ToString()));
        }
        // The first extension is preselected in both lists. Split always returns at least one
        // element, so Items[0] exists even for an empty setting, which then gives a single empty
        // item.
        this.ColumnExpandName.Items[0].Selected = true;
        this.InfoExpandName.Items[0].Selected = true;

        DataTable dt = new DataTable();
        // The same user-group table feeds the read-permission checkbox list, valued by
        // UserGroupId, and RepUserGroup, whose rows Button2_Click reads for member add-data.
        dt = bllUserGroup.GetAll();
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                CheckUserGroup.Items.Add(new ListItem(dt.Rows[i]["GroupName"].ToString(), dt.Rows[i]["UserGroupId"].ToString()));
            }
        }
        // The repeater is bound even when the table is empty; in that case the member add-data
        // string built later is empty.
        RepUserGroup.DataSource = dt;
        RepUserGroup.DataBind();
    }

    /// <summary>
    /// 加载管理员组
    /// </summary>
    private void BindAdminGroup()
    {
        // Every power group becomes a RepAdminGroup row. Each row's txtPowerId text must parse as
        // an integer when Button2_Click builds AdminAddData.
        DataTable dt = bllPowerGroup.GetAll();
        RepAdminGroup.DataSource = dt;
        RepAdminGroup.DataBind();
    }


    #region 确认修改
    /// <summary>
    /// Makes one GetModel/Update pair per selected column. Only the presence of items in ListColumn
    /// is tested, not whether any item is selected, so with items but no selection nothing is saved
    /// and the success message still appears.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (this.ListColumn.Items.Count > 0)
        {
            int ColumnId = 0;
            for (int k = 0; k < this.ListColumn.Items.Count; k++)
            {
                if (this.ListColumn.Items[k].Selected)
                {
                    try
                    {
                        ColumnId = int.Parse(this.ListColumn.Items[k].Value);
                    }
                    catch { }
                    // A null model means no column was found for the id; that item is skipped and
                    // the loop moves on.
                    modelColumn = bllColumn.GetModel(ColumnId);
                    if (modelColumn != null)
                    {
                        // Each property is overwritten only when its checkbox is ticked. Unticked
                        // properties keep the values loaded from the database, which lets one form
                        // edit a chosen subset of fields across many columns.
                        if (this.CheckImage.Checked == true)
                            modelColumn.Image = txtImage.Text;
                        if (this.CheckIsOut.Checked == true)
                            modelColumn.IsOut = bool.Parse(this.IsOut.SelectedValue);
                        if (this.CheckOutURL.Checked == true)
                            modelColumn.OutURL = txtOutURL.Text;
                        if (this.CheckKeyWords.Checked == true)
                            modelColumn.KeyWords = txtKeyWords.Text;
                        if (this.CheckDescription.Checked == true)
                            modelColumn.Description = txtDescription.Text;
                        // int.Parse throws FormatException on empty or non-numeric text, which
                        // ends the handler partway through the loop.
                        if (this.CheckOrderId.Checked == true)
                            modelColumn.OrderId = int.Parse(txtOrderId.Text);
                        if (this.CheckColumnTemplate.Checked == true)
                            modelColumn.ColumnTemplate = txtColumnTemplate.Text;
                        if (this.CheckInfoTemplate.Checked == true)
                            modelColumn.InfoTemplate = txtInfoTemplate.Text;
                        if (this.CheckColumnTemplate1.Checked == true)
                            modelColumn.MobileColumnTemplate = txtMobileColumnTemplate.Text;
                        if (this.CheckInfoTemplate1.Checked == true)
                            modelColumn.MobileInfoTemplate = txtMobileInfoTemplate.Text;
                        if (this.CheckColumnTemplate2.Checked == true)
                            modelColumn.WeiXinColumnTemplate = txtWeiXinColumnTemplate.Text;
                        if (this.CheckInfoTemplate2.Checked == true)
                            modelColumn.WeiXinInfoTemplate = txtWeiXinInfoTemplate.Text;
                        // bool.Parse accepts "True" or "False" in any letter case, so the radio
                        // item values must be one of those.
                        if (this.CheckIsCreate.Checked == true)
                            modelColumn.IsCreate = bool.Parse(this.IsCreate.SelectedValue);
                        if (this.CheckCreateInfoPage.Checked == true)
                            modelColumn.IsCreateInfo = bool.Parse(this.CreateInfoPage.SelectedValue);
                        // Save-directory choices are stored as integers, so these list item values
                        // must be numeric.
                        if (this.CheckColumnSaveDir.Checked == true)
                            modelColumn.ColumnSaveDir = int.Parse(this.ColumnSaveDir.SelectedValue);
                        if (CheckColumnExpandName.Checked == true)
                            modelColumn.ColumnExpandName = this.ColumnExpandName.SelectedValue;
                        if (CheckInfoSaveDir.Checked == true)
                            modelColumn.InfoSaveDir = int.Parse(InfoSaveDir.SelectedValue);
                        if (this.CheckInfoExpandName.Checked == true)
                            modelColumn.InfoExpandName = InfoExpandName.SelectedValue;
                        // Fields 1 and 2 are integers. Fields 3, 4 and 8 to 10 pass through
                        // Function.Encode, and fields 5 to 7, the editor-backed ones, pass through
                        // Function.HtmlEncode.
                        if (this.CheckExpandField1.Checked == true)
                            modelColumn.ExpandField1 = int.Parse(txtExpandField1.Text);
                        if (this.CheckExpandField2.Checked == true)
                            modelColumn.ExpandField2 = int.Parse(txtExpandField2.Text);
                        if (this.CheckExpandField3.Checked == true)
                            modelColumn.ExpandField3 = D.Common.Function.Encode(txtExpandField3.Text);
                        if (this.CheckExpandField4.Checked == true)
                            modelColumn.ExpandField4 = D.Common.Function.Encode(txtExpandField4.Text);
                        if (this.CheckExpandField5.Checked == true)
                            modelColumn.ExpandField5 = D.Common.Function.HtmlEncode(txtExpandField5.Text);
                        if (this.CheckExpandField6.Checked == true)
                            modelColumn.ExpandField6 = D.Common.Function.HtmlEncode(txtExpandField6.Text);
                        if (this.CheckExpandField7.Checked == true)
                            modelColumn.ExpandField7 = D.Common.Function.HtmlEncode(txtExpandField7.Text);
                        if (this.CheckExpandField8.Checked == true)
                            modelColumn.ExpandField8 = D.Common.Function.Encode(txtExpandField8.Text);
                        if (this.CheckExpandField9.Checked == true)
                            modelColumn.ExpandField9 = D.Common.Function.Encode(txtExpandField9.Text);
                        if (this.CheckExpandField10.Checked == true)
                            modelColumn.ExpandField10 = D.Common.Function.Encode(txtExpandField10.Text);
                        if (this.CheckIsExpandHtml.Checked == true)
                            modelColumn.IsExpandHtml = bool.Parse(this.RadIsExpandHtml.SelectedValue);
                        if (this.CheckParentExpand.Checked == true)
                            modelColumn.IsParentExpand = bool.Parse(this.RadioIsParentExpand.SelectedValue);
                        if (this.CheckIsAddData.Checked == true)
                            modelColumn.IsAddData = bool.Parse(IsAddData.SelectedValue);
                        if (this.CheckIsColumnTemplate.Checked == true)
                            modelColumn.IsColumnTemplate = bool.Parse(IsColumnTemplate.SelectedValue);

                        //绑定站点
                        if (this.CheckInsertWeb1.Checked == true)
                        {
                            // Selected site values are joined with commas and the trailing comma
                            // is dropped, e.g. selections 2 and 5 give "2,5". With nothing
                            // selected, InsertWebId becomes an empty string rather than keeping
                            // its old value.
                            string insertwebid = string.Empty;
                            for (int j = 0; j < CheckInsertWeb.Items.Count; j++)
                            {
                                if (CheckInsertWeb.Items[j].Selected)
                                    insertwebid += CheckInsertWeb.Items[j].Value + ",";
                            }
                            if (insertwebid.EndsWith(","))
                                insertwebid = insertwebid.Substring(0, insertwebid.Length - 1);
                            modelColumn.InsertWebId = insertwebid;
                        }

                        #region 收费设置
                        // Charge is a comma-separated list of Key=Value pairs. Each section below
                        // runs only when its checkbox is ticked: it splits the current Charge,
                        // replaces pairs whose key matches case-insensitively, copies every other
                        // pair unchanged and trims the trailing comma. A key missing from the
                        // stored string is never added, so such a column keeps lacking it.
                        string Charge = modelColumn.Charge;
                        string newCharge = string.Empty;
                        string[] tempCharge = Charge.Split(',');
                        newCharge = string.Empty;

                        // Rewrites ReadColumn with the radio value and ReadUserGroup with the
                        // checked group ids joined by '-', e.g. groups 3 and 7 give
                        // "ReadUserGroup=3-7". With no group checked the pair becomes
                        // "ReadUserGroup=".
                        if (this.CheckReadColumnPower.Checked == true)//栏目内容访问权限
                        {
                            for (int i = 0; i < tempCharge.Length; i++)//循环变量
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                // An entry without '=' yields a one-element array whose modStr[0]
                                // is the whole entry, so it falls through to the copy branch.
                                if (modStr[0].ToLower() == "readcolumn")//栏目内容访问权限
                                {
                                    newCharge += "ReadColumn=" + this.RadioReadColumn.SelectedValue + ",";
                                }
                                else if (modStr[0].ToLower() == "readusergroup")
                                {
                                    newCharge += "ReadUserGroup=";
                                    for (int j = 0; j < CheckUserGroup.Items.Count; j++)
                                    {
                                        if (CheckUserGroup.Items[j].Selected)
                                            newCharge += CheckUserGroup.Items[j].Value + "-";
                                    }
                                    // At this point the accumulated string ends with the group
                                    // list, so this removes only the '-' left after the last id.
                                    if (newCharge.ToString().EndsWith("-"))
                                        newCharge = newCharge.Substring(0, newCharge.Length - 1);
                                    newCharge += ",";
                                }
                                else
                                {
                                    // Unmatched pairs are copied as they are, including empty
                                    // entries; an empty Charge splits to one empty entry and comes
                                    // back as an empty string after the trim.
                                    newCharge += tempCharge[i] + ",";
                                }
                            }
                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            // Charge is reassigned only inside the ticked branch, so an unticked
                            // section passes it unchanged to the next one.
                            Charge = newCharge;
                        }


                        // The string is re-split from the possibly rewritten Charge so each
                        // section builds on the previous one's result. Each section touches its
                        // own keys, so no section overwrites another's change.
                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckReadInfo.Checked == true)//文章内容访问权限
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                if (modStr[0].ToLower() == "readinfo")//文章内容访问权限
                                {
                                    // ReadInfo becomes 1 when ReadInfo1 is checked and 2
                                    // otherwise; e.g. "ReadColumn=0,ReadInfo=1" with ReadInfo1
                                    // unchecked becomes "ReadColumn=0,ReadInfo=2".
                                    if (this.ReadInfo1.Checked == true)
                                        newCharge += "ReadInfo=1,";
                                    else
                                        newCharge += "ReadInfo=2,";
                                }
                                else
                                {
                                    newCharge += tempCharge[i] + ",";
                                }
                            }

                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }


                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckDownFile.Checked == true)//下载内容访问权限
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                if (modStr[0].ToLower() == "downfile")//下载内容访问权限
                                {
                                    // Same two-state rule for DownFile: 1 when DownFile1 is
                                    // checked, otherwise 2.
                                    if (this.DownFile1.Checked == true)
                                        newCharge += "DownFile=1,";
                                    else
                                        newCharge += "DownFile=2,";
                                }
                                else
                                {
                                    newCharge += tempCharge[i] + ",";
                                }
                            }
                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }


                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckAuditing.Checked == true)//是否需要审核
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                if (modStr[0].ToLower() == "auditing")//是否需要审核
                                {
                                    // Auditing takes the selected radio value as it is.
                                    newCharge += "Auditing=" + this.RadAuditing.SelectedValue + ",";
                                }
                                else
                                {
                                    newCharge += tempCharge[i] + ",";
                                }
                            }
                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }



                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckConsumePoint.Checked == true)//查看需要扣点
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                if (modStr[0].ToLower() == "consumepoint")//查看需要扣点
                                {
                                    // Text-box values are inserted verbatim. A ',' or '=' inside
                                    // one would be read as a separator the next time Charge is
                                    // split, so values stored in Charge must not contain them.
                                    newCharge += "ConsumePoint=" + txtConsumePoint.Text + ",";
                                }
                                else
                                {
                                    newCharge += tempCharge[i] + ",";
                                }
                            }
                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }


                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckRefrainCharge.Checked == true)//查看免
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                // This single pass rewrites three keys: RefrainCharge,
                                // RefrainChargeHour and RefrainChargeNum. The last two take their
                                // text boxes verbatim.
                                switch (modStr[0].ToLower())
                                {
                                    case "refraincharge"://查看免
                                        // The buttons are tested in order 1 to 6 and the first
                                        // checked one wins, e.g. only RefrainCharge4 checked gives
                                        // "RefrainCharge=4". With none checked the value is 0.
                                        if (RefrainCharge1.Checked)
                                        {
                                            newCharge += "RefrainCharge=1,";
                                        }
                                        else if (RefrainCharge2.Checked)
                                        {
                                            newCharge += "RefrainCharge=2,";
                                        }
                                        else if (RefrainCharge3.Checked)
                                        {
                                            newCharge += "RefrainCharge=3,";
                                        }
                                        else if (RefrainCharge4.Checked)
                                        {
                                            newCharge += "RefrainCharge=4,";
                                        }
                                        else if (RefrainCharge5.Checked)
                                        {
                                            newCharge += "RefrainCharge=5,";
                                        }
                                        else if (RefrainCharge6.Checked)
                                        {
                                            newCharge += "RefrainCharge=6,";
                                        }
                                        else
                                        {
                                            newCharge += "RefrainCharge=0,";
                                        }
                                        break;
                                    case "refrainchargehour"://查看免
                                        newCharge += "RefrainChargeHour=" + txtRefrainChargeHour.Text + ",";
                                        break;
                                    case "refrainchargenum"://查看免
                                        newCharge += "RefrainChargeNum=" + txtRefrainChargeNum.Text + ",";
                                        break;
                                    default:
                                        newCharge += tempCharge[i] + ",";
                                        break;
                                }
                            }

                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }


                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckPointProportion.Checked == true)//积分比例
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                if (modStr[0].ToLower() == "pointproportion")//积分比例
                                {
                                    // PointProportion takes the text box value verbatim.
                                    newCharge += "PointProportion=" + txtPointProportion.Text + ",";
                                }
                                else
                                {
                                    newCharge += tempCharge[i] + ",";
                                }
                            }
                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }


                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckFileConsumePoint.Checked == true)//下载文件需要扣点
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                if (modStr[0].ToLower() == "fileconsumepoint")//下载文件需要扣点
                                {
                                    // FileConsumePoint takes the text box value verbatim.
                                    newCharge += "FileConsumePoint=" + txtFileConsumePoint.Text + ",";
                                }
                                else
                                {
                                    newCharge += tempCharge[i] + ",";
                                }
                            }
                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }


                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckFileRefrainCharge.Checked == true)//下载文件免
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                // Mirrors the RefrainCharge section for file downloads, rewriting
                                // FileRefrainCharge, FileRefrainChargeHour and
                                // FileRefrainChargeNum in one pass.
                                switch (modStr[0].ToLower())
                                {
                                    case "filerefraincharge"://下载文件免
                                        // The first checked button from FileRefrainCharge1 to 6
                                        // gives the value; with none checked it is 0.
                                        if (FileRefrainCharge1.Checked)
                                        {
                                            newCharge += "FileRefrainCharge=1,";
                                        }
                                        else if (FileRefrainCharge2.Checked)
                                        {
                                            newCharge += "FileRefrainCharge=2,";
                                        }
                                        else if (FileRefrainCharge3.Checked)
                                        {
                                            newCharge += "FileRefrainCharge=3,";
                                        }
                                        else if (FileRefrainCharge4.Checked)
                                        {
                                            newCharge += "FileRefrainCharge=4,";
                                        }
                                        else if (FileRefrainCharge5.Checked)
                                        {
                                            newCharge += "FileRefrainCharge=5,";
                                        }
                                        else if (FileRefrainCharge6.Checked)
                                        {
                                            newCharge += "FileRefrainCharge=6,";
                                        }
                                        else
                                        {
                                            newCharge += "FileRefrainCharge=0,";
                                        }
                                        break;
                                    case "filerefrainchargehour"://下载文件免
                                        newCharge += "FileRefrainChargeHour=" + txtFileRefrainChargeHour.Text + ",";
                                        break;
                                    case "filerefrainchargenum"://下载文件免
                                        newCharge += "FileRefrainChargeNum=" + txtFileRefrainChargeNum.Text + ",";
                                        break;
                                    default:
                                        newCharge += tempCharge[i] + ",";
                                        break;
                                }
                            }

                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }


                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckFilePointProportion.Checked == true)//文件下载积分比例
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                if (modStr[0].ToLower() == "filepointproportion")//文件下载积分比例
                                {
                                    // FilePointProportion takes the text box value verbatim.
                                    newCharge += "FilePointProportion=" + txtFilePointProportion.Text + ",";
                                }
                                else
                                {
                                    newCharge += tempCharge[i] + ",";
                                }
                            }
                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }


                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckIpLimit.Checked == true)//是否启用IP限制
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                if (modStr[0].ToLower() == "iplimit")//是否启用IP限制
                                {
                                    // Matching lowercases the stored key but the output uses fixed
                                    // casing, so e.g. "iplimit=0" is written back as "IPLimit=1"
                                    // when the radio value is 1.
                                    newCharge += "IPLimit=" + RadioIpLimit.SelectedValue + ",";
                                }
                                else
                                {
                                    newCharge += tempCharge[i] + ",";
                                }
                            }
                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }

                        tempCharge = Charge.Split(',');
                        newCharge = string.Empty;
                        if (this.CheckDiyInfoSaveDir.Checked == true)//自定义文章发布目录
                        {
                            for (int i = 0; i < tempCharge.Length; i++)
                            {
                                string[] modStr = tempCharge[i].Split('=');
                                if (modStr[0].ToLower() == "diyinfosavedir")//自定义文章发布目录
                                {
                                    // The directory text is passed through Function.UrlEncode
                                    // before it is stored as the DiyInfoSaveDir value.
                                    newCharge += "DiyInfoSaveDir=" + D.Common.Function.UrlEncode(txtDiyInfoSaveDir.Text) + ",";
                                }
                                else
                                {
                                    newCharge += tempCharge[i] + ",";
                                }
                            }
                            if (newCharge.EndsWith(","))
                                newCharge = newCharge.Substring(0, newCharge.Length - 1);
                            Charge = newCharge;
                        }
                        // Written back even when no section was ticked; in that case it equals the
                        // value that was loaded.
                        modelColumn.Charge = Charge;
                        #endregion

                        #region 会员添加
                        // Builds one entry per repeater row, ticked or not, as
                        // GroupId=List|Insert|Edit with 1 for a checked box and 0 otherwise,
                        // joined by commas; e.g. two rows give "2=1|1|0,5=0|0|0". The whole
                        // UserAddData is replaced, so every listed group gets exactly the rights
                        // shown on the form.
                        if (this.CheckUserAddData.Checked == true)
                        {
                            string UseAddData = string.Empty;
                            for (int j = 0; j < RepUserGroup.Items.Count; j++)
                            {
                                // Each row's hidden txtUserGroupId must hold an integer; int.Parse
                                // throws on anything else.
                                int GroupId = int.Parse(((TextBox)RepUserGroup.Items[j].FindControl("txtUserGroupId")).Text);
                                string iList = "0";
                                if (((CheckBox)RepUserGroup.Items[j].FindControl("CheckList")).Checked == true) iList = "1";
                                string iInsert = "0";
                                if (((CheckBox)RepUserGroup.Items[j].FindControl("CheckInsert")).Checked == true) iInsert = "1";
                                string iEdit = "0";
                                if (((CheckBox)RepUserGroup.Items[j].FindControl("CheckEdit")).Checked == true) iEdit = "1";
                                UseAddData = UseAddData + GroupId + "=" + iList + "|" + iInsert + "|" + iEdit + "," + "";
                            }
                            if (UseAddData.EndsWith(","))
                                UseAddData = UseAddData.Substring(0, UseAddData.Length - 1);
                            modelColumn.UserAddData = UseAddData;
                        }

                        // Uses the same format for admin groups, taking each group id from
                        // txtPowerId in the RepAdminGroup rows.
                        if (this.CheckAdminAddData.Checked == true)
                        {
                            string UseAddData = string.Empty;
                            for (int j = 0; j < RepAdminGroup.Items.Count; j++)
                            {
                                int GroupId = int.Parse(((TextBox)RepAdminGroup.Items[j].FindControl("txtPowerId")).Text);
                                string iList = "0";
                                if (((CheckBox)RepAdminGroup.Items[j].FindControl("CheckList")).Checked == true) iList = "1";
                                string iInsert = "0";
                                if (((CheckBox)RepAdminGroup.Items[j].FindControl("CheckInsert")).Checked == true) iInsert = "1";
                                string iEdit = "0";
                                if (((CheckBox)RepAdminGroup.Items[j].FindControl("CheckEdit")).Checked == true) iEdit = "1";
                                UseAddData = UseAddData + GroupId + "=" + iList + "|" + iInsert + "|" + iEdit + "," + "";
                            }
                            if (UseAddData.EndsWith(","))
                                UseAddData = UseAddData.Substring(0, UseAddData.Length - 1);
                            modelColumn.AdminAddData = UseAddData;
                        }
                        #endregion
                        // Each column is saved as soon as its edits are applied, so an exception
                        // on a later column leaves the earlier ones updated.
                        bllColumn.Update(modelColumn);
                    }
                }
            }
            // Reached after the loop whatever was selected. AdminMsg gets 1 here and 0 in the
            // empty-list case below, along with HTML list items that link back to the column list.
            D.Common.Function.AdminMsg(1, "<li>成功批量修改栏目</li><li><a href='column/columnlist.aspx'>返回栏目列表</a></li>");
        }
        else
        {
            // Shown only when ListColumn has no items at all. The message links to the column list
            // and back to this page.
            D.Common.Function.AdminMsg(0, "<li>无指定任何栏目</li><li><a href='column/columnlist.aspx'>返回栏目列表</a> <a href='column/BatchUpdateColumn.aspx'>重新修改</a></li>");
        }
    }
    #endregion
}

/*
 * Admin page that creates or edits one user-power record: a name, a model (display name plus table
 * name), a power type, a set of allowed user groups and three encoded display texts. Page_Load
 * checks the login and reads the optional Id from the query string. On first load it fills the
 * model dropdown and group checkboxes, then GetShow copies an existing record into them, so the
 * list binding must come first. Button14_Click reads the controls back into modelUserPowerInfo and
 * adds a record or updates one depending on whether Id is zero. Changing the model rebinds the
 * three field lists.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;

public class admin_info_SetPowerInfo : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected ScriptManager ScriptManager1;
    protected TextBox txtName;
    protected DropDownList DropModel;
    protected RadioButtonList RadioPowerType;
    protected CheckBoxList CheckUserGroup;
    protected DataList DataList1;
    protected TextBox txtPowerShow;
    protected DataList DataList3;
    protected TextBox txtNoLoginShow;
    protected DataList DataList2;
    protected TextBox txtNoPowerShow;
    protected Button Button14;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
 
    D.BLL.B_UserPowerInfo bllUserPowerInfo = new D.BLL.B_UserPowerInfo();
    /// <summary>
    /// Shared by GetShow and Button14_Click, but each request gets a new page instance, so values
    /// loaded in GetShow do not carry over to a postback.
    /// </summary>
    D.Model.M_UserPowerInfo modelUserPowerInfo = new D.Model.M_UserPowerInfo();
    /// <summary>
    /// Zero means add mode. It stays zero when the query value is missing or not a valid integer,
    /// because the conversion error is swallowed.
    /// </summary>
    int Id;
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)(this.Context.Profile); }
    }
    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin(); //检测是否登录

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // Runs on every request, postbacks included, so the click handler sees the same Id
                // as the first load did.
                Id = Convert.ToInt32(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindModel();
            BindUserGroup();
            //绑定要编辑的内容
            if (Id != 0)
            {
                GetShow();
            }
        }
    }

    //绑定模型
    private void BindModel()
    {

        DataTable dtModel = bllInfoModel.GetList();
        for (int i = 0; i < dtModel.Rows.Count; i++)
        {
            // Item text is ModelName and value is TableName. The click handler stores both, and
            // GetShow selects the item by TableName.
            DropModel.Items.Add(new ListItem(dtModel.Rows[i]["ModelName"].ToString(), dtModel.Rows[i]["TableName"].ToString()));
        }

    }
    //绑定用户组
    private void BindUserGroup()
    {
        DataTable dtUserGroup = bllUserGroup.GetAll();
        for (int i = 0; i < dtUserGroup.Rows.Count; i++)
        {
            CheckUserGroup.Items.Add(new ListItem(dtUserGroup.Rows[i]["GroupName"].ToString(), dtUserGroup.Rows[i]["UserGroupId"].ToString()));
        }
    }

    //提交
    protected void Button14_Click(object sender, EventArgs e)
    {
        
        modelUserPowerInfo.Name = txtName.Text.Trim();
        modelUserPowerInfo.ModelName = DropModel.SelectedItem.Text; 
        modelUserPowerInfo.TableName = DropModel.SelectedValue;
        modelUserPowerInfo.PowerType = Int32.Parse((RadioPowerType.SelectedValue)); ;

        // Groups are saved as a pipe-delimited string with a leading and trailing pipe. For
        // example, selecting groups 2 and 5 gives "|2|5|", and selecting none gives "|". GetShow
        // relies on this wrapping.
        string strUserGroup = "|";
        if (CheckUserGroup.Items.Count > 0)
        {
            for (int i = 0; i < CheckUserGroup.Items.Count; i++)
            {
                if (CheckUserGroup.Items[i].Selected)

                    strUserGroup += CheckUserGroup.Items[i].Value + "|";
            }
        }
        modelUserPowerInfo.UserGroup = strUserGroup;
        modelUserPowerInfo.PowerShow = Function.Encode(txtPowerShow.Text);
        modelUserPowerInfo.NoLoginShow = Function.Encode(txtNoLoginShow.Text);
        modelUserPowerInfo.NoPowerShow = Function.Encode(txtNoPowerShow.Text);

        modelUserPowerInfo.AddTime = System.DateTime.Now;
        modelUserPowerInfo.UpdateTime = System.DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new record's id, which then fills the edit link in the message.
            Id = bllUserPowerInfo.Add(modelUserPowerInfo);
            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='info/PowerInfoList.aspx'>返回信息列表</a> <a href='info/setpowerinfo.aspx?Id=" + Id + "'>修改信息</a> <a href='info/setpowerinfo.aspx'>继续添加</a></li>");
        }
        else
        {
            modelUserPowerInfo.Id = Id;
            bllUserPowerInfo.Update(modelUserPowerInfo);
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='info/PowerInfoList.aspx'>返回信息列表</a> <a href='info/setpowerinfo.aspx?Id=" + Id + "'>修改信息</a> <a href='info/setpowerinfo.aspx'>继续添加</a></li>");
        }
    }

    //模型切换
    protected void DropModel_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindField(DropModel.SelectedValue);
    }
    /// <summary>
    /// 绑定字段名
    /// </summary>
    private void BindField(string tableName)
    {        
        DataTable dt = new DataTable();
        // When the selected value is "0", none of the lists is bound.
        if (tableName != "0")
        {
          
            // The same field table is the data source for all three DataLists.
            dt = bllField.GetList(tableName);
            DataList1.DataSource = dt;
            DataList1.DataBind();
            DataList2.DataSource = dt;
            DataList2.DataBind();

            DataList3.DataSource = dt;
            DataList3.DataBind();
            
        }
       
    }

    /// <summary>
    ///  获得已有信息
    /// </summary>
    private void GetShow()
    {

        modelUserPowerInfo = bllUserPowerInfo.GetModel(Id);
        txtName.Text = modelUserPowerInfo.Name;
        // Setting SelectedValue needs the items that BindModel already added. The dropdown is then
        // disabled so an edit keeps the record's table.
        DropModel.SelectedValue = modelUserPowerInfo.TableName;
        DropModel.Enabled = false;
        BindField(modelUserPowerInfo.TableName);

        RadioPowerType.SelectedValue = modelUserPowerInfo.PowerType.ToString();
        
        txtPowerShow.Text = Function.Decode(modelUserPowerInfo.PowerShow);
        txtNoLoginShow.Text = Function.Decode(modelUserPowerInfo.NoLoginShow);
        txtNoPowerShow.Text =Function.Decode( modelUserPowerInfo.NoPowerShow);
        if (CheckUserGroup.Items.Count > 0)
        {
            for (int i = 0; i < CheckUserGroup.Items.Count; i++)
            {
                // Searching for the id with a pipe on each side matches whole ids only. In "|12|",
                // value 1 searches for "|1|" and is not found, while 12 is found.
                if (modelUserPowerInfo.UserGroup.IndexOf("|" + CheckUserGroup.Items[i].Value + "|") != -1)
                    CheckUserGroup.Items[i].Selected = true;
            }
        }

        RadioPowerType.SelectedValue = modelUserPowerInfo.PowerType.ToString();
    }
}

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using AjaxPro;

public class Garvanex_aspx_Form_User_Set_1 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlLink CssName;
    protected HtmlHead Head1;
    protected TextBox FilePicPath;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Image P_Go;
    protected Literal LitModelName;
    protected Literal LitSetName;
    protected TextBox ObriLin_Name;
    protected TextBox ObriLin_qq;
    protected TextBox ObriLin_HomePage;
    protected TextBox ObriLin_msn;
    protected TextBox ObriLin_Email;
    protected TextBox ObriLin_Content;
    protected RadioButtonList ObriLin_IsPrivate;
    protected RadioButtonList ObriLin_Face;
    protected Button Button1;
    protected HtmlForm form1;
    private int Id;
    private DataRow RowInfo;
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    private D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Form bllForm = new D.BLL.B_Form();
    D.Model.M_Form modelForm = new D.Model.M_Form();
    D.BLL.B_FilterWord bllFilterWord = new D.BLL.B_FilterWord();
    D.BLL.B_InsideLink bllInsideLink = new D.BLL.B_InsideLink();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_Tag bllTag = new D.BLL.B_Tag();
    D.Model.M_Tag modelTag = new D.Model.M_Tag();
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();
    D.Model.M_Admin modelAdmin = new D.Model.M_Admin();
    D.BLL.B_UpLoadPic bllUploadPic = new D.BLL.B_UpLoadPic();
    D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();
    private int PowerId;
    string DownFilePicPath = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
        Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (Id != 0)
            RowInfo = bllInfo.GetInfo("D_F_GuestBook", "Id", Id);
        if (Id != 0 && (RowInfo == null || RowInfo["UserId"].ToString() != modelUser.UserId.ToString()))
            D.Common.Function.UserMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        modelForm = bllForm.GetModel("D_F_GuestBook");
        modelSite = bllSite.GetModel();
        DownFilePicPath = modelForm.UploadPath;
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            LitModelName.Text = "<a href='infolist.aspx?FormId=" + modelForm.FormId.ToString() + "'>在线留言</a>";
            if (Id == 0)
            {
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitSetName.Text = "编辑信息";
            }
            FilePicPath.Text = modelForm.UploadPath + "|" + modelForm.UploadSize;
            ObriLin_IsPrivate.SelectedValue = "True";
            DataTable dt = new DataTable();
            dt = bllDictionary.GetList(3645);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    this.ObriLin_Face.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));
                }
                ObriLin_Face.Items[0].Selected = true;
            }
            dt.Dispose(); dt.Clear();
            if (Id != 0)
            {
                GetShow();
            }
        }

    }
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (modelForm.IsValidate && Session["CheckCode"] == null)
            D.Common.Function.AdminMsg(0, "<li>你在登陆页面停留的时间过长，验证码已失效</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
        Exists();
        DateTime myDateTime = DateTime.Now;
        TimeSpan ts = new TimeSpan(0);
        DateTime ts1 = myDateTime.Add(ts);
        string AddTime = ts1.ToString();
        if (Id != 0)
            AddTime = RowInfo["AddTime"].ToString();


        string Ip = D.Common.Function.GetIp();
        if (Id != 0)
            Ip = RowInfo["Ip"].ToString();


        string Name = D.Common.Function.Encode(ObriLin_Name.Text.Trim());

        string qq = D.Common.Function.Encode(ObriLin_qq.Text.Trim());

        string HomePage = D.Common.Function.Encode(ObriLin_HomePage.Text.Trim());

        string msn = D.Common.Function.Encode(ObriLin_msn.Text.Trim());

        string Email = D.Common.Function.Encode(ObriLin_Email.Text.Trim());

        string Content = D.Common.Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(ObriLin_Content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}"), DownFilePicPath));

        string IsPrivate = ObriLin_IsPrivate.SelectedValue;

        string Face_Id = "0";
        string Face = string.Empty;
        try
        {
            Face_Id = ObriLin_Face.SelectedValue;
            Face = ObriLin_Face.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }

        string AdminReply = string.Empty;
        if (Id != 0)
            AdminReply = RowInfo["AdminReply"].ToString();


        DateTime myDateTime1 = DateTime.Now;
        TimeSpan ts2 = new TimeSpan(0);
        DateTime ts3 = myDateTime1.Add(ts2);
        string ReplyTime = ts3.ToString();
        if (Id != 0)
            ReplyTime = RowInfo["ReplyTime"].ToString();

        string cdsA = "";
        int cdsA_Id = 0;
        int fdsa_Id = 0;
        string fdsa = "";
        if (Id != 0)
        {
            cdsA = RowInfo["cdsA"].ToString();
            try
            {
                cdsA_Id = int.Parse(RowInfo["cdsA_Id"].ToString());
            }
            catch { }
            fdsa = RowInfo["fdsa"].ToString();
            try
            {
                fdsa_Id = int.Parse(RowInfo["fdsa_Id"].ToString());
            }
            catch { }
        }


        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(string)));

        DataRow dr = null;
        dr = dt.NewRow();
        dr[0] = "AddTime";
        dr[1] = AddTime;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "Ip";
        dr[1] = Ip;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "Name";
        dr[1] = Name;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "qq";
        dr[1] = qq;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "HomePage";
        dr[1] = HomePage;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "msn";
        dr[1] = msn;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "Email";
        dr[1] = Email;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "Content";
        dr[1] = Content;
        dr[2] = "LongVarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "IsPrivate";
        dr[1] = IsPrivate;
        dr[2] = "Boolean";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "Face";
        dr[1] = Face;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "Face_Id";
        dr[1] = Face_Id;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "AdminReply";
        dr[1] = AdminReply;
        dr[2] = "LongVarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "ReplyTime";
        dr[1] = ReplyTime;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "cdsA";
        dr[1] = cdsA;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "cdsA_Id";
        dr[1] = cdsA_Id;
        dr[2] = "Integer";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "fdsa";
        dr[1] = fdsa;
        dr[2] = "VarChar";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "fdsa_Id";
        dr[1] = fdsa_Id;
        dr[2] = "Integer";
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr[0] = "UserId";
        dr[1] = modelUser.UserId;
        dr[2] = "Integer";
        dt.Rows.Add(dr);

        if (Id != 0)
        {
            dr = dt.NewRow();
            dr[0] = "Id";
            dr[1] = Id;
            dr[2] = "Integer";
            dt.Rows.Add(dr);
        }

        if (Id == 0)
        {
            Id = bllModel.AddInfoModel("D_F_GuestBook", dt);
            D.Common.Function.UserMsg(1, "<li>成功添加信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_1.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_1.aspx'>继续添加信息</a></li>");

        }
        else
        {
            bllModel.UpdateInfoModel("D_F_GuestBook", dt, "Id");
            D.Common.Function.UserMsg(1, "<li>成功修改信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_1.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_1.aspx'>继续添加信息</a></li>");

        }

    }
    private void Exists()
    {

        if (ObriLin_Email.Text.Trim().Length == 0)
        {
            D.Common.Function.UserMsg(0, "<li>Email地址不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (!System.Text.RegularExpressions.Regex.IsMatch(ObriLin_Email.Text.Trim(), @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
        {
            D.Common.Function.UserMsg(0, "<li>Email地址输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        }

    }
    private void GetShow()
    {
        ObriLin_Name.Text = D.Common.Function.Decode(RowInfo["Name"].ToString());
        ObriLin_qq.Text = D.Common.Function.Decode(RowInfo["qq"].ToString());
        ObriLin_HomePage.Text = D.Common.Function.Decode(RowInfo["HomePage"].ToString());
        ObriLin_msn.Text = D.Common.Function.Decode(RowInfo["msn"].ToString());
        ObriLin_Email.Text = D.Common.Function.Decode(RowInfo["Email"].ToString());

        ObriLin_Content.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(System.Text.RegularExpressions.Regex.Replace(RowInfo["Content"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", System.Text.RegularExpressions.RegexOptions.IgnoreCase), DownFilePicPath));

        ObriLin_IsPrivate.SelectedValue = RowInfo["IsPrivate"].ToString();
        ObriLin_Face.SelectedValue = RowInfo["Face_Id"].ToString();

    }

}

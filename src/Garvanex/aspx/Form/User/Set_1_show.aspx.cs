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

public class Garvanex_aspx_Form_User_Set_1_show : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private int Id;
    private DataRow RowInfo;
    protected HtmlLink CssName;
    protected HtmlHead Head1;
    protected TextBox FilePicPath;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Image P_Go;
    protected Literal LitModelName;
    protected Literal LitSetName;
    protected Literal ObriLin_Name;
    protected Literal ObriLin_qq;
    protected Literal ObriLin_HomePage;
    protected Literal ObriLin_msn;
    protected Literal ObriLin_Email;
    protected Literal ObriLin_Content;
    protected Literal ObriLin_IsPrivate;
    protected Literal ObriLin_Face;
    protected HtmlForm form1;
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
    D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();
    private int PowerId;
    string DownFilePicPath = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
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
        modelForm = bllForm.GetModel("D_F_GuestBook");
        modelSite = bllSite.GetModel();
        DownFilePicPath = modelForm.UploadPath;
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            LitModelName.Text = "<a href='infolist.aspx?FormId=" + modelForm.FormId.ToString() + "'>在线留言</a>";

            if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 0))
            {
                D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无查看权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            LitSetName.Text = "查看信息";
            FilePicPath.Text = modelForm.UploadPath + "|" + modelForm.UploadSize;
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
    private void GetShow()
    {
        ObriLin_Name.Text = RowInfo["Name"].ToString();
        ObriLin_qq.Text = RowInfo["qq"].ToString();
        ObriLin_HomePage.Text = RowInfo["HomePage"].ToString();
        ObriLin_msn.Text = RowInfo["msn"].ToString();
        ObriLin_Email.Text = RowInfo["Email"].ToString();

        ObriLin_Content.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(System.Text.RegularExpressions.Regex.Replace(RowInfo["Content"].ToString(), "{D:PAGE}", "<div style=\"page-break-after: always\"><span style=\"display: none\">&nbsp;</span></div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase), DownFilePicPath));

        try
        {
            ObriLin_IsPrivate.Text = D.Common.Function.GetStyleTrue(RowInfo["IsPrivate"].ToString());
        }
        catch
        {
            ObriLin_IsPrivate.Text = RowInfo["IsPrivate"].ToString();
        }
        ObriLin_Face.Text = RowInfo["Face"].ToString();

    }

}

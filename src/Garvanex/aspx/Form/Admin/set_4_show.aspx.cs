using System.Data;
using D.Common;
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxPro;
using D.BLL;
using D.Model;

public partial class Garvanex_aspx_Form_Admin_Set_4_show : System.Web.UI.Page
{
    B_Column bllColumn = new B_Column();
    B_Model bllModel = new B_Model();
    B_Dictionary bllDictionary = new B_Dictionary();
    B_Admin bllAdmin = new B_Admin();
    B_Form bllForm = new B_Form();
    M_Form modelForm = new M_Form();
    B_FilterWord bllFilterWord = new B_FilterWord();
    B_InsideLink bllInsideLink = new B_InsideLink();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_Create bllCreate = new B_Create();
    B_Tag bllTag = new B_Tag();
    M_Tag modelTag = new M_Tag();
    B_Info bllInfo = new B_Info();
    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    M_Admin modelAdmin = new M_Admin();
    B_ModelPicPath bllModelPicPath = new B_ModelPicPath();

    int Id = 0;
    DataRow RowInfo = null;
    string DownFilePicPath = string.Empty;
    int PowerId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower == true)
        {
            PowerId = modelAdmin.PowerId;
        }
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Linkage));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Common));
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            { }
        }
        if (Id != 0)
        {
            RowInfo = bllInfo.GetInfo("D_F_ddammmm", "Id", Id);
        }
        modelForm = bllForm.GetModel("D_F_ddammmm");
        modelSite = bllSite.GetModel();
        DownFilePicPath = modelForm.UploadPath;
        if (!this.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            this.P_Go.ImageUrl = "../images/p_go.gif";
            this.LitModelName.Text = "<a href='infolist.aspx?FormId=" + modelForm.FormId + "'>在线留言_复制</a>";
            if (bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 0) == false)
            {
                D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无查看权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            this.LitSetName.Text = "查看信息";
            FilePicPath.Text = modelForm.UploadPath + "|" + modelForm.UploadSize;
            if (Id != 0)
            {
                GetShow();
            }
        }
    }

    #region getshow
    private void GetShow()
    {
        this.ObriLin_Name.Text = RowInfo["Name"].ToString();
        this.ObriLin_qq.Text = RowInfo["qq"].ToString();
        this.ObriLin_HomePage.Text = RowInfo["HomePage"].ToString();
        this.ObriLin_msn.Text = RowInfo["msn"].ToString();
        this.ObriLin_Email.Text = RowInfo["Email"].ToString();
        this.ObriLin_Content.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Content"].ToString(), "{D:PAGE}", "<div style=\"page-break-after: always\"><span style=\"display: none\">&nbsp;</span></div>", RegexOptions.IgnoreCase), DownFilePicPath));
        try
        {
            this.ObriLin_IsPrivate.Text = D.Common.Function.GetStyleTrue(RowInfo["IsPrivate"].ToString());
        }
        catch
        {
            this.ObriLin_IsPrivate.Text = RowInfo["IsPrivate"].ToString();
        }
        this.ObriLin_Face.Text = RowInfo["Face"].ToString();
        this.ObriLin_AdminReply.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["AdminReply"].ToString(), "{D:PAGE}", "<div style=\"page-break-after: always\"><span style=\"display: none\">&nbsp;</span></div>", RegexOptions.IgnoreCase), DownFilePicPath));
        this.ObriLin_ReplyTime.Text = RowInfo["ReplyTime"].ToString();
    }
    #endregion
}

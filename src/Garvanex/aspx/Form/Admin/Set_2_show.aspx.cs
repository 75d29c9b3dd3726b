using System;

using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using D.Common;
using D.BLL;
using D.Model;

public partial class Garvanex_aspx_Form_Admin_Set_2_show : System.Web.UI.Page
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

    int Id;
    DataRow RowInfo;
    int PowerId;

    string DownFilePicPath = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower) { PowerId = modelAdmin.PowerId; }

        //注册AJAX
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (Id != 0)//不为零时获取RowInfo
        {
            RowInfo = bllInfo.GetInfo("D_F_aaaa", "Id", Id);
        }
        modelForm = bllForm.GetModel("D_F_aaaa");
        modelSite = bllSite.GetModel();

        //下载文件用的图片地址
        DownFilePicPath = modelForm.UploadPath;

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            LitModelName.Text = "<a href='infolist.aspx?FormId=" + modelForm.FormId + "'>在线留言_复制</a>";

            //判断权限
            if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 0))
            {
                D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无查看权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            LitSetName.Text = "查看信息";
            //文件库
            FilePicPath.Text = modelForm.UploadPath + "|" + modelForm.UploadSize;
            if (Id != 0)//不为零时显示
            {
                GetShow();
            }
        }

    }
    /// <summary>
    /// 查看时读取值
    /// </summary>
    private void GetShow()
    {
        ObriLin_Name.Text = RowInfo["Name"].ToString();
        ObriLin_qq.Text = RowInfo["qq"].ToString();
        ObriLin_HomePage.Text = RowInfo["HomePage"].ToString();
        ObriLin_msn.Text = RowInfo["msn"].ToString();
        ObriLin_Email.Text = RowInfo["Email"].ToString();
        ObriLin_Content.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Content"].ToString(), @"{D:PAGE}", @"<div style=""page-break-after: always""><span style=""display: none"">&nbsp;</span></div>", RegexOptions.IgnoreCase), DownFilePicPath));
        try { ObriLin_IsPrivate.Text = D.Common.Function.GetStyleTrue(RowInfo["IsPrivate"].ToString()); } catch { ObriLin_IsPrivate.Text = RowInfo["IsPrivate"].ToString(); }
        ObriLin_Face.Text = RowInfo["Face"].ToString();
        ObriLin_AdminReply.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["AdminReply"].ToString(), @"{D:PAGE}", @"<div style=""page-break-after: always""><span style=""display: none"">&nbsp;</span></div>", RegexOptions.IgnoreCase), DownFilePicPath));
        ObriLin_ReplyTime.Text = RowInfo["ReplyTime"].ToString();
    }
}

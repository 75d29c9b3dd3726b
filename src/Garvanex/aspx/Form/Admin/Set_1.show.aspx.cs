/*
 * Shows one guest-book record from D_F_GuestBook to an admin in read-only form. Page_Load works
 * out the permission id the same way as the edit page and loads the row for a nonzero Id. On the
 * first GET it checks view permission (code 0) before GetShow copies the row's fields into display
 * controls. Nothing in this page writes data back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using System.Text.RegularExpressions;
using D.Common;
using AjaxPro;


public partial class Garvanex_aspx_Form_Admin_Set_1_show : System.Web.UI.Page
{
    private B_Column bllColumn = new B_Column();
    private B_Model bllModel = new B_Model();
    private B_Dictionary bllDictionary = new B_Dictionary();
    private B_Admin bllAdmin = new B_Admin();
    private B_Form bllForm = new B_Form();
    private M_Form modelForm = new M_Form();
    private B_FilterWord bllFilterWord = new B_FilterWord();
    private B_InsideLink bllInsideLink = new B_InsideLink();
    private B_Site bllSite = new B_Site();
    private M_Site modelSite = new M_Site();
    private B_User bllUser = new B_User();
    private M_User modelUser = new M_User();
    private B_Create bllCreate = new B_Create();
    private B_Tag bllTag = new B_Tag();
    private M_Tag modelTag = new M_Tag();
    private B_Info bllInfo = new B_Info();
    private B_PowerGroup bllPowerGroup = new B_PowerGroup();
    private M_Admin modelAdmin = new M_Admin();
    private int Id;
    /// <summary>
    /// RowInfo is null when Id is 0, and GetShow is reached only for a nonzero Id.
    /// </summary>
    private DataRow RowInfo;
    private B_ModelPicPath bllModelPicPath = new B_ModelPicPath();
    private string DownFilePicPath = String.Empty;
    private int PowerId;
    protected void Page_Load(object sender, EventArgs e)
    {
        //检查是否有登录
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        PowerId = modelAdmin.GroupId;
        if (modelAdmin.IsCustomPower) PowerId = modelAdmin.PowerId;
        Utility.RegisterTypeForAjax(typeof(B_Linkage));
        Utility.RegisterTypeForAjax(typeof(B_Common));
        // A missing or non-numeric Id leaves Id at 0, so GetShow is not called and the display
        // controls stay empty.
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
        // The permission check and the display setup run only on the first request; post-backs
        // skip them.
        if (!(Page.IsPostBack))
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            LitModelName.Text = "<a href='infolist.aspx?FormId=" + modelForm.FormId + "'>在线留言</a>";

            if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 0))
                Function.AdminMsg(0, "<li>你所在的管理员组无查看权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            LitSetName.Text = "查看信息";


            FilePicPath.Text = modelForm.UploadPath + "|" + modelForm.UploadSize;


            if (Id != 0) GetShow();
        }
    }

    private void GetShow()
    {
        ObriLin_Name.Text = RowInfo["Name"].ToString();
        ObriLin_qq.Text = RowInfo["qq"].ToString();
        ObriLin_HomePage.Text = RowInfo["HomePage"].ToString();
        ObriLin_msn.Text = RowInfo["msn"].ToString();
        ObriLin_Email.Text = RowInfo["Email"].ToString();
        // Each {D:PAGE} marker, matched case-insensitively, becomes a div styled with
        // page-break-after: always, so the stored pages break when printed.
        ObriLin_Content.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Content"].ToString(), "{D:PAGE}", "<div style=\"page-break-after: always\"><span style=\"display: none\">&nbsp;</span></div>", RegexOptions.IgnoreCase), DownFilePicPath));
        try
        {
            // IsPrivate is rendered through GetStyleTrue; if that throws, the raw stored value,
            // such as "True", is shown instead.
            ObriLin_IsPrivate.Text = Function.GetStyleTrue(RowInfo["IsPrivate"].ToString());
        }
        catch
        {
            ObriLin_IsPrivate.Text = RowInfo["IsPrivate"].ToString();
        }
        // The stored Face label text is shown rather than Face_Id.
        ObriLin_Face.Text = RowInfo["Face"].ToString();
        ObriLin_AdminReply.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["AdminReply"].ToString(), "{D:PAGE}", "<div style=\"page-break-after: always\"><span style=\"display: none\">&nbsp;</span></div>", RegexOptions.IgnoreCase), DownFilePicPath));
        // ReplyTime is shown in its stored form, unlike the edit page, which reformats dates that
        // parse as yyyy-MM-dd.
        ObriLin_ReplyTime.Text = RowInfo["ReplyTime"].ToString();
    }

}

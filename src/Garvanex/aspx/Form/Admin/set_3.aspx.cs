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

public partial class Garvanex_aspx_Form_Admin_Set_3 : System.Web.UI.Page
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
    B_UpLoadPic bllUploadPic = new B_UpLoadPic();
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
            RowInfo = bllInfo.GetInfo("D_F_dddaaabbb", "Id", Id);
        }
        modelForm = bllForm.GetModel("D_F_dddaaabbb");
        modelSite = bllSite.GetModel();
        DownFilePicPath = modelForm.UploadPath;
        if (!this.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            this.P_Go.ImageUrl = "../images/p_go.gif";
            this.LitModelName.Text = "<a href='infolist.aspx?FormId=" + modelForm.FormId + "'>在线留言_复制</a>";
            if (Id == 0)
            {
                if (bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 1) == false)
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                this.LitSetName.Text = "录入信息";
            }
            else
            {
                if (bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 2) == false)
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                this.LitSetName.Text = "编辑信息";
            }
            FilePicPath.Text = modelForm.UploadPath + "|" + modelForm.UploadSize;
            this.ObriLin_IsPrivate.SelectedValue = "True";
            DataTable dtLoc = new DataTable();
            dtLoc = bllDictionary.GetList(3645);
            if (dtLoc.Rows.Count > 0)
            {
                for (int i = 0; i < dtLoc.Rows.Count; i++)
                {
                    this.ObriLin_Face.Items.Add(new ListItem(dtLoc.Rows[i]["Text"].ToString(), dtLoc.Rows[i]["Value"].ToString()));
                }
                this.ObriLin_Face.Items[0].Selected = true;
            }
            dtLoc.Dispose();
            dtLoc.Clear();
            this.ObriLin_ReplyTime.Text = DateTime.Now.AddDays(0).ToString("yyyy-MM-dd");
            if (Id != 0)
            {
                GetShow();
            }
        }
    }

    #region submit
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Id == 0 && bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 1) == false)
        {
            D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (Id != 0 && bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 2) == false)
        {
            D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (modelForm.IsValidate == true && Session["CheckCode"] == null)
        {
            D.Common.Function.AdminMsg(0, "<li>你在登陆页面停留的时间过长，验证码已失效</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
        }
        Exists();
        DateTime n = DateTime.Now;
        DateTime n2 = n.AddDays(0);
        string AddTime = n2.ToString();
        if (Id != 0)
        {
            AddTime = RowInfo["AddTime"].ToString();
        }
        string Ip = D.Common.Function.GetIp();
        if (Id != 0)
        {
            Ip = RowInfo["Ip"].ToString();
        }
        string Name = D.Common.Function.Encode(ObriLin_Name.Text.Trim());
        string qq = D.Common.Function.Encode(this.ObriLin_qq.Text.Trim());
        string HomePage = D.Common.Function.Encode(this.ObriLin_HomePage.Text.Trim());
        string msn = D.Common.Function.Encode(this.ObriLin_msn.Text.Trim());
        string Email = D.Common.Function.Encode(this.ObriLin_Email.Text.Trim());
        string Content = D.Common.Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(this.ObriLin_Content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}"), DownFilePicPath));
        string IsPrivate = ObriLin_IsPrivate.SelectedValue;
        string Face_Id = "0";
        string Face = string.Empty;
        try
        {
            Face_Id = ObriLin_Face.SelectedValue;
            Face = ObriLin_Face.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        string AdminReply = D.Common.Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(ObriLin_AdminReply.Text, DownFilePicPath));
        string ReplyTime = ObriLin_ReplyTime.Text.Trim();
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
            catch
            { }
            fdsa = RowInfo["fdsa"].ToString();
            try
            {
                fdsa_Id = int.Parse(RowInfo["fdsa_Id"].ToString());
            }
            catch
            { }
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
            Id = bllModel.AddInfoModel("D_F_dddaaabbb", dt);
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_3.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_3.aspx'>继续添加信息</a></li>");
        }
        else
        {
            bllModel.UpdateInfoModel("D_F_dddaaabbb", dt, "Id");
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_3.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_3.aspx'>继续添加信息</a></li>");
        }
    }
    #endregion

    #region exists
    private void Exists()
    {
        if (ObriLin_Email.Text.Trim().Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>Email地址不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (!System.Text.RegularExpressions.Regex.IsMatch(ObriLin_Email.Text.Trim(), @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
        {
            D.Common.Function.AdminMsg(0, "<li>Email地址输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    #endregion

    #region getshow
    private void GetShow()
    {
        this.ObriLin_Name.Text = D.Common.Function.Decode(RowInfo["Name"].ToString());
        this.ObriLin_qq.Text = D.Common.Function.Decode(RowInfo["qq"].ToString());
        this.ObriLin_HomePage.Text = D.Common.Function.Decode(RowInfo["HomePage"].ToString());
        this.ObriLin_msn.Text = D.Common.Function.Decode(RowInfo["msn"].ToString());
        this.ObriLin_Email.Text = D.Common.Function.Decode(RowInfo["Email"].ToString());
        this.ObriLin_Content.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Content"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        this.ObriLin_IsPrivate.SelectedValue = RowInfo["IsPrivate"].ToString();
        this.ObriLin_Face.SelectedValue = RowInfo["Face_Id"].ToString();
        this.ObriLin_AdminReply.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["AdminReply"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        try
        {
            this.ObriLin_ReplyTime.Text = DateTime.Parse(RowInfo["ReplyTime"].ToString()).ToString("yyyy-MM-dd");
        }
        catch
        {
            this.ObriLin_ReplyTime.Text = RowInfo["ReplyTime"].ToString();
        }
    }
    #endregion
}

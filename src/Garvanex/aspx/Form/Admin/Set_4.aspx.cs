using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using D.Common;
using D.Model;
using D.BLL;
using AjaxPro;

public partial class Garvanex_aspx_Form_Admin_Set_4 : System.Web.UI.Page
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
    string DownFilePicPath = string.Empty;//远程图片下载目录
    private int Id;
    private DataRow RowInfo;
    private int PowerId;
    protected void Page_Load(object sender, EventArgs e)
    {
        //检查是否已经登陆
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();
        PowerId = modelAdmin.GroupId;//管理员权限组
        if (modelAdmin.IsCustomPower)
        {
            PowerId = modelAdmin.PowerId;
        }//管理员权限
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Linkage));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Common));
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (Id != 0)
        {
            RowInfo = bllInfo.GetInfo("D_F_ddammmm", "Id", Id); //信息详情
        }

        modelForm = bllForm.GetModel("D_F_ddammmm");
        modelSite = bllSite.GetModel();

        DownFilePicPath = modelForm.UploadPath;//获取表单对应数据库在线下载目录地址

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";


            LitModelName.Text = "<a href='infolist.aspx?FormId=" + modelForm.FormId + "'>在线留言_复制</a>";
            if (Id == 0)
            {
                if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 1))
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "录入信息";

            }
            else
            {
                if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 2))
                {
                    Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "编辑信息";

            }

            //允许上传文件
            FilePicPath.Text = modelForm.UploadPath + "|" + modelForm.UploadSize;


            ObriLin_IsPrivate.SelectedValue = "True";

            DataTable dInfo = new DataTable();
            //添加心情转换

            dInfo = bllDictionary.GetList(3645);
            if (dInfo.Rows.Count > 0)
            {
                for (int k = 0; k < dInfo.Rows.Count; k++)
                {
                    ObriLin_Face.Items.Add(new ListItem(dInfo.Rows[k]["Text"].ToString(), dInfo.Rows[k]["Value"].ToString()));
                }
                ObriLin_Face.Items[0].Selected = true;
            }
            dInfo.Dispose();
            dInfo.Clear();


            //回复时间默认显示当前日期
            ObriLin_ReplyTime.Text = System.DateTime.Now.AddDays(0).ToString("yyyy-MM-dd");

            if (Id != 0)
            {
                GetShow();
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Id == 0)
        {
            if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 1))
            {
                Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        else
        {
            if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 2))
            {
                Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        if (modelForm.IsValidate && Session["CheckCode"] == null)
        {
            Function.AdminMsg(0, "<li>你在登陆页面停留的时间过长，验证码已失效</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
        }
        Exists();
        System.DateTime now = System.DateTime.Now;
        System.DateTime ctime = now.AddDays(0);
        string AddTime_str = ctime.ToString();
        if (Id != 0)
        {
            AddTime_str = RowInfo["AddTime"].ToString();
        }
        string Ip_str = Function.GetIp();
        if (Id != 0)
        {
            Ip_str = RowInfo["Ip"].ToString();
        }
        string Name_str = Function.Encode(ObriLin_Name.Text.Trim());
        string qq_str = Function.Encode(ObriLin_qq.Text.Trim());
        string HomePage_str = Function.Encode(ObriLin_HomePage.Text.Trim());
        string msn_str = Function.Encode(ObriLin_msn.Text.Trim());
        string Email_str = Function.Encode(ObriLin_Email.Text.Trim());
        string Content_str = Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(ObriLin_Content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}"), DownFilePicPath));
        string IsPrivate = ObriLin_IsPrivate.SelectedValue;
        string Face_Id = "0";
        string Face = string.Empty;
        try
        {
            Face_Id = ObriLin_Face.SelectedValue;
            Face = ObriLin_Face.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        string AdminReply_str = Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(ObriLin_AdminReply.Text, DownFilePicPath));
        string ReplyTime_str = ObriLin_ReplyTime.Text.Trim();

        string cdsA_str = "";
        int cdsA_Id = 0;
        int ddsa_Id = 0;
        string ddsa_str = "";

        if (Id != 0)
        {
            cdsA_str = RowInfo["cdsA"].ToString();

            try
            {
                cdsA_Id = int.Parse(RowInfo["cdsA_Id"].ToString());
            }
            catch { }

            ddsa_str = RowInfo["fdsa"].ToString();

            try
            {
                ddsa_Id = int.Parse(RowInfo["fdsa_Id"].ToString());
            }
            catch { }
        }

        DataTable ntable = new DataTable();
        ntable.Columns.Add(new DataColumn("FieldName"));
        ntable.Columns.Add(new DataColumn("FieldValue"));
        ntable.Columns.Add(new DataColumn("FieldData"));
        DataRow nrow = null;
        nrow = ntable.NewRow();
        nrow[0] = "AddTime";
        nrow[1] = AddTime_str;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "Ip";
        nrow[1] = Ip_str;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "Name";
        nrow[1] = Name_str;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "qq";
        nrow[1] = qq_str;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "HomePage";
        nrow[1] = HomePage_str;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "msn";
        nrow[1] = msn_str;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "Email";
        nrow[1] = Email_str;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "Content";
        nrow[1] = Content_str;
        nrow[2] = "LongVarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "IsPrivate";
        nrow[1] = IsPrivate;
        nrow[2] = "Boolean";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "Face";
        nrow[1] = Face;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "Face_Id";
        nrow[1] = Face_Id;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "AdminReply";
        nrow[1] = AdminReply_str;
        nrow[2] = "LongVarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "ReplyTime";
        nrow[1] = ReplyTime_str;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "cdsA";
        nrow[1] = cdsA_str;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "cdsA_Id";
        nrow[1] = cdsA_Id;
        nrow[2] = "Integer";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "fdsa";
        nrow[1] = ddsa_str;
        nrow[2] = "VarChar";
        ntable.Rows.Add(nrow);

        nrow = ntable.NewRow();
        nrow[0] = "fdsa_Id";
        nrow[1] = ddsa_Id;
        nrow[2] = "Integer";
        ntable.Rows.Add(nrow);

        if (Id != 0)
        {
            nrow = ntable.NewRow();
            nrow[0] = "Id";
            nrow[1] = Id;
            nrow[2] = "Integer";
            ntable.Rows.Add(nrow);
        }
        if (Id == 0)
        {
            Id = bllModel.AddInfoModel("D_F_ddammmm", ntable);
            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_4.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_4.aspx'>继续添加信息</a></li>");
        }
        else
        {
            bllModel.UpdateInfoModel("D_F_ddammmm", ntable, "Id");
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_4.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_4.aspx'>继续添加信息</a></li>");
        }
    }

    void Exists()
    {
        if (ObriLin_Email.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>Email地址不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (!System.Text.RegularExpressions.Regex.IsMatch(ObriLin_Email.Text.Trim(), @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
        {
            Function.AdminMsg(0, "<li>Email地址输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

    void GetShow()
    {
        ObriLin_Name.Text = Function.Decode(RowInfo["Name"].ToString());
        ObriLin_qq.Text = Function.Decode(RowInfo["qq"].ToString());
        ObriLin_HomePage.Text = Function.Decode(RowInfo["HomePage"].ToString());
        ObriLin_msn.Text = Function.Decode(RowInfo["msn"].ToString());
        ObriLin_Email.Text = Function.Decode(RowInfo["Email"].ToString());
        ObriLin_Content.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(System.Text.RegularExpressions.Regex.Replace(RowInfo["Content"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        ObriLin_IsPrivate.SelectedValue = RowInfo["IsPrivate"].ToString();
        ObriLin_Face.SelectedValue = RowInfo["Face_Id"].ToString();
        ObriLin_AdminReply.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(System.Text.RegularExpressions.Regex.Replace(RowInfo["AdminReply"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        try
        {
            ObriLin_ReplyTime.Text = System.DateTime.Parse(RowInfo["ReplyTime"].ToString()).ToString("yyyy-MM-dd");
        }
        catch
        {
            ObriLin_ReplyTime.Text = RowInfo["ReplyTime"].ToString();
        }

    }
}

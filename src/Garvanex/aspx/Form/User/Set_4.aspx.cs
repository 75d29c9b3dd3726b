using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using D.Common;
using D.BLL;
using D.Model;

 
public partial class Garvanex_aspx_Form_User_Set_4 : System.Web.UI.Page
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
    string DownFilePicPath = string.Empty;
    int Id;
    DataRow RowInfo;
    int PowerId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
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
            RowInfo = bllInfo.GetInfo("D_F_ddammmm", "Id", Id);
            if (RowInfo == null || RowInfo["UserId"].ToString() != modelUser.UserId.ToString())
                Function.UserMsg(0, "<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        modelForm = bllForm.GetModel("D_F_ddammmm");
        modelSite = bllSite.GetModel();
        DownFilePicPath = modelForm.UploadPath;
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            LitModelName.Text = "<a href='infolist.aspx?FormId=" + modelForm.FormId + "'>在线留言_复制</a>";
            if (Id == 0)
            {
                LitSetName.Text = "录入信息";
            }
            else
            {
                LitSetName.Text = "编辑信息";
            }
            FilePicPath.Text = modelForm.UploadPath + "|" + modelForm.UploadSize;


            #region 单选项
            ObriLin_IsPrivate.SelectedValue = "True";
            DataTable dt = new DataTable();
            dt = bllDictionary.GetList(3645);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObriLin_Face.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));
                }
                ObriLin_Face.Items[0].Selected = true;
            }
            dt.Dispose();
            dt.Clear();
            #endregion
            if (Id != 0)
            {
                GetShow();
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (modelForm.IsValidate && Session["CheckCode"] == null)
        {
            Function.AdminMsg(0, "<li>你在登陆页面停留的时间过长，验证码已失效</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
        }
        Exists();
        DateTime C = DateTime.Now;
        DateTime AddTime = C.AddDays(0);
        string AddTime_db = AddTime.ToString();
        if (Id != 0)
        {
            AddTime_db = RowInfo["AddTime"].ToString();
        }
        string Ip = Function.GetIp();
        if (Id != 0)
        {
            Ip = RowInfo["Ip"].ToString();
        }
        string Name = Function.Encode(ObriLin_Name.Text.Trim());
        string qq = Function.Encode(ObriLin_qq.Text.Trim());
        string HomePage = Function.Encode(ObriLin_HomePage.Text.Trim());
        string msn = Function.Encode(ObriLin_msn.Text.Trim());
        string Email = Function.Encode(ObriLin_Email.Text.Trim());
        string Content;

        Content = bllModelPicPath.Path2ModelPicPath(ObriLin_Content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}"), DownFilePicPath);

        Content = Function.HtmlEncode(Content);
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
        {
            AdminReply = RowInfo["AdminReply"].ToString();
        }
        DateTime D = DateTime.Now;
        DateTime ReplyTime = D.AddDays(0);
        string ReplyTime_db = ReplyTime.ToString();
        if (Id != 0)
        {
            ReplyTime_db = RowInfo["ReplyTime"].ToString();
        }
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
        DataTable dtp = new DataTable();
        dtp.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dtp.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dtp.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow rowp = null;
        rowp = dtp.NewRow();
        rowp[0] = "AddTime"; rowp[1] = AddTime_db; rowp[2] = "VarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "Ip"; rowp[1] = Ip; rowp[2] = "VarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "Name"; rowp[1] = Name; rowp[2] = "VarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "qq"; rowp[1] = qq; rowp[2] = "VarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "HomePage"; rowp[1] = HomePage; rowp[2] = "VarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "msn"; rowp[1] = msn; rowp[2] = "VarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "Email"; rowp[1] = Email; rowp[2] = "VarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "Content"; rowp[1] = Content; rowp[2] = "LongVarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "IsPrivate"; rowp[1] = IsPrivate; rowp[2] = "Boolean"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "Face"; rowp[1] = Face; rowp[2] = "VarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "Face_Id"; rowp[1] = Face_Id; rowp[2] = "VarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "AdminReply"; rowp[1] = AdminReply; rowp[2] = "LongVarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "ReplyTime"; rowp[1] = ReplyTime_db; rowp[2] = "VarChar"; dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "cdsA"; rowp[1] = cdsA; rowp[2] = "VarChar";
        dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "cdsA_Id"; rowp[1] = cdsA_Id; rowp[2] = "Integer";
        dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "fdsa"; rowp[1] = fdsa; rowp[2] = "VarChar";
        dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "fdsa_Id"; rowp[1] = fdsa_Id; rowp[2] = "Integer";
        dtp.Rows.Add(rowp);
        rowp = dtp.NewRow();
        rowp[0] = "UserId"; rowp[1] = modelUser.UserId; rowp[2] = "Integer";
        dtp.Rows.Add(rowp);
        if (Id != 0)
        {
            rowp = dtp.NewRow();
            rowp[0] = "Id"; rowp[1] = Id; rowp[2] = "Integer";
            dtp.Rows.Add(rowp);
        }
        if (Id == 0)
        {
            Id = bllModel.AddInfoModel("D_F_ddammmm", dtp);
            Function.UserMsg(1, "<li>成功添加信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_4.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_4.aspx'>继续添加信息</a></li>");
        }
        else
        {
            bllModel.UpdateInfoModel("D_F_ddammmm", dtp, "Id");
            Function.UserMsg(1, "<li>成功修改信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_4.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_4.aspx'>继续添加信息</a></li>");
        }
    }

    #region //数据有效性验证

    /// <summary>
    /// 数据有效性验证
    /// </summary>
    private void Exists()
    {
        if (ObriLin_Email.Text.Trim().Length == 0)
        {
            Function.UserMsg(0, "<li>Email地址不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (!Regex.IsMatch(ObriLin_Email.Text.Trim(), @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
        {
            Function.UserMsg(0, "<li>Email地址输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    #endregion
    #region 获得详细信息
    /// <summary>
    /// 获得详细信息
    /// </summary>
    private void GetShow()
    {
        ObriLin_Name.Text = Function.Decode(RowInfo["Name"].ToString());
        ObriLin_qq.Text = Function.Decode(RowInfo["qq"].ToString());
        ObriLin_HomePage.Text = Function.Decode(RowInfo["HomePage"].ToString());
        ObriLin_msn.Text = Function.Decode(RowInfo["msn"].ToString());
        ObriLin_Email.Text = Function.Decode(RowInfo["Email"].ToString());
        ObriLin_Content.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Content"].ToString(),"{D:PAGE}","_ueditor_page_break_tag_",RegexOptions.IgnoreCase),DownFilePicPath));
        ObriLin_IsPrivate.SelectedValue = RowInfo["IsPrivate"].ToString();
        ObriLin_Face.SelectedValue = RowInfo["Face_Id"].ToString();
    }


    #endregion
}

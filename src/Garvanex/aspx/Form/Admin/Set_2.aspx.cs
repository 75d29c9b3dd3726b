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

public partial class Garvanex_aspx_Form_Admin_Set_2 : System.Web.UI.Page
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

            if (Id == 0)
            {
                //判断权限
                if (!bllPowerGroup.GetFormPower(modelForm.FormId,PowerId, 1))
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "录入信息";
            }
            else
            {
                //判断权限
                if (!bllPowerGroup.GetFormPower(modelForm.FormId,PowerId, 2))
                {
                    D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                LitSetName.Text = "编辑信息";
            }
            //文件库
            FilePicPath.Text = modelForm.UploadPath + "|" + modelForm.UploadSize;
            
            ObriLin_IsPrivate.SelectedValue = "True";

            DataTable dtDictionary = new DataTable();

            //心情 字典表中的心情中心ID
            dtDictionary = bllDictionary.GetList(3645);
            if (dtDictionary.Rows.Count > 0)
            {
                for (int j = 0; j < dtDictionary.Rows.Count; j++)
                {
                    ObriLin_Face.Items.Add(new ListItem(dtDictionary.Rows[j]["Text"].ToString(), dtDictionary.Rows[j]["Value"].ToString()));
                }
                //默认选中第一项
                ObriLin_Face.Items[0].Selected = true;
            }
            dtDictionary.Dispose();
            dtDictionary.Clear();
            ObriLin_ReplyTime.Text = DateTime.Now.AddDays(0).ToString("yyyy-MM-dd");
            if (Id != 0)//不为零时显示
            {
                GetShow();
            }
        }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        //判断权限
        if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, Id == 0 ? 1 : 2))
        {
            D.Common.Function.AdminMsg(0, "<li>你所在的管理员组无" + (Id == 0 ? "录入" : "编辑") + "权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (modelForm.IsValidate)
        {
            if (Session["CheckCode"] == null)
            {
                D.Common.Function.AdminMsg(0, "<li>你在登陆页面停留的时间过长，验证码已失效</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
            }
        }
        Exists();
        DateTime DT = DateTime.Now;
        string AddTime = DT.AddDays(0).ToString();
        if (Id != 0) { AddTime = RowInfo["AddTime"].ToString(); }
        string Ip = D.Common.Function.GetIp();
        if (Id != 0) { Ip = RowInfo["Ip"].ToString(); }
        string Name = D.Common.Function.Encode(ObriLin_Name.Text.Trim());
        string qq = D.Common.Function.Encode(ObriLin_qq.Text.Trim());
        string HomePage = D.Common.Function.Encode(ObriLin_HomePage.Text.Trim());
        string msn = D.Common.Function.Encode(ObriLin_msn.Text.Trim());
        string Email = D.Common.Function.Encode(ObriLin_Email.Text.Trim());
        string Content = D.Common.Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(ObriLin_Content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}"), DownFilePicPath));
        string IsPrivate = ObriLin_IsPrivate.SelectedValue;
        string Face_Id = "0"; string Face = string.Empty; try { Face_Id = ObriLin_Face.SelectedValue; Face = ObriLin_Face.SelectedItem.Text.Replace("┣", "").Replace("┃", ""); } catch { } ;
        string AdminReply = D.Common.Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(ObriLin_AdminReply.Text, DownFilePicPath));
        string ReplyTime = ObriLin_ReplyTime.Text.Trim();

        //以下为特殊字段值
        //联动菜单没有在关联模型时记录任意级父ID，编辑时以此得不到显示
        string cdsA = "";
        int cdsA_Id = 0;
        int fdsa_Id = 0;

        string fdsa = "";
        if (Id != 0)
        {
            cdsA = RowInfo["cdsA"].ToString();
            try { cdsA_Id = int.Parse(RowInfo["cdsA_Id"].ToString()); } catch { }
            fdsa = RowInfo["fdsa"].ToString();
            try { fdsa_Id = int.Parse(RowInfo["fdsa_Id"].ToString()); } catch { }
        }

        //获取修改模型对于的表
        DataTable Params = new DataTable();

        //创建列
        Params.Columns.Add(new DataColumn("FieldName", typeof(string)));
        Params.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        Params.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow dbRow = null;

        //为行赋值
        dbRow = Params.NewRow();
        dbRow[0] = "AddTime";
        dbRow[1] = AddTime;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "Ip";
        dbRow[1] = Ip;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "Name";
        dbRow[1] = Name;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "qq";
        dbRow[1] = qq;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "HomePage";
        dbRow[1] = HomePage;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "msn";
        dbRow[1] = msn;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "Email";
        dbRow[1] = Email;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "Content";
        dbRow[1] = Content;
        dbRow[2] = "LongVarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "IsPrivate";
        dbRow[1] = IsPrivate;
        dbRow[2] = "Boolean";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "Face";
        dbRow[1] = Face;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "Face_Id";
        dbRow[1] = Face_Id;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "AdminReply";
        dbRow[1] = AdminReply;
        dbRow[2] = "LongVarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "ReplyTime";
        dbRow[1] = ReplyTime;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "cdsA";
        dbRow[1] = cdsA;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "cdsA_Id";
        dbRow[1] = cdsA_Id;
        dbRow[2] = "Integer";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "fdsa";
        dbRow[1] = fdsa;
        dbRow[2] = "VarChar";//类型
        Params.Rows.Add(dbRow);

        dbRow = Params.NewRow();
        dbRow[0] = "fdsa_Id";
        dbRow[1] = fdsa_Id;
        dbRow[2] = "Integer";//类型
        Params.Rows.Add(dbRow);


        if (Id != 0) //编辑时启用
        {
            dbRow = Params.NewRow();
            dbRow[0] = "Id";
            dbRow[1] = Id;
            dbRow[2] = "Integer";//类型
            Params.Rows.Add(dbRow);
        }


        if (Id == 0)//添加信息
        {
            Id = bllModel.AddInfoModel("D_F_aaaa", Params);
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_2.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_2.aspx'>继续添加信息</a></li>");
        }
        else//编辑信息
        {
            bllModel.UpdateInfoModel("D_F_aaaa", Params, "Id");
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_2.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_2.aspx'>继续添加信息</a></li>");
        }
    }
    /// <summary>
    /// 检验数据
    /// </summary>
    private void Exists()
    {
        if (ObriLin_Email.Text.Trim().Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>Email地址不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (!Regex.IsMatch(ObriLin_Email.Text.Trim(), @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
        {
            D.Common.Function.AdminMsg(0, "<li>Email地址输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    /// <summary>
    /// 编辑时读取值
    /// </summary>
    private void GetShow()
    {
        ObriLin_Name.Text = D.Common.Function.Decode(RowInfo["Name"].ToString());
        ObriLin_qq.Text = D.Common.Function.Decode(RowInfo["qq"].ToString());
        ObriLin_HomePage.Text = D.Common.Function.Decode(RowInfo["HomePage"].ToString());
        ObriLin_msn.Text = D.Common.Function.Decode(RowInfo["msn"].ToString());
        ObriLin_Email.Text = D.Common.Function.Decode(RowInfo["Email"].ToString());
        ObriLin_Content.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Content"].ToString(), @"{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        ObriLin_IsPrivate.SelectedValue = RowInfo["IsPrivate"].ToString();
        if (ObriLin_Face.Items.FindByValue(RowInfo["Face_Id"].ToString()) != null) { ObriLin_Face.SelectedValue = RowInfo["Face_Id"].ToString(); }
        ObriLin_AdminReply.Text = D.Common.Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["AdminReply"].ToString(), @"{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        try { ObriLin_ReplyTime.Text = DateTime.Parse(RowInfo["ReplyTime"].ToString()).ToString("yyyy-MM-dd"); } catch { ObriLin_ReplyTime.Text = RowInfo["ReplyTime"].ToString(); }
    }
}

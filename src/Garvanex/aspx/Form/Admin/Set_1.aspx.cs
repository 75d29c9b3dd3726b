/*
 * Serves an admin form for adding or editing one guest-book record in table D_F_GuestBook. On
 * every request Page_Load works out the logged-in admin's permission id and reads the Id query
 * value; when Id is nonzero it loads the stored row into RowInfo. On the first GET it also fills
 * the face list and sets defaults, then calls GetShow to copy an existing row into the controls.
 * On post-back Button1_Click reuses the Id, RowInfo, modelForm and PowerId that Page_Load set in
 * the same request. It checks permission, validates the email through Exists, encodes each field,
 * and sends name/value/type rows to AddInfoModel when Id is 0 or to UpdateInfoModel otherwise.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using D.BLL;
using D.Model;
using D.Common;
using AjaxPro;

public partial class Garvanex_aspx_Form_Admin_Set_1 : System.Web.UI.Page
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
    /// RowInfo stays null when Id is 0; GetShow and the edit branch of Button1_Click read it only
    /// when Id is nonzero.
    /// </summary>
    private DataRow RowInfo;
    private B_UpLoadPic bllUploadPic = new B_UpLoadPic();
    private B_ModelPicPath bllModelPicPath = new B_ModelPicPath();
    /// <summary>
    /// Holds the form's upload path, which both the saving conversion (Path2ModelPicPath) and the
    /// loading conversion (ModelPicPath2Path) receive.
    /// </summary>
    private string DownFilePicPath = String.Empty;
    private int PowerId;

    protected void Page_Load(object sender, EventArgs e)
    {
        //检查是否有登录
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();

        PowerId = modelAdmin.GroupId;
        // An admin with IsCustomPower is checked against their own PowerId instead of their group
        // id, and every GetFormPower call on this page uses this value.
        if (modelAdmin.IsCustomPower) PowerId = modelAdmin.PowerId;

        Utility.RegisterTypeForAjax(typeof(B_Linkage));
        Utility.RegisterTypeForAjax(typeof(B_Common));
        // A missing or non-numeric Id leaves Id at 0. For example, "?Id=abc" makes int.Parse
        // throw, the catch swallows it, and the page treats the request as a new entry; "?Id=15"
        // selects record 15 for editing.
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
        // This block runs only on the first GET, so on post-back the controls keep what the user
        // typed and Button1_Click reads those values.
        if (!(Page.IsPostBack))
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            LitModelName.Text = "<a href='infolist.aspx?FormId=" + modelForm.FormId + "'>在线留言</a>";
            if (Id == 0)
            {
                // Permission code 1 guards entry of new records and code 2 guards editing,
                // matching the messages shown; Button1_Click repeats the same choice based on Id.
                if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 1))
                    Function.AdminMsg(0, "<li>你所在的管理员组无录入权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                LitSetName.Text = "录入信息";
            }
            else
            {
                if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, 2))
                    Function.AdminMsg(0, "<li>你所在的管理员组无编辑权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                LitSetName.Text = "编辑信息";
            }
            // The upload path and size are packed into one field separated by a pipe, so path
            // "upload/" and size 2048 give "upload/|2048".
            FilePicPath.Text = modelForm.UploadPath + "|" + modelForm.UploadSize;
            ObriLin_IsPrivate.SelectedValue = "True";
            DataTable dtbl = new DataTable();
            // Dictionary list 3645 supplies the Face choices from its Text and Value columns. The
            // first entry is preselected, and if the list is empty the dropdown stays with no
            // items and no selection.
            dtbl = bllDictionary.GetList(3645);
            if (dtbl.Rows.Count > 0)
            {
                for (int i = 0; i < dtbl.Rows.Count; i++)
                    ObriLin_Face.Items.Add(new ListItem(dtbl.Rows[i]["Text"].ToString(), dtbl.Rows[i]["Value"].ToString()));
                ObriLin_Face.Items[0].Selected = true;
            }
            dtbl.Dispose();
            dtbl.Clear();


            // New entries default the reply date to today in yyyy-MM-dd form; GetShow overwrites
            // it when editing.
            ObriLin_ReplyTime.Text = System.DateTime.Now.AddDays(0).ToString("yyyy-MM-dd");
            if (Id != 0) GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        //判断权限
        if (!bllPowerGroup.GetFormPower(modelForm.FormId, PowerId, Id == 0 ? 1 : 2))
        {
            Function.AdminMsg(0, "<li>你所在的管理员组无" + (Id == 0 ? "录入" : "编辑") + "权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        // When the form requires a verification code and the session no longer holds one, the
        // admin is told that the code has expired.
        if (modelForm.IsValidate && Session["CheckCode"] == null)
            Function.AdminMsg(0, "<li>你在登陆页面停留的时间过长，验证码已失效</li><li><a href='javascript:history.back()'>返回上一页</a></li>");

        Exists();
        DateTime dt = DateTime.Now;
        DateTime trueTime = dt.AddDays(0);
        string AddTime = trueTime.ToString();
        // Editing keeps the original AddTime and Ip from the stored row; only new records take the
        // current time and the client IP.
        if (Id != 0) AddTime = RowInfo["AddTime"].ToString();
        string Ip = Function.GetIp();
        if (Id != 0) Ip = RowInfo["Ip"].ToString();
        // Short text fields go through Function.Encode and are reversed with Function.Decode in
        // GetShow, while Content and AdminReply use HtmlEncode and HtmlDecode.
        string Name = Function.Encode(ObriLin_Name.Text.Trim());
        string qq = Function.Encode(ObriLin_qq.Text.Trim());
        string HomePage = Function.Encode(ObriLin_HomePage.Text.Trim());
        string msn = Function.Encode(ObriLin_msn.Text.Trim());
        string Email = Function.Encode(ObriLin_Email.Text.Trim());
        // The editor's page-break marker is stored as {D:PAGE}, and picture paths are converted
        // using the form's upload path. GetShow applies the inverse replacement and
        // ModelPicPath2Path on load.
        string Content = Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(ObriLin_Content.Text.Replace("_ueditor_page_break_tag_", "{D:PAGE}"), DownFilePicPath));
        string IsPrivate = ObriLin_IsPrivate.SelectedValue;
        string Face_Id = "0";
        string Face = String.Empty;
        // If no face is selected, SelectedItem is null, the exception is swallowed and Face stays
        // empty. The tree glyphs are stripped so that only the label text is stored.
        try
        {
            Face_Id = ObriLin_Face.SelectedValue;
            Face = ObriLin_Face.SelectedItem.Text.Replace("┣", "").Replace("┃", "");

        }
        catch { }
        string AdminReply = Function.HtmlEncode(bllModelPicPath.Path2ModelPicPath(ObriLin_AdminReply.Text, DownFilePicPath));
        string ReplyTime = ObriLin_ReplyTime.Text.Trim();


        // Each row describes one column to write: its name, its value as a string, and a type name
        // that AddInfoModel or UpdateInfoModel receives alongside it.
        DataTable dt1 = new DataTable();
        dt1.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt1.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt1.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow _row = null;

        _row = dt1.NewRow();
        _row[0] = "AddTime";
        _row[1] = AddTime;
        _row[2] = "VarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "Ip";
        _row[1] = Ip;
        _row[2] = "VarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "Name";
        _row[1] = Name;
        _row[2] = "VarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "qq";
        _row[1] = qq;
        _row[2] = "VarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "HomePage";
        _row[1] = HomePage;
        _row[2] = "VarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "msn";
        _row[1] = msn;
        _row[2] = "VarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "Email";
        _row[1] = Email;
        _row[2] = "VarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "Content";
        _row[1] = Content;
        _row[2] = "LongVarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "IsPrivate";
        _row[1] = IsPrivate;
        _row[2] = "Boolean";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "Face";
        _row[1] = Face;
        _row[2] = "VarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "Face_Id";
        _row[1] = Face_Id;
        _row[2] = "VarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "AdminReply";
        _row[1] = AdminReply;
        _row[2] = "LongVarChar";
        dt1.Rows.Add(_row);
        _row = dt1.NewRow();
        _row[0] = "ReplyTime";
        _row[1] = ReplyTime;
        _row[2] = "VarChar";
        dt1.Rows.Add(_row);


        // The Id row is added only when editing, because UpdateInfoModel is told to use the "Id"
        // column as its key.
        if (Id != 0)
        {
            _row = dt1.NewRow();
            _row[0] = "Id";
            _row[1] = Id;
            _row[2] = "Integer";
            dt1.Rows.Add(_row);
        }

        if (Id == 0)
        {
            // The new record's Id returned here is built into the "modify" link in the success
            // message.
            Id = bllModel.AddInfoModel("D_F_GuestBook", dt1);

            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_1.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_1.aspx'>继续添加信息</a></li>");
        }
        else
        {
            bllModel.UpdateInfoModel("D_F_GuestBook", dt1, "Id");
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='form/infolist.aspx?FormId=" + modelForm.FormId + "'>返回信息列表</a> <a href='form/Set_1.aspx?Id=" + Id + "'>修改添加信息</a> <a href='form/Set_1.aspx'>继续添加信息</a></li>");
        }
    }

    /// <summary>
    /// Checks only the email field: it must be non-empty after trimming and must match the address
    /// pattern.
    /// </summary>
    private void Exists()
    {
        if (ObriLin_Email.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>Email地址不能为空！</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!System.Text.RegularExpressions.Regex.IsMatch(ObriLin_Email.Text.Trim(), @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
            Function.AdminMsg(0, "<li>Email地址输入错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");


    }
    private void GetShow()
    {
        ObriLin_Name.Text = Function.Decode(RowInfo["Name"].ToString());
        ObriLin_qq.Text = Function.Decode(RowInfo["qq"].ToString());
        ObriLin_HomePage.Text = Function.Decode(RowInfo["HomePage"].ToString());
        ObriLin_msn.Text = Function.Decode(RowInfo["msn"].ToString());
        ObriLin_Email.Text = Function.Decode(RowInfo["Email"].ToString());
        // Stored {D:PAGE} markers are matched case-insensitively, so {d:page} is also turned back
        // into the editor marker.
        ObriLin_Content.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["Content"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        ObriLin_IsPrivate.SelectedValue = RowInfo["IsPrivate"].ToString();
        ObriLin_Face.SelectedValue = RowInfo["Face_Id"].ToString();
        ObriLin_AdminReply.Text = Function.HtmlDecode(bllModelPicPath.ModelPicPath2Path(Regex.Replace(RowInfo["AdminReply"].ToString(), "{D:PAGE}", "_ueditor_page_break_tag_", RegexOptions.IgnoreCase), DownFilePicPath));
        try
        {
            // Dates that parse are shown as yyyy-MM-dd; any other stored text is shown unchanged
            // by the catch.
            ObriLin_ReplyTime.Text = DateTime.Parse(RowInfo["ReplyTime"].ToString()).ToString("yyyy-MM-dd");
        }
        catch
        {
            ObriLin_ReplyTime.Text = RowInfo["ReplyTime"].ToString();
        }
    }

}

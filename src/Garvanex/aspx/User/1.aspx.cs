/*
 * Lets a logged-in member whose user group has ModelId 1 view and edit a personal profile stored
 * in the D_User_Person table. Page_Load checks the login and the group, and keeps the member's
 * D_User_Person row in RowInfo; when the lookup returns null it first inserts a row holding only
 * UserId. On first load it fills the sex, certificate, province and hobby lists from the
 * dictionary, and then GetShow copies RowInfo into the controls. Button1_Click reads the controls
 * back and encodes the free-text fields. It then sends a FieldName/FieldValue/FieldData table to
 * UpdateInfoModel, keyed on UserId. The lists must be filled before GetShow runs, because it
 * selects items by value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Model;
using D.Common;

public partial class Garvanex_aspx_User_1 : System.Web.UI.Page
{
    #region "表单事件"

    private B_Admin bllAdmin = new B_Admin();
    private B_Column bllColumn = new B_Column();
    private B_Dictionary bllDictionary = new B_Dictionary();
    private M_Column modelColumn = new M_Column();
    private B_Model bllModel = new B_Model();
    /// <summary>
    /// 会员登陆业务逻辑对象
    /// </summary>
    private B_User bllUser = new B_User();
    private M_User modelUser = new M_User();
    private B_UserModel bllUserModel = new B_UserModel();
    private M_UserModel modelUserModel = new M_UserModel();
    private B_FilterWord bllFilterWord = new B_FilterWord();
    private B_InsideLink bllInsideLink = new B_InsideLink();
    private B_Site bllSite = new B_Site();
    private M_Site modelSite = new M_Site();
    /// <summary>
    /// 站点管理员
    /// </summary>
    private B_SiteUser bllSiteUser = new B_SiteUser();
    private M_SiteUser modelSiteUser = new M_SiteUser();
    /// <summary>
    /// 用户组
    /// </summary>
    private B_UserGroup bllUserGroup = new B_UserGroup();
    private M_UserGroup modelUserGroup = new M_UserGroup();
    /// <summary>
    /// tag标签
    /// </summary>
    private B_Tag bllTag = new B_Tag();
    private M_Tag modelTag = new M_Tag();
    private B_UpLoadPic bllUploadPic = new B_UpLoadPic();
    private int Id = 1;
    /// <summary>
    /// 统一表结构业务逻辑对象
    /// </summary>
    private B_Info bllInfo = new B_Info();
    /// <summary>
    /// 内容处理业务逻辑对象
    /// </summary>
    private B_ModelPicPath bllModelPicPath = new B_ModelPicPath();
    /// <summary>
    /// 文件目录：col_*_*，content_*_*，tag，user
    /// </summary>
    private string DownFilePicPath = "user";
    #endregion

        /// <summary>
        /// Id of the logged-in member, set in Page_Load; it is the key used to read, create and
        /// update the D_User_Person row, and GetShow runs only when it is not 0.
        /// </summary>
        private int UserId = 0;
        /// <summary>
        /// 表单结构对象
        /// </summary>
        private DataRow RowInfo;
    protected void Page_Load(object sender, EventArgs e)
    {
        //登录检测
        bllUser.CheckIsLogin();
        // The checks run in the order login, group, model, each using the object fetched by the
        // step before it: the group lookup uses modelUser.UserGroupId and the model check uses
        // modelUserGroup.ModelId.
        modelUser = bllUser.GetLoginModel();
        if (modelUser == null)
            D.Common.Function.UserMsg(0, "<li>登录失效，请重新登录</li><li><a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);
        if (modelUserGroup == null)
            D.Common.Function.UserMsg(0, "<li>用户组不存在，登录失效</li><li><a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        // Only groups whose ModelId is 1 may use this page; members of any other model get the
        // error message with links back and to the login page.
        if (modelUserGroup.ModelId != 1)
            D.Common.Function.UserMsg(0, "<li>您不属于该用户模型</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");

        UserId = modelUser.UserId;//如果用户ID=某个无效的整数，也没有关系，判断如果不存在，自动新建默认字段记录集        
        // Registers B_Linkage and B_Common with AjaxPro so that client script on the page can call
        // them.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Linkage));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Common));
        modelSite = bllSite.GetModel();

        // Looks up the D_User_Person row whose UserId column equals the member's id.
        RowInfo = bllInfo.GetInfo("D_User_Person", "UserId", UserId);
        //兼容老版本，查询失败则自动新建
        if (RowInfo == null)
        {
            // The field table has three string columns: the field name, its value, and a type name
            // such as Integer or VarChar; Button1_Click builds the same layout for the update.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
            dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
            dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
            DataRow dr = dt.NewRow();
            dr = dt.NewRow();
            dr[0] = "UserId";
            dr[1] = UserId;
            dr[2] = "Integer";
            dt.Rows.Add(dr);
            // Inserts a row containing only UserId, then reads it back so that RowInfo is set for
            // GetShow and for later postbacks.
            bllModel.AddInfoModel("D_User_Person", dt);
            RowInfo = bllInfo.GetInfo("D_User_Person", "UserId", UserId);
        }

        //如果不是回发
        if (!this.Page.IsPostBack)
        {
            //更换用户样式
            CssName.Attributes.Add("href", D.BLL.B_User.GetCssName(modelUser) ?? "");
            // Page_Load sets these first-load values only when the request is not a postback, so
            // user changes to the controls are not overwritten before Button1_Click reads them.
            P_Go.ImageUrl = "images/control_fastforward_blue.gif";
            FilePicPath.Text = "user|0";
            //性别DataTable
            DataTable dts_sex = new DataTable();
            // GetList takes a parent dictionary id; for sex and certificate the item value comes
            // from the Value column, and the first item is preselected when the list is not empty.
            dts_sex = bllDictionary.GetList(1);
            if (dts_sex.Rows.Count > 0)
            {
                for (int i = 0; i < dts_sex.Rows.Count; i++)
                    ObriLin_Sex.Items.Add(new ListItem(dts_sex.Rows[i]["Text"].ToString(), dts_sex.Rows[i]["Value"].ToString()));
                ObriLin_Sex.Items[0].Selected = true;
            }
            dts_sex.Dispose();
            dts_sex.Clear();
            // Defaults the birthday to today in yyyy-MM-dd form, since AddDays(0) leaves the date
            // unchanged; GetShow overwrites it when a profile exists.
            ObriLin_Birthday.Text = DateTime.Now.AddDays(0).ToString("yyyy-MM-dd");
            //证件类型DataTable
            DataTable dts_c = new DataTable();
            dts_c = bllDictionary.GetList(4);
            if (dts_c.Rows.Count > 0)
            {
                for (int i = 0; i < dts_c.Rows.Count; i++)
                    ObriLin_Certificate.Items.Add(new ListItem(dts_c.Rows[i]["Text"].ToString(), dts_c.Rows[i]["Value"].ToString()));
                ObriLin_Certificate.Items[0].Selected = true;
            }
            dts_c.Dispose();
            dts_c.Clear();
            //省份DataTable
            DataTable dts_p = new DataTable();
            //获取父ID为10的数据，也就是省份数据
            dts_p = bllDictionary.GetList(10);
            // Province items take the Id column as their value; GetShow passes the stored
            // Province_Id to GetList as the parent id to load cities, and passes City_Id the same
            // way for areas.
            if (dts_p.Rows.Count > 0)
            {
                for (int i = 0; i < dts_p.Rows.Count; i++)
                    ObriLin_Province.Items.Add(new ListItem(dts_p.Rows[i]["Text"].ToString(), dts_p.Rows[i]["Id"].ToString()));
                ObriLin_Province.Items[0].Selected = true;
            }
            dts_p.Dispose();
            dts_p.Clear();
            DataTable dts_favor = new DataTable();
            //获取父ID为11的数据，也就是爱好数据
            dts_favor = bllDictionary.GetList(11);
            // Hobby items start unselected; GetShow selects those whose values appear in the
            // stored UserFavor_Id string.
            if (dts_favor.Rows.Count > 0)
            {
                for (int i = 0; i < dts_favor.Rows.Count; i++)
                    ObriLin_UserFavor.Items.Add(new ListItem(dts_favor.Rows[i]["Text"].ToString(), dts_favor.Rows[i]["Value"].ToString()));
            }
            dts_favor.Dispose();
            dts_favor.Clear();
            //修改会员信息
            if (UserId != 0) GetShow();
        }
    }

    /// <summary>
    /// 保存回调函数
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        //服务器端重复性验证
        Exists();
        #region 接收并初始化表单值
        // Free-text inputs are trimmed and passed through Function.Encode before storage, and
        // GetShow applies Function.Decode to the same fields; the birthday and the list texts and
        // ids are stored without Encode.
        string ObriLin_RealName_EncodeStr = D.Common.Function.Encode(ObriLin_RealName.Text.Trim());
        string ObriLin_Sex_IdStr = "0";
        string ObriLin_Sex_TextStr = string.Empty;
        try
        {
            // On an empty list SelectedValue gives an empty string and SelectedItem is null, so
            // the catch leaves both the id and the text empty; the Replace calls remove ┣ and ┃
            // from the item text.
            ObriLin_Sex_IdStr = ObriLin_Sex.SelectedValue;
            ObriLin_Sex_TextStr = ObriLin_Sex.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        string ObriLin_Birthday_Str = ObriLin_Birthday.Text.Trim();
        string ObriLin_Certificate_IdStr = "0";
        string ObriLin_Certificate_TextStr = string.Empty;
        try
        {
            ObriLin_Certificate_IdStr = ObriLin_Certificate.SelectedValue;
            ObriLin_Certificate_TextStr = ObriLin_Certificate.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }
        string ObriLin_CerTificateCode_EncodeStr = D.Common.Function.Encode(ObriLin_CerTificateCode.Text.Trim());
        string ObriLin_Province_TextStr = ObriLin_Province.SelectedItem.Text;
        string ObriLin_Province_IdStr = ObriLin_Province.SelectedValue;
        // City and area ids come from Request.Form, not from the ObriLin_City and ObriLin_Area
        // controls. Any value other than "0" is parsed with int.Parse and its text is looked up
        // with GetModel, so a null or non-numeric posted value throws.
        string ObriLin_City_IdStr = Request.Form["ObriLin_City"];
        string ObriLin_City_TextStr = string.Empty;
        if (ObriLin_City_IdStr != "0")
            ObriLin_City_TextStr = this.bllDictionary.GetModel(int.Parse(ObriLin_City_IdStr)).Text;
        string ObriLin_Area_IdStr = Request.Form["ObriLin_Area"];
        string ObriLin_Area_TextStr = string.Empty;
        if (ObriLin_Area_IdStr != "0")
            ObriLin_Area_TextStr = this.bllDictionary.GetModel(int.Parse(ObriLin_Area_IdStr)).Text;
        string ObriLin_Address_EncodeStr = D.Common.Function.Encode(ObriLin_Address.Text.Trim());
        string ObriLin_PostCode_EncodeStr = D.Common.Function.Encode(ObriLin_PostCode.Text.Trim());
        string ObriLin_Tel_EncodeStr = D.Common.Function.Encode(ObriLin_Tel.Text.Trim());
        string ObriLin_Mobile_EncodeStr = D.Common.Function.Encode(ObriLin_Mobile.Text.Trim());
        string ObriLin_HomePage_EncodeStr = D.Common.Function.Encode(ObriLin_HomePage.Text.Trim());
        string ObriLin_QQ_EncodeStr = D.Common.Function.Encode(ObriLin_QQ.Text.Trim());
        string ObriLin_MSN_EncodeStr = D.Common.Function.Encode(ObriLin_MSN.Text.Trim());
        // The self-introduction goes through DownModelPicPath with "img" and the DownFilePicPath
        // directory before it is encoded, and it is stored as LongVarChar.
        string ObriLin_SelfIntro_EncodeStr = D.Common.Function.Encode(bllModelPicPath.DownModelPicPath(ObriLin_SelfIntro.Text, "img", DownFilePicPath));
        string ObriLin_UserFavor_TextStr = "";
        // Selected hobbies build two strings: ids wrapped in pipes and texts joined by commas. For
        // example, selecting values 3 and 7 with texts A and B gives "|3|7|" and "A,B,". With
        // nothing selected, the id string stays "|" and the text stays empty.
        string ObriLin_UserFavor_IdStr = "|";
        if (ObriLin_UserFavor.Items.Count > 0)
        {
            for (int i = 0; i < ObriLin_UserFavor.Items.Count; i++)
            {
                if (ObriLin_UserFavor.Items[i].Selected)
                {
                    ObriLin_UserFavor_IdStr = ObriLin_UserFavor_IdStr + ObriLin_UserFavor.Items[i].Value + "|";
                    ObriLin_UserFavor_TextStr = ObriLin_UserFavor_TextStr + ObriLin_UserFavor.Items[i].Text + ",";
                }
            }
        }
        if (ObriLin_UserFavor_TextStr.StartsWith(",")) ObriLin_UserFavor_TextStr = ObriLin_UserFavor_TextStr.Substring(1, ObriLin_UserFavor_TextStr.Length - 1);
        // Drops the trailing comma left by the loop, so "A,B," becomes "A,B".
        if (ObriLin_UserFavor_TextStr.EndsWith(",")) ObriLin_UserFavor_TextStr = ObriLin_UserFavor_TextStr.Substring(0, ObriLin_UserFavor_TextStr.Length - 1);
        #endregion
        #region 组织数据
        // Each row gives a column name, its value as text, and a type name: VarChar for short
        // text, LongVarChar for the self-introduction and hobby fields, and Integer for UserId and
        // the province, city and area ids.
        DataTable dt = new DataTable();
        //新建表字段
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(string)));
        DataRow dr = null;
        dr = dt.NewRow();
        dr[0] = "RealName"; dr[1] = ObriLin_RealName_EncodeStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Sex"; dr[1] = ObriLin_Sex_TextStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Sex_Id"; dr[1] = ObriLin_Sex_IdStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Birthday"; dr[1] = ObriLin_Birthday_Str; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Certificate"; dr[1] = ObriLin_Certificate_TextStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Certificate_Id"; dr[1] = ObriLin_Certificate_IdStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "CerTificateCode"; dr[1] = ObriLin_CerTificateCode_EncodeStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Province"; dr[1] = ObriLin_Province_TextStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Province_Id"; dr[1] = ObriLin_Province_IdStr; dr[2] = "Integer";
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "City"; dr[1] = ObriLin_City_TextStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "City_Id"; dr[1] = ObriLin_City_IdStr; dr[2] = "Integer";
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Area"; dr[1] = ObriLin_Area_TextStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Area_Id"; dr[1] = ObriLin_Area_IdStr; dr[2] = "Integer";
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Address"; dr[1] = ObriLin_Address_EncodeStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "PostCode"; dr[1] = ObriLin_PostCode_EncodeStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Tel"; dr[1] = ObriLin_Tel_EncodeStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "Mobile"; dr[1] = ObriLin_Mobile_EncodeStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "HomePage"; dr[1] = ObriLin_HomePage_EncodeStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "QQ"; dr[1] = ObriLin_QQ_EncodeStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "MSN"; dr[1] = ObriLin_MSN_EncodeStr; dr[2] = "VarChar";//结构类型Text
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "SelfIntro"; dr[1] = ObriLin_SelfIntro_EncodeStr; dr[2] = "LongVarChar";//结构类型LongText
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "UserFavor"; dr[1] = ObriLin_UserFavor_TextStr; dr[2] = "LongVarChar";//结构类型LongText
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr[0] = "UserFavor_Id"; dr[1] = ObriLin_UserFavor_IdStr; dr[2] = "LongVarChar";//结构类型LongText
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        // UserId is added last and is also the key column named in the UpdateInfoModel call, which
        // picks the row to change.
        dr[0] = "UserId"; dr[1] = UserId; dr[2] = "Integer"; dt.Rows.Add(dr);
        #endregion
        // Page_Load runs before this handler on a postback, so a missing D_User_Person row has
        // already been inserted by the time it is updated here.
        bllModel.UpdateInfoModel("D_User_Person", dt, "UserId");

            D.Common.Function.UserMsg(1, "<li>成功修改资料</li>" + "<li><a href='Welcome.aspx'>返回后台首页</a> <a href='User_1.aspx?UserId=" + UserId + "'>重新修改</a></li>");
    }

        /// <summary>
        /// 存在判断，如果重复弹出提示，终止程序继续执行
        /// </summary>
        private void Exists()
    {

    }

    /// <summary>
    /// 显示详细信息
    /// </summary>
    private void GetShow()
    {
        // Fields are read from RowInfo by column name and decoded, reversing the Encode calls made
        // in Button1_Click.
        ObriLin_RealName.Text = D.Common.Function.Decode(RowInfo["RealName"].ToString());
        // Selecting by value depends on Page_Load having filled the sex, certificate and province
        // lists before calling this method.
        ObriLin_Sex.SelectedValue = RowInfo["Sex_Id"].ToString();
        try {
                // A stored birthday that parses as a date is reformatted to yyyy-MM-dd, which
                // drops any time part; otherwise the raw text is shown.
                ObriLin_Birthday.Text = DateTime.Parse(RowInfo["Birthday"].ToString()).ToString("yyyy-MM-dd");
            } catch {
                ObriLin_Birthday.Text = RowInfo["Birthday"].ToString();
            }
        ObriLin_Certificate.SelectedValue = RowInfo["Certificate_Id"].ToString();
        ObriLin_CerTificateCode.Text = D.Common.Function.Decode(RowInfo["CerTificateCode"].ToString());
        ObriLin_Province.SelectedValue = RowInfo["Province_Id"].ToString();
        //显示城市信息
        if (RowInfo["Province_Id"].ToString() != "0" & RowInfo["Province_Id"].ToString() != "")
        {
            //城市DataTable
            DataTable dts_c = new DataTable();
            //根据选择的省份获取其城市数据
            dts_c = this.bllDictionary.GetList(int.Parse(RowInfo["Province_Id"].ToString()));
            // Cities are loaded with the province id as parent, and areas with the city id; a
            // Province_Id or City_Id that is "0" or empty skips that level and leaves its list
            // unfilled.
            for (int i = 0; i < dts_c.Rows.Count; i++)
                ObriLin_City.Items.Add(new ListItem(dts_c.Rows[i]["Text"].ToString(), dts_c.Rows[i]["Id"].ToString()));
            ObriLin_City.SelectedValue = RowInfo["City_Id"].ToString();
            //显示区县信息
            if (RowInfo["City_Id"].ToString() != "0" & RowInfo["City_Id"].ToString() != "")
            {
                DataTable dts_a = new DataTable();
                dts_a = this.bllDictionary.GetList(int.Parse(RowInfo["City_Id"].ToString()));
                for (int i = 0; i < dts_a.Rows.Count; i++)
                    ObriLin_Area.Items.Add(new ListItem(dts_a.Rows[i]["Text"].ToString(), dts_a.Rows[i]["Id"].ToString()));
                ObriLin_Area.SelectedValue = RowInfo["Area_Id"].ToString();
            }
        }
        ObriLin_Address.Text = D.Common.Function.Decode(RowInfo["Address"].ToString());
        ObriLin_PostCode.Text = D.Common.Function.Decode(RowInfo["PostCode"].ToString());
        ObriLin_Tel.Text = D.Common.Function.Decode(RowInfo["Tel"].ToString());
        ObriLin_Mobile.Text = D.Common.Function.Decode(RowInfo["Mobile"].ToString());
        ObriLin_HomePage.Text = D.Common.Function.Decode(RowInfo["HomePage"].ToString());
        ObriLin_QQ.Text = D.Common.Function.Decode(RowInfo["QQ"].ToString());
        ObriLin_MSN.Text = D.Common.Function.Decode(RowInfo["MSN"].ToString());
        ObriLin_SelfIntro.Text = D.Common.Function.Decode(RowInfo["SelfIntro"].ToString());
        for (int i = 0; i < ObriLin_UserFavor.Items.Count; i++)
        {
            // A hobby is selected when "|value|" appears in the stored UserFavor_Id. The pipes on
            // both sides keep value 3 from matching a stored "|13|", since "|3|" is not a
            // substring of it.
            if (RowInfo["UserFavor_Id"].ToString().IndexOf("|" + ObriLin_UserFavor.Items[i].Value + "|") != -1)
            {
                ObriLin_UserFavor.Items[i].Selected = true;
            }
        }
    }
}

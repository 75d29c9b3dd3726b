/*
 * Edits the personal-profile record of one user in the D_User_Person table. Page_Load checks the
 * login and reads UserId from the query string. It makes sure a record exists for that UserId,
 * inserting one that holds only UserId if none is found, so RowInfo is set for the rest of the
 * request. On the first request it fills the option lists from dictionary lists, and for a nonzero
 * UserId, GetShow copies the stored values into the controls. Button1_Click gathers the posted
 * values into a name/value/type table and updates the record keyed by UserId.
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
using D.Common;

public class Garvanex_aspx_Admin_1 : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected HtmlHead Head1;
    protected TextBox FilePicPath;
    protected ScriptManager ScriptManager1;
    protected Image P_Go;
    protected Literal LitModelName;
    protected TextBox ObriLin_RealName;
    protected RadioButtonList ObriLin_Sex;
    protected TextBox ObriLin_Birthday;
    protected DropDownList ObriLin_Certificate;
    protected TextBox ObriLin_CerTificateCode;
    protected DropDownList ObriLin_Province;
    protected DropDownList ObriLin_City;
    protected DropDownList ObriLin_Area;
    protected TextBox ObriLin_Address;
    protected TextBox ObriLin_PostCode;
    protected TextBox ObriLin_Tel;
    protected TextBox ObriLin_HomePage;
    protected TextBox ObriLin_QQ;
    protected TextBox ObriLin_SelfIntro;
    protected CheckBoxList ObriLin_UserFavor;
    protected Button Button1;
    protected HtmlForm form1;

    private B_Admin bllAdmin = new B_Admin();

    private B_Column bllColumn = new B_Column();

    private B_Dictionary bllDictionary = new B_Dictionary();

    private M_Column modelColumn = new M_Column();

    private B_Model bllModel = new B_Model();

    private B_User bllUser = new B_User();

    private M_User modelUser = new M_User();

    private B_UserModel bllUserModel = new B_UserModel();

    private M_UserModel modelUserModel = new M_UserModel();

    private B_FilterWord bllFilterWord = new B_FilterWord();

    private B_InsideLink bllInsideLink = new B_InsideLink();

    private B_Site bllSite = new B_Site();

    private M_Site modelSite = new M_Site();

    private B_SiteUser bllSiteUser = new B_SiteUser();

    private M_SiteUser modelSiteUser = new M_SiteUser();

    private B_UserGroup bllUserGroup = new B_UserGroup();

    private M_UserGroup modelUserGroup = new M_UserGroup();

    private B_Tag bllTag = new B_Tag();

    private M_Tag modelTag = new M_Tag();

    private B_UpLoadPic bllUploadPic = new B_UpLoadPic();

    /// <summary>
    /// Set to 1 and never changed in this class, so Button1_Click always copies Mobile and MSN from
    /// RowInfo.
    /// </summary>
    private int Id = 1;

    /// <summary>
    /// Stays 0 unless the query string carries a parseable UserId; 0 skips GetShow but is still
    /// used for the record lookup and insert in Page_Load.
    /// </summary>
    private int UserId;

    private B_Info bllInfo = new B_Info();

    /// <summary>
    /// The D_User_Person record for UserId, loaded on every request; GetShow reads it to fill the
    /// form and Button1_Click reads Mobile and MSN from it.
    /// </summary>
    private DataRow RowInfo;

    private B_ModelPicPath bllModelPicPath = new B_ModelPicPath();

    /// <summary>
    /// Folder name passed to DownModelPicPath when the self-introduction is processed on save.
    /// </summary>
    private string DownFilePicPath = "user";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before the query string or database is touched, so the check gates both display and
        // save.
        bllAdmin.CheckIsLogin("User");

        if (!string.IsNullOrEmpty(Request.QueryString["UserId"]))
        {
            // A missing or non-numeric UserId is swallowed here, so ?UserId=abc behaves the same
            // as no parameter and leaves UserId at 0.
            try
            {
                UserId = int.Parse(Request.QueryString["UserId"]);
            }
            catch
            {
            }
        }
        // Exposes B_Linkage and B_Common to client script through AjaxPro, and is registered on
        // postbacks too.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Linkage));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Common));
        modelSite = bllSite.GetModel();

        // Runs on postbacks as well as first loads, because Button1_Click depends on RowInfo for
        // the Mobile and MSN values.
        RowInfo = bllInfo.GetInfo("D_User_Person", "UserId", UserId);
        if (RowInfo == null)
        {
            // Each row describes one column as name, value and type name; the only row here is
            // UserId, so the inserted record holds just the key.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("FieldName", typeof(String)));
            dt.Columns.Add(new DataColumn("FieldValue", typeof(String)));
            dt.Columns.Add(new DataColumn("FieldData", typeof(String)));
            DataRow NewRow = dt.NewRow();
            NewRow = dt.NewRow();
            NewRow[0] = "UserId";
            NewRow[1] = UserId;
            NewRow[2] = "Integer";
            dt.Rows.Add(NewRow);
            bllModel.AddInfoModel("D_User_Person", dt);

            // Reloaded after the insert so RowInfo refers to the newly created record instead of
            // staying null.
            RowInfo = bllInfo.GetInfo("D_User_Person", "UserId", UserId);
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
            LitModelName.Text = "<a href='UserList.aspx?ModelId=1'>个人用户</a>";
            FilePicPath.Text = "user|0";
            DataTable dt = new DataTable();

            // Dictionary list 1 supplies the sex options with the Value column as item value; the
            // first item is preselected so a selection exists even for a new record.
            dt = bllDictionary.GetList(1);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                    ObriLin_Sex.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));

                ObriLin_Sex.Items[0].Selected = true;
            }
            dt.Dispose();
            dt.Clear();

            ObriLin_Birthday.Text = DateTime.Now.AddDays(0).ToString("yyyy-MM-dd");
            // List 4 fills the certificate types the same way, also preselecting the first.
            dt = bllDictionary.GetList(4);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                    ObriLin_Certificate.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));

                ObriLin_Certificate.Items[0].Selected = true;
            }
            dt.Dispose();
            dt.Clear();
            // Provinces use the Id column as item value, not Value, because GetShow passes that Id
            // to GetList to fetch the province's cities, and each city's Id to fetch its areas.
            dt = bllDictionary.GetList(10);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                    ObriLin_Province.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));

                ObriLin_Province.Items[0].Selected = true;
            }

            dt.Dispose();
            dt.Clear();
            // List 11 gives the interest choices; none is preselected, and their values are what
            // gets stored between pipes in UserFavor_Id.
            dt = bllDictionary.GetList(11);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObriLin_UserFavor.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));
                }
            }
            dt.Dispose();
            dt.Clear();

            // With UserId 0 the form keeps its defaults (today's date, first options); otherwise
            // stored values replace them, which needs the lists filled above first.
            if (UserId != 0)
                GetShow();
        }
    }

    #region 方法

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();

        #region 字段
        string RealName = Function.Encode(ObriLin_RealName.Text.Trim());
        string Sex_Id = "0";
        string Sex = string.Empty;
        // SelectedItem is null when no option is chosen; the exception is swallowed, leaving Sex
        // empty and Sex_Id as the empty string that SelectedValue returns with no selection.
        try
        {
            Sex_Id = ObriLin_Sex.SelectedValue;
            // Removes the ┣ and ┃ characters from the item text so only the label is stored.
            Sex = ObriLin_Sex.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch
        {
        }
        string Birthday = ObriLin_Birthday.Text.Trim();
        string Certificate_Id = "0";
        string Certificate = string.Empty;
        // Same pattern as for sex: with no selection, Certificate stays empty.
        try
        {
            Certificate_Id = ObriLin_Certificate.SelectedValue;
            Certificate = ObriLin_Certificate.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch
        {
        }
        string CerTificateCode = Function.Encode(ObriLin_CerTificateCode.Text.Trim());
        // Needs a selected province, which Page_Load provides by preselecting the first item
        // whenever list 10 has rows.
        string Province = ObriLin_Province.SelectedItem.Text;
        string Province_Id = ObriLin_Province.SelectedValue;
        // City and area come from the raw posted form, not the server-side lists, so the value is
        // whatever the browser submitted; it must be "0" for none or a numeric dictionary Id,
        // since anything else, or an absent field, makes int.Parse throw.
        string City_Id = Request.Form["ObriLin_City"];
        string City = string.Empty;
        if (City_Id != "0")
        {
            // The stored name is the Text of the dictionary entry with that Id, so City_Id "35"
            // stores entry 35's Text.
            City = bllDictionary.GetModel(int.Parse(City_Id)).Text;
        }
        string Area_Id = Request.Form["ObriLin_Area"];
        string Area = string.Empty;
        if (Area_Id != "0")
        {
            Area = bllDictionary.GetModel(int.Parse(Area_Id)).Text;
        }
        string Address = Function.Encode(ObriLin_Address.Text.Trim());
        string PostCode = Function.Encode(ObriLin_PostCode.Text.Trim());
        string Tel = Function.Encode(ObriLin_Tel.Text.Trim());
        // The form has no mobile or MSN fields, so the current values are copied from RowInfo and
        // written back unchanged.
        string Mobile = "";
        if (Id != 0)
            Mobile = RowInfo["Mobile"].ToString();
        string HomePage = Function.Encode(ObriLin_HomePage.Text.Trim());
        string QQ = Function.Encode(ObriLin_QQ.Text.Trim());
        string MSN = "";
        if (Id != 0)
            MSN = RowInfo["MSN"].ToString();
        // The intro goes through DownModelPicPath with "img" and the "user" folder before
        // Function.Encode, so the stored text is the processed version, not the raw input.
        string SelfIntro = Function.Encode(bllModelPicPath.DownModelPicPath(ObriLin_SelfIntro.Text, "img", DownFilePicPath));

        string UserFavor = "";
        // Starts with "|" and each selected value appends value plus "|", so selecting values 3
        // and 7 gives "|3|7|"; texts A and B give "A,B," before trimming, and with nothing
        // selected the results are "|" and "".
        string UserFavor_Id = "|";
        if (ObriLin_UserFavor.Items.Count > 0)
        {
            for (int i = 0; i < ObriLin_UserFavor.Items.Count; i++)
            {
                if (ObriLin_UserFavor.Items[i].Selected)
                {
                    UserFavor_Id = UserFavor_Id + ObriLin_UserFavor.Items[i].Value + "|";
                    UserFavor = UserFavor + ObriLin_UserFavor.Items[i].Text + ",";
                }
            }
        }
        // A leading comma only appears when the first selected item's text is empty or starts with
        // a comma.
        if (UserFavor.StartsWith(","))
            UserFavor = UserFavor.Substring(1, UserFavor.Length - 1);
        // Drops the separator left by the last selected item, so "A,B," becomes "A,B".
        if (UserFavor.EndsWith(","))
            UserFavor = UserFavor.Substring(0, UserFavor.Length - 1);
        #endregion

        // Same name/value/type shape as in Page_Load; UpdateInfoModel receives every field below,
        // including blank ones.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("FieldName", typeof(String)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(String)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(String)));
        DataRow NewRow = null;
        NewRow = dt.NewRow();
        NewRow[0] = "RealName";
        NewRow[1] = RealName;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Sex";
        NewRow[1] = Sex;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Sex_Id";
        NewRow[1] = Sex_Id;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Birthday";
        NewRow[1] = Birthday;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Certificate";
        NewRow[1] = Certificate;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Certificate_Id";
        NewRow[1] = Certificate_Id;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "CerTificateCode";
        NewRow[1] = CerTificateCode;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Province";
        NewRow[1] = Province;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Province_Id";
        NewRow[1] = Province_Id;
        // Province, city and area Ids are typed Integer, while Sex_Id and Certificate_Id are sent
        // as VarChar.
        NewRow[2] = "Integer";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "City";
        NewRow[1] = City;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "City_Id";
        NewRow[1] = City_Id;
        NewRow[2] = "Integer";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Area";
        NewRow[1] = Area;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Area_Id";
        NewRow[1] = Area_Id;
        NewRow[2] = "Integer";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Address";
        NewRow[1] = Address;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "PostCode";
        NewRow[1] = PostCode;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Tel";
        NewRow[1] = Tel;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "Mobile";
        NewRow[1] = Mobile;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "HomePage";
        NewRow[1] = HomePage;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "QQ";
        NewRow[1] = QQ;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "MSN";
        NewRow[1] = MSN;
        NewRow[2] = "VarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "SelfIntro";
        NewRow[1] = SelfIntro;
        NewRow[2] = "LongVarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "UserFavor";
        NewRow[1] = UserFavor;
        NewRow[2] = "LongVarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        NewRow[0] = "UserFavor_Id";
        NewRow[1] = UserFavor_Id;
        NewRow[2] = "LongVarChar";
        dt.Rows.Add(NewRow);
        NewRow = dt.NewRow();
        // UserId is both a row in the table and the key field named to UpdateInfoModel, so it
        // selects which record is changed.
        NewRow[0] = "UserId";
        NewRow[1] = UserId;
        NewRow[2] = "Integer";
        dt.Rows.Add(NewRow);

        bllModel.UpdateInfoModel("D_User_Person", dt, "UserId");
        // The success message links back to the list and to user/User_1.aspx with the same UserId
        // for another edit.
        Function.AdminMsg(1, "<li>成功修改资料</li><li><a href='user/UserList.aspx?ModelId=1'>返回列表</a> <a href='user/User_1.aspx?UserId=" + UserId + "'>重新修改</a></li>");

    }

    private void Exists()
    {
    }

    /// <summary>
    /// Copies RowInfo into the controls; text fields saved through Function.Encode are passed
    /// through Function.Decode so they display as entered.
    /// </summary>
    private void GetShow()
    {
        ObriLin_RealName.Text = Function.Decode(RowInfo["RealName"].ToString());
        ObriLin_Sex.SelectedValue = RowInfo["Sex_Id"].ToString();
        try
        {
            // A date that parses is shown as yyyy-MM-dd, dropping any time part; a value that does
            // not parse is shown exactly as stored.
            ObriLin_Birthday.Text = DateTime.Parse(RowInfo["Birthday"].ToString()).ToString("yyyy-MM-dd");
        }
        catch
        {
            ObriLin_Birthday.Text = RowInfo["Birthday"].ToString();
        }
        ObriLin_Certificate.SelectedValue = RowInfo["Certificate_Id"].ToString();
        ObriLin_CerTificateCode.Text = Function.Decode(RowInfo["CerTificateCode"].ToString());
        ObriLin_Province.SelectedValue = RowInfo["Province_Id"].ToString();
        // "0" and empty both mean no province, leaving the city and area lists empty.
        if (RowInfo["Province_Id"].ToString() != "0" && RowInfo["Province_Id"].ToString() != "")
        {
            DataTable dt = new DataTable();

            // The province's Id is used as the dictionary list number, so its children are its
            // cities; the same step with City_Id below yields the areas.
            dt = bllDictionary.GetList(int.Parse(RowInfo["Province_Id"].ToString()));
            for (int i = 0; i < dt.Rows.Count; i++)
                ObriLin_City.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));

            ObriLin_City.SelectedValue = RowInfo["City_Id"].ToString();

            if (RowInfo["City_Id"].ToString() != "0" && RowInfo["City_Id"].ToString() != "")
            {
                DataTable dt1 = new DataTable();

                dt1 = bllDictionary.GetList(int.Parse(RowInfo["City_Id"].ToString()));
                for (int i = 0; i < dt1.Rows.Count; i++)
                    ObriLin_Area.Items.Add(new ListItem(dt1.Rows[i]["Text"].ToString(), dt1.Rows[i]["Id"].ToString()));

                ObriLin_Area.SelectedValue = RowInfo["Area_Id"].ToString();
            }

        }
        ObriLin_Address.Text = Function.Decode(RowInfo["Address"].ToString());
        ObriLin_PostCode.Text = Function.Decode(RowInfo["PostCode"].ToString());
        ObriLin_Tel.Text = Function.Decode(RowInfo["Tel"].ToString());
        ObriLin_HomePage.Text = Function.Decode(RowInfo["HomePage"].ToString());
        ObriLin_QQ.Text = Function.Decode(RowInfo["QQ"].ToString());
        ObriLin_SelfIntro.Text = Function.Decode(RowInfo["SelfIntro"].ToString());

        for (int i = 0; i < ObriLin_UserFavor.Items.Count; i++)
        {
            // Each value is wrapped in pipes before searching, so value "1" matches in "|1|12|"
            // but not inside "|12|".
            if (RowInfo["UserFavor_Id"].ToString().IndexOf("|" + ObriLin_UserFavor.Items[i].Value + "|") != -1)
                ObriLin_UserFavor.Items[i].Selected = true;
        }
    }
    #endregion
}

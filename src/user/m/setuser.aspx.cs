/*
 * Lets the signed-in mobile user edit their D_User_Person profile. Every request reads the user
 * and their person row. The first load fills the sex, certificate and province lists from the
 * dictionary and, for a nonzero UserId, GetShow copies the stored row into the form, cascading
 * province to city to area. Button1_Click reads the form back, collects one name/value/type row
 * per column and hands them to bllModel.UpdateInfoModel keyed on UserId.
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



public partial class user_m_setuser : System.Web.UI.Page
{
    #region Call

    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();

    B_User bllUser = new B_User();
    M_User modelUser = new M_User();


    B_Dictionary bllDictionary = new B_Dictionary();
    B_Info bllInfo = new B_Info();

    B_Model bllModel = new B_Model();

    #endregion


    /// <summary>
    /// Fetched on every request but read only by GetShow, which expects it to hold the current
    /// user's row.
    /// </summary>
    DataRow RowInfo;
    int UserId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLoginToMobile();
        modelUser = bllUser.GetLoginModel();

        UserId = modelUser.UserId;


        RowInfo = bllInfo.GetInfo("D_User_Person", "UserId", UserId);

        if (!Page.IsPostBack)
        {
            modelSite = bllSite.GetModel();
            Page.Title = "修改资料-" + modelSite.SiteName;


            // Registers these business classes with AjaxPro so page script can call them; no city
            // or area items are added on this path.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Linkage));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Common));


            DataTable dt = new DataTable();
            // Sex and certificate items take their value from the Value column, while provinces
            // below use Id, so Sex_Id and Certificate_Id come from a different column than
            // Province_Id.
            dt = bllDictionary.GetList(3517);//性别
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                    ObriLin_Sex.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Value"].ToString()));

                // Items[0] exists here because the row-count check guarantees at least one item
                // was added; GetShow may override this default.
                ObriLin_Sex.Items[0].Selected = true;
            }
            dt.Dispose();
            dt.Clear();

            ObriLin_Birthday.Text = DateTime.Now.AddDays(0).ToString("yyyy-MM-dd");

            DataTable dt2 = new DataTable();
            dt2 = bllDictionary.GetList(3520);//证件类型
            if (dt2.Rows.Count > 0)
            {
                for (int i = 0; i < dt2.Rows.Count; i++)
                    ObriLin_Certificate.Items.Add(new ListItem(dt2.Rows[i]["Text"].ToString(), dt2.Rows[i]["Value"].ToString()));

                ObriLin_Certificate.Items[0].Selected = true;
            }
            dt2.Dispose();
            dt2.Clear();


            //默认加载省份数据
            DataTable dt3 = new DataTable();
            dt3 = bllDictionary.GetList(1);
            if (dt3.Rows.Count > 0)
            {
                for (int i = 0; i < dt3.Rows.Count; i++)
                    ObriLin_Province.Items.Add(new ListItem(dt3.Rows[i]["Text"].ToString(), dt3.Rows[i]["Id"].ToString()));

                ObriLin_Province.Items[0].Selected = true;
            }
            dt3.Dispose();
            dt3.Clear();



            // Runs after the lists are filled so the SelectedValue assignments in GetShow can find
            // matching items.
            if (UserId != 0) GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Seven free-text fields (this one, CerTificateCode, Address, PostCode, Tel, HomePage, QQ)
        // pass through Encode before saving, and GetShow runs Decode on the same seven.
        string RealName = D.Common.Function.Encode(ObriLin_RealName.Text.Trim());

        string Sex_Id = "0";
        string Sex = string.Empty;
        // If no item is checked, SelectedValue gives an empty string and SelectedItem is null, so
        // the Text call throws and is swallowed: Sex_Id ends as an empty string and Sex stays
        // empty. The certificate block behaves the same way when nothing is selected.
        try
        {
            Sex_Id = ObriLin_Sex.SelectedValue;
            Sex = ObriLin_Sex.SelectedItem.Text.Replace("┣", "").Replace("┃", "");

        }
        catch { }
        string Birthday = ObriLin_Birthday.Text.Trim();


        string Certificate_Id = "0";
        string Certificate = string.Empty;
        try
        {
            Certificate_Id = ObriLin_Certificate.SelectedValue;
            Certificate = ObriLin_Certificate.SelectedItem.Text.Replace("┣", "").Replace("┃", "");
        }
        catch { }

        string CerTificateCode = D.Common.Function.Encode(ObriLin_CerTificateCode.Text.Trim());

        // 设置地区情况
        string Province = ObriLin_Province.SelectedItem.Text;
        string Province_Id = ObriLin_Province.SelectedValue;

        // Read from the raw posted form, not the control, so whatever id the browser posts is
        // used. "0" means none: City stays empty and City_Id is saved as 0, while an id such as 25
        // stores the Text of dictionary entry 25.
        string _city_id = Request.Form["ObriLin_City"];
        string City = string.Empty;
        if (_city_id != "0") City = bllDictionary.GetModel(int.Parse(_city_id)).Text;

        string _area_id = Request.Form["ObriLin_Area"];
        string Area = string.Empty;
        if (_area_id != "0") Area = bllDictionary.GetModel(int.Parse(_area_id)).Text;


        string Address = D.Common.Function.Encode(ObriLin_Address.Text.Trim());
        string PostCode = D.Common.Function.Encode(ObriLin_PostCode.Text.Trim());
        string Tel = D.Common.Function.Encode(ObriLin_Tel.Text.Trim());
        string HomePage = D.Common.Function.Encode(ObriLin_HomePage.Text.Trim());
        string QQ = D.Common.Function.Encode(ObriLin_QQ.Text.Trim());

        int oldUserId = 0;
        string username2 = "";

        // Each row describes one column: FieldName is the column, FieldValue its new value as
        // text, and FieldData a type tag, VarChar or Integer.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldValue", typeof(string)));
        dt.Columns.Add(new DataColumn("FieldData", typeof(string)));

        DataRow dr = null;

        dr = dt.NewRow(); dr[0] = "RealName"; dr[1] = RealName; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "Sex"; dr[1] = Sex; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "Sex_Id"; dr[1] = Sex_Id; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "Birthday"; dr[1] = Birthday; dr[2] = "VarChar"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "Certificate"; dr[1] = Certificate; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "Certificate_Id"; dr[1] = Certificate_Id; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "CerTificateCode"; dr[1] = CerTificateCode; dr[2] = "VarChar"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "Province"; dr[1] = Province; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "Province_Id"; dr[1] = Province_Id; dr[2] = "Integer"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "City"; dr[1] = City; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "City_Id"; dr[1] = _city_id; dr[2] = "Integer"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "Area"; dr[1] = Area; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "Area_Id"; dr[1] = _area_id; dr[2] = "Integer"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "Address"; dr[1] = Address; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "PostCode"; dr[1] = PostCode; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "Tel"; dr[1] = Tel; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "HomePage"; dr[1] = HomePage; dr[2] = "VarChar"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "QQ"; dr[1] = QQ; dr[2] = "VarChar"; dt.Rows.Add(dr);

        // oldUserId and username2 are written as the fixed values 0 and an empty string on every
        // save.
        dr = dt.NewRow(); dr[0] = "oldUserId"; dr[1] = oldUserId; dr[2] = "Integer"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "username2"; dr[1] = username2; dr[2] = "VarChar"; dt.Rows.Add(dr);

        // This row carries the column named as the key argument to UpdateInfoModel, with the
        // signed-in user's id as its value.
        dr = dt.NewRow(); dr[0] = "UserId"; dr[1] = UserId; dr[2] = "Integer"; dt.Rows.Add(dr);


        bllModel.UpdateInfoModel("D_User_Person", dt, "UserId");

        D.Common.Function.MobileMsg(1, "<li>成功修改资料</li><li><a href='setuser.aspx'>返回上一页</a></li>");

    }




    #region 附属方法

    /// <summary>
    /// Copies RowInfo into the controls, decoding the encoded fields, then rebuilds the city and
    /// area lists from the stored ids so their saved choices can be selected.
    /// </summary>
    private void GetShow()
    {

        ObriLin_RealName.Text = D.Common.Function.Decode(RowInfo["RealName"].ToString());
        ObriLin_Sex.SelectedValue = RowInfo["Sex_Id"].ToString();
        // A stored birthday that parses as a date is shown as yyyy-MM-dd; one that does not parse,
        // such as free text, is shown unchanged.
        try
        {
            ObriLin_Birthday.Text = DateTime.Parse(RowInfo["Birthday"].ToString()).ToString("yyyy-MM-dd");
        }
        catch
        { ObriLin_Birthday.Text = RowInfo["Birthday"].ToString(); }

        ObriLin_Certificate.SelectedValue = RowInfo["Certificate_Id"].ToString();
        ObriLin_CerTificateCode.Text = D.Common.Function.Decode(RowInfo["CerTificateCode"].ToString());


        ObriLin_Province.SelectedValue = RowInfo["Province_Id"].ToString();
        // City items are added only when a province is stored; an id of 0 or an empty value adds
        // no city or area items here.
        if (RowInfo["Province_Id"].ToString() != "0" && RowInfo["Province_Id"].ToString() != "")
        {
            DataTable dt = new DataTable();
            dt = bllDictionary.GetList(int.Parse(RowInfo["Province_Id"].ToString()));
            for (int i = 0; i < dt.Rows.Count; i++)
                ObriLin_City.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));

            ObriLin_City.SelectedValue = RowInfo["City_Id"].ToString();

            if (RowInfo["City_Id"].ToString() != "0" && RowInfo["City_Id"].ToString() != "")
            {
                DataTable dt2 = new DataTable();
                // Repeats the province step one level down: the city id yields the area items,
                // whose Id values are matched against the stored Area_Id.
                dt2 = bllDictionary.GetList(int.Parse(RowInfo["City_Id"].ToString()));
                for (int i = 0; i < dt2.Rows.Count; i++)
                    ObriLin_Area.Items.Add(new ListItem(dt2.Rows[i]["Text"].ToString(), dt2.Rows[i]["Id"].ToString()));

                ObriLin_Area.SelectedValue = RowInfo["Area_Id"].ToString();

            }
        }



        ObriLin_Address.Text = D.Common.Function.Decode(RowInfo["Address"].ToString());
        ObriLin_PostCode.Text = D.Common.Function.Decode(RowInfo["PostCode"].ToString());
        ObriLin_Tel.Text = D.Common.Function.Decode(RowInfo["Tel"].ToString());

        ObriLin_HomePage.Text = D.Common.Function.Decode(RowInfo["HomePage"].ToString());
        ObriLin_QQ.Text = D.Common.Function.Decode(RowInfo["QQ"].ToString());

    }

    #endregion

}

/*
 * Adds or edits a sub-site domain record. On first load it fills the site-class, letter and
 * province lists. If an Id is given, it then loads that record into the form and rebuilds its city
 * and area lists. On submit the form is read back into modelDomain and saved as a new record when
 * Id is 0, or as an update otherwise. Multi-line fields are stored joined by ',' or '$', and
 * GetShow splits them back into lines.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;
using D.BLL;
using D.Common;
using System.Text.RegularExpressions;
using D.Model;
public partial class admin_siteweb_setsite : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.BLL.B_Domain bllDomain = new D.BLL.B_Domain();
    private D.Model.M_Domain modelDomain = new D.Model.M_Domain();
    private D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    /// <summary>
    /// 0 means a new site, whether the Id query value is absent or unparsable.
    /// </summary>
    int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch
            { }
        }
        if (!Page.IsPostBack)
        {
            // Loads the site settings so their ShopAreaId can choose the province list below.
            modelSite = bllSite.GetModel();
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Registers B_Linkage with AjaxPro so page script can call it.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Linkage));
            if (Param.ChildDomain == 0) Function.AdminMsg(0, "<li>没有启用子域名，请在web.config设置</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            // A value of 1 lists every info model as a class. Any other value gives the single
            // option "独立分站" with value "0".
            switch (Param.ChildDomain)
            {
                case 1:
                    DataTable dt = bllInfoModel.GetAll();
                    for (int i = 0; i < dt.Rows.Count; i++) DropSiteClass.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
                    break;
                case 2:
                    DropSiteClass.Items.Add(new ListItem("独立分站", "0"));
                    break;
                default: DropSiteClass.Items.Add(new ListItem("独立分站", "0"));
                    break;
            }

            // Adds the 26 letters 'A' to 'Z', each as both its text and its value.
            for (char j = 'A'; j <= 'Z'; j++) dropLetter.Items.Add(new ListItem(j.ToString(), j.ToString()));
            DataTable pc = new DataTable();
            pc = bllDictionary.GetList(modelSite.ShopAreaId);
            if (pc.Rows.Count > 0)
            {
                for (int j = 0; j < pc.Rows.Count; j++) Province.Items.Add(new ListItem(pc.Rows[j]["Text"].ToString(), pc.Rows[j]["Id"].ToString()));
                // Preselects the first province when any exist.
                Province.Items[0].Selected = true;
            }
            pc.Dispose(); pc.Clear();
            // Runs after all lists are filled, so GetShow's SelectedValue assignments can find
            // their items.
            if (Id != 0) GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelDomain.Name = txtSiteName.Text.Trim();
        modelDomain.Domain = txtDomain.Text.Trim();
        modelDomain.ClassName = DropSiteClass.SelectedItem.Text;
        modelDomain.ClassId = int.Parse(DropSiteClass.SelectedValue);
        modelDomain.SitePath = txtSitePath.Text.Trim();
        // Joins lines with commas, so "a.com\r\nb.com" is stored as "a.com,b.com". GetShow
        // reverses this.
        modelDomain.OtherDomain = txtOtherDomain.Text.Replace("\r\n", ",");
        modelDomain.KeyWords = txtKeyWords.Text.Trim();
        modelDomain.Description = Function.Encode(txtDescription.Text);
        modelDomain.AddTime = DateTime.Now;
        modelDomain.UpdateTime = DateTime.Now;
        modelDomain.Folder = txtFolder.Text.Trim();
        modelDomain.Leixing = dropleixing.SelectedValue;
        modelDomain.Port = txtport.Text.Trim();
        modelDomain.Datasource = txtdatasource.Text.Trim();
        modelDomain.DataName = txtdataname.Text.Trim();
        modelDomain.DataUsername = txtdatausername.Text.Trim();
        string dataPassword = txtdatapassword.Text.Trim();
        // GetShow puts the stored, already encoded password into the box. An unchanged value on
        // edit is therefore kept as is, and only new or changed text is Base64-encoded, which
        // avoids encoding it twice.
        if (Id != 0 && dataPassword == bllDomain.GetModel(Id).DataPassword) modelDomain.DataPassword = dataPassword;
        else modelDomain.DataPassword = Function.EncodeBase64(dataPassword);
        modelDomain.IsData = checkisdata.Checked;
        modelDomain.IsUser = checkisuser.Checked;
        modelDomain.Databasepath = txtdatabasepath.Text.Trim();
        string ShopAreaText = Province.SelectedItem.Text;
        string ShopAreaId = Province.SelectedValue;
        // City and Area are read from the raw posted form, not from the controls' selection. A
        // value of "0" means none was chosen, which leaves the name empty and the Id 0.
        string ShopAreaCity = Request.Form["City"];
        string ShopAreaCityText = String.Empty;
        if (ShopAreaCity != "0") ShopAreaCityText = bllDictionary.GetModel(int.Parse(ShopAreaCity)).Text;
        string ShopAreaArea = Request.Form["Area"];
        string ShopAreaAreaText = String.Empty;
        if (ShopAreaArea != "0") ShopAreaAreaText = bllDictionary.GetModel(int.Parse(ShopAreaArea)).Text;
        modelDomain.Letter = dropLetter.SelectedValue;
        modelDomain.Province = ShopAreaText;
        modelDomain.ProvinceId = int.Parse(ShopAreaId);
        modelDomain.City = ShopAreaCityText;
        modelDomain.CityId = int.Parse(ShopAreaCity);
        modelDomain.Area = ShopAreaAreaText;
        modelDomain.AreaId = int.Parse(ShopAreaArea);



        string Files = txtFile.Text.Trim();
        // CRLF is replaced before bare LF so each line break becomes a single '$'. "a\r\nb\nc"
        // becomes "a$b$c".
        Files = Regex.Replace(Files, @"\r\n", "$", RegexOptions.IgnoreCase);
        Files = Regex.Replace(Files, @"\n", "$", RegexOptions.IgnoreCase);
        modelDomain.Files = Files;
        if (Id == 0)
        {
            // Add returns the new record's Id, which the edit link then uses.
            Id = bllDomain.Add(modelDomain);
            Function.AdminMsg(1, "<li>成功添加站点</li><li><a href='siteweb/sitelist.aspx'>返回列表</a> <a href='siteweb/setsite.aspx'>添加站点</a> <a href='siteweb/setsite.aspx?Id=" + Id + "'>修改站点</a></li>");
        }
        else
        {
            modelDomain.Id = Id;
            bllDomain.Update(modelDomain);
            Function.AdminMsg(1, "<li>成功修改站点</li><li><a href='siteweb/sitelist.aspx'>返回列表</a> <a href='siteweb/setsite.aspx'>添加站点</a> <a href='siteweb/setsite.aspx?Id=" + Id + "'>修改站点</a></li>");
        }
    }
    /// <summary>
    /// Fills the form from the record with the current Id, mirroring Button1_Click in reverse.
    /// </summary>
    private void GetShow()
    {
        modelDomain = bllDomain.GetModel(Id);
        txtSiteName.Text = modelDomain.Name;
        txtDomain.Text = modelDomain.Domain;
        DropSiteClass.SelectedValue = modelDomain.ClassId.ToString();
        txtSitePath.Text = modelDomain.SitePath;
        txtOtherDomain.Text = modelDomain.OtherDomain.Replace(",", "\r\n");
        txtKeyWords.Text = modelDomain.KeyWords;
        txtDescription.Text = Function.Decode(modelDomain.Description);
        txtFile.Text = modelDomain.Files.Replace("$", "\r\n");
        txtFolder.Text = modelDomain.Folder;

        dropleixing.SelectedValue = modelDomain.Leixing;
        txtport.Text = modelDomain.Port;
        txtdatabasepath.Text = modelDomain.Databasepath;
        txtdatasource.Text = modelDomain.Datasource;
        txtdataname.Text = modelDomain.DataName;
        txtdatausername.Text = modelDomain.DataUsername;
        // Shows the stored encoded password, which the equality check in Button1_Click relies on.
        txtdatapassword.Text = modelDomain.DataPassword;
        checkisdata.Checked = modelDomain.IsData;
        checkisuser.Checked = modelDomain.IsUser;
        txtdatabasepath.Text = modelDomain.Databasepath;
        dropLetter.SelectedValue = modelDomain.Letter;
        Province.SelectedValue = modelDomain.ProvinceId.ToString();
        // The city list is filled from dictionary children of the saved province, and the area
        // list from children of the saved city. Each level is filled only when its parent Id is
        // non-zero.
        if (modelDomain.ProvinceId != 0)
        {
            DataTable dt = new DataTable();
            dt = bllDictionary.GetList(modelDomain.ProvinceId);
            for (int i = 0; i < dt.Rows.Count; i++) City.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));
            City.SelectedValue = modelDomain.CityId.ToString();
            if (modelDomain.CityId != 0)
            {
                DataTable dt2 = new DataTable();
                dt2 = bllDictionary.GetList(modelDomain.CityId);
                for (int n = 0; n < dt2.Rows.Count; n++) Area.Items.Add(new ListItem(dt2.Rows[n]["Text"].ToString(), dt2.Rows[n]["Id"].ToString()));
                Area.SelectedValue = modelDomain.AreaId.ToString();
            }
        }
    }
}

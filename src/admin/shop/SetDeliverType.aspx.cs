/*
 * Backs an admin form that creates or edits one shop delivery method. Pricing, insurance, delivery
 * areas and discount tiers are kept as delimited strings in page controls. Price and Insured are
 * comma-separated key=value pairs. The area list in txtAreaValue holds name=id pairs, and the
 * discount tiers in txtOffersValue hold Price|Money|Order|Id entries. Postback handlers edit those
 * strings, rebind a DataList or Repeater from them, and call ChargeType to show the panels for the
 * selected charge type. Button1_Click copies every field into one model and adds or updates it
 * through B_ShopDeliverType.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using D.BLL;
using D.Model;
using D.Shop.BLL;
using B_Common = D.Shop.BLL.B_Common;
using D.Shop.Model;
using D.Common;
using System.Text;

public partial class admin_shop_SetDeliverType : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// Record key read from the Id query value on every request; 0 means the form is adding a new
    /// method. It is kept across postbacks only through the URL, so edit mode lasts while the
    /// address carries Id.
    /// </summary>
    private int Id;
    B_ShopDeliverType bllShopDeliverType = new B_ShopDeliverType();
    /// <summary>
    /// Filled by GetShow when editing, and again by Button1_Click from the form before saving.
    /// </summary>
    M_ShopDeliverType modelShopDeliverType = new M_ShopDeliverType();
    B_Common bllCommon = new B_Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs first on every request, postbacks included. A non-numeric Id
        // is swallowed by the empty catch, and a missing one is skipped, so both leave Id at 0 and
        // the page falls back to adding.
        bllAdmin.CheckIsLoginForShopPower("DeliverType"); if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }
        // Controls are filled from the stored record only on the first request; on postbacks they
        // keep the values the user posted.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id != 0)
                GetShow();
        }
    }
    /// <summary>
    /// 修改添加送货方式
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Checks that at least one delivery area is listed before the model is built.
        Exists();
        modelShopDeliverType.Name = dropName.SelectedItem.Text;
        modelShopDeliverType.Code = dropName.SelectedValue;
        modelShopDeliverType.ChargeType = int.Parse(RadChargeType.SelectedValue);
        // Price is stored as key=value pairs such as BasePrice=10,AddPrice=5; GetShow reads each
        // back by the same key through GetSplitInfo, so a key renamed here must be renamed there
        // too.
        StringBuilder sb1 = new StringBuilder();
        sb1.Append("BasePrice=" + txtBasePrice.Text.Trim() + ",");
        sb1.Append("AddPrice=" + txtAddPrice.Text.Trim() + ",");
        sb1.Append("SinglePrice=" + txtSinglePrice.Text.Trim() + ",");
        sb1.Append("BaseFreight=" + txtBaseFreight.Text.Trim() + ",");
        sb1.Append("OrderPre=" + txtOrderPre.Text.Trim() + ",");
        sb1.Append("HeightFreigh=" + txtHeightFreigh.Text.Trim() + ",");
        sb1.Append("FastnessValue=" + txtFastnessValue.Text.Trim());
        modelShopDeliverType.Price = sb1.ToString();
        StringBuilder sb2 = new StringBuilder();
        // Insured uses the same key=value format; GetShow compares the IsInsured value with "true"
        // to decide whether to show the insurance detail panel.
        sb2.Append("IsInsured=" + RadioInsured.SelectedValue + ",");
        sb2.Append("InsuredPre=" + txtInsuredPre.Text + ",");
        sb2.Append("MinInsured=" + txtMinInsured.Text + ",");
        sb2.Append("MaxInsured=" + txtMaxInsured.Text);
        modelShopDeliverType.Insured = sb2.ToString();
        // bool.Parse accepts only "True" or "False" in any letter case, so the radio values must
        // be exactly those or a FormatException is thrown.
        modelShopDeliverType.IsOffers = bool.Parse(RadioOffers.SelectedValue);
        modelShopDeliverType.Offers = txtOffersValue.Text;
        modelShopDeliverType.AreaValue = txtAreaValue.Text;
        modelShopDeliverType.Content = txtContent.Text;
        modelShopDeliverType.IsDefault = bool.Parse(IsDefault.SelectedValue);
        modelShopDeliverType.IsDisabled = bool.Parse(IsDisabled.SelectedValue);
        modelShopDeliverType.AddTime = DateTime.Now;
        modelShopDeliverType.UpdateTime = DateTime.Now;
        // Id 0 means add: Add returns the new key, which is then used for SetDefault and in the
        // edit link of the message.
        if (Id == 0)
        {
            Id = bllShopDeliverType.Add(modelShopDeliverType);
            if (bool.Parse(IsDefault.SelectedValue))
                bllShopDeliverType.SetDefault(Id);
            Function.AdminMsg(1, "<li>成功添加送货方式</li><li><a href='shop/DeliverTypeList.aspx'>返回送货方式列表</a> <a href='shop/SetDeliverType.aspx?Id=" + Id + "'>修改信息</a> <a href='shop/SetDeliverType.aspx'>继续添加</a></li>");
            return;
        }
        // Update mode uses the query-string Id as the model key; AddTime is also set to now on
        // this path.
        modelShopDeliverType.Id = Id;
        bllShopDeliverType.Update(modelShopDeliverType);
        // SetDefault is called only when the default radio is True; a False choice reaches storage
        // solely through the model's IsDefault field.
        if (bool.Parse(IsDefault.SelectedValue))
            bllShopDeliverType.SetDefault(Id);
        Function.AdminMsg(1, "<li>成功修改送货方式</li><li><a href='shop/DeliverTypeList.aspx'>返回送货方式列表</a> <a href='shop/SetDeliverType.aspx?Id=" + Id + "'>修改信息</a> <a href='shop/SetDeliverType.aspx'>继续添加</a></li>");
    }
    /// <summary>
    /// 绑定配送地区
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Rebinds the area list from whatever txtAreaValue holds after the postback, then restores
        // the charge-type panels.
        DataBindList();
        ChargeType();
    }
    private void DataBindList()
    {
        // Entries are name=id separated by commas: "North=3,South=7" gives the rows (3, North) and
        // (7, South). An entry without '=' or with a non-integer id throws while it is parsed.
        string value = txtAreaValue.Text;
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("Id", typeof(int)));
        dt.Columns.Add(new DataColumn("Value", typeof(string)));
        DataRow row = null;
        if (value.Length > 0)
        {
            string[] val = value.Split(',');
            for (int i = 0; i < val.Length; i++)
            {
                row = dt.NewRow();
                row[0] = int.Parse(val[i].Split('=')[1]);
                row[1] = val[i].Split('=')[0];
                dt.Rows.Add(row);
            }
        }
        DataList1.DataSource = dt;
        DataList1.DataBind();
    }
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        // The argument is compared as text with the id part of each entry, so "3" matches
        // "North=3" but not an id written as "03".
        string Id = e.CommandArgument.ToString();
        string Value = txtAreaValue.Text;
        StringBuilder sb = new StringBuilder();
        switch (e.CommandName.ToLower())
        {
            case "del":
                if (Value.Length > 0)
                {
                    string[] val = Value.Split(',');
                    for (int i = 0; i < val.Length; i++)
                    {
                        if (val[i].Split('=')[1] != Id)
                            sb.Append(val[i] + ",");
                    }
                    // Drops the trailing comma left by the loop; if every entry is removed, the
                    // text box becomes empty.
                    if (sb.ToString().EndsWith(",")) sb.Remove(sb.Length - 1, 1);
                    txtAreaValue.Text = sb.ToString();
                }
                break;
        }
        // Rebinding runs for any command name, not only del.
        DataBindList();
    }
    private void GetShow()
    {
        modelShopDeliverType = bllShopDeliverType.GetModel(Id);
        dropName.SelectedValue = modelShopDeliverType.Code;
        txtAreaValue.Text = modelShopDeliverType.AreaValue;
        RadChargeType.SelectedValue = modelShopDeliverType.ChargeType.ToString();
        txtBasePrice.Text = bllCommon.GetSplitInfo("BasePrice", 0, modelShopDeliverType.Price);
        txtAddPrice.Text = bllCommon.GetSplitInfo("AddPrice", 0, modelShopDeliverType.Price);
        txtSinglePrice.Text = bllCommon.GetSplitInfo("SinglePrice", 0, modelShopDeliverType.Price);
        txtBaseFreight.Text = bllCommon.GetSplitInfo("BaseFreight", 0, modelShopDeliverType.Price);
        txtOrderPre.Text = bllCommon.GetSplitInfo("OrderPre", 0, modelShopDeliverType.Price);
        txtHeightFreigh.Text = bllCommon.GetSplitInfo("HeightFreigh", 0, modelShopDeliverType.Price);
        txtFastnessValue.Text = bllCommon.GetSplitInfo("FastnessValue", 0, modelShopDeliverType.Price);
        RadioInsured.SelectedValue = bllCommon.GetSplitInfo("IsInsured", 0, modelShopDeliverType.Insured);
        txtInsuredPre.Text = bllCommon.GetSplitInfo("InsuredPre", 0, modelShopDeliverType.Insured);
        txtMinInsured.Text = bllCommon.GetSplitInfo("MinInsured", 0, modelShopDeliverType.Insured);
        txtMaxInsured.Text = bllCommon.GetSplitInfo("MaxInsured", 0, modelShopDeliverType.Insured);
        // The insurance detail panel is opened only when the stored IsInsured value is "true" in
        // any letter case; otherwise it keeps its markup style.
        if (bllCommon.GetSplitInfo("IsInsured", 0, modelShopDeliverType.Insured).ToLower() == "true") DivBaoJia1.Style.Value = "";
        RadioOffers.SelectedValue = modelShopDeliverType.IsOffers.ToString();
        if (modelShopDeliverType.IsOffers) DivEDu1.Style.Value = "";
        txtOffersValue.Text = modelShopDeliverType.Offers;
        txtContent.Text = modelShopDeliverType.Content;
        IsDefault.SelectedValue = modelShopDeliverType.IsDefault.ToString();
        IsDisabled.SelectedValue = modelShopDeliverType.IsDisabled.ToString();
        // A method that is already the default cannot be unset from this form, because its
        // selector is disabled.
        if (modelShopDeliverType.IsDefault) IsDefault.Enabled = false;
        // These read txtOffersValue, the radio lists and txtAreaValue, so they must run after
        // those controls are filled above.
        BindOffers();
        ChargeType();
        DataBindList();
    }
    private void Exists()
    {
        if (txtAreaValue.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请选择配送地区</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    /// <summary>
    /// 添加优惠金额
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Template for a new tier: Price 1000, Money 200, Order 0, Id 0, placed first in the list.
        string value1 = "1000|200" + "|0|0";
        string value = txtOffersValue.Text;
        StringBuilder sb = new StringBuilder();
        if (value.Length == 0)
            sb.Append(value1);
        else
        {
            // Existing entries keep their first three fields, but their Ids are renumbered 1, 2, …
            // in list order, so the new entry alone has 0. For example, "500|50|2|1" becomes
            // "1000|200|0|0,500|50|2|1", and a second click gives
            // "1000|200|0|0,1000|200|0|1,500|50|2|2".
            string[] val = value.Split(',');
            sb.Append(value1 + ",");
            int i = 0;
            int j = 1;
            while (i < val.Length)
            {
                // An entry with fewer than three '|' parts throws IndexOutOfRangeException here.
                sb.Append(val[i].Split('|')[0] + "|" + val[i].Split('|')[1] + "|" + val[i].Split('|')[2] + "|" + j + ",");
                i++;
                j++;
            }
            if (sb.ToString().EndsWith(",")) sb.Remove(sb.Length - 1, 1);
        }
        txtOffersValue.Text = sb.ToString();
        BindOffers();
        ChargeType();
    }
    private void BindOffers()
    {
        string value = txtOffersValue.Text;
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("Price", typeof(string)));
        dt.Columns.Add(new DataColumn("Money", typeof(string)));
        // Order and Id are parsed as integers, so a non-numeric third or fourth field throws;
        // Price and Money stay as raw text.
        dt.Columns.Add(new DataColumn("Order", typeof(int)));
        dt.Columns.Add(new DataColumn("Id", typeof(int)));
        if (value.Length > 0)
        {
            string[] val = value.Split(',');
            DataRow row = null;
            for (int i = 0; i < val.Length; i++)
            {
                row = dt.NewRow();
                row[0] = val[i].Split('|')[0];
                row[1] = val[i].Split('|')[1];
                row[2] = int.Parse(val[i].Split('|')[2]);
                row[3] = int.Parse(val[i].Split('|')[3]);
                dt.Rows.Add(row);
            }
        }
        DataView dv = new DataView(dt);
        // Tiers are displayed by numeric Order ascending, not in the order they appear in the
        // string.
        dv.Sort = "Order asc";
        RepOffers.DataSource = dv;
        RepOffers.DataBind();
    }
    /// <summary>
    /// 计费类型
    /// </summary>
    private void ChargeType()
    {
        // Shows exactly one of Div_1 to Div_5, matching the selected charge type; a value outside
        // 1 to 5 leaves every panel as it was.
        switch (RadChargeType.SelectedValue.ToLower())
        { 
            case "1":
                Div_1.Style.Value = "";
                Div_2.Style.Value = "display:none";
                Div_3.Style.Value = "display:none";
                Div_4.Style.Value = "display:none";
                Div_5.Style.Value = "display:none";
                break;
            case "2":
                Div_1.Style.Value = "display:none";
                Div_2.Style.Value = "";
                Div_3.Style.Value = "display:none";
                Div_4.Style.Value = "display:none";
                Div_5.Style.Value = "display:none";
                // Types 2 to 4 also show the discount and insurance sections and open their detail
                // panels only when the matching radio is true; types 1 and 5 leave these sections
                // untouched.
                DivEDu.Style.Value = "";
                DivBaoJia.Style.Value = "";
                if (RadioInsured.SelectedValue.ToLower() == "true") DivBaoJia1.Style.Value = "";
                if (RadioOffers.SelectedValue.ToLower() == "true") DivEDu1.Style.Value = "";
                break;
            case "3":
                Div_1.Style.Value = "display:none";
                Div_2.Style.Value = "display:none";
                Div_3.Style.Value = "";
                Div_4.Style.Value = "display:none";
                Div_5.Style.Value = "display:none";
                DivEDu.Style.Value = "";
                DivBaoJia.Style.Value = "";
                if (RadioInsured.SelectedValue.ToLower() == "true") DivBaoJia1.Style.Value = "";
                if (RadioOffers.SelectedValue.ToLower() == "true") DivEDu1.Style.Value = "";
                break;
            case "4":
                Div_1.Style.Value = "display:none";
                Div_2.Style.Value = "display:none";
                Div_3.Style.Value = "display:none";
                Div_4.Style.Value = "";
                Div_5.Style.Value = "display:none";
                DivEDu.Style.Value = "";
                DivBaoJia.Style.Value = "";
                if (RadioInsured.SelectedValue.ToLower() == "true") DivBaoJia1.Style.Value = "";
                if (RadioOffers.SelectedValue.ToLower() == "true") DivEDu1.Style.Value = "";
                break;
            case "5":
                Div_1.Style.Value = "display:none";
                Div_2.Style.Value = "display:none";
                Div_3.Style.Value = "display:none";
                Div_4.Style.Value = "display:none";
                Div_5.Style.Value = "";
                break;
        }
    }
    protected void RepOffers_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // The argument is parsed before the switch, so even the update command needs a numeric
        // CommandArgument or it throws.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "update":
                UpdateOffers();
                break;
            case "del":
                DelOffers(Id);
                break;
        }
    }
    /// <summary>
    /// Rebuilds the tier string from the edited text boxes in repeater order, which is the
    /// Order-sorted order of the last bind, so updating also reorders the stored entries.
    /// </summary>
    private void UpdateOffers()
    {
        StringBuilder sb = new StringBuilder();
        // With no rows in the repeater, txtOffersValue is left unchanged.
        if (RepOffers.Items.Count > 0)
        {
            for (int i = 0; i < RepOffers.Items.Count; i++)
            {
                // TextBox1 to TextBox4 map to Price, Money, Order and Id; the Id text is kept as
                // typed, so editing it changes which entry a later delete matches.
                sb.Append(((TextBox)RepOffers.Items[i].FindControl("TextBox1")).Text + "|" + ((TextBox)RepOffers.Items[i].FindControl("TextBox2")).Text + "|" + ((TextBox)RepOffers.Items[i].FindControl("TextBox3")).Text + "|" + ((TextBox)RepOffers.Items[i].FindControl("TextBox4")).Text + ",");
            }
            if (sb.ToString().EndsWith(",")) sb.Remove(sb.Length - 1, 1);
            txtOffersValue.Text = sb.ToString();
            BindOffers();
        }
    }
    private void DelOffers(int Id)
    {
        StringBuilder sb = new StringBuilder();
        string value = txtOffersValue.Text.Trim();
        if (value.Length > 0)
        {
            string[] val = value.Split(',');
            for (int i = 0; i < val.Length; i++)
            {
                // Keeps every entry whose fourth field differs from the Id as text, so all entries
                // sharing that Id are removed.
                if (val[i].Split('|')[3] != Id.ToString())
                    sb.Append(val[i] + ",");
            }
            if (sb.ToString().EndsWith(",")) sb.Remove(sb.Length - 1, 1);
            txtOffersValue.Text = sb.ToString();
            BindOffers();
        }
    }
}

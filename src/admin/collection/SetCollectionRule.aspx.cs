/*
 * Configures how one field of a collection item is cut out of a content page. Page_Load takes
 * ItemId and FieldId from the query string and loads the item, its list-page settings and the
 * field definition, passing status 0 to AdminMsg for each one that is missing. On the first
 * request RadomUrlCode downloads a random content page into txtHtml, and GetShow fills the form if
 * a saved rule exists. The test buttons work on whatever text txtHtml holds: Button1_Click cuts
 * and filters the field, and Button5_Click and Button2_Click pull URLs. Each test button shows one
 * tab and calls PageType to set which option rows appear. Button3_Click saves the rule, adding or
 * updating depending on whether an (ItemId, FieldId) record exists.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using D.BLL;
using D.Config;
using D.Common;
public partial class admin_Collection_SetCollectionRule : System.Web.UI.Page
{
    #region 加载
    /// <summary>
    /// Absolute URL of the sampled content page, set in RadomUrlCode; it stays empty when the list
    /// page yields no link.
    /// </summary>
    protected string url = string.Empty;
    /// <summary>
    /// Encoding name used to fetch that page, taken from the item's InfoCode.
    /// </summary>
    protected string coding = string.Empty;
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Collection_Item bllCollection_Item = new D.BLL.B_Collection_Item();
    private D.Model.M_Collection_Item modelCollection_Item = new D.Model.M_Collection_Item();
    private D.BLL.B_Collection_Common bllCollectionCommon = new D.BLL.B_Collection_Common();
    private D.BLL.B_Collection_List bllCollectionList = new D.BLL.B_Collection_List();
    private D.Model.M_Collection_List modelCollectionList = new D.Model.M_Collection_List();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.Model.M_Field modelField = new D.Model.M_Field();
    private D.BLL.B_Collection_Filter bllCollectionFilter = new D.BLL.B_Collection_Filter();
    private D.Model.M_Collection_Filter modelCollectionFilter = new D.Model.M_Collection_Filter();
    private D.BLL.B_Collection_Field bllCollectionField = new D.BLL.B_Collection_Field();
    private D.Model.M_Collection_Field modelCollectionField = new D.Model.M_Collection_Field();
    /// <summary>
    /// ItemId and FieldId stay 0 when the query value is absent or not an integer, since parse
    /// errors are swallowed. They are re-read on every request, including postbacks.
    /// </summary>
    protected int ItemId;
    protected int FieldId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Collection");
        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try
            {
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["FieldId"]))
        {
            try
            {
                FieldId = int.Parse(Request.QueryString["FieldId"]);
            }
            catch { }
        }
        // These three lookups run on every request, so the postback handlers can use the loaded
        // records.
        modelCollection_Item = bllCollection_Item.GetModel(ItemId);
        if (modelCollection_Item == null)
            D.Common.Function.AdminMsg(0, "<li>采集项目不存在</li><li><a href='Collection/CollectionList.aspx'>返回采集项目列表</a></li>");
        modelCollectionList = bllCollectionList.GetModel(ItemId);
        if (modelCollectionList == null)
            D.Common.Function.AdminMsg(0, "<li>请先设置列表页采集</li><li><a href='Collection/SetCollection2.aspx?ItemId=" + ItemId + "'>进入设置项目采集列表</a></li>");
        modelField = bllField.GetModel(FieldId);
        if (modelField == null)
            D.Common.Function.AdminMsg(0, "<li>该字段不存在</li><li><a href='Collection/CollectionList.aspx'>返回采集项目列表</a></li>");
        if (!Page.IsPostBack)
        {
            RadomUrlCode();
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");

            // Registers B_Collection_Common with AjaxPro so script on the page can call its
            // methods.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Collection_Common));
            LitItemName.Text = modelCollection_Item.Name;
            LitFieldName.Text = modelField.Alias + "「" + modelField.Name + "」";
            BindCollectionFilter();
            // GetShow runs only when this item already has a rule for this field; otherwise the
            // form keeps its markup defaults.
            if (bllCollectionField.GetModel(ItemId, FieldId) != null)
            {
                GetShow();
            }
         }
    }
    //绑定过滤器
    private void BindCollectionFilter()
    {
        // Filters are listed with Name as text and Id as value; Button3_Click stores those ids and
        // GetShow matches them.
        DataTable dt = bllCollectionFilter.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
            ListFilter.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
    }


    //自动获取一个内容页URL
    private void RadomUrlCode()
    {
        // Stays empty, and so clears txtHtml, when no content link is found.
        string PageCode = string.Empty;
        string ListCode = GetListCode();
        string ListBeginCode = modelCollectionList.ListBeginCode;
        string ListEndCode = modelCollectionList.ListEndCode;
        // The list page, fetched with the item's CodeType, is narrowed to the region between the
        // list markers and then split into the links found between the link markers.
        string SubstringCode = bllCollectionCommon.GetSubstring(ListCode, ListBeginCode, ListEndCode);
        string LinkBeginCode = modelCollectionList.LinkBeginCode;
        string LinkEndCode = modelCollectionList.LinkEndCode;
        ArrayList al = bllCollectionCommon.GetArray(SubstringCode, LinkBeginCode, LinkEndCode);
        if (al.Count > 0)
        {
            Random rd = new Random();
            // The upper bound of Next is exclusive, so with 5 links the index is 0 to 4 and any
            // link can be picked.
            int RandomNumber = rd.Next(0, al.Count);
            // A relative link is resolved against the item's WebSite before the stored old/new
            // link replacement is applied to the result.
            url = bllCollectionCommon.ConvertToAbsluteUrl(al[RandomNumber].ToString(), modelCollection_Item.WebSite);
            url = bllCollectionCommon.GetReplaceLink(url, modelCollectionList.LinkOldCode, modelCollectionList.LinkNewCode);
            // new Uri throws UriFormatException if the rewritten link is not an absolute URI.
            Uri NewUrl = new Uri(url);
            // The content page is fetched with InfoCode as its encoding, while the list page uses
            // CodeType.
            PageCode = bllCollectionCommon.GetHttpPage(NewUrl, modelCollection_Item.InfoCode);
            coding = modelCollection_Item.InfoCode;
            HyperLink1.NavigateUrl = url;
            HyperLink1.Target = "_blank";
            // The URL and encoding are first JavaScript-string encoded and then HTML-attribute
            // encoded, because they sit inside a quoted script call within an onclick attribute.
            Literal1.Text = "<a href=\"javascript:\" onclick=\"GetPageCode('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(url)) + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(coding)) + "')\">重新获取内容页代码</a>";
        }
        txtHtml.Text = PageCode;
    }


    //获取列表页获取当代码
    private string GetListCode()
    {
        // The item URL must be absolute, or the Uri constructor throws.
        Uri NewUrl = new Uri(modelCollection_Item.Url);
        return bllCollectionCommon.GetHttpPage(NewUrl, modelCollection_Item.CodeType);
    }
    #endregion

    //获取字段内容
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Works on txtHtml as it is now, which may be output from an earlier test rather than the
        // raw page.
        string PageCode = txtHtml.Text;
        string FieldBegin = txtFieldBeginCode.Text;
        string FieldEnd = txtFieldEndCode.Text;

        //截取字段内部代码
        string SubstringCode = bllCollectionCommon.GetSubstring(PageCode, FieldBegin, FieldEnd);
        // When the cut text is itself a URL, that page is downloaded with CodeType and its source
        // is used instead.
        if (D.Common.Function.CheckUrl(SubstringCode))
            //内地代码为URL，重新下载URL源码
            SubstringCode = bllCollectionCommon.GetPageCode(SubstringCode, modelCollection_Item.CodeType);
        // Empty text skips all filters and is replaced by the message.
        if (string.IsNullOrEmpty(SubstringCode))
            SubstringCode = "没有获取到字段内容，请重新设置";
        else
        {           
            //公共过滤器
            if (ListFilter.Items.Count > 0)
            {
                for (int a = 0; a < ListFilter.Items.Count; a++)
                {
                    if (ListFilter.Items[a].Selected == true)
                    {
                        // Public filters run in list order. Type 1 replaces every literal
                        // occurrence of BeginCode with Replace, and any other type hands
                        // BeginCode, EndCode and Replace to GetReplaceCode.
                        modelCollectionFilter = bllCollectionFilter.GetModel(int.Parse(ListFilter.Items[a].Value));
                        if (modelCollectionFilter != null)
                            if (modelCollectionFilter.Type == 1)
                                SubstringCode = SubstringCode.Replace(modelCollectionFilter.BeginCode, modelCollectionFilter.Replace);
                            else
                                SubstringCode = bllCollectionCommon.GetReplaceCode(SubstringCode, modelCollectionFilter.BeginCode, modelCollectionFilter.EndCode, modelCollectionFilter.Replace);
                    }
                }
            }
            //常用过滤器
            if (ListCommon.Items.Count > 0)
            {
                // Common filters run after all public ones, and each passes its item value to
                // GetFilterStr as the filter key.
                for (int a = 0; a < ListCommon.Items.Count; a++)
                {
                    if (ListCommon.Items[a].Selected == true)
                        SubstringCode = bllCollectionCommon.GetFilterStr(ListCommon.Items[a].Value, SubstringCode);
                }
            }

        }
        txtHtml.Text = SubstringCode;
        // The result tab is shown and the URL tab hidden; PageType then re-applies row visibility
        // for the selected code type.
        Tabs0.Attributes.Add("style", "display:");
        Tabs1.Attributes.Add("style", "display:none");
        PageType();
    }
    //保存设置
    protected void Button3_Click(object sender, EventArgs e)
    {

        modelCollectionField.ItemId = ItemId;
        modelCollectionField.FieldId = FieldId;
        modelCollectionField.BeginCode = txtFieldBeginCode.Text;
        modelCollectionField.EndCode = txtFieldEndCode.Text;
        StringBuilder sb = new StringBuilder();

        // Selected filter ids are joined with commas. With ids 2 and 5 selected, the loop builds
        // "2,5," and the trailing comma is removed, giving "2,5"; no selection gives an empty
        // string.
        if (ListFilter.Items.Count > 0)
        {
            for (int a = 0; a < ListFilter.Items.Count; a++)
            {
                if (ListFilter.Items[a].Selected == true)
                    sb.Append(ListFilter.Items[a].Value + ",");
            }
        }
        if (sb.ToString().EndsWith(","))
            sb.Remove(sb.Length - 1, 1);
        modelCollectionField.PublicFilter = sb.ToString();//公共过滤
        StringBuilder sb1 = new StringBuilder();
        if (ListCommon.Items.Count > 0)
        {
            for (int a = 0; a < ListCommon.Items.Count; a++)
            {
                if (ListCommon.Items[a].Selected == true)
                    sb1.Append(ListCommon.Items[a].Value + ",");
            }
        }
        if (sb1.ToString().EndsWith(","))
            sb1.Remove(sb1.Length - 1, 1);

        modelCollectionField.PrivateFilter = sb1.ToString();//常用过滤

        modelCollectionField.PageType = int.Parse(RadioPageType.SelectedValue);//代码类型
        modelCollectionField.PageCodeUrlBegin = txtPageCodeUrlBegin.Text;//起始
        modelCollectionField.PageCodeUrlEnd = txtPageCodeUrlEnd.Text;//结束
        modelCollectionField.DesignatedUrl = txtDesignatedUrl.Text;
        // int.Parse throws FormatException on an empty or non-numeric value, so both scope boxes
        // must hold integers.
        modelCollectionField.ScopeBegin = int.Parse(txtScopeBegin.Text);//范围URL
        modelCollectionField.ScopeEnd = int.Parse(txtScopeEnd.Text);//范围URL
        modelCollectionField.UrlList = txtUrlList.Text;//列表URL
        modelCollectionField.SetValue = 3;//设置值，1为固定值，2为标签截取字符串，3为根据采集规则
        modelCollectionField.Value = string.Empty;//添加字符串，当SetValue为1生效
        modelCollectionField.PaingBegin = txtPaingBegin.Text;//属性字符串
        modelCollectionField.PaingEnd = txtPaingEnd.Text;//属性字符串
        modelCollectionField.LinkBegin = txtLinkBegin.Text;//链接地址起始
        modelCollectionField.LinkEnd = txtLinkEnd.Text;//链接地址结束

        // The same existence check as in Page_Load decides between add and update, so a second
        // save for this pair goes to the update branch.
        if (bllCollectionField.GetModel(ItemId, FieldId) == null)
            bllCollectionField.AddField(modelCollectionField);
        else
            bllCollectionField.UpdateField(modelCollectionField);
        // The script closes the hosting dialog through frameElement.api, so the page expects to
        // run inside such a frame.
        Response.Write("<script>frameElement.api.close();</script>");       
    }
    //获取当前值
    private void GetShow()
    {
        // Called only after the existence check in Page_Load, so the record is present here.
        modelCollectionField = bllCollectionField.GetModel(ItemId, FieldId);
        txtFieldBeginCode.Text = modelCollectionField.BeginCode;//代码起始
        txtFieldEndCode.Text = modelCollectionField.EndCode;//代码结束
        if (modelCollectionField.PublicFilter.Length > 0)
        {
            // Wrapping the stored list in commas makes each id match only as a whole token. For
            // the stored value "2,15", item "1" searches for ",1," in ",2,15," and stays
            // unselected, whereas a bare search for "1" would hit "15".
            string PublicFilter = "," + modelCollectionField.PublicFilter + ",";
            for (int i = 0; i < ListFilter.Items.Count; i++)
            {
                if (PublicFilter.IndexOf("," + ListFilter.Items[i].Value + ",") != -1)
                    ListFilter.Items[i].Selected = true;
            }
        }

        if (modelCollectionField.PrivateFilter.Length > 0)
        {
            string PrivateFilter = "," + modelCollectionField.PrivateFilter + ",";
            for (int i = 0; i < ListCommon.Items.Count; i++)
            {
                if (PrivateFilter.IndexOf("," + ListCommon.Items[i].Value + ",") != -1)
                    ListCommon.Items[i].Selected = true;
            }
        }
        RadioPageType.SelectedValue = modelCollectionField.PageType.ToString();//代码类型
        txtPageCodeUrlBegin.Text = modelCollectionField.PageCodeUrlBegin;//起始
        txtPageCodeUrlEnd.Text = modelCollectionField.PageCodeUrlEnd;//结束
        txtDesignatedUrl.Text = modelCollectionField.DesignatedUrl;
        txtScopeBegin.Text = modelCollectionField.ScopeBegin.ToString();//范围URL
        txtScopeEnd.Text = modelCollectionField.ScopeEnd.ToString();//范围URL
        txtUrlList.Text = modelCollectionField.UrlList;//列表URL
        txtPaingBegin.Text = modelCollectionField.PaingBegin;//起始
        txtPaingEnd.Text = modelCollectionField.PaingEnd;//结束
        txtLinkBegin.Text = modelCollectionField.LinkBegin;//起始
        txtLinkEnd.Text = modelCollectionField.LinkEnd;//结束
        // Shows the option rows for the restored code type.
        PageType();
    }
    //取URL
    protected void Button5_Click(object sender, EventArgs e)
    {
        // Pulls a single URL from txtHtml between the two URL markers.
        string PageCode = txtHtml.Text;
        string PageTypeCodeUrlBegin = txtPageCodeUrlBegin.Text;
        string PageTypeCodeUrlEnd = txtPageCodeUrlEnd.Text;
        string PageTypeCodeUrl = bllCollectionCommon.GetPageTypeCodeUrl(PageCode, PageTypeCodeUrlBegin, PageTypeCodeUrlEnd);
        if (string.IsNullOrEmpty(PageTypeCodeUrl))
            PageTypeCodeUrl = "没有获取到URL代码";
        else
            PageTypeCodeUrl = bllCollectionCommon.ConvertToAbsluteUrl(PageTypeCodeUrl, HyperLink1.NavigateUrl);
        txtHtml.Text = PageTypeCodeUrl;
        Tabs0.Attributes.Add("style", "display:none");
        Tabs1.Attributes.Add("style", "display:");
        PageType();
    }

    //代码获取类型变化
    private void PageType()
    {

        // Each value shows one group of option rows and hides the rest: 0 shows none, 1 the
        // PageType2 rows, 2 the PageType3 rows, 3 PageType4_1, and 4 the PageType5 rows. Any other
        // value changes nothing, and "display:" with no value leaves an element's default display.
        switch (RadioPageType.SelectedValue)
        {
            case "0":
                {
                    PageType2_1.Style.Value = "display:none";
                    PageType2_2.Style.Value = "display:none";
                    PageType2_3.Style.Value = "display:none";
                    PageType3_1.Style.Value = "display:none";
                    PageType3_2.Style.Value = "display:none";
                    PageType4_1.Style.Value = "display:none";
                    PageType5_1.Style.Value = "display:none";
                    PageType5_2.Style.Value = "display:none";
                    PageType5_3.Style.Value = "display:none";
                    PageType5_4.Style.Value = "display:none";
                    break;
                }
            case "1":
                {
                    PageType2_1.Style.Value = "display:";
                    PageType2_2.Style.Value = "display:";
                    PageType2_3.Style.Value = "display:";
                    PageType3_1.Style.Value = "display:none";
                    PageType3_2.Style.Value = "display:none";
                    PageType4_1.Style.Value = "display:none";
                    PageType5_1.Style.Value = "display:none";
                    PageType5_2.Style.Value = "display:none";
                    PageType5_3.Style.Value = "display:none";
                    PageType5_4.Style.Value = "display:none";
                    break;
                }
            case "2":
                {
                    PageType2_1.Style.Value = "display:none";
                    PageType2_2.Style.Value = "display:none";
                    PageType2_3.Style.Value = "display:none";
                    PageType3_1.Style.Value = "display:";
                    PageType3_2.Style.Value = "display:";
                    PageType4_1.Style.Value = "display:none";
                    PageType5_1.Style.Value = "display:none";
                    PageType5_2.Style.Value = "display:none";
                    PageType5_3.Style.Value = "display:none";
                    PageType5_4.Style.Value = "display:none";
                    break;
                }
            case "3":
                {
                    PageType2_1.Style.Value = "display:none";
                    PageType2_2.Style.Value = "display:none";
                    PageType2_3.Style.Value = "display:none";
                    PageType3_1.Style.Value = "display:none";
                    PageType3_2.Style.Value = "display:none";
                    PageType4_1.Style.Value = "display:";
                    PageType5_1.Style.Value = "display:none";
                    PageType5_2.Style.Value = "display:none";
                    PageType5_3.Style.Value = "display:none";
                    PageType5_4.Style.Value = "display:none";
                    break;
                }
            case "4":
                {
                    PageType2_1.Style.Value = "display:none";
                    PageType2_2.Style.Value = "display:none";
                    PageType2_3.Style.Value = "display:none";
                    PageType3_1.Style.Value = "display:none";
                    PageType3_2.Style.Value = "display:none";
                    PageType4_1.Style.Value = "display:none";
                    PageType5_1.Style.Value = "display:";
                    PageType5_2.Style.Value = "display:";
                    PageType5_3.Style.Value = "display:";
                    PageType5_4.Style.Value = "display:";
                    break;
                }
        }
    }
    //获取地址
    protected void Button2_Click(object sender, EventArgs e)
    {
        // First cuts the paging region between PaingBegin and PaingEnd from txtHtml, then collects
        // every link between LinkBegin and LinkEnd inside that region.
        string strCode = txtHtml.Text;
        string PaingBegin = txtPaingBegin.Text;
        string PaingEnd = txtPaingEnd.Text;
        strCode = bllCollectionCommon.GetSubstring(strCode, PaingBegin, PaingEnd);
        string LinkBegin = txtLinkBegin.Text;
        string LinkEnd = txtLinkEnd.Text;
        ArrayList al = bllCollectionCommon.GetArray(strCode, LinkBegin, LinkEnd);
        StringBuilder sbCode = new StringBuilder();
        for (int a = 0; a < al.Count; a++)
        {
            // Each link is resolved against WebSite and written on its own line; with no links,
            // txtHtml becomes empty.
            sbCode.AppendLine(bllCollectionCommon.ConvertToAbsluteUrl(al[a].ToString(), modelCollection_Item.WebSite));
        }
        txtHtml.Text = sbCode.ToString();
        Tabs0.Attributes.Add("style", "display:none");
        Tabs1.Attributes.Add("style", "display:");
        PageType();

    }
}

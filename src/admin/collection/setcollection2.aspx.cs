/*
 * Second step of setting up a collection item: it configures how the list page is cut into article
 * links and how further list pages are found. Page_Load loads the item named by ItemId on every
 * request, because the handlers read its URL, site and encoding. On first load it also builds the
 * breadcrumb, downloads the list page for preview and fills in saved settings if there are any.
 * The test buttons each download the page again through GetListCode and show the extracted region,
 * links or next-page URL in txtHtml. PageType and the Tabs styles decide which panels are visible.
 * Button4_Click validates with Exists, saves the list settings keyed by ItemId, and then either
 * shows a message or moves on to SetCollection3.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Model;
using D.BLL;

public partial class admin_Collection_SetCollection2 : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_Collection_Item modelCollection_Item = new M_Collection_Item();
    B_Collection_Item bllCollection_Item = new B_Collection_Item();
    /// <summary>
    /// Item URL and encoding, copied in Page_Load. Because they are protected, the markup can read
    /// them.
    /// </summary>
    protected string url = string.Empty;
    protected string coding = string.Empty;
    B_Collection_Common bllCollectionCommon = new B_Collection_Common();
    B_Collection_List bllCollectionList = new B_Collection_List();
    M_Collection_List modelCollectionList = new M_Collection_List();
    /// <summary>
    /// Item Id from the query. It stays 0 if the value is missing or not an integer, and the same
    /// Id keys the list-settings record.
    /// </summary>
    protected int ItemId;
    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Collection");

        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try
            {
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }
            catch
            {

            }
        }

        // This runs before the IsPostBack check, so every postback handler has the item already
        // loaded.
        modelCollection_Item = bllCollection_Item.GetModel(ItemId);
        if (modelCollection_Item == null)
            D.Common.Function.AdminMsg(0, "<li>采集项目不存在</li>" +
                "<li><a href='Collection/CollectionList.aspx'>返回采集项目列表</a></li>");
        url = modelCollection_Item.Url;
        coding = modelCollection_Item.CodeType;

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // Registering with AjaxPro lets script on the page call the AjaxPro-enabled methods of
            // B_Collection_Common.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Collection_Common));

            string className = String.Empty;
            // ClassId 0 means no category, so the breadcrumb starts with the item settings link.
            // Otherwise it starts with an encoded link to the category list; for example, ClassId
            // 3 links to collectionList.aspx?ParentId=3.
            if (modelCollection_Item.ClassId != 0)
            {
                modelClass = bllClass.GetModel(modelCollection_Item.ClassId);
                if (modelClass != null)
                    className = "<a href=\"collectionList.aspx?ParentId=" + modelCollection_Item.ClassId + "\">" + HttpUtility.HtmlEncode(modelClass.Name) + "</a> >> ";
            }
            LitItem.Text = className + "<a href=\"SetCollection.aspx?ItemId=" + ItemId + "\">采集项目设置</a> >>  设置列表页采集 >> " +
                       "<a href=\"SetCollection3.aspx?ItemId=" + ItemId + "\">设置内容采集</a>";

            HyperLink1.NavigateUrl = modelCollection_Item.Url;
            HyperLink1.Target = "_blank";
            // The live list page is fetched on first load, so its source is visible before any
            // markers are set.
            txtHtml.Text = GetListCode();

            LitItemName.Text = HttpUtility.HtmlEncode(modelCollection_Item.Name);

            // Without a saved list-settings record for this item, the fields keep their default
            // values.
            if (bllCollectionList.Exists(ItemId))
                GetShow();
        }
    }

    //获取列表页源代码
    private string GetListCode()
    {
        // new Uri throws UriFormatException when the item URL is malformed or not absolute. Each
        // call downloads the page again with the item's CodeType, and nothing is cached between
        // handlers.
        Uri uri = new Uri(modelCollection_Item.Url);
        return bllCollectionCommon.GetHttpPage(uri, modelCollection_Item.CodeType);
    }

    //获取列表页源代码
    protected void LinkButton1_Click(object sender, System.EventArgs e)
    {
        txtHtml.Text = GetListCode();
        // Writing each tab's current Style value back into its style attribute keeps both tabs
        // displayed as they were before the refresh.
        Tabs0.Attributes.Add("style", Tabs0.Style.Value);
        Tabs1.Attributes.Add("style", Tabs1.Style.Value);
    }

    //列表页截取
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        string code = GetListCode();
        string beginCode = txtListBeginCode.Text;
        string endCode = txtListEndCode.Text;
        // Takes the text between the list begin and end markers. An empty result is replaced by a
        // hint to adjust the markers.
        string str = bllCollectionCommon.GetSubstring(code, beginCode, endCode);
        if (string.IsNullOrEmpty(str)) str = "没有获取到列表页，请重新设置";
        txtHtml.Text = str;

        // The result is shown on the first tab. PageType then resets the paging rows to match the
        // selected mode.
        Tabs0.Attributes.Add("style", "display:");
        Tabs1.Attributes.Add("style", "display:none");
        PageType();
    }

    //获取URL截取
    protected void Button2_Click(object sender, System.EventArgs e)
    {
        string code = GetListCode();
        string beginCode = txtListBeginCode.Text;
        string endCode = txtListEndCode.Text;
        // Links are searched only inside the list region, so the list markers must be right before
        // this test gives any results.
        code = bllCollectionCommon.GetSubstring(code, beginCode, endCode);

        beginCode = txtUrlBeginCode.Text;
        endCode = txtUrlEndCode.Text;
        string oldCode = txtLinkOldCode.Text.Trim();
        string newCode = txtLinkNewCode.Text.Trim();

        // GetArray collects every piece between the link markers. Each piece is made absolute
        // against the item's WebSite, so a relative "/news/1.html" becomes a full URL on that
        // site, and then oldCode is replaced by newCode.
        System.Collections.ArrayList al = bllCollectionCommon.GetArray(code, beginCode, endCode);
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        string str = string.Empty;
        for (int i = 0; i < al.Count; i++)
        {
            str = bllCollectionCommon.ConvertToAbsluteUrl(al[i].ToString(), modelCollection_Item.WebSite);
            sb.AppendLine(bllCollectionCommon.GetReplaceLink(str, oldCode, newCode));
        }
        // The result has one URL per line, in the order GetArray returned them.
        txtHtml.Text = sb.ToString();

        Tabs0.Attributes.Add("style", "display:");
        Tabs1.Attributes.Add("style", "display:none");
        PageType();
    }

    //获取列表页翻页链接
    protected void Button5_Click(object sender, System.EventArgs e)
    {
        string code = GetListCode();
        string beginCode = txtPageCodeUrlBegin.Text;
        string endCode = txtPageCodeUrlEnd.Text;
        // The next-page link is resolved against the item's Url, not its WebSite as the article
        // links are.
        string str = bllCollectionCommon.GetPageTypeCodeUrl(code, beginCode, endCode);
        if (string.IsNullOrEmpty(str)) str = "没有获取到URL代码";
        else str = bllCollectionCommon.ConvertToAbsluteUrl(str, modelCollection_Item.Url);
        txtHtml.Text = str;

        // This result shows on the second tab with the next-page rows visible. The script tag then
        // runs PageType() in the browser.
        Tabs0.Attributes.Add("style", "display:none");
        Tabs1.Attributes.Add("style", "display:");
        PageType2_1.Attributes.Add("style", "display:");
        PageType2_2.Attributes.Add("style", "display:");
        PageType2_3.Attributes.Add("style", "display:");
        LitMsg.Text = "<script>PageType();</script>";
    }

    //提交数据
    protected void Button4_Click(object sender, System.EventArgs e)
    {
        // Exists checks the required markers and the fields of the chosen paging mode before
        // anything is written.
        Exists();

        modelCollectionList.ItemId = ItemId;
        modelCollectionList.ListBeginCode = txtListBeginCode.Text;
        modelCollectionList.ListEndCode = txtListEndCode.Text;
        modelCollectionList.LinkBeginCode = txtUrlBeginCode.Text;
        modelCollectionList.LinkEndCode = txtUrlEndCode.Text;
        modelCollectionList.PageType = int.Parse(RadioPageType.SelectedValue);
        modelCollectionList.PageCodeUrlBegin = txtPageCodeUrlBegin.Text;
        modelCollectionList.PageCodeUrlEnd = txtPageCodeUrlEnd.Text;
        modelCollectionList.DesignatedUrl = txtDesignatedUrl.Text;
        modelCollectionList.LinkOldCode = txtLinkOldCode.Text.Trim();
        modelCollectionList.LinkNewCode = txtLinkNewCode.Text.Trim();
        // Non-numeric scope text falls back to 0, so an empty box or "abc" both give 0. In mode 2,
        // Exists also checks these boxes.
        int num1 = 0;
        if (D.Common.Function.CheckNumber(txtScopeBegin.Text)) num1 = int.Parse(txtScopeBegin.Text);
        int num2 = 0;
        if (D.Common.Function.CheckNumber(txtScopeEnd.Text)) num2 = int.Parse(txtScopeEnd.Text);
        modelCollectionList.ScopeBegin = num1;
        modelCollectionList.ScopeEnd = num2;
        modelCollectionList.UrlList = txtUrlList.Text;

        // The category lookup only affects the back link: if no category is found, backMsg stays
        // empty.
        modelClass = bllClass.GetModel(modelCollection_Item.ClassId);
        string backMsg = string.Empty;
        if (modelClass != null)
            backMsg = " <a href='collection/collectionList.aspx?ParentId=" + modelCollection_Item.ClassId + "'>返回" + HttpUtility.HtmlEncode(modelClass.Name) + "列表</a>";

        // This handler serves more than one button. When the sender is Button3 the result is shown
        // as a message page; otherwise the settings are saved and the browser goes to step three.
        if (((Button)sender).ID == "Button3")
        {
            // List settings are keyed by ItemId, so Exists(ItemId) chooses Add for the first save
            // and Update after that.
            if (!bllCollectionList.Exists(ItemId))
            {
                bllCollectionList.Add(modelCollectionList);
                D.Common.Function.AdminMsg(1, "<li>成功添加采集项目列表</li>" +
                    "<li><a href='collection/collectionlist.aspx'>返回采集项目列表</a>" + backMsg +
                     "</li><li><a href='collection/setcollection2.aspx?ItemId=" + ItemId + "'>【修改信息】</a> " +
                    "<a href='collection/setcollection3.aspx'>【进入下一步】</a></li>");
            }
            else
            {
                bllCollectionList.Update(modelCollectionList);
                D.Common.Function.AdminMsg(1, "<li>成功修改采集项目列表</li>" +
                     "<li><a href='collection/collectionlist.aspx'>返回采集项目列表</a>" + backMsg +
                    "</li><li><a href='collection/setcollection2.aspx?ItemId=" + ItemId + "'>【修改信息】</a> " +
                    "<a href='collection/setcollection3.aspx?ItemId=" + ItemId + "'>【进入下一步】</a> " +
                    "<a href='collection/Collection.aspx?ItemId=" + ItemId + "'>【开始采集】</a></li>");
            }
        }
        else
        {
            if (!bllCollectionList.Exists(ItemId))
                bllCollectionList.Add(modelCollectionList);
            else
                bllCollectionList.Update(modelCollectionList);
            // Response.Redirect with only a URL ends the current response after sending the
            // redirect.
            Response.Redirect("setcollection3.aspx?ItemId=" + ItemId);
        }
    }

    //修改显示
    private void GetShow()
    {
        // Copies every saved setting back into its control. The scope numbers are shown as text,
        // so a stored 0 appears as "0".
        modelCollectionList = bllCollectionList.GetModel(ItemId);
        txtListBeginCode.Text = modelCollectionList.ListBeginCode;
        txtListEndCode.Text = modelCollectionList.ListEndCode;
        txtUrlBeginCode.Text = modelCollectionList.LinkBeginCode;
        txtUrlEndCode.Text = modelCollectionList.LinkEndCode;
        RadioPageType.SelectedValue = modelCollectionList.PageType.ToString();
        txtPageCodeUrlBegin.Text = modelCollectionList.PageCodeUrlBegin;
        txtPageCodeUrlEnd.Text = modelCollectionList.PageCodeUrlEnd;
        txtDesignatedUrl.Text = modelCollectionList.DesignatedUrl;
        txtScopeBegin.Text = modelCollectionList.ScopeBegin.ToString();
        txtScopeEnd.Text = modelCollectionList.ScopeEnd.ToString();
        txtUrlList.Text = modelCollectionList.UrlList;
        txtLinkOldCode.Text = modelCollectionList.LinkOldCode;
        txtLinkNewCode.Text = modelCollectionList.LinkNewCode;
        // Only server-side values are set here. The emitted script calls PageType() in the browser
        // to show the rows for the saved mode.
        LitMsg.Text = "<script>PageType();</script>";
    }

    //检查必填项
    private void Exists()
    {
        // Each failed check calls AdminMsg with an error and a back link. All four markers are
        // required in every paging mode.
        if (txtListBeginCode.Text.Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入列表开始代码</li>" +
            "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtListEndCode.Text.Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入列表结束代码</li>" +
              "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtUrlBeginCode.Text.Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入链接开始代码</li>" +
              "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtUrlEndCode.Text.Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入链接结束代码</li>" +
           "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // Extra fields depend on the paging mode. Mode 1 needs the next-page URL markers, 2 needs
        // a URL and a numeric ID range, and 3 needs a URL list. Any other value adds no checks.
        switch (RadioPageType.SelectedValue)
        {
            case "1":
                if (txtPageCodeUrlBegin.Text.Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入“下一页”URL开始代码</li>" +
                    "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (txtPageCodeUrlEnd.Text.Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入“下一页”URL结束代码</li>" +
                    "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
            case "2":
                if (txtDesignatedUrl.Text.Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入URL地址</li>" +
                    "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (txtScopeBegin.Text.Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入ID开始范围</li>" +
                    "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (txtScopeEnd.Text.Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入ID结束范围</li>" +
                    "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!D.Common.Function.CheckNumber(txtScopeBegin.Text)) D.Common.Function.AdminMsg(0, "<li>ID开始范围必须是数字</li>" +
                  "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (!D.Common.Function.CheckNumber(txtScopeEnd.Text)) D.Common.Function.AdminMsg(0, "<li>ID结束范围必须是数字</li>" +
                 "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
            case "3":
                if (txtUrlList.Text.Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入URL列表</li>" +
                    "<li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                break;
        }
    }

    //选择采集类型
    private void PageType()
    {
        // Mode 0 hides every paging row. Mode 1 shows the PageType2 rows, 2 the PageType3 rows, 3
        // PageType4_1 and 4 the PageType5 rows, hiding all the others. "display:" with no value
        // removes the hidden state, and an unlisted value leaves the styles unchanged.
        switch (RadioPageType.SelectedValue)
        {
            case "0":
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
            case "1":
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
            case "2":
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
            case "3":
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
            case "4":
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

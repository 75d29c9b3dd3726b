/*
 * Second step of setting up a collection list item: it defines where the list and its rows sit in
 * the source page and how further list pages are found. Every request, including postbacks, loads
 * the item by ItemId so the handlers can work on it. The first request also fetches the item's URL
 * in its stored encoding and shows the raw HTML. Each test button fetches the page again and runs
 * it through the same chain: it cuts out the list region, then the rows, then the separated data,
 * and writes the result back into the HTML box. Saving copies the list and paging controls onto
 * the loaded item and stores them with Update2. PageType keeps the visible paging rows in step
 * with the chosen paging type.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxPro;
using System.Text;
using D.BLL;
using D.Model;
using D.Common;
using System.Data.SqlClient;

public partial class admin_collection_setlistdata2 : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    // 传递参数
    protected int ItemId = 0;
    /// <summary>
    /// Protected so the page markup can read the item's source URL and encoding, which are
    /// refreshed from the loaded item on every request.
    /// </summary>
    protected string url = string.Empty;
    protected string coding = string.Empty;

    B_Collection_ListData bllCollectionListData = new B_Collection_ListData();
    M_Collection_ListData modelCollectionListData = new M_Collection_ListData();
    B_Collection_Common bllCollectionCommon = new B_Collection_Common();

	
    protected void Page_Load(object sender, System.EventArgs e)
    {
        //检查用户权限
        bllAdmin.CheckIsLogin("Collection");

        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try
            {
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }
            catch { ;}
        }

        // Loaded before the postback check because Button4_Click and the test buttons use this
        // instance and its URL and encoding.
        modelCollectionListData = bllCollectionListData.GetModel(ItemId);
        if (modelCollectionListData == null)
            Function.AdminMsg(false, "<li>采集列表数据项目不存在</li><li><a href='Collection/listdata.aspx'>返回采集项目列表</a></li>");
        url = modelCollectionListData.Url;
        coding = modelCollectionListData.CodeType;

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            //注册AJAX
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Collection_Common));
            if (ItemId != 0)
                LitItem.Text = "<a href=\"setlistdata.aspx?ItemId=" + ItemId + "\">设置采集项目</a> >> 设置采集列表 >> <a href=\"setlistdata3.aspx?ItemId=" + ItemId + "\">设置采集字段</a>";
            LitItemName.Text = modelCollectionListData.Name;
            HyperLink1.NavigateUrl = modelCollectionListData.Url;
            HyperLink1.Target = "_blank";

            // The HTML box starts with the whole source page, so the markers below can be chosen
            // from it.
            txtHtml.Text = GetListCode();

            GetShow();


        }
    }

    #region 取得采集列表的HTML代码
    /// <summary>
    /// 取得采集的HTML代码
    /// </summary>
    private string GetListCode()
    {
        // Each call downloads the page afresh. The Uri constructor throws on a stored URL that is
        // not absolute and well formed.
        Uri scr_uri = new Uri(modelCollectionListData.Url);
        return bllCollectionCommon.GetHttpPage(scr_uri, modelCollectionListData.CodeType);
    }
    #endregion

    #region 保存设置
    /// <summary>
    /// 保存设置
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        // Only the list and paging fields are changed on the item loaded in Page_Load, and the
        // step-one fields on that object are left as loaded.
        modelCollectionListData.ItemId = ItemId;
        modelCollectionListData.ListBeginCode = txtListBeginCode.Text;
        modelCollectionListData.ListEndCode = txtListEndCode.Text;
        modelCollectionListData.RowBeginCode = txtRowBeginCode.Text;
        modelCollectionListData.RowEndCode = txtRowEndCode.Text;
        modelCollectionListData.JianGeCode = txtJianGeCode.Text;

        modelCollectionListData.PageType = int.Parse(RadioPageType.SelectedValue);
        modelCollectionListData.PageCodeUrlBegin = txtPageCodeUrlBegin.Text;
        modelCollectionListData.PageCodeUrlEnd = txtPageCodeUrlEnd.Text;
        modelCollectionListData.DesignatedUrl = txtDesignatedUrl.Text;                 //手动指定列表页地址

        // Page range text that fails Function.CheckNumber becomes 0. For example, "5" and "12"
        // give a range of 5 to 12, while an empty box gives 0.
        int ScopeBegin = 0;
        if (Function.CheckNumber(txtScopeBegin.Text))
            ScopeBegin = int.Parse(txtScopeBegin.Text);               //页的范围开始页码
        int ScopeEnd = 0;
        if (Function.CheckNumber(txtScopeEnd.Text))
            ScopeEnd = int.Parse(txtScopeEnd.Text);                 //页的范围结束页码
        modelCollectionListData.ScopeBegin = ScopeBegin;
        modelCollectionListData.ScopeEnd = ScopeEnd;
        modelCollectionListData.UrlList = txtUrlList.Text;         //添加地址列表


        // Only UpdateTime is refreshed, and AddTime keeps the value loaded with the item.
        modelCollectionListData.UpdateTime = System.DateTime.Now;

        bllCollectionListData.Update2(modelCollectionListData);

        // Button3 saves and shows a message with links back to this step or on to step three. Any
        // other sender saves and redirects to setlistdata3.
        if (((Button)sender).ID == "Button3")
            Function.AdminMsg(true, "<li>成功设置项目列表</li><li><a href='collection/listdata.aspx'>返回采集列表项目</a></li><li><a href='collection/setlistdata2.aspx?ItemId=" + ItemId + "'>【修改信息】</a> <a href='collection/setlistdata3.aspx?ItemId=" + ItemId + "'>【进入下一步】</a></li>");
        else
            Response.Redirect("setlistdata3.aspx?ItemId=" + ItemId);
    }

    #endregion

    #region 测试采集JiangGe
    /// <summary>
    /// 测试采集JiangGe
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // This runs the same chain as the list and row tests with one more stage: every row is
        // passed with the separator code to getJianGeData, and each result goes on its own line.
        string newHtml = GetListCode();

        string ListBeginCode = txtListBeginCode.Text;
        string ListEndCode = txtListEndCode.Text;
        string NewHtml = bllCollectionCommon.GetSubstring(newHtml, ListBeginCode, ListEndCode);

        string RowBeginCode = txtRowBeginCode.Text;
        string RowEndCode = txtRowEndCode.Text;
        string JiangeCode = txtJianGeCode.Text;

        ArrayList CollectArray = bllCollectionCommon.GetArray(NewHtml, RowBeginCode, RowEndCode);

        StringBuilder Html = new StringBuilder();
        for (int i = 0; i < CollectArray.Count; i++)
        {
            Html.AppendLine(bllCollectionListData.getJianGeData(CollectArray[i].ToString(), JiangeCode));
        }
        txtHtml.Text = Html.ToString();
        // The result tab is shown and the other tab hidden, and PageType re-applies the paging
        // rows for the selected paging type after this postback.
        Tabs0.Attributes.Add("style", "display:");
        Tabs1.Attributes.Add("style", "display:none");
        PageType();
    }

    #endregion

    #region 测试采集截取内容
    /// <summary>
    /// 测试采集截取内容
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string newHtml = GetListCode();

        string ListBeginCode = txtListBeginCode.Text;
        string ListEndCode = txtListEndCode.Text;

        // GetSubstring returns the text between the list begin and end markers. An empty result is
        // replaced by a notice telling the user to set the markers again.
        string NewHtml = bllCollectionCommon.GetSubstring(newHtml, ListBeginCode, ListEndCode);

        if (string.IsNullOrEmpty(NewHtml))
            NewHtml = "没有获取到列表页，请重新设置";

        txtHtml.Text = NewHtml;
        Tabs0.Attributes.Add("style", "display:");
        Tabs1.Attributes.Add("style", "display:none");
        PageType();
    }
    #endregion

    #region 测试采集行
    /// <summary>
    /// 测试采集行
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        string newHtml = GetListCode();

        string ListBeginCode = txtListBeginCode.Text;
        string ListEndCode = txtListEndCode.Text;

        string NewHtml = bllCollectionCommon.GetSubstring(newHtml, ListBeginCode, ListEndCode);

        string RowBeginCode = txtRowBeginCode.Text;
        string RowEndCode = txtRowEndCode.Text;

        // GetArray splits the list region into rows between the row begin and end markers. Each
        // row is written on its own line, and if there are no rows the box is left empty.
        ArrayList CollectArray = bllCollectionCommon.GetArray(NewHtml, RowBeginCode, RowEndCode);

        StringBuilder Html = new StringBuilder();
        for (int i = 0; i < CollectArray.Count; i++)
        {
            Html.AppendLine(CollectArray[i].ToString());
        }

        txtHtml.Text = Html.ToString();
        Tabs0.Attributes.Add("style", "display:");
        Tabs1.Attributes.Add("style", "display:none");
        PageType();
    }
    #endregion

    #region 测试采集下一页地址
    /// <summary>
    /// 测试采集下一页地址
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
    }
    #endregion

    #region 把Model实体数据显示在控件
    /// <summary>
    /// 把Model实体数据显示在控件
    /// </summary>
    private void GetShow()
    {
        txtListBeginCode.Text = modelCollectionListData.ListBeginCode;
        txtListEndCode.Text = modelCollectionListData.ListEndCode;
        txtRowBeginCode.Text = modelCollectionListData.RowBeginCode;
        txtRowEndCode.Text = modelCollectionListData.RowEndCode;
        txtJianGeCode.Text = modelCollectionListData.JianGeCode;

        // The stored paging type selects the radio button, and PageType then shows the matching
        // setting rows, so the two must be set in this order.
        RadioPageType.SelectedValue = modelCollectionListData.PageType.ToString();
        txtPageCodeUrlBegin.Text = modelCollectionListData.PageCodeUrlBegin;
        txtPageCodeUrlEnd.Text = modelCollectionListData.PageCodeUrlEnd;
        txtDesignatedUrl.Text = modelCollectionListData.DesignatedUrl;
        // Numbers are shown as text, so an unset page range appears as 0 and is read back as 0 on
        // save.
        txtScopeBegin.Text = modelCollectionListData.ScopeBegin.ToString();
        txtScopeEnd.Text = modelCollectionListData.ScopeEnd.ToString();
        txtUrlList.Text = modelCollectionListData.UrlList;
        PageType();
    }
    #endregion

    /// <summary>
    /// 按页数设置类型显示对应的设置行
    /// </summary>
    private void PageType()
    {
        // Each paging type shows one group of setting rows and hides the rest. "0" hides them all,
        // "1" shows the three PageType2 rows, "2" the two PageType3 rows, "3" the PageType4 row
        // and "4" the four PageType5 rows. An empty display value lets a row use its default
        // display, and any other paging type leaves the styles unchanged.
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
            default:
                break;
        }
    }

}

/*
 * Backs an admin dialog for composing and editing {$D id="..." /} template labels of a fixed set
 * of kinds. On first load it checks the admin login and fills the lists the label panels need from
 * business-layer lookups. When the query string carries an existing label in Html, GetShow reads
 * that label's parameters back into the matching panel's controls. Button1_Click builds a label
 * string from the kind named in txtType and that panel's controls. It then either hands the string
 * to a dialog helper or swaps it in for the labels in the original text, writes script that puts
 * the result into the parent window and closes the dialog. The html field is read from the query
 * string on every request and decides which of the two output paths is taken.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using D.Common;
using D.Conn;
using D.BLL;
using D.Model;

public partial class admin_label_SystemCommon : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    D.BLL.B_Special bllSpecial = new D.BLL.B_Special();
    D.BLL.B_AdZone bllAdZone = new D.BLL.B_AdZone();
    D.BLL.B_Purpose bllPurpose = new D.BLL.B_Purpose();
    D.BLL.B_Weather bllWeather = new D.BLL.B_Weather();
    /// <summary>
    /// Holds the label text from the Html query-string value, or stays empty when none is given.
    /// Page_Load fills it on every request, including postbacks, before GetShow or Button1_Click
    /// read it, and its length picks between editing an existing label and inserting a new one.
    /// </summary>
    string html = string.Empty;
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    /// <summary>
    /// Reused by GetShow's forminfo case to hold the style looked up by StyleId; when the lookup
    /// returns null the style name box is left unchanged.
    /// </summary>
    D.Model.M_Style modelStyle = new D.Model.M_Style();
    D.BLL.B_MoreWhere bllMoreWhere = new D.BLL.B_MoreWhere();
    /// <summary>
    /// Set by BindField to the multi-condition query record whose FieldValue decides which fields
    /// are listed in DropMoreWhereField.
    /// </summary>
    D.Model.M_MoreWhere modelMoreWhere = new D.Model.M_MoreWhere();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    D.BLL.B_Vote bllVote = new D.BLL.B_Vote();
    D.BLL.B_Pager bllPager = new D.BLL.B_Pager();
    D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    /// <summary>
    /// Replaced in Page_Load by bllSite.GetModel(); its SingleInfoTitle text supplies the items of
    /// dropSingleContent.
    /// </summary>
    D.Model.M_Site modelSite = new D.Model.M_Site();

    #region 页面加载
    /// <summary>
    /// Runs on every request. The login check comes first, and the Html value is read before the
    /// IsPostBack test so that a postback raising Button1_Click still sees the label being edited.
    /// List filling and panel selection happen only on the first load of the dialog.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Label");
        modelSite = bllSite.GetModel();
        if (!String.IsNullOrEmpty(Request.QueryString["Html"]))
        {
            #region 赋值HTML
            // If reading the query-string value throws, html falls back to an empty string, and
            // the page then behaves as for a new label.
            try
            {
                html = Request.QueryString["Html"];
            }
            catch
            {
                html = String.Empty;
            }
            #endregion
        }
        if (!Page.IsPostBack)
        {
            // Points the stylesheet link at the skin folder named by Function.GetCssName(); a name
            // of blue, for instance, gives ../css/skin/blue/css.css.
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            // Registers B_MoreWhere with AjaxPro so that client script on this page can call its
            // methods.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_MoreWhere));
            // All four date boxes start at the server's current time in yyyy-MM-dd HH:mm:ss form,
            // where HH is the 24-hour clock, so a quarter past two in the afternoon shows as
            // 14:15:00. GetShow later overwrites the two time-span boxes when a TimeSpan label is
            // edited.
            NowTimeDateValue.Text = txtUseDateValue.Text = txtTimeSpanStart.Text = txtTimeSpanEnd.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // GetDataBind and GetMoreWhere run before GetShow so that the lists they fill already
            // hold their items when GetShow selects a stored value in them.
            GetDataBind();
            GetMoreWhere();
            // One style table serves three controls; it is read once and wrapped in separate
            // DataViews, each with its own UseType filter, so the filters do not affect one
            // another.
            DataTable dt = bllStyle.GetAll();
            DataView dv = new DataView(dt);
            // With a label to edit, GetShow marks its kind's cell and opens its panel; otherwise
            // only the SiteName cell gets the LabelTd2 class.
            if (html.Length > 0)
                GetShow();
            else
                SiteName.Attributes.Add("class","LabelTd2");
            dv.RowFilter = "UseType=-1";
            RepTableInfo.DataSource = dv;
            RepTableInfo.DataBind();
            DataView dv1 = new DataView(dt);
            dv1.RowFilter = "UseType=-8";
            RepVote.DataSource = dv1;
            RepVote.DataBind();
            // Each vote's Name is the item text and its Id the value, so the SingleVote label's
            // ItemId is a vote Id.
            DataTable dt1 = bllVote.GetList();
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                DropVote.Items.Add(new ListItem(dt1.Rows[i]["Name"].ToString(), dt1.Rows[i]["Id"].ToString()));
            }
            // The same style table filtered to UseType -10; each row's StyleId becomes the value
            // that Dictionary labels store as StyleId.
            DataView dv11 = new DataView(dt);
            dv11.RowFilter = "UseType=-10";
            for (int j = 0; j < dv11.Count; j++)
            {
                dropDictionaryStyle.Items.Add(new ListItem(dv11[j]["Name"].ToString(), dv11[j]["StyleId"].ToString()));
            }
            // SingleInfoTitle is split on '|' and each part becomes an item valued FieldInfo plus
            // its one-based position, so "A|B|C" yields A→FieldInfo1, B→FieldInfo2, C→FieldInfo3.
            // An empty SingleInfoTitle still yields one item, with empty text and value
            // FieldInfo1.
            string[] strListTitle = modelSite.SingleInfoTitle.Split('|');
            int sid = 0;
            for (int i = 0; i < strListTitle.Length; i++)
            {
                sid = i + 1;
                dropSingleContent.Items.Add(new ListItem(strListTitle[i],"FieldInfo" + sid));
            }
            //加载常用模_块
            DataView dv2 = new DataView(bllStyle.GetCommonageStyle());
            // GetCommonageStyle supplies its own table, bound to the repeater as a whole with no
            // row filter.
            RepLoopListStyle.DataSource = dv2;
            RepLoopListStyle.DataBind();
        }
    }
    #endregion

    #region GetDataBind -- 绑定
    /// <summary>
    /// Fills the lookup controls of the label panels: models, specials, ad zones, purposes,
    /// weather, pagers and user models. Each drop-down shows a name column and carries the matching
    /// id as its value, and that id is what Button1_Click copies into the label attributes.
    /// </summary>
    private void GetDataBind()
    {
        DataTable dt = bllInfoModel.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DropModelLinkUrl.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
        }


        DataTable dt1 = new DataTable();
        // GetTree is called with 0 and false; each returned row gives CnName as text and Id as
        // value, and SpecialUrl labels store that Id.
        dt1 = bllSpecial.GetTree(0, false);
        if (dt1.Rows.Count > 0)
        {
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                DropSpecial.Items.Add(new ListItem(dt1.Rows[i]["CnName"].ToString(), dt1.Rows[i]["Id"].ToString()));
            }
        }

        DataTable dt2 = new DataTable();
        dt2 = bllAdZone.GetList();
        // The ad zone table goes to a repeater rather than a list; DataBind builds the repeater
        // items from its rows before the table is disposed and cleared.
        RepadZone.DataSource = dt2;
        RepadZone.DataBind();
        dt2.Dispose();
        dt2.Clear();

        DataTable dt3 = new DataTable();
        dt3 = bllPurpose.GetAll();
        for (int i = 0; i < dt3.Rows.Count; i++)
        {
            DropPurpose.Items.Add(new ListItem(dt3.Rows[i]["Name"].ToString(), dt3.Rows[i]["Id"].ToString()));
        }
        dt3.Clear();
        dt3.Dispose();

        DataTable dt4 = new DataTable();
        dt4 = bllWeather.GetList();
        for (int i = 0; i < dt4.Rows.Count; i++)
        {
            DropWeather.Items.Add(new ListItem(dt4.Rows[i]["Name"].ToString(), dt4.Rows[i]["Id"].ToString()));
        }
        dt4.Clear();
        dt4.Dispose();

        // Pager ids listed here become the PagerId attribute of CommentList labels.
        DataTable dt5 = bllPager.GetAll();
        for (int i = 0; i < dt5.Rows.Count; i++)
        {
            DropPager.Items.Add(new ListItem(dt5.Rows[i]["Name"].ToString(), dt5.Rows[i]["Id"].ToString()));
        }

        //加载会员表
        DataTable dt6 = bllUserModel.GetAll();
        for (int i = 0; i < dt6.Rows.Count; i++)
        {
            // User models fill RadUserCount, whose selected ModelId becomes the UserCount label's
            // ModelId.
            RadUserCount.Items.Add(new ListItem(dt6.Rows[i]["ModelName"].ToString(), dt6.Rows[i]["ModelId"].ToString()));
        }
    }

    /// <summary>
    /// Fills DropMorWhere with the multi-condition query records. When there is at least one, it
    /// selects the first and loads that record's fields through BindField, so the field list
    /// matches the selection on first display. With no records nothing is selected and BindField is
    /// not called.
    /// </summary>
    private void GetMoreWhere()
    {
        DataTable dt = bllMoreWhere.GetList();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DropMorWhere.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
        }
        if (dt.Rows.Count > 0)
        {
            DropMorWhere.Items[0].Selected = true;
            // int.Parse throws FormatException if the first row's Id text is not an integer.
            BindField(int.Parse(dt.Rows[0]["Id"].ToString()));
        }
    }
    #endregion

    #region 确定--插入、生成新Html

    /// <summary>
    /// Builds the label markup for the kind named in txtType, reading each attribute from that
    /// kind's panel controls, then sends the result down one of two output paths. When editing,
    /// GetShow has already set txtType from the edited label's Id. An unrecognised kind yields an
    /// empty string, which is still sent down the chosen path.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string htmlNew = txtType.Text.Trim();
        string jsString = "";
        // ToLower makes the kind match case-insensitively, so PagePosition as written by GetShow
        // and pageposition both reach the same case.
        switch (htmlNew.ToLower())
        {
            case "sitename":
                jsString = "{$D id=\"SiteName\" /}";
                break;
            case "logo":
                jsString = "{$D id=\"Logo\" /}";
                break;
            case "banner":
                jsString = "{$D id=\"Banner\" /}";
                break;
            case "copyright":
                jsString = "{$D id=\"CopyRight\" /}";
                break;
            case "keywords":
                jsString = "{$D id=\"KeyWords\" /}";
                break;
            case "description":
                jsString = "{$D id=\"Description\" /}";
                break;
            case "report":
                jsString = "{$D id=\"Report\" showtext=\"" + txtReportShowtext.Text.Trim() + "\" /}";
                break;
            case "domain":
                jsString = "{$D id=\"Domain\" /}";
                break;
            case "userlogin":
            case "login":
                // Both userlogin and login produce the same Login label, with Direction taken from
                // RadLoginDirection.
                jsString = "{$D id=\"Login\" Direction=\"" + RadLoginDirection.SelectedValue + "\" /}";
                break;
            case "pageposition":
                #region 验证内容
                // An empty InfoTitle ends the handler: an alert script is written and no label is
                // produced or sent to the parent window.
                if (txtInfoTitle.Text.Trim().Length == 0)
                {
                    Response.Write("<script>alert('内容页显示字段不能够为空');</script>");
                    return;
                }
                #endregion
                // The three check boxes are concatenated as bool values, giving True or False,
                // which is the form GetShow's bool.Parse reads back when this label is edited
                // again.
                jsString = "{$D id=\"PagePosition\" PosText=\"" + txtPosText.Text + "\" SpaceCharacter=\"" + txtSpaceCharacter.Text + "\" Class=\"" + txtStyleId.Text.Trim() + "\" Style=\"" + txtStyle.Text.Trim() +
                    "\" HomeText=\"" + txtHomeText.Text.Trim() + "\" ColumnShowModel=\"" + ChkPagePosition1.Checked + "\" InfoShowModel=\"" + ChkPagePosition2.Checked +
                    "\" InfoShowColumn=\"" + ChkPagePosition3.Checked + "\" ColumnNum=\"" + txtColumnNum.Text + "\" ColumnField=\"" + txtColumnField.Text.Trim() +
                    "\" InfoColumnNum=\"" + txtInfoColumnNum.Text.Trim() + "\" InfoTitle=\"" + txtInfoTitle.Text.Trim() + "\" InfoTitleLength=\"" + txtInfoTitleLength.Text.Trim() + "\"/}";
                break;
            case "commentlist":
                // PagerId is a pager Id from DropPager, which GetDataBind fills; Pager holds the
                // free text of CommentListCssName.
                jsString = "{$D id=\"CommentList\" ListNum=\"" + txtCommentListNum.Text + "\" IsPager=\"" + CommentListIsPager.SelectedValue + "\" Pager=\"" + CommentListCssName.Text.Trim() + "\" PagerId=\"" + DropPager.SelectedValue + "\"/}";
                break;
            case "addcomment":
                jsString = "{$D id=\"AddComment\" /}";
                break;
            case "pagefield":
                // This is the one kind that passes its text through Function.Encode before
                // embedding it; the other kinds insert control text directly.
                jsString = "{$D id=\"PageField\" Title=\"" + D.Common.Function.Encode(txtHtml.Text) + "\" DefaultValue=\"\" /}";
                break;
            case "linkurl":
                // ColId is written from txtColumnId, and GetShow reads it back under the same
                // ColId name into the same box.
                jsString = "{$D id=\"LinkUrl\" ModelId=\"" + DropModelLinkUrl.SelectedValue + "\" ColId=\"" + txtColumnId.Text + "\" InfoId=\"" + txtInfoId.Text + "\" /}";
                break;
            case "forminfo":
                // StyleId comes from a text box rather than a list; on editing, GetShow looks it
                // up with bllStyle to show the style's name beside it.
                jsString = "{$D id=\"FormInfo\" StyleId=\"" + txtTableInfoStyleId.Text + "\"/}";
                break;
            case "favorite":
                jsString = "{$D id=\"Favorite\" Text=\"" + txtFavorite.Text.Trim() + "\"/}";
                break;
            case "link":
                StringBuilder sb = new StringBuilder();
                sb.Append("{$D id=\"Link\" Layout=\"" + LinkLayout.SelectedValue + "\" Columns=\"" + txtColumn.Text.Trim() + "\" DivDirection=\"" + RadDirectionList_1.SelectedValue +
                    "\" DivRepP=\"" + txtDivRepP.Text.Trim() + "\" DivRepId=\"" + txtDivRepId.Text.Trim() + "\" DivRepClass=\"" + txtDivRepClass.Text.Trim() + "\" LinkType=\"" + LinkType.SelectedValue +
                    "\" ImageWidth=\"" + txtLinkWidth.Text + "\" ImageHeight=\"" + txtLinkHeight.Text + "\" InfoNum=\"" + txtInfoNum.Text.Trim() + "\" IsRecommend=\"" + IsRecommend.SelectedValue +
                    "\" Orders=\"" + LinkOrder.SelectedValue + "\" IsAutoLink=\"" + IsAutoLink.SelectedValue + "\"/}");
                // The table wrapper is added only for a new Link label with table layout. The
                // result is <table ...> on its own line, the label, then </table>. When editing,
                // only the tag itself replaces the old one, so any wrapper already in html stays
                // in place.
                if (LinkLayout.SelectedValue.ToLower() == "table" && html.Length == 0)
                {
                    sb.Insert(0, "<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\" width=\"100%\">\r\n");
                    sb.Append("\r\n</table>");
                }
                // Carriage returns and line feeds become the two-character sequences \r and \n, so
                // the wrapped label is carried as a single line of text.
                jsString = sb.ToString().Replace("\r", "\\r").Replace("\n", "\\n".Replace("\t", "\\t"));
                break;
            case "tablefieldvalue":
                jsString = "{$D id=\"TableFieldValue\" TableName=\"" + txtTableName.Text.Trim() + "\" KeyField=\"" + txtKeyField.Text.Trim() + "\" KeyValue=\"" + txtKeyValue.Text.Trim() +
                    "\" FieldName=\"" + txtFieldName.Text + "\" Length=\"" + txtLength.Text.Trim() + "\" Html=\"" + RadHTMLTOCONTENT.SelectedValue + "\"/}";
                break;
            case "specialurl":
                jsString = "{$D id=\"SpecialUrl\" SpecialId=\"" + DropSpecial.SelectedValue + "\"/}";
                break;
            case "singlepageurl":
                jsString = "{$D id=\"SinglePageUrl\" SinglePageId=\"" + txtSinglePageId.Text.Trim() + "\" IsHtml=\"" + SinglePageIsHtml.SelectedValue + "\"/}";
                break;
            case "random":
                jsString = "{$D id=\"Random\" Value=\"" + RadioRandom.SelectedValue + "\"/}";
                break;
            case "adzone":
                // The zone id comes from the text box; GetShow later uses it to look up and show
                // the zone's name.
                jsString = "{$D id=\"AdZone\" Value=\"" + txtadZoneId.Text.Trim() + "\"/}";
                break;
            case "purpose":
                jsString = "{$D id=\"Purpose\" Value=\"" + DropPurpose.SelectedValue + "\"/}";
                break;
            case "weather":
                jsString = "{$D id=\"Weather\" Value=\"" + DropWeather.SelectedValue + "\"/}";
                break;
            case "cookies":
                jsString = "{$D id=\"Cookies\" Name=\"" + cookiesName.Text.Trim() + "\" Key=\"" + cookieskey.Text.Trim() + "\" Value=\"" + cookiesdefault.Text.Trim() + "\" Decode=\"" + Radcookies.SelectedValue + "\"/}";
                break;
            case "savecookies":
                jsString = "{$D id=\"SaveCookies\" Name=\"" + savecookiesName.Text.Trim() + "\" Key=\"" + savecookieskey.Text.Trim() + "\" Value=\"" + savecookiesdefault.Text.Trim() + "\" JianGe=\"" + txtsavecookiesjiange.Text + "\" TimeValue=\"" + savecookiestime.Text.Trim() + "\" TimeUnit=\"" + dropsavecookiestimeunit.SelectedValue + "\" ReValue=\"" + radsavecookiesrevalue.SelectedValue + "\" Length=\"" + txtsavecookieslength.Text.Trim() + "\" Decode=\"" + Radsavecookies.SelectedValue + "\"/}";
                break;
            case "savetempvalue":
                jsString = "{$D id=\"SaveTempValue\" Name=\"" + txtsaveTempName.Text.Trim() + "\" Value=\"" + txtTempValue.Text.Trim() + "\" JianGe=\"" + txtJianGe.Text.Trim() + "\" XieRu=\"" + radsavetempxieru.SelectedValue + "\" ReValue=\"" + radsavetemprevalue.SelectedValue + "\"/}";
                break;
            case "readtempvalue":
                jsString = "{$D id=\"ReadTempValue\" Name=\"" + txtreadtempvaluename.Text.Trim() + "\" DefaultValue=\"" + txtreadtempdefaultvalue.Text.Trim() + "\"/}";
                break;
            case "urlparam":
                jsString = "{$D id=\"Urlparam\" Name=\"" + urlparamName.Text.Trim() + "\" Value=\"" + RadioUrlType.SelectedValue + "\" Default=\"" + txturlparamDefaultValue.Text + "\" Decode=\"" + RadioUrlEncode.SelectedValue + "\"/}";
                break;
            case "sql":
                jsString = "{$D id=\"Sql\" Sql=\"" + txtSql.Text.Trim() + "\" FieldName=\"" + txtSqlFieldName.Text.Trim() + "\" Default=\"" + txtSqlDefaultValue.Text.Trim() + "\" Decode=\"" + RadioSqlEncode.SelectedValue + "\"/}";
                break;
            case "service":
                jsString = "{$D id=\"Service\"/}";
                break;
            case "morewhere":
                // FieldId is taken from txtMoreWhereFieldId, which BindField fills with the first
                // field's id, not from the DropMoreWhereField selection.
                jsString = "{$D id=\"MoreWhere\" MoreWhereId=\"" + DropMorWhere.SelectedValue + "\" FieldId=\"" + txtMoreWhereFieldId.Text + "\"/}";
                break;
            case "nowtime":
                jsString = "{$D id=\"NowTime\" DateValue=\"" + NowTimeDateValue.Text.Trim() + "\" FormatTime=\"" + DropNowTime.SelectedValue + "\" Value=\"" + txtNowTime.Text.Trim() + "\" AddType=\"" + RadioNowTime.SelectedValue + "\"/}";
                break;
            case "labeltoajax":
                jsString = "{$D id=\"LabelToAjax\" LabelId=\"" + txtLabelToAjax.Text + "\"/}";
                break;
            case "singlevote":
                // ItemId is a vote Id from DropVote, while StyleId comes from the txtVoteId text
                // box.
                jsString = "{$D id=\"SingleVote\" ItemId=\"" + DropVote.SelectedValue + "\" StyleId=\"" + txtVoteId.Text + "\"/}";
                break;
            case "usercount":
                jsString = "{$D id=\"UserCount\" ModelId=\"" + RadUserCount.SelectedValue + "\"/}";
                break;
            case "usedate":
                // Only Value and Type come from the form. Week, Day, Hour, Minutes and Index are
                // always written as 0, and FormatTime as yyyy-MM-dd.
                jsString = "{$D id=\"UseDate\" Value=\"" + txtUseDateValue.Text.Trim() + "\" Type=\"" + RadUseDateType.SelectedValue + "\" Week=\"0\" Day=\"0\" Hour=\"0\" Minutes=\"0\" FormatTime=\"yyyy-MM-dd\" Index=\"0\"/}";
                break;
            case "jisuan":
                jsString = "{$D id=\"JiSuan\" Number1=\"" + txtJiSuanNum1.Text.Trim() + "\" Number2=\"" + txtJiSuanNum2.Text.Trim() + "\" Type=\"" + RadJiSuanType.SelectedValue + "\" Format=\"" + txtJiSuanFormat.Text.Trim() + "\"/}";
                break;
            case "singleinfo":
                jsString = "{$D id=\"SingleInfo\" SinglePageId=\"" + txtSingleInfoId.Text.Trim() + "\" FieldName=\"" + dropSingleInfoField.SelectedValue + "\"/}";
                break;
            case "dictionary":
                // StyleId is a style id from dropDictionaryStyle, which Page_Load fills from the
                // UseType -10 rows.
                jsString = "{$D id=\"Dictionary\" ParentId=\"" + txtDicParentId.Text.Trim() + "\" StyleId=\"" + dropDictionaryStyle.SelectedValue + "\"/}";
                break;
            case "columninfo":
                jsString = "{$D id=\"ColumnInfo\" ColumnId=\"" + txtColId.Text.Trim() + "\" FieldName=\"" + dropColumnField.SelectedValue + "\"/}";
                break;
            case "modelinfo":
                jsString = "{$D id=\"ModelInfo\" ModelId=\"" + txtModelInfoId.Text.Trim() + "\" FieldName=\"" + dropModelInfoField.SelectedValue + "\"/}";
                break;
            case "timespan":
                jsString = "{$D id=\"TimeSpan\" StartTime=\"" + txtTimeSpanStart.Text.Trim() + "\" EndTime=\"" + txtTimeSpanEnd.Text.Trim() + "\" TypeId=\"" + radTimeSpan.SelectedValue + "\"/}"; break;
            case "shopnum":
                jsString = "{$D id=\"ShopNum\" TypeId=\"" + RadShopNum.SelectedValue + "\"/}"; break;
            case "singlecontent":
                jsString = "{$D id=\"SingleContent\" FieldName=\"" + dropSingleContent.SelectedValue + "\"/}"; break;
            case "ismobile":
                jsString = "{$D id=\"IsMobile\"/}"; break;
            case "isweixin":
                jsString = "{$D id=\"IsWeiXin\"/}"; break;
            case "userlogincookies":
                jsString = "{$D id=\"UserLoginCookies\" FieldName=\"" + DropUserLoginCookies.SelectedValue + "\"/}"; break;
            case "looplist"://列表模块
                // This kind writes the attribute as Id with a capital I, unlike the others; the
                // replacement regex below still matches it because it ignores case. ParamValue is
                // always written empty.
                jsString = "{$D Id=\"LoopList\" TableName=\"" + txtLoopListTableName.Text.Trim() + "\" StyleId=\"" + txtLoopStyleId.Text + "\" Select=\"" + txtLoopListSelect.Text.Trim() + "\" FirstWhere=\"" + txtLoopListFirstWhere.Text.Trim() + "\" Where=\"" + txtLoopListWhere.Text.Trim() + "\" Order=\"" + txtLoopListOrder.Text.Trim() + "\" ParentField=\"" + txtLoopListParentField.Text.Trim() + "\" ChildField=\"" + txtLoopListChildField.Text.Trim() + "\" LevelDeep=\"" + txtLoopListLevelDeep.Text.Trim() + "\" Level=\"" + radLoopListLevel.SelectedValue + "\" LevelName=\"" + txtLoopListLevelName.Text.Trim() + "\" DefaultLevel=\"" + txtLoopListDefaultLevel.Text.Trim() + "\" DefaultItem=\"" + txtLoopListDefaultItem.Text.Trim() + "\" DefaultIndex=\"" + txtLoopListDefaultIndex.Text.Trim() + "\" DefaultParentId=\"" + txtLoopListDefaultParentId.Text.Trim() + "\" ParamValue=\"\"/}";
                break;
            default:
                jsString = "";
                break;
        }
        // An empty html means a new label. The string goes to WinOpenLhgDialog with 1 as its
        // second argument, and that call's result is written to the response.
        if (html.Length == 0)
        {
            Response.Write(bllCommon.WinOpenLhgDialog(jsString,1));
        }
        else
        {
            // Every {$D ... id="..." .../} tag in html is replaced by the new label. The lazy .*?
            // keeps each match to the nearest /}, and \b before id stops names such as LabelId or
            // PagerId from matching as id. A tag split across lines is not matched, because .
            // excludes newlines. For html {$D id="Logo" /} and kind banner, the result is {$D
            // id="Banner" /}. JavaScriptStringEncode then escapes quotes and line breaks so the
            // text can sit inside the single-quoted literal below.
            jsString = HttpUtility.JavaScriptStringEncode(Regex.Replace(html, "{\\$D.*?\\bid=\"(.*?)\".*?/}", jsString, RegexOptions.IgnoreCase));
            // The script works on the parent window: through its ObriLin_$ helper it focuses
            // txtHtml and sets it to the new text, sets txtTypeId to 1, and then closes the dialog
            // with frameElement.api.close().
            Response.Write("<script>window.parent.ObriLin_$(\"txtHtml\").focus();window.parent.ObriLin_$(\"txtHtml\").value = '" + jsString + "';window.parent.ObriLin_$(\"txtTypeId\").value=1;frameElement.api.close();</script>");
        }
    }
    #endregion


    #region GetShow--加载Html || html参数为空,parameter参数为空
    /// <summary>
    /// Reads the Id parameter of html to learn the label kind. For most kinds it gives that kind's
    /// cell the LabelTd2 class, clears its panel div's inline style and copies the stored
    /// attributes into the panel controls. Each local starts with a value and is passed by ref so
    /// GetParamValue can write the attribute's value into it. The kind is finally copied into
    /// txtType so that Button1_Click rebuilds the same kind on submit.
    /// </summary>
    private void GetShow()
    {
        string parameter = string.Empty;
        bllCreate.GetParamValue(html, "Id", ref parameter);
        switch (parameter.ToLower())
        {
            case "sitename":
                SiteName.Attributes.Add("class","LabelTd2");
                // Setting style to an empty string replaces any inline style the div carries in
                // its markup.
                DivSiteName.Attributes.Add("style", "");
                break;
            case "logo":
                Logo.Attributes.Add("class", "LabelTd2");
                DivLogo.Attributes.Add("style", "");
                break;
            case "banner":
                Banner.Attributes.Add("class", "LabelTd2");
                DivBanner.Attributes.Add("style", "");
                break;              
            case "keywords":
                KeyWords.Attributes.Add("class", "LabelTd2");
                DivKeyWords.Attributes.Add("style", "");
                break;
            case "description":
                Description.Attributes.Add("class", "LabelTd2");
                DivDescription.Attributes.Add("style", "");
                break;
            case "domain":
                Domain.Attributes.Add("class", "LabelTd2");
                DivDomain.Attributes.Add("style", "");
                break;
            case "copyright":
                CopyRight.Attributes.Add("class", "LabelTd2");
                DivCopyRight.Attributes.Add("style", "");
                break;
            case "login":
                UserLogin.Attributes.Add("class", "LabelTd2");
                DivUserLogin.Attributes.Add("style", "");
                string Direction = "H";
                bllCreate.GetParamValue(html, "Direction", ref Direction);
                RadLoginDirection.SelectedValue = Direction;
                break;
            case "commentlist":
                CommentList.Attributes.Add("class", "LabelTd2");
                DivCommentList.Attributes.Add("style", "");
                string ListNum = "H";
                bllCreate.GetParamValue(html, "ListNum", ref ListNum);
                txtCommentListNum.Text = ListNum;
                break;
            case "addcomment":
                AddComment.Attributes.Add("class", "LabelTd2");
                DivAddComment.Attributes.Add("style", "");
                break;
            case "pagefield":
                PageField.Attributes.Add("class", "LabelTd2");
                DivPageField.Attributes.Add("style", "");
                string Title = "H";
                bllCreate.GetParamValue(html, "Title", ref Title);
                txtHtml.Text = Title;
                break;
            case "pageposition":
                PagePosition.Attributes.Add("class", "LabelTd2");
                DivPagePosition.Attributes.Add("style", "");
                // SpaceCharacter starts as >>, InfoTitleLength as 35 and the other locals as empty
                // strings.
                string SpaceCharacter12345678 = ">>";
                string Class = "";
                string Style = "";
                string HomeText = "";
                string ColumnShowModel = "";
                string InfoShowModel = "";
                string InfoShowColumn = "";
                string ColumnNum = "";
                string ColumnField = "";
                string InfoColumnNum = "";
                string InfoTitle = "";string PosText="";string InfoTitleLength="35";
                bllCreate.GetParamValue(html, "SpaceCharacter", ref SpaceCharacter12345678);
                bllCreate.GetParamValue(html, "Class", ref Class);
                bllCreate.GetParamValue(html, "Style", ref Style);
                bllCreate.GetParamValue(html, "HomeText", ref HomeText);
                bllCreate.GetParamValue(html, "ColumnShowModel", ref ColumnShowModel);
                bllCreate.GetParamValue(html, "InfoShowModel", ref InfoShowModel);
                bllCreate.GetParamValue(html, "InfoShowColumn", ref InfoShowColumn);
                bllCreate.GetParamValue(html, "ColumnNum", ref ColumnNum);
                bllCreate.GetParamValue(html, "ColumnField", ref ColumnField);
                bllCreate.GetParamValue(html, "InfoColumnNum", ref InfoColumnNum);
                bllCreate.GetParamValue(html, "InfoTitle", ref InfoTitle);
                bllCreate.GetParamValue(html, "PosText", ref PosText);
                bllCreate.GetParamValue(html, "InfoTitleLength", ref InfoTitleLength);
                txtSpaceCharacter.Text = SpaceCharacter12345678;
                txtStyleId.Text = Class;
                txtStyle.Text = Style;
                txtHomeText.Text = HomeText;
                // bool.Parse accepts only True or False, ignoring case and surrounding white
                // space; any other text, such as an empty string, throws FormatException.
                ChkPagePosition1.Checked = bool.Parse(ColumnShowModel);
                ChkPagePosition2.Checked = bool.Parse(InfoShowModel);
                ChkPagePosition3.Checked = bool.Parse(InfoShowColumn);
                txtColumnNum.Text = ColumnNum;
                txtColumnField.Text = ColumnField;
                txtInfoColumnNum.Text = InfoColumnNum;
                txtInfoTitle.Text = InfoTitle;
                txtPosText.Text = PosText;
                txtInfoTitleLength.Text = InfoTitleLength;
                break;
            case "favorite":
                Favorite.Attributes.Add("class", "LabelTd2");
                DivFavorite.Attributes.Add("style", "");
                string showtext1 = "";
                bllCreate.GetParamValue(html, "Text", ref showtext1);
                txtFavorite.Text = showtext1;
                break;
            case "report":
                Report.Attributes.Add("class", "LabelTd2");
                DivReport.Attributes.Add("style", "");
                string showtext = "";
                bllCreate.GetParamValue(html, "showtext", ref showtext);
                txtReportShowtext.Text = showtext;
                break;
            case "link":
                Link.Attributes.Add("class", "LabelTd2");
                DivLink.Attributes.Add("style", "");
                string Layout = "";
                string Columns = "";
                string DivDirection = "";
                string DivRepP = "";
                string DivRepId = "";
                string DivRepClass = "";
                // linkType, InfoNum, ImageWidth and ImageHeight start as text, 10, 88 and 31; the
                // other locals start empty.
                string linkType = "text";
                string InfoNum = "10";
                string ImageWidth = "88";
                string ImageHeight = "31";
                string isRecommend = "";
                string Orders = "";
                string isAutoLink = "";
                bllCreate.GetParamValue(html, "Layout", ref Layout);
                bllCreate.GetParamValue(html, "Columns", ref Columns);
                bllCreate.GetParamValue(html, "DivDirection", ref DivDirection);
                bllCreate.GetParamValue(html, "DivRepP", ref DivRepP);
                bllCreate.GetParamValue(html, "DivRepId", ref DivRepId);
                bllCreate.GetParamValue(html, "DivRepClass", ref DivRepClass);
                bllCreate.GetParamValue(html, "LinkType", ref linkType);
                bllCreate.GetParamValue(html, "InfoNum", ref InfoNum);
                bllCreate.GetParamValue(html, "ImageWidth", ref ImageWidth);
                bllCreate.GetParamValue(html, "ImageHeight", ref ImageHeight);
                bllCreate.GetParamValue(html, "IsRecommend", ref isRecommend);
                bllCreate.GetParamValue(html, "Orders", ref Orders);
                bllCreate.GetParamValue(html, "IsAutoLink", ref isAutoLink);
                // When a list control already has items, setting SelectedValue to a value not
                // among them throws ArgumentOutOfRangeException. The stored Layout, DivDirection,
                // LinkType, IsRecommend, Orders and IsAutoLink values therefore have to match item
                // values.
                LinkLayout.SelectedValue = Layout;
                txtColumn.Text = Columns;
                RadDirectionList_1.SelectedValue = DivDirection;
                txtDivRepP.Text = DivRepP;
                txtDivRepId.Text = DivRepId;
                txtDivRepClass.Text = DivRepClass;
                LinkType.SelectedValue = linkType;
                txtInfoNum.Text = InfoNum;
                txtLinkWidth.Text = ImageWidth;
                txtLinkHeight.Text = ImageHeight;
                IsRecommend.SelectedValue = isRecommend;
                LinkOrder.SelectedValue = Orders;
                IsAutoLink.SelectedValue = isAutoLink;
                // Layout is compared case-sensitively here, so only the exact text table leaves
                // out the Direction('1') call. LitMsg renders the script into the page, where it
                // calls the client functions ListLayout, Direction and LinkImageSize.
                if (Layout == "table")
                    LitMsg.Text = "<script>ListLayout('LinkLayout','1');LinkImageSize('LinkType')</script>";
                else
                    LitMsg.Text = "<script>ListLayout('LinkLayout','1');Direction('1');LinkImageSize('LinkType')</script>";
                break;
            case "linkurl":
                LinkUrl.Attributes.Add("class", "LabelTd2");
                DivLinkUrl.Attributes.Add("style", "");
                string ModelId = "";
                string ColumnId = "";
                string InfoId = "";
                bllCreate.GetParamValue(html, "ModelId", ref ModelId);
                bllCreate.GetParamValue(html, "ColId", ref ColumnId);
                bllCreate.GetParamValue(html, "InfoId", ref InfoId);
                // DropModelLinkUrl was filled by GetDataBind, so the stored ModelId is matched
                // against the model ids loaded there.
                DropModelLinkUrl.SelectedValue = ModelId;
                txtColumnId.Text = ColumnId;
                txtInfoId.Text = InfoId;
                break;
            case "singlepageurl":
                SinglePageUrl.Attributes.Add("class", "LabelTd2");
                DivSinglePageUrl.Attributes.Add("style", "");
                string SinglePageId = "0"; 
                string IsHtml = "0";
                bllCreate.GetParamValue(html, "SinglePageId", ref SinglePageId);
                bllCreate.GetParamValue(html, "IsHtml", ref IsHtml);
                txtSinglePageId.Text = SinglePageId;
                SinglePageIsHtml.SelectedValue = IsHtml;
                break;
            case "specialurl":
                SpecialUrl.Attributes.Add("class", "LabelTd2");
                DivSpecialUrl.Attributes.Add("style", "");
                string SpecialId = "0"; 
                bllCreate.GetParamValue(html, "SpecialId", ref SpecialId);
                // DropSpecial was filled from GetTree by GetDataBind; SpecialId starts as 0.
                DropSpecial.SelectedValue = SpecialId;
                break;
            case "tablefieldvalue":              
                TableFieldValue.Attributes.Add("class", "LabelTd2");
                DivTableFieldValue.Attributes.Add("style", "");
                string tablename = "";
                string keyfield = "";
                string keyvalue = String.Empty;
                string fieldname = String.Empty;
                string Length = String.Empty;
                string Html = String.Empty;
                bllCreate.GetParamValue(html, "TableName", ref tablename);
                bllCreate.GetParamValue(html, "KeyField", ref keyfield);
                bllCreate.GetParamValue(html, "KeyValue", ref keyvalue);
                bllCreate.GetParamValue(html, "FieldName", ref fieldname);
                bllCreate.GetParamValue(html, "Length", ref Length);
                bllCreate.GetParamValue(html, "Html", ref Html);
                txtTableName.Text = tablename;
                txtKeyField.Text = keyfield;
                txtKeyValue.Text = keyvalue;
                txtFieldName.Text = fieldname;
                txtLength.Text = Length;
                RadHTMLTOCONTENT.SelectedValue = Html;
                break;
            case "random":
                Random.Attributes.Add("class", "LabelTd2");
                DivRandom.Attributes.Add("style", "");
                string Value = "0";
                bllCreate.GetParamValue(html, "Value", ref Value);
                RadioRandom.SelectedValue = Value;
                break;
            case "adzone":
                adZone.Attributes.Add("class", "LabelTd2");
                DivadZone.Attributes.Add("style", "");
                // Value1 starts as 0 and is parsed with int.Parse, which throws FormatException on
                // text that is not an integer. The zone name box is filled only when GetModel
                // finds a zone, while the id box always gets the stored value.
                string Value1 = "0";               
                bllCreate.GetParamValue(html, "Value", ref Value1);
                D.BLL.B_AdZone bllAdZone = new D.BLL.B_AdZone();
                D.Model.M_AdZone modelAdZone = new D.Model.M_AdZone();
                    modelAdZone = bllAdZone.GetModel(int.Parse(Value1));
               if (modelAdZone!=null)
                    txtadZoneName.Text = modelAdZone.Name;
                txtadZoneId.Text = Value1;
                break;
            case "service":
                Service.Attributes.Add("class", "LabelTd2");
                DivService.Attributes.Add("style", "");
                break;
            case "nowtime":
                NowTime.Attributes.Add("class", "LabelTd2");
                DivNowTime.Attributes.Add("style", "");
                // FormatTime, Value and AddType start as yyyy-MM-dd, 0 and year. NowTimeDateValue
                // is not set here, so it keeps the current time Page_Load gave it.
                string DateFormat = "yyyy-MM-dd";
                string DateValue = "0";
                string AddType = "year";
                bllCreate.GetParamValue(html, "FormatTime", ref DateFormat);
                bllCreate.GetParamValue(html, "Value", ref DateValue);
                bllCreate.GetParamValue(html, "AddType", ref AddType);
                DropNowTime.SelectedValue = DateFormat;
                txtNowTime.Text = DateValue;
                RadioNowTime.SelectedValue = AddType;
                break;
            case "purpose":
                Purpose.Attributes.Add("class", "LabelTd2");
                DivPurpose.Attributes.Add("style", "");
                string Value2 = "0";
                bllCreate.GetParamValue(html, "Value", ref Value2);
                DropPurpose.SelectedValue = Value2;
                break;
            case "weather":
                Weather.Attributes.Add("class", "LabelTd2");
                DivWeather.Attributes.Add("style", "");
                string Value3 = "0";
                bllCreate.GetParamValue(html, "Value", ref Value3);
                DropWeather.SelectedValue = Value3;
                break;
            case "cookies":
                Cookies.Attributes.Add("class", "LabelTd2");
                DivCookies.Attributes.Add("style", "");
                string cookiesName = "0";
                string cookieskey = "0";
                string cookiesDefaultValue = "0";
                string cookiesDecode = "0";
                bllCreate.GetParamValue(html, "Name", ref cookiesName);
                bllCreate.GetParamValue(html, "Key", ref cookieskey);
                bllCreate.GetParamValue(html, "Value", ref cookiesDefaultValue);
                bllCreate.GetParamValue(html, "Decode", ref cookiesDecode);
                // The locals share names with the control fields, so this. is needed to reach the
                // text boxes.
                this.cookiesName.Text = cookiesName;
                this.cookieskey.Text = cookieskey;
                this.cookiesdefault.Text = cookiesDefaultValue;
                Radcookies.SelectedValue = cookiesDecode;
                break;
            case "savecookies":
                SaveCookies.Attributes.Add("class", "LabelTd2");
                DivSaveCookies.Attributes.Add("style", "");
                string savecookiesName = "0";
                string savecookieskey = "0";
                string savecookiesDefaultValue = "0";
                string savecookiesjiange = "0";
                string savecookiestime = "0";
                string savecookiestimeunit = "0";
                string savecookiesrevalue = "0";
                string savecookieslength = "0";
                string savedecode = "0";
                bllCreate.GetParamValue(html, "Name", ref savecookiesName);
                bllCreate.GetParamValue(html, "Key", ref savecookieskey);
                bllCreate.GetParamValue(html, "Value", ref savecookiesDefaultValue);
                bllCreate.GetParamValue(html, "JianGe", ref savecookiesjiange);
                bllCreate.GetParamValue(html, "TimeValue", ref savecookiestime);
                bllCreate.GetParamValue(html, "TimeUnit", ref savecookiestimeunit);
                bllCreate.GetParamValue(html, "ReValue", ref savecookiesrevalue);
                bllCreate.GetParamValue(html, "Length", ref savecookieslength);
                bllCreate.GetParamValue(html, "Decode", ref savedecode);
                // As in the cookies case, this. picks the control fields over the locals of the
                // same name.
                this.savecookiesName.Text = savecookiesName;
                this.savecookieskey.Text = savecookieskey;
                this.savecookiesdefault.Text = savecookiesDefaultValue;
                this.txtsavecookiesjiange.Text = savecookiesjiange;
                this.savecookiestime.Text = savecookiestime;
                this.dropsavecookiestimeunit.SelectedValue = savecookiestimeunit;
                this.radsavecookiesrevalue.SelectedValue = savecookiesrevalue;
                this.txtsavecookieslength.Text = savecookieslength;
                this.Radsavecookies.SelectedValue = savedecode;
                break;
            case "savetempvalue":
                SaveTempValue.Attributes.Add("class", "LabelTd2");
                DivSaveTempValue.Attributes.Add("style", "");
                string TempName = "0";
                string TempValue = "0";
                string JianGe = "0";
                string XieRu = "0";
                string TempReValue = "0";
                bllCreate.GetParamValue(html, "Name", ref TempName);
                bllCreate.GetParamValue(html, "Value", ref TempValue);
                bllCreate.GetParamValue(html, "JianGe", ref JianGe);
                bllCreate.GetParamValue(html, "XieRu", ref XieRu);
                bllCreate.GetParamValue(html, "ReValue", ref TempReValue);
                txtsaveTempName.Text = TempName;
                txtTempValue.Text = TempValue;
                txtJianGe.Text = JianGe;
                radsavetempxieru.SelectedValue = XieRu;
                radsavetemprevalue.SelectedValue = TempReValue;
                break;
            case "readtempvalue":
                ReadTempValue.Attributes.Add("class", "LabelTd2");
                DivReadTempValue.Attributes.Add("style", "");
                string readtempName = "0";
                string readTempValue = "0";
                bllCreate.GetParamValue(html, "Name", ref readtempName);
                bllCreate.GetParamValue(html, "DefaultValue", ref readTempValue);
                txtreadtempvaluename.Text = readtempName;
                txtreadtempdefaultvalue.Text = readTempValue;
                break;
            case "urlparam":
                Urlparam.Attributes.Add("class", "LabelTd2");
                DivUrlparam.Attributes.Add("style", "");
                string urltempName = "0";
                string urlType = "0";
                string urlDefaultValue = "0";
                string urlDecode = "0";
                bllCreate.GetParamValue(html, "Name", ref urltempName);
                bllCreate.GetParamValue(html, "Value", ref urlType);
                bllCreate.GetParamValue(html, "Default", ref urlDefaultValue);
                bllCreate.GetParamValue(html, "Decode", ref urlDecode);
                urlparamName.Text = urltempName;
                RadioUrlType.SelectedValue = urlType;
                txturlparamDefaultValue.Text = urlDefaultValue;
                RadioUrlEncode.Text = urlDecode;
                break;
            case "sql":
                Sql.Attributes.Add("class", "LabelTd2");
                DivSql.Attributes.Add("style", "");
                string sql = "0";
                string fieldName = "0";
                string sqlDefaultValue = "0";
                string decode = "0";
                bllCreate.GetParamValue(html, "Sql", ref sql);
                bllCreate.GetParamValue(html, "FieldName", ref fieldName);
                bllCreate.GetParamValue(html, "Default", ref sqlDefaultValue);
                bllCreate.GetParamValue(html, "Decode", ref decode);
                txtSql.Text = sql;
                txtSqlFieldName.Text = fieldName;
                txtSqlDefaultValue.Text = sqlDefaultValue;
                RadioSqlEncode.Text = decode;
                break;
            case "forminfo":
                FormInfo.Attributes.Add("class", "LabelTd2");
                DivFormInfo.Attributes.Add("style", "");
                string styleId = "0";
                bllCreate.GetParamValue(html, "StyleId", ref styleId);

                // styleId starts as 0 and int.Parse throws FormatException on non-integer text;
                // the style name is shown only when GetModel returns a style.
                modelStyle = bllStyle.GetModel(int.Parse(styleId));
                if (modelStyle != null)
                    txtTableInfoStyleName.Text = modelStyle.Name;
                txtTableInfoStyleId.Text = styleId;
                break;
            case "labeltoajax":
                // This case and the singleinfo, dictionary, columninfo, modelinfo and timespan
                // cases fill their controls but set no class or inline style on any cell or panel.
                // The attribute here is requested as labelid in lower case.
                string LabelId = "0";
                bllCreate.GetParamValue(html, "labelid", ref LabelId);
                txtLabelToAjax.Text = LabelId;
                break;
            case "singleinfo":
                #region 单页信息模块
                string SiSinglePageId = "0";
                string sifield = "0";
                bllCreate.GetParamValue(html, "SinglePageId", ref SiSinglePageId);
                bllCreate.GetParamValue(html, "FieldName", ref sifield);
                txtSingleInfoId.Text = SiSinglePageId;
                #endregion
                break;
            case "dictionary":
                #region 引用词典
                string dicparentId = "0";
                string dicstyleId = "0";
                // Both names are requested in lower case here, while Button1_Click writes them as
                // ParentId and StyleId.
                bllCreate.GetParamValue(html, "parentid", ref dicparentId);
                bllCreate.GetParamValue(html, "styleid", ref dicstyleId);
                txtDicParentId.Text = dicparentId;
                dropDictionaryStyle.SelectedValue = dicstyleId;
                #endregion
                break;
            case "columninfo":
                #region 栏目信息块
                string colId = "0";
                string colField = "0";
                bllCreate.GetParamValue(html, "ColumnId", ref colId);
                bllCreate.GetParamValue(html, "FieldName", ref colField);
                txtColId.Text = colId;
                #endregion
                break;
            case "modelinfo":
                #region 模_型信息块
                string modelId = "0";
                string modelname = "0";
                bllCreate.GetParamValue(html, "ModelId", ref modelId);
                bllCreate.GetParamValue(html, "FieldName", ref modelname);
                txtModelInfoId.Text = modelId;
                #endregion
                break;
            case "timespan":
                string StartTime = "0";
                string EndTime = "0";
                string TypeId = "0";
                bllCreate.GetParamValue(html, "StartTime", ref StartTime);
                bllCreate.GetParamValue(html, "EndTime", ref EndTime);
                bllCreate.GetParamValue(html, "TypeId", ref TypeId);
                // Overwrites the current-time values Page_Load put in these two boxes.
                txtTimeSpanStart.Text = StartTime;
                txtTimeSpanEnd.Text = EndTime;
                break;
            case "shopnum":
                ShopNum.Attributes.Add("class", "LabelTd2");
                DivShopNum.Attributes.Add("style", "");
                string shopnum = "0";
                bllCreate.GetParamValue(html, "TypeId", ref shopnum);
                RadShopNum.SelectedValue = shopnum;
                break;
            case "singlecontent":
                SinglePageUrl.Attributes.Add("class", "LabelTd2");
                DivSingleContent.Attributes.Add("style", "");
                string FieldName = "0";
                bllCreate.GetParamValue(html, "FieldName", ref FieldName);
                dropSingleContent.SelectedValue = FieldName;
                break;
            case "ismobile":
                Cookies.Attributes.Add("class", "LabelTd2");
                DivIsMobile.Attributes.Add("style", "");
                break;
            case "isweixin":
                Report.Attributes.Add("class", "LabelTd2");
                DivIsWeiXin.Attributes.Add("style", "");
                break;
            case "userlogincookies":
                UserLoginCookies.Attributes.Add("class", "LabelTd2");
                DivUserLoginCookies.Attributes.Add("style", "");
                string UserShowCookiesValue = "0";
                bllCreate.GetParamValue(html, "FieldName", ref UserShowCookiesValue);
                DropUserLoginCookies.SelectedValue = UserShowCookiesValue;
                break;
            case "looplist":
                #region 加载列表模_块
                string looptitle = "0";
                string loopselect = "0";
                string loopfirstwhere = "0";
                string loopwhere = "0";
                string looporder = "0";
                string loopstyleId = "0";
                string looptableName = "0";
                string looplevelDeep = "0";
                string looplevel = "";
                string looplevelname = "";
                string loopparentField = "";
                string loopchildField = "";
                string looppstringefaultItem = "";
                string looppstringefaultindex = "";
                string looppstringefaultlevel = "";
                string looppstringefaultparentid = "";
                // Reads back every attribute Button1_Click writes for a LoopList label except
                // ParamValue, which is always written empty.
                bllCreate.GetParamValue(html, "TableName", ref looptableName);
                bllCreate.GetParamValue(html, "StyleId", ref loopstyleId);
                bllCreate.GetParamValue(html, "Select", ref loopselect);
                bllCreate.GetParamValue(html, "FirstWhere", ref loopfirstwhere);
                bllCreate.GetParamValue(html, "Where", ref loopwhere);
                bllCreate.GetParamValue(html, "Order", ref looporder);
                bllCreate.GetParamValue(html, "ParentField", ref loopparentField);
                bllCreate.GetParamValue(html, "ChildField", ref loopchildField);
                bllCreate.GetParamValue(html, "LevelDeep", ref looplevelDeep);
                bllCreate.GetParamValue(html, "Level", ref looplevel);
                bllCreate.GetParamValue(html, "LevelName", ref looplevelname);
                bllCreate.GetParamValue(html, "DefaultLevel", ref looppstringefaultlevel);
                bllCreate.GetParamValue(html, "DefaultItem", ref looppstringefaultItem);
                bllCreate.GetParamValue(html, "DefaultIndex", ref looppstringefaultindex);
                bllCreate.GetParamValue(html, "DefaultParentId", ref looppstringefaultparentid);
                txtLoopStyleId.Text = loopstyleId;
                txtLoopListTableName.Text = looptableName;
                txtLoopListSelect.Text = loopselect;
                txtLoopListFirstWhere.Text = loopfirstwhere;
                txtLoopListWhere.Text = loopwhere;
                txtLoopListOrder.Text = looporder;
                txtLoopListParentField.Text = loopparentField;
                txtLoopListChildField.Text = loopchildField;
                txtLoopListLevelDeep.Text = looplevelDeep;
                txtLoopListLevelName.Text = looplevelname;
                radLoopListLevel.SelectedValue = looplevel;
                txtLoopListDefaultLevel.Text = looppstringefaultlevel;
                txtLoopListDefaultItem.Text = looppstringefaultItem;
                txtLoopListDefaultIndex.Text = looppstringefaultindex;
                txtLoopListDefaultParentId.Text = looppstringefaultparentid;
                // Unlike the other kinds, LoopList clears its panel's style only after the fields
                // are set, and its cell gets no LabelTd2 class.
                DivLoopList.Attributes.Add("style", "");
                #endregion
                break;

            default:
                break;
        }
        //加载类型
        txtType.Text = parameter;
    }
    #endregion

    #region 当选择更改多条件查询的信息绑定字段
    /// <summary>
    /// 当选择更改多条件查询的信息绑定字段
    /// </summary>
    /// <param name="Id"></param>
    private void BindField(int Id)
    {
        //设置隐藏框
        modelMoreWhere = bllMoreWhere.GetModel(Id);
        // GetFieldForMoreWhere takes the record's FieldValue and returns rows with Alias as the
        // item text and FieldId as the value. Items are appended, so another call would add to the
        // existing list rather than replace it.
        DataTable dt = bllMoreWhere.GetFieldForMoreWhere(modelMoreWhere.FieldValue);
        for (int i = 0; i < dt.Rows.Count; i++)
            DropMoreWhereField.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["FieldId"].ToString()));
        // txtMoreWhereFieldId starts as the first field's FieldId, matching the first item in the
        // list, and Button1_Click writes this box as the MoreWhere label's FieldId. With no rows
        // the box is left unchanged.
        if (dt.Rows.Count > 0)
            txtMoreWhereFieldId.Text = dt.Rows[0]["FieldId"].ToString();
    }
    #endregion
}

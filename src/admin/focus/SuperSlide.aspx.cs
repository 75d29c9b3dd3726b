/*
 * Produces a SuperSlide tag for an admin page from the model and field choices made on it. On the
 * first, non-postback load, Page_Load fills dropModel with the information models and calls
 * bindDrop for the first model's table, and picking another model calls bindDrop again for that
 * table. bindDrop fills the title, picture or date, and link dropdowns of all eight slide variants
 * from field queries on that table. Button1_Click then reads the chosen slide type and that
 * variant's controls into one {$D ... /} string, hands it to bllCommon.WinOpenLhgDialog and writes
 * the result to the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_focus_superslide : System.Web.UI.Page
{
    /// <summary>
    /// Supplies the model list read in Page_Load: each row's ModelName becomes a dropdown caption,
    /// and its tablename becomes the value that later flows into bindDrop and into the tag's
    /// TableName attribute.
    /// </summary>
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    /// <summary>
    /// Supplies the per-table field list (GetList) and the link column list (GetUseColumn) that
    /// bindDrop loads; both results are read through their Alias and Name columns.
    /// </summary>
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    /// <summary>
    /// Used only at the end of Button1_Click, to turn the built tag into the text written to the
    /// response.
    /// </summary>
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    #region 公共属性
    /// <summary>
    /// Casts the request's profile to DefaultProfile; the cast throws InvalidCastException if the
    /// profile object is of another type, while a null profile simply casts to null.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    /// <summary>
    /// Returns the HttpApplication serving the current request, read from the page's HttpContext.
    /// </summary>
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion
    /// <summary>
    /// Loads the model list and dependent field lists only on the first request; on postbacks
    /// nothing is reloaded here, so the lists come back from the controls' own state.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Negation binds first, so this is true exactly when the page is not a postback.
        if (!this.Page.IsPostBack == true)
        {
            // Points the stylesheet link at ../css/skin/<name>/css.css with the name from
            // GetCssName; for example, a name of blue gives ../css/skin/blue/css.css.
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            // With no model rows, the loop and bindDrop are both skipped, leaving every field
            // dropdown empty, including the link lists that would otherwise start with the value-0
            // entry.
            DataTable dt = bllInfoModel.GetAll();
            if (dt.Rows.Count > 0)
            {
                // j holds the row count so the bound is read once; items are added in the table's
                // row order, so row 0 becomes the first entry and the default selection.
                for (int i = 0, j = dt.Rows.Count; i < j; i++)
                {
                    dropModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["tablename"].ToString()));
                }
                // Binds the field lists for row 0's table, which matches the item dropModel shows
                // by default, so the first view is consistent before any model change.
                bindDrop(dt.Rows[0]["tablename"].ToString());
            }
        }
    }
    /// <summary>
    /// Builds one {$D .../} tag from the current model and the controls of the chosen slide type.
    /// All eight cases share TableName, TitleField, TitleLength, Link, Target, InfoNum, Effect,
    /// Vis, pnLoop, Trigger, mouseOverStop, ShowTitle and ShowBtn, and all end with empty Html and
    /// Where and an Order of Id desc.
    /// </summary>
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        // The table name is the dropModel value, that is, the tablename column loaded in
        // Page_Load, not the model's display name.
        string TableName = dropModel.SelectedValue;
        // The dropType value must match a case label exactly; any other value, including an empty
        // one, matches no case, so Result stays string.Empty and is still passed on below.
        string Type = dropType.SelectedValue;
        string Result = string.Empty;
        switch (Type)
        {
            case "picScrollLeft":
                // Type and CssName are the case label with a hyphen before the direction, so
                // picScrollLeft gives picScroll-left. Target comes from the single checkTarget box
                // shared by every case, and since it concatenates a bool it appears as True or
                // False. Control values are inserted as they are; for table article the tag begins
                // {$D Id="SuperSlide" Type="picScroll-left" CssName="picScroll-left"
                // TableName="article".
                Result = "{$D Id=\"SuperSlide\" Type=\"picScroll-left\" CssName=\"picScroll-left\" TableName=\"" + TableName +
                "\" PicField=\"" + drop_picScroll_Left_PicField.SelectedValue +
                "\" TitleField=\"" + drop_picScroll_Left_Title.SelectedValue +
                "\" TitleLength=\"" + txt_picScroll_Left_TitleLength.Text +
                "\" Link=\"" + drop_picScroll_Left_Link.SelectedValue +
                "\" Target=\"" + checkTarget.Checked +
                "\" InfoNum=\"" + txt_picScroll_Left_InfoNum.Text.Trim() +
                "\" Effect=\"" + radio_picScroll_Left_effect.SelectedValue + "\" AutoPlay=\"" + radio_picScroll_Left_autoPlay.SelectedValue +
                "\" Scroll=\"" + radio_picScroll_Left_scroll.SelectedValue + "\" Vis=\"" + radio_picScroll_Left_vis.SelectedValue +
                "\" Easing=\"" + drop_picScroll_Left_easing.SelectedValue +
                "\" DelayTime=\"" + txt_picScroll_Left_delayTime.Text.Trim() + "\" pnLoop=\"" + radio_picScroll_Left_pnLoop.SelectedValue +
                "\" Trigger=\"" + radio_picScroll_Left_trigger.SelectedValue + "\" mouseOverStop=\"" + radio_picScroll_Left_mouseOverStop.SelectedValue +
                "\" ShowTitle=\"" + radio_picScroll_Left_ShowTitle.SelectedValue + "\" PageNum=\"" + radio_picScroll_Left_PageNum.SelectedValue +
                 "\" ShowBtn=\"" + radio_picScroll_Left_Btn.SelectedValue +
                "\" Html=\"\" Where=\"\" Order=\"Id desc\" /}";
                break;
            // Same attribute set and order as picScrollLeft, read from the _Top controls; the two
            // scroll cases differ only in those control names and the picScroll-top Type and
            // CssName.
            case "picScrollTop":
                Result = "{$D Id=\"SuperSlide\" Type=\"picScroll-top\" CssName=\"picScroll-top\" TableName=\"" + TableName +
                 "\" PicField=\"" + drop_picScroll_Top_PicField.SelectedValue +
                 "\" TitleField=\"" + drop_picScroll_Top_Title.SelectedValue +
                 "\" TitleLength=\"" + txt_picScroll_Top_TitleLength.Text +
                 "\" Link=\"" + drop_picScroll_Top_Link.SelectedValue +
                 "\" Target=\"" + checkTarget.Checked +
                 "\" InfoNum=\"" + txt_picScroll_Top_InfoNum.Text.Trim() +
                 "\" Effect=\"" + radio_picScroll_Top_effect.SelectedValue +
                 "\" AutoPlay=\"" + radio_picScroll_Top_autoPlay.SelectedValue +
                 "\" Scroll=\"" + radio_picScroll_Top_scroll.SelectedValue +
                 "\" Vis=\"" + radio_picScroll_Top_vis.SelectedValue +
                 "\" Easing=\"" + drop_picScroll_Top_easing.SelectedValue +
                 "\" DelayTime=\"" + txt_picScroll_Top_delayTime.Text.Trim() +
                 "\" pnLoop=\"" + radio_picScroll_Top_pnLoop.SelectedValue +
                 "\" Trigger=\"" + radio_picScroll_Top_trigger.SelectedValue +
                 "\" mouseOverStop=\"" + radio_picScroll_Top_mouseOverStop.SelectedValue +
                 "\" ShowTitle=\"" + radio_picScroll_Top_ShowTitle.SelectedValue +
                 "\" PageNum=\"" + radio_picScroll_Top_PageNum.SelectedValue +
                 "\" ShowBtn=\"" + radio_picScroll_Top_Btn.SelectedValue +
                 "\" Html=\"\" Where=\"\" Order=\"Id desc\" /}";
                break;
            // Marquee cases replace AutoPlay, Scroll, Easing, DelayTime and PageNum with interTime
            // and opp. interTime is trimmed like InfoNum, and the remaining attributes keep the
            // scroll cases' order.
            case "picMarqueeLeft":
                Result = "{$D Id=\"SuperSlide\" Type=\"picMarquee-left\" CssName=\"picMarquee-left\" TableName=\"" + TableName +
                  "\" PicField=\"" + drop_picMarquee_Left_PicField.SelectedValue +
                  "\" TitleField=\"" + drop_picMarquee_Left_Title.SelectedValue +
                                  "\" TitleLength=\"" + txt_picMarquee_Left_TitleLength.Text +
                "\" Link=\"" + drop_picMarquee_Left_Link.SelectedValue +
                  "\" Target=\"" + checkTarget.Checked +
                  "\" InfoNum=\"" + txt_picMarquee_Left_InfoNum.Text.Trim() +
                  "\" Effect=\"" + radio_picMarquee_Left_effect.SelectedValue +
                  "\" Vis=\"" + radio_picMarquee_Left_vis.SelectedValue +
                  "\" interTime=\"" + txt_picMarquee_Left_interTime.Text.Trim() +
                  "\" opp=\"" + radio_picMarquee_Left_opp.SelectedValue +
                  "\" pnLoop=\"" + radio_picMarquee_Left_pnLoop.SelectedValue +
                  "\" Trigger=\"" + radio_picMarquee_Left_trigger.SelectedValue +
                  "\" mouseOverStop=\"" + radio_picMarquee_Left_mouseOverStop.SelectedValue +
                  "\" ShowTitle=\"" + radio_picMarquee_Left_ShowTitle.SelectedValue +
                  "\" ShowBtn=\"" + radio_picMarquee_Left_Btn.SelectedValue +
                  "\" Html=\"\" Where=\"\" Order=\"Id desc\" /}";
                break;
            // Mirror of picMarqueeLeft over the _Top controls, producing picMarquee-top as Type
            // and CssName.
            case "picMarqueeTop":
                Result = "{$D Id=\"SuperSlide\" Type=\"picMarquee-top\" CssName=\"picMarquee-top\" TableName=\"" + TableName +
                 "\" PicField=\"" + drop_picMarquee_Top_PicField.SelectedValue +
                 "\" TitleField=\"" + drop_picMarquee_Top_Title.SelectedValue +
                  "\" TitleLength=\"" + txt_picMarquee_Top_TitleLength.Text +
                "\" Link=\"" + drop_picMarquee_Top_Link.SelectedValue +
                 "\" Target=\"" + checkTarget.Checked +
                 "\" InfoNum=\"" + txt_picMarquee_Top_InfoNum.Text.Trim() +
                 "\" Effect=\"" + radio_picMarquee_Top_effect.SelectedValue +
                 "\" Vis=\"" + radio_picMarquee_Top_vis.SelectedValue +
                 "\" interTime=\"" + txt_picMarquee_Top_interTime.Text.Trim() +
                 "\" opp=\"" + radio_picMarquee_Top_opp.SelectedValue +
                 "\" pnLoop=\"" + radio_picMarquee_Top_pnLoop.SelectedValue +
                 "\" Trigger=\"" + radio_picMarquee_Top_trigger.SelectedValue +
                 "\" mouseOverStop=\"" + radio_picMarquee_Top_mouseOverStop.SelectedValue +
                 "\" ShowTitle=\"" + radio_picMarquee_Top_ShowTitle.SelectedValue +
                 "\" ShowBtn=\"" + radio_picMarquee_Top_Btn.SelectedValue +
                 "\" Html=\"\" Where=\"\" Order=\"Id desc\" /}";
                break;

            // Text variants drop PicField and instead emit TimeField, FormatTime and ShowTime
            // ahead of TitleField. When the table has no Date field, the TimeField list is empty
            // and its SelectedValue is an empty string, so the tag carries an empty TimeField.
            case "txtScrollLeft":
                Result = "{$D Id=\"SuperSlide\" Type=\"txtScroll-left\" CssName=\"txtScroll-left\" TableName=\"" + TableName +
                 "\" TimeField=\"" + drop_txtScroll_Left_TimeField.SelectedValue +
                 "\" FormatTime=\"" + drop_txtScroll_Left_FormatTime.SelectedValue +
                "\" ShowTime=\"" + radio_txtScroll_Left_ShowTime.SelectedValue +
                "\" TitleField=\"" + drop_txtScroll_Left_Title.SelectedValue +
               "\" TitleLength=\"" + txt_txtScroll_Left_TitleLength.Text +
              "\" Link=\"" + drop_txtScroll_Left_Link.SelectedValue +
               "\" Target=\"" + checkTarget.Checked +
               "\" InfoNum=\"" + txt_txtScroll_Left_InfoNum.Text.Trim() +
               "\" Effect=\"" + radio_txtScroll_Left_effect.SelectedValue +
               "\" AutoPlay=\"" + radio_txtScroll_Left_autoPlay.SelectedValue +
               "\" Scroll=\"" + radio_txtScroll_Left_scroll.SelectedValue +
               "\" Vis=\"" + radio_txtScroll_Left_vis.SelectedValue +
               "\" Easing=\"" + drop_txtScroll_Left_easing.SelectedValue +
               "\" DelayTime=\"" + txt_txtScroll_Left_delayTime.Text.Trim() +
               "\" pnLoop=\"" + radio_txtScroll_Left_pnLoop.SelectedValue +
               "\" Trigger=\"" + radio_txtScroll_Left_trigger.SelectedValue +
               "\" mouseOverStop=\"" + radio_txtScroll_Left_mouseOverStop.SelectedValue +
               "\" ShowTitle=\"" + radio_txtScroll_Left_ShowTitle.SelectedValue +
               "\" PageNum=\"" + radio_txtScroll_Left_PageNum.SelectedValue +
                "\" ShowBtn=\"" + radio_txtScroll_Left_Btn.SelectedValue +
               "\" Html=\"\" Where=\"\" Order=\"Id desc\" /}";
                break;
            // Same as txtScrollLeft over the _Top controls, emitting txtScroll-top.
            case "txtScrollTop":
                Result = "{$D Id=\"SuperSlide\" Type=\"txtScroll-top\" CssName=\"txtScroll-top\" TableName=\"" + TableName +
                 "\" TimeField=\"" + drop_txtScroll_Top_TimeField.SelectedValue +
                 "\" FormatTime=\"" + drop_txtScroll_Top_FormatTime.SelectedValue +
                "\" ShowTime=\"" + radio_txtScroll_Top_ShowTime.SelectedValue +
                "\" TitleField=\"" + drop_txtScroll_Top_Title.SelectedValue +
               "\" TitleLength=\"" + txt_txtScroll_Top_TitleLength.Text +
              "\" Link=\"" + drop_txtScroll_Top_Link.SelectedValue +
               "\" Target=\"" + checkTarget.Checked +
               "\" InfoNum=\"" + txt_txtScroll_Top_InfoNum.Text.Trim() +
               "\" Effect=\"" + radio_txtScroll_Top_effect.SelectedValue +
               "\" AutoPlay=\"" + radio_txtScroll_Top_autoPlay.SelectedValue +
               "\" Scroll=\"" + radio_txtScroll_Top_scroll.SelectedValue +
               "\" Vis=\"" + radio_txtScroll_Top_vis.SelectedValue +
               "\" Easing=\"" + drop_txtScroll_Top_easing.SelectedValue +
               "\" DelayTime=\"" + txt_txtScroll_Top_delayTime.Text.Trim() +
               "\" pnLoop=\"" + radio_txtScroll_Top_pnLoop.SelectedValue +
               "\" Trigger=\"" + radio_txtScroll_Top_trigger.SelectedValue +
               "\" mouseOverStop=\"" + radio_txtScroll_Top_mouseOverStop.SelectedValue +
               "\" ShowTitle=\"" + radio_txtScroll_Top_ShowTitle.SelectedValue +
               "\" PageNum=\"" + radio_txtScroll_Top_PageNum.SelectedValue +
                "\" ShowBtn=\"" + radio_txtScroll_Top_Btn.SelectedValue +
               "\" Html=\"\" Where=\"\" Order=\"Id desc\" /}";

                break;

            // Combines the text attributes (TimeField, FormatTime, ShowTime) with the marquee
            // timing attributes (interTime, opp), and has no AutoPlay, Scroll, Easing, DelayTime
            // or PageNum.
            case "txtMarqueeLeft":
                Result = "{$D Id=\"SuperSlide\" Type=\"txtMarquee-left\" CssName=\"txtMarquee-left\" TableName=\"" + TableName +
                 "\" TimeField=\"" + drop_txtMarquee_Left_TimeField.SelectedValue +
                 "\" FormatTime=\"" + drop_txtMarquee_Left_FormatTime.SelectedValue +
                "\" ShowTime=\"" + radio_txtMarquee_Left_ShowTime.SelectedValue +
                "\" TitleField=\"" + drop_txtMarquee_Left_Title.SelectedValue +
               "\" TitleLength=\"" + txt_txtMarquee_Left_TitleLength.Text +
              "\" Link=\"" + drop_txtMarquee_Left_Link.SelectedValue +
               "\" Target=\"" + checkTarget.Checked +
               "\" InfoNum=\"" + txt_txtMarquee_Left_InfoNum.Text.Trim() +
               "\" Effect=\"" + radio_txtMarquee_Left_effect.SelectedValue +
               "\" Vis=\"" + radio_txtMarquee_Left_vis.SelectedValue +
               "\" interTime=\"" + txt_txtMarquee_Left_interTime.Text.Trim() +
               "\" opp=\"" + radio_txtMarquee_Left_opp.SelectedValue +
               "\" pnLoop=\"" + radio_txtMarquee_Left_pnLoop.SelectedValue +
               "\" Trigger=\"" + radio_txtMarquee_Left_trigger.SelectedValue +
               "\" mouseOverStop=\"" + radio_txtMarquee_Left_mouseOverStop.SelectedValue +
               "\" ShowTitle=\"" + radio_txtMarquee_Left_ShowTitle.SelectedValue +
                "\" ShowBtn=\"" + radio_txtMarquee_Left_Btn.SelectedValue +
               "\" Html=\"\" Where=\"\" Order=\"Id desc\" /}";
                break;

            // Mirror of txtMarqueeLeft over the _Top controls, emitting txtMarquee-top.
            case "txtMarqueeTop":
                Result = "{$D Id=\"SuperSlide\" Type=\"txtMarquee-top\" CssName=\"txtMarquee-top\" TableName=\"" + TableName +
                 "\" TimeField=\"" + drop_txtMarquee_Top_TimeField.SelectedValue +
                 "\" FormatTime=\"" + drop_txtMarquee_Top_FormatTime.SelectedValue +
                "\" ShowTime=\"" + radio_txtMarquee_Top_ShowTime.SelectedValue +
                "\" TitleField=\"" + drop_txtMarquee_Top_Title.SelectedValue +
               "\" TitleLength=\"" + txt_txtMarquee_Top_TitleLength.Text +
              "\" Link=\"" + drop_txtMarquee_Top_Link.SelectedValue +
               "\" Target=\"" + checkTarget.Checked +
               "\" InfoNum=\"" + txt_txtMarquee_Top_InfoNum.Text.Trim() +
               "\" Effect=\"" + radio_txtMarquee_Top_effect.SelectedValue +
               "\" Vis=\"" + radio_txtMarquee_Top_vis.SelectedValue +
               "\" interTime=\"" + txt_txtMarquee_Top_interTime.Text.Trim() +
               "\" opp=\"" + radio_txtMarquee_Top_opp.SelectedValue +
               "\" pnLoop=\"" + radio_txtMarquee_Top_pnLoop.SelectedValue +
               "\" Trigger=\"" + radio_txtMarquee_Top_trigger.SelectedValue +
               "\" mouseOverStop=\"" + radio_txtMarquee_Top_mouseOverStop.SelectedValue +
               "\" ShowTitle=\"" + radio_txtMarquee_Top_ShowTitle.SelectedValue +
                "\" ShowBtn=\"" + radio_txtMarquee_Top_Btn.SelectedValue +
               "\" Html=\"\" Where=\"\" Order=\"Id desc\" /}";
                break;
        }
        // The tag, or an empty string when no case matched, goes through WinOpenLhgDialog with the
        // argument 2, and the returned text is written straight into the response output.
        Response.Write(bllCommon.WinOpenLhgDialog(Result, 2));
    }
    /// <summary>
    /// Rebinds every field list to the newly picked model's table whenever dropModel raises its
    /// change event; otherwise the lists keep the table they were last bound to.
    /// </summary>
    protected void dropModel_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        string TableName = dropModel.SelectedValue;
        bindDrop(TableName);
    }
    /// <summary>
    /// Reloads the field dropdowns of all eight slide variants for one table. Each list is cleared
    /// first, so a call for another table replaces the items rather than appending, and any earlier
    /// selection in these lists is lost.
    /// </summary>
    private void bindDrop(string tableName)
    {
        #region 绑定栏目
        drop_picScroll_Left_Title.Items.Clear();
        drop_picScroll_Left_PicField.Items.Clear();
        drop_picScroll_Left_Link.Items.Clear();
        // Each link list gets its value-0 entry before any columns are added, so that entry is
        // always item 0 and the default link choice; Button1_Click then emits Link="0" unless a
        // column is picked.
        drop_picScroll_Left_Link.Items.Add(new ListItem("按模型链接", "0"));

        drop_picScroll_Top_Title.Items.Clear();
        drop_picScroll_Top_PicField.Items.Clear();
        drop_picScroll_Top_Link.Items.Clear();
        drop_picScroll_Top_Link.Items.Add(new ListItem("按模型链接", "0"));

        drop_picMarquee_Left_Title.Items.Clear();
        drop_picMarquee_Left_PicField.Items.Clear();
        drop_picMarquee_Left_Link.Items.Clear();
        drop_picMarquee_Left_Link.Items.Add(new ListItem("按模型链接", "0"));

        drop_picMarquee_Top_Title.Items.Clear();
        drop_picMarquee_Top_PicField.Items.Clear();
        drop_picMarquee_Top_Link.Items.Clear();
        drop_picMarquee_Top_Link.Items.Add(new ListItem("按模型链接", "0"));


        // Text variants clear TimeField lists instead of PicField lists, since they take a date
        // field rather than a picture field.
        drop_txtScroll_Left_Title.Items.Clear();
        drop_txtScroll_Left_TimeField.Items.Clear();
        drop_txtScroll_Left_Link.Items.Clear();
        drop_txtScroll_Left_Link.Items.Add(new ListItem("按模型链接", "0"));

        drop_txtScroll_Top_Title.Items.Clear();
        drop_txtScroll_Top_TimeField.Items.Clear();
        drop_txtScroll_Top_Link.Items.Clear();
        drop_txtScroll_Top_Link.Items.Add(new ListItem("按模型链接", "0"));

        drop_txtMarquee_Left_Title.Items.Clear();
        drop_txtMarquee_Left_TimeField.Items.Clear();
        drop_txtMarquee_Left_Link.Items.Clear();
        drop_txtMarquee_Left_Link.Items.Add(new ListItem("按模型链接", "0"));

        drop_txtMarquee_Top_Title.Items.Clear();
        drop_txtMarquee_Top_TimeField.Items.Clear();
        drop_txtMarquee_Top_Link.Items.Clear();
        drop_txtMarquee_Top_Link.Items.Add(new ListItem("按模型链接", "0"));

        // One GetList call feeds all eight title lists: every returned row is added to each list,
        // with Alias as the visible text and Name as the value written into TitleField.
        DataTable dtField = bllField.GetList(tableName);
        for (int i = 0; i < dtField.Rows.Count; i++)
        {
            drop_picScroll_Left_Title.Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["Name"].ToString()));
            drop_picScroll_Top_Title.Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["Name"].ToString()));
            drop_picMarquee_Left_Title.Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["Name"].ToString()));
            drop_picMarquee_Top_Title.Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["Name"].ToString()));

            drop_txtScroll_Left_Title.Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["Name"].ToString()));
            drop_txtScroll_Top_Title.Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["Name"].ToString()));
            drop_txtMarquee_Left_Title.Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["Name"].ToString()));
            drop_txtMarquee_Top_Title.Items.Add(new ListItem(dtField.Rows[i]["Alias"].ToString(), dtField.Rows[i]["Name"].ToString()));
        }

        // A DataView over the same table lets the picture and date lists be picked out by
        // FieldData without another query; setting RowFilter again below replaces this filter
        // rather than narrowing it.
        DataView dv = new DataView(dtField);
        //绑定图片字段
        dv.RowFilter = "FieldData='Pic'";
        // With at least one Pic field, each one is added to the four picture lists in view order;
        // for example, two Pic fields give two items per list, and the first becomes the default
        // PicField.
        if (dv.Count > 0)
        {
            for (int i = 0; i < dv.Count; i++)
            {
                drop_picScroll_Left_PicField.Items.Add(new ListItem(dv[i]["Alias"].ToString(), dv[i]["Name"].ToString()));
                drop_picScroll_Top_PicField.Items.Add(new ListItem(dv[i]["Alias"].ToString(), dv[i]["Name"].ToString()));
                drop_picMarquee_Left_PicField.Items.Add(new ListItem(dv[i]["Alias"].ToString(), dv[i]["Name"].ToString()));
                drop_picMarquee_Top_PicField.Items.Add(new ListItem(dv[i]["Alias"].ToString(), dv[i]["Name"].ToString()));
            }
        }
        else
        {
            // Without a Pic field, the picture lists still get one entry, valued -1, so they are
            // never empty; nothing here stops it from being submitted, and the tag then carries
            // PicField="-1".
            drop_picScroll_Left_PicField.Items.Add(new ListItem("无图片字段，不能够创建焦点广告", "-1"));
            drop_picScroll_Top_PicField.Items.Add(new ListItem("无图片字段，不能够创建焦点广告", "-1"));
            drop_picMarquee_Left_PicField.Items.Add(new ListItem("无图片字段，不能够创建焦点广告", "-1"));
            drop_picMarquee_Top_PicField.Items.Add(new ListItem("无图片字段，不能够创建焦点广告", "-1"));
        }
        //绑定日期字段
        dv.RowFilter = "FieldData='Date'";
        // Date fields have no fallback entry: with none, the four TimeField lists stay empty after
        // the Clear calls above.
        if (dv.Count > 0)
        {
            for (int i = 0; i < dv.Count; i++)
            {
                drop_txtScroll_Left_TimeField.Items.Add(new ListItem(dv[i]["Alias"].ToString(), dv[i]["Name"].ToString()));
                drop_txtScroll_Top_TimeField.Items.Add(new ListItem(dv[i]["Alias"].ToString(), dv[i]["Name"].ToString()));
                drop_txtMarquee_Left_TimeField.Items.Add(new ListItem(dv[i]["Alias"].ToString(), dv[i]["Name"].ToString()));
                drop_txtMarquee_Top_TimeField.Items.Add(new ListItem(dv[i]["Alias"].ToString(), dv[i]["Name"].ToString()));
            }
        }
        // Link choices come from a separate GetUseColumn query and are appended, in the same
        // order, to all eight link lists after the value-0 entry added at the top.
        DataTable dtFieldColumn = bllField.GetUseColumn(tableName);
        for (int i = 0; i < dtFieldColumn.Rows.Count; i++)
        {
            drop_picScroll_Left_Link.Items.Add(new ListItem(dtFieldColumn.Rows[i]["Alias"].ToString(), dtFieldColumn.Rows[i]["Name"].ToString()));
            drop_picScroll_Top_Link.Items.Add(new ListItem(dtFieldColumn.Rows[i]["Alias"].ToString(), dtFieldColumn.Rows[i]["Name"].ToString()));
            drop_picMarquee_Left_Link.Items.Add(new ListItem(dtFieldColumn.Rows[i]["Alias"].ToString(), dtFieldColumn.Rows[i]["Name"].ToString()));
            drop_picMarquee_Top_Link.Items.Add(new ListItem(dtFieldColumn.Rows[i]["Alias"].ToString(), dtFieldColumn.Rows[i]["Name"].ToString()));
            drop_txtScroll_Left_Link.Items.Add(new ListItem(dtFieldColumn.Rows[i]["Alias"].ToString(), dtFieldColumn.Rows[i]["Name"].ToString()));
            drop_txtScroll_Top_Link.Items.Add(new ListItem(dtFieldColumn.Rows[i]["Alias"].ToString(), dtFieldColumn.Rows[i]["Name"].ToString()));
            drop_txtMarquee_Left_Link.Items.Add(new ListItem(dtFieldColumn.Rows[i]["Alias"].ToString(), dtFieldColumn.Rows[i]["Name"].ToString()));
            drop_txtMarquee_Top_Link.Items.Add(new ListItem(dtFieldColumn.Rows[i]["Alias"].ToString(), dtFieldColumn.Rows[i]["Name"].ToString()));
        }
        #endregion
    }
}

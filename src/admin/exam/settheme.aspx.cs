/*
 * Serves an admin form that creates a new exam question or edits an existing one, chosen by the Id
 * query value, where 0 means add. Page_Load checks the login permission for that mode and loads
 * site settings and the stored question. On the first request it also sets up the configured
 * rich-text editor, then either lays out blank option rows or fills the form through GetShow.
 * Between postbacks, select options and input answers exist only as textboxes inside the RepRadio
 * and RepInput repeaters. Each add, delete or letter/type change rebuilds a DataTable from those
 * textboxes, runs it through BindAnswer where needed, and rebinds. Submit runs Exists, packs the
 * form into modelTheme and calls Add or Update.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.Exam.BLL;
using D.Exam.Model;
using D.BLL;
using D.Model;

public partial class admin_exam_settheme : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Common bllExamCommon = new B_Common();
    B_Theme bllTheme = new B_Theme();
    /// <summary>
    /// Reloaded from the store on every request when Id is nonzero, so on submit any field the form
    /// does not set (UserId, AddTime, the old Status) keeps its stored value.
    /// </summary>
    M_Theme modelTheme = new M_Theme();
    B_Class bllClass = new B_Class();
    /// <summary>
    /// Reassigned for each repeater item in RepRadio_ItemDataBound so rows alternate styles;
    /// protected so the page markup can read it.
    /// </summary>
    protected string RowStyle = "tdMoveTr";
    B_User bllUser = new B_User();
    B_SiteExam bllSiteExam = new B_SiteExam();
    /// <summary>
    /// Supplies the Integral and Point amounts awarded when an edited question is approved.
    /// </summary>
    M_SiteExam modelSiteExam = new M_SiteExam();
    B_UserAccount bllUserAccount = new B_UserAccount();
    B_Site bllSite = new B_Site();
    /// <summary>
    /// Its Editor value decides which rich-text editor markup is injected on first load.
    /// </summary>
    M_Site modelSite = new M_Site();
    M_User modelUser = new M_User();

    #region 继承属性
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    #endregion

    /// <summary>
    /// 0 selects add mode and any other value selects edit mode; it stays 0 when the query value is
    /// missing or fails to parse.
    /// </summary>
    int Id;


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // Int32.Parse throws on text such as "abc" or on overflow; the empty catch leaves
                // Id at 0, so that request opens the add form and checks the add permission.
                Id = Int32.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }

        if (Id == 0)
        {
            bllAdmin.CheckIsLogin("ExamAddTheme", "exam");
        }
        else
        {
            bllAdmin.CheckIsLogin("ExamEditTheme", "exam");
        }

        // Loaded on every request, postbacks included, because the submit handler reads the award
        // amounts from it.
        modelSiteExam = bllSiteExam.GetModel();
        modelSite = bllSite.GetModel();

        #region 编辑器
        if (Id != 0)
        {
            // Done before the postback check so the submit handler works on the stored record and
            // only overwrites form-backed fields.
            modelTheme = bllTheme.GetModel(Id);
        }


        // Setup runs only on the first request; later postbacks rely on view state to keep control
        // contents.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            // Registers B_Theme with AjaxPro so client script on the page can call it.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Theme));
            txtClassName.Attributes.Add("ReadOnly", "true");
            ExamClassBind();

            // Any editor value other than the two handled leaves the answer textboxes as plain
            // inputs.
            switch (modelSite.Editor)
            {
                #region
                case "fckeditor":

                    // Each textbox is hidden and replaced by an FCKeditor iframe whose
                    // InstanceName is that textbox's id, plus a hidden config input for the same
                    // id.
                    txtNvarcharAnswer.Style.Add("display", "none");
                    this.LitNvarcharAnswer.Text = "<input type=\"hidden\" id=\"FCKeditor_txtNvarcharAnswer___Config\" value=\"HtmlEncodeOutput=true\" /><iframe id=\"txtNvarcharAnswer___Frame\" src=\"" + Param.ApplicationRootPath + "/editor/fckeditor/editor/fckeditor.html?InstanceName=txtNvarcharAnswer&amp;Toolbar=Default\" width=\"700px\" height=\"300px\" frameborder=\"no\" scrolling=\"no\"></iframe>";

                    txtCharAnswer.Style.Add("display", "none");
                    this.LitContent.Text = "<input type=\"hidden\" id=\"FCKeditor_txtCharAnswer___Config\" value=\"HtmlEncodeOutput=true\" /><iframe id=\"txtCharAnswer___Frame\" src=\"" + Param.ApplicationRootPath + "/editor/fckeditor/editor/fckeditor.html?InstanceName=txtCharAnswer&amp;Toolbar=Default\" width=\"700px\" height=\"300px\" frameborder=\"no\" scrolling=\"no\"></iframe>";

                    txtNtextAnswer.Style.Add("display", "none");
                    this.LitNtextAnswer.Text = "<input type=\"hidden\" id=\"FCKeditor_txtNtextAnswer___Config\" value=\"HtmlEncodeOutput=true\" /><iframe id=\"txtNtextAnswer___Frame\" src=\"" + Param.ApplicationRootPath + "/editor/fckeditor/editor/fckeditor.html?InstanceName=txtNtextAnswer&amp;Toolbar=Default\" width=\"700px\" height=\"300px\" frameborder=\"no\" scrolling=\"no\"></iframe>";
                    break;
                #endregion

                case "ueditor":
                    #region
                    // The editor scripts are emitted once through LitJs; each following literal
                    // attaches a 700x300 UEditor to the textbox with the matching id.
                    LitJs.Text = "<script type=\"text/javascript\" charset=\"utf-8\" src=\"../../editor/ueditor/editor_config.js\"></script>\r\n<script type=\"text/javascript\" src=\"../../editor/ueditor/editor_all.js\"></script>";
                    LitContent.Text = "<script type=\"text/javascript\">UE.getEditor('txtCharAnswer', {initialFrameWidth:700,initialFrameHeight:300,})</script>";
                    LitNtextAnswer.Text = "<script type=\"text/javascript\">UE.getEditor('txtNtextAnswer', {initialFrameWidth:700,initialFrameHeight:300,})</script>";
                    LitNvarcharAnswer.Text = "<script type=\"text/javascript\">UE.getEditor('txtNvarcharAnswer', {initialFrameWidth:700,initialFrameHeight:300,})</script>";
                    break;
                #endregion
            }
            #endregion 
            // A new question gets blank rows for the default type; an existing one is loaded into
            // the form.
            if (Id == 0)
            {
                SetQuestion();
            }
            else
            {
                GetShow();
            }
        }
    }

    private void ExamClassBind()
    {
    }

    #region 问题类型
    /// <summary>
    /// Prepares the answer area for the chosen question type: select gets four blank options, input
    /// gets one blank row, bool only clears the input values; other types bind nothing.
    /// </summary>
    private void SetQuestion()
    {
        string value = RadQuestionType.SelectedValue;
        switch (value)
        {
            case "select":
                BindRepRadio();
                // Clearing RepInputValue stops stale input answers from staying visible after a
                // switch from the input type.
                RepInputValue.DataSource = null;
                RepInputValue.DataBind();
                break;
            case "input":
                BindRepInput();
                break;
            case "bool":
                //如果是判断题
                RepInputValue.DataSource = null;
                RepInputValue.DataBind();
                break;
        }
    }

    protected void RadQuestionType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Changing the type discards the current rows and starts again from blank ones.
        SetQuestion();
    }
    #endregion

    #region 单选多选绑定
    private void BindRepRadio()
    {
        DataTable dt = new DataTable();
        // The same two-column layout (OrderId, ItemValue) is used by every table bound to RepRadio
        // and RepInput in this page.
        dt.Columns.Add(new DataColumn("OrderId", typeof(System.Int32)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(System.String)));
        DataRow dr = null;
        // Produces rows with OrderId 0, 1, 2 and 3; select options are numbered from 0, while
        // input rows below are numbered from 1.
        for (int i = 0; i < 4; i++)
        {
            dr = dt.NewRow();
            dr[0] = i.ToString();
            dr[1] = string.Empty;
            dt.Rows.Add(dr);
        }
        //答案绑定
        BindAnswer(dt);
        // BindAnswer has already rebuilt the answer list with one choice per row, so the labels
        // and the choices stay in step.
        RepRadio.DataSource = dt;
        RepRadio.DataBind();
    }

    /// <summary>
    /// 内部方法,绑定输入数量
    /// </summary>
    private void BindRepInput()
    {
        // Starts with a single blank row numbered 1, matching the 1-based numbering used by
        // Button2_Click and DeleteInput.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(System.Int32)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(System.String)));
        DataRow dr;
        dr = dt.NewRow();
        dr[0] = "1";
        dr[1] = string.Empty;
        dt.Rows.Add(dr);

        // Both repeaters are bound to the same table so they always show the same count of rows.
        RepInputValue.DataSource = dt;
        RepInputValue.DataBind();

        RepInput.DataSource = dt;
        RepInput.DataBind();
    }


    /// <summary>
    /// 单选多选binding
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void RepRadio_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // ItemIndex 0 gives (0+1)%2 = 1 and so tdMoveTr2; index 1 gives tdMoveTr. Header and
        // footer items have index -1, which gives 0 and so tdMoveTr.
        if ((e.Item.ItemIndex + 1) % 2 == 0)
        {
            RowStyle = "tdMoveTr";
        }
        else
        {
            RowStyle = "tdMoveTr2";
        }
        switch (e.Item.ItemType)
        {
            case ListItemType.Item:
            case ListItemType.AlternatingItem:
                Literal LitLetter = (Literal)e.Item.FindControl("LitLetter");
                // The label for each row is taken by position from GetOption for the current
                // RadLetter value, so that array must have at least as many entries as there are
                // rows.
                string[] letter = bllExamCommon.GetOption(int.Parse(RadLetter.SelectedValue));

                LitLetter.Text = letter[e.Item.ItemIndex];
                break;
        }
    }
    #endregion

    /// <summary>
    /// 生成一个空白的select
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Appends one blank option while keeping the text already typed, since it is read back
        // from each row's textbox.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(System.Int32)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(System.String)));
        DataRow dr = null;

        int j = 0;
        //1.首先获取Repeater里面的数据
        for (int i = 0; i < RepRadio.Items.Count; i++, j++)
        {
            dr = dt.NewRow();
            dr[0] = i.ToString();
            dr[1] = ((TextBox)RepRadio.Items[i].FindControl("txtItemValue")).Text;

            dt.Rows.Add(dr);
        }
        dr = dt.NewRow();
        // j equals the existing row count after the loop, so with rows 0 to 3 the new row gets
        // OrderId 4.
        dr[0] = j++;
        dr[1] = string.Empty;

        dt.Rows.Add(dr);
        //答案绑定
        BindAnswer(dt);
        ////2.重新绑定数据
        RepRadio.DataSource = dt;
        RepRadio.DataBind();
    }

    /// <summary>
    /// 内部方法,绑定答案
    /// </summary>
    /// <param name="dt">DataTable</param>
    private void BindAnswer(DataTable dt)
    {
        // Captures the current answer first, because the answer lists are cleared and rebuilt
        // below.
        string Answer = "";

        //如果是单选
        if (RadSelectType.SelectedValue == "1")
        {
            Answer = RadioAnswer.SelectedValue;
        }
        else //多选
        {
            // Multiple choices are wrapped in leading and trailing commas, e.g. ",A,C,", so the
            // later IndexOf check matches whole values only.
            Answer = ",";
            for (int i = 0; i < CheckAnswer.Items.Count; i++)
            {
                if (CheckAnswer.Items[i].Selected == true)
                {
                    Answer = Answer + CheckAnswer.Items[i].Value + ",";
                }
            }
        }
        // Both lists are cleared so each one ends up with exactly one choice per row in dt.
        RadioAnswer.Items.Clear();
        CheckAnswer.Items.Clear();
        if (RadSelectType.SelectedValue == "1")
        {
            //如果是单选
            RadioAnswer.Visible = true;
            CheckAnswer.Visible = false;
        }
        else
        {
            //如果是多选
            RadioAnswer.Visible = false;
            CheckAnswer.Visible = true;
        }
        // Needs at least dt.Rows.Count labels, or letter[i] below throws.
        string[] letter = bllExamCommon.GetOption(int.Parse(RadLetter.SelectedValue));
        //重新绑定
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            if (RadSelectType.SelectedValue == "1")
            {
                RadioAnswer.Items.Add(new ListItem(letter[i].ToString(), letter[i].ToString()));
            }
            else
            {
                CheckAnswer.Items.Add(new ListItem(letter[i].ToString(), letter[i].ToString()));
            }
        }
        if (RadSelectType.SelectedValue == "1")
        {
            try
            {
                // Setting a value the new list lacks throws ArgumentOutOfRangeException, which is
                // swallowed and leaves no choice selected. This happens, for example, after the
                // selected last option is deleted.
                RadioAnswer.SelectedValue = Answer;
            }
            catch
            {
            }
        }
        else
        {
            for (int i = 0; i < CheckAnswer.Items.Count; i++)
            {
                // The answer is restored by label and not by option text, so after a row is
                // removed the same letter stays selected even though it now names a different
                // option.
                if (Answer.IndexOf("," + CheckAnswer.Items[i].Value + ",") != -1)
                {
                    CheckAnswer.Items[i].Selected = true;
                }
            }
        }
    }

    protected void RadLetter_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Rebuilds labels and answer choices for the newly chosen letter set, keeping option text
        // and any answer letters that still exist.
        BindItemValue();
    }

    protected void RadioButtonList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Shares BindItemValue, so the single/multiple answer list is rebuilt with the current
        // option texts.
        BindItemValue();
    }

    private void BindItemValue()
    {
        // Copies every row's text unchanged and renumbers OrderId from 0 before rebinding through
        // BindAnswer.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(System.Int32)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(System.String)));
        DataRow dr = null;

        for (int i = 0, j = 0; i < RepRadio.Items.Count; i++, j++)
        {
            dr = dt.NewRow();
            dr[0] = i.ToString();
            dr[1] = ((TextBox)RepRadio.Items[i].FindControl("txtItemValue")).Text;

            dt.Rows.Add(dr);
        }

        BindAnswer(dt);

        RepRadio.DataSource = dt;
        RepRadio.DataBind();
    }

    /// <summary>
    /// 删除Repeater里面的数据
    /// </summary>
    /// <param name="OrderId">Id</param>
    private void DeleteSelect(int OrderId)
    {
        // Drops the row whose txtOrderId text equals OrderId and renumbers the rest from 0 with k.
        // Deleting 1 from rows 0 to 3 leaves 0, 1, 2, holding the old texts of 0, 2 and 3.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(System.Int32)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(System.String)));
        DataRow dr = null;

        int j = 0;
        int k = 0;
        //1.首先获取Repeater里面的数据
        for (int i = 0; i < RepRadio.Items.Count; i++, j++)
        {
            // The match is on string equality with the textbox text, so a row is removed only when
            // that text is exactly the number.
            if (((TextBox)RepRadio.Items[i].FindControl("txtOrderId")).Text != OrderId.ToString())
            {
                dr = dt.NewRow();
                dr[0] = k.ToString();
                dr[1] = ((TextBox)RepRadio.Items[i].FindControl("txtItemValue")).Text;

                dt.Rows.Add(dr);
                k++;
            }
        }
        //答案绑定
        BindAnswer(dt);
        ////2.重新绑定数据
        RepRadio.DataSource = dt;
        RepRadio.DataBind();
    }


    /// <summary>
    /// 刪除输入值
    /// </summary>
    /// <param name="OrderId"></param>
    private void DeleteInput(int OrderId)
    {
        // Same removal as DeleteSelect, but it reads the row number from the LitOrderId literal
        // and renumbers from 1.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(System.Int32)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(System.String)));
        DataRow dr = null;

        int j = 0;
        int k = 1;

        for (int i = 0; i < RepInput.Items.Count; i++, j++)
        {
            if (((Literal)RepInput.Items[i].FindControl("LitOrderId")).Text != OrderId.ToString())
            {
                dr = dt.NewRow();
                dr[0] = k.ToString();
                dr[1] = ((TextBox)RepInput.Items[i].FindControl("txtItemValue")).Text;

                dt.Rows.Add(dr);
                k++;
            }
        }

        RepInputValue.DataSource = dt;
        RepInputValue.DataBind();

        RepInput.DataSource = dt;
        RepInput.DataBind();
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="source"></param>
    /// <param name="e"></param>
    protected void RepRadio_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Convert.ToInt32 throws if the command argument is not numeric.
        int OrderId = Convert.ToInt32(e.CommandArgument);

        // ToLower makes the command name case-insensitive; only "delete" is handled.
        switch (e.CommandName.ToLower())
        {
            case "delete":
                #region
                DeleteSelect(OrderId);
                #endregion
                break;
        }
    }

    /// <summary>
    /// 生成一个空白的输入行
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Appends a blank input row numbered after the existing ones, keeping their typed text.
        // With rows 1 and 2, the new row is 3.
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(System.Int32)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(System.String)));
        DataRow dr = null;

        int j = 1;
        //1.首先获取Repeater里面的数据
        for (int i = 0; i < RepInput.Items.Count; i++, j++)
        {
            dr = dt.NewRow();
            dr[0] = j.ToString();
            dr[1] = ((TextBox)RepInput.Items[i].FindControl("txtItemValue")).Text;

            dt.Rows.Add(dr);
        }
        dr = dt.NewRow();
        dr[0] = j;
        dr[1] = string.Empty;

        dt.Rows.Add(dr);

        #region 重新绑定数据
        RepInputValue.DataSource = dt;
        RepInputValue.DataBind();

        RepInput.DataSource = dt;
        RepInput.DataBind();
        #endregion
    }

    protected void RepInput_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Same parsing as RepRadio_ItemCommand; only "delete" is acted on.
        int OrderId = Convert.ToInt32(e.CommandArgument);

        switch (e.CommandName.ToLower())
        {
            case "delete":
                #region
                DeleteInput(OrderId);
                #endregion
                break;
        }
    }


    protected void ObriLin_Submit_Click(object sender, EventArgs e)
    {
        #region//判断是否输入完整

        // Checks for a blank question, a duplicate on add, and a missing answer on select
        // questions, each reported through AdminExamMsg.
        Exists();
        #endregion
        #region
        // int.Parse throws if the class id box is empty or not numeric.
        modelTheme.ClassId = int.Parse(txtClassId.Text);
        modelTheme.ClassName = txtClassName.Text;

        // Stored HTML-encoded; Exists compares in the same encoded form and GetShow decodes it
        // back.
        modelTheme.Question = Function.HtmlEncode(txtQuestion.Text);
        modelTheme.TypeValue = RadQuestionType.SelectedValue;
        ////如果是select类型
        if (RadQuestionType.SelectedValue == "select")
        {
            // Only select questions keep a select type; every other type stores 0.
            modelTheme.SelectType = int.Parse(RadSelectType.SelectedValue);
        }
        else
        {
            modelTheme.SelectType = 0;
        }
        modelTheme.SelectLetter = int.Parse(RadLetter.SelectedValue);
        modelTheme.ShowRows = int.Parse(txtRows.Text.Trim());

        modelTheme.Kaodian = txtKaodian.Text;
        modelTheme.Parse = txtParse.Text;

        // AddTime is set only on add; an edit keeps the value loaded from the store.
        if (Id == 0) modelTheme.AddTime = DateTime.Now;

        modelTheme.UpdateTime = DateTime.Now;

        modelTheme.IsAlone = int.Parse(IsAlone.SelectedValue);
        modelTheme.Difficult = int.Parse(DropDifficult.SelectedValue);
        #endregion

        #region
        //答案部分转为字符串
        string content = string.Empty;
        switch (modelTheme.TypeValue)
        {
            //如果是select标签
            case "select":
                #region
                //指定文章内容
                for (int i = 0; i < RepRadio.Items.Count; i++)
                {
                    // Options are joined with ☂ and the trailing separator is dropped, e.g.
                    // "x","y" becomes "x☂y". Blank options stay as empty segments, and GetShow
                    // splits on the same character.
                    content = content + ((TextBox)RepRadio.Items[i].FindControl("txtItemValue")).Text.Trim() + "☂";
                }
                if (content.EndsWith("☂")) content = content.Substring(0, content.Length - 1);

                //指定答案
                if (RadSelectType.SelectedValue == "1")
                {
                    modelTheme.Answer = RadioAnswer.SelectedValue;
                }
                else
                {
                    string Answer = string.Empty;
                    for (int i = 0; i < CheckAnswer.Items.Count; i++)
                    {
                        if (CheckAnswer.Items[i].Selected == true)
                        {
                            Answer = Answer + CheckAnswer.Items[i].Value + ",";
                        }
                    }
                    // Stored without the wrapping commas, e.g. "A,C"; GetShow adds them back
                    // before matching.
                    if (Answer.EndsWith(",")) Answer = Answer.Substring(0, Answer.Length - 1);
                    modelTheme.Answer = Answer;
                }
                break;
            #endregion
            case "input":
                #region
                string answer = string.Empty;
                for (int i = 0; i < RepInput.Items.Count; i++)
                {
                    // Input answers are joined with commas, so an answer that contains a comma
                    // comes back as two rows when GetShow splits it.
                    answer = answer + ((TextBox)RepInput.Items[i].FindControl("txtItemValue")).Text.Trim() + ",";
                }
                if (answer.EndsWith(",")) answer = answer.Substring(0, answer.Length - 1);

                modelTheme.Answer = answer;

                break;
            #endregion
            case "bool":
                modelTheme.Answer = RadBoolAnswer.SelectedValue;
                break;
            case "char":
                // These three types store the raw textbox text, not encoded like the question.
                modelTheme.Answer = txtCharAnswer.Text;
                break;
            case "nvarchar":
                modelTheme.Answer = txtNvarcharAnswer.Text;
                break;
            case "ntext":
                modelTheme.Answer = txtNtextAnswer.Text;
                break;
        }
        #endregion
        #region 参考资料
        // content is filled only for select questions, so every other type stores an empty
        // Content.
        modelTheme.Content = content;
        string Soft = txtSoft_Text.Text;

        // A trailing comma is trimmed so GetShow's comma split does not produce an empty last
        // entry.
        if (Soft.EndsWith(","))
        {
            Soft = Soft.Substring(0, Soft.Length - 1);
        }
        modelTheme.Soft = Soft;
        #endregion
        #region 提交数据
        if (Id == 0)
        {
            modelTheme.Status = int.Parse(RadioStatus.SelectedValue);
            modelTheme.UserId = 0;
            // Add returns the new record's id, which is used in the follow-up edit link.
            Id = bllTheme.Add(modelTheme);
            Function.AdminExamMsg(1, "<li>成功添加试题</li><li><a href='themelist.aspx'>返回试题列表</a> <a href='settheme.aspx?Id=" + Id + "'>修改试题</a> <a href='settheme.aspx'>继续添加</a></li>");
        }
        else
        {
            modelTheme.Id = Id;

            //审核后加分
            if (modelTheme.Status != int.Parse(RadioStatus.SelectedValue) && int.Parse(RadioStatus.SelectedValue) == 1)
            {
                modelUser = bllUser.GetModel(modelTheme.UserId);
                if (modelUser!=null)
                {
                    // Records the account entry with the award amounts and the user's resulting
                    // totals, computed as current values plus the award.
                    bllUserAccount.AddLoginAccount(modelTheme.UserId, "", modelSiteExam.Integral, modelUser.Integral + modelSiteExam.Integral, Decimal.Parse(modelSiteExam.Point.ToString()), Decimal.Parse(modelSiteExam.Point.ToString()) + modelUser.Point, new decimal(0), modelUser.Money, 0, "添加试题", "exam", DateTime.Now);
                    bllUser.AddIntegral(modelSiteExam.Integral, Decimal.Parse(modelSiteExam.Point.ToString()), modelTheme.UserId);
                }
            }
            // Must follow the award check, which compares against the old status.
            modelTheme.Status = int.Parse(RadioStatus.SelectedValue);
            bllTheme.Update(modelTheme);
            Function.AdminExamMsg(1, "<li>成功修改试题</li><li><a href='themelist.aspx'>返回试题列表</a> <a href='settheme.aspx?Id=" + Id + "'>修改试题</a> <a href='settheme.aspx'>继续添加</a></li>");
        }
        #endregion
    }
    /// <summary>
    /// 判断类型
    /// </summary>
    private void Exists()
    {
        // A question of only whitespace counts as empty.
        if (this.txtQuestion.Text.Trim().Length == 0)
            Function.AdminExamMsg(1, "<li>请输入题目名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (Id == 0)
        {
            // The duplicate check runs only when adding and compares the encoded question text.
            if (bllTheme.Exists(Function.HtmlEncode(txtQuestion.Text)))
                Function.AdminExamMsg(1, "<li>该试题已经添加过</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (RadQuestionType.SelectedValue == "select")
        {
            if (RadSelectType.SelectedValue == "1")
            {
                // An empty SelectedValue means no single answer has been chosen.
                if (RadioAnswer.SelectedValue.Length == 0)
                    Function.AdminExamMsg(1, "<li>请设置正确答案</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            else
            {
                // The string is built only to test whether at least one box is checked.
                string Answer = string.Empty;
                for (int i = 0; i < CheckAnswer.Items.Count; i++)
                {
                    if (CheckAnswer.Items[i].Selected == true)
                    {
                        Answer = Answer + CheckAnswer.Items[i].Value + ",";
                    }
                }
                if (Answer.Length == 0)
                    Function.AdminExamMsg(1, "<li>请设置正确答案</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
    }

    private void GetShow()
    {
        #region
        DataTable dt = new DataTable();
        // Decoded because the question is stored HTML-encoded.
        txtQuestion.Text = Function.HtmlDecode(modelTheme.Question);

        txtClassId.Text = modelTheme.ClassId.ToString();
        txtClassName.Text = modelTheme.ClassName;

        RadQuestionType.SelectedValue = modelTheme.TypeValue;
        // The question type cannot be changed while editing.
        RadQuestionType.Enabled = false;
        // Only select questions carry a meaningful select type; others store 0.
        if (modelTheme.TypeValue.ToLower() == "select") RadSelectType.SelectedValue = modelTheme.SelectType.ToString();
        RadLetter.SelectedValue = modelTheme.SelectLetter.ToString();

        IsAlone.SelectedValue = modelTheme.IsAlone.ToString();
        DropDifficult.SelectedValue = modelTheme.Difficult.ToString();
        switch (modelTheme.TypeValue)
        {
            case "select":
                #region
                dt.Columns.Add(new DataColumn("OrderId", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("ItemValue", typeof(System.String)));

                // An empty Content still yields one row holding an empty option.
                string[] content = modelTheme.Content.Split('☂');

                DataRow dr = null;

                int i = 0;
                for (; i < content.Length; i++)
                {
                    dr = dt.NewRow();
                    dr[0] = i.ToString();
                    dr[1] = content[i].ToString();
                    dt.Rows.Add(dr);
                }

                //答案绑定
                BindAnswer(dt);

                RepRadio.DataSource = dt;
                RepRadio.DataBind();

                // BindAnswer had no prior selection on first load, so the stored answer is set
                // here; for single choice that stored letter must exist in the rebuilt list.
                if (modelTheme.SelectType == 1)
                {
                    //如果是单选
                    RadioAnswer.SelectedValue = modelTheme.Answer;
                }
                else
                {
                    //如果是多选题
                    string Answer = "," + modelTheme.Answer + ",";
                    for (int k = 0; k < CheckAnswer.Items.Count; k++)
                    {
                        if (Answer.IndexOf("," + CheckAnswer.Items[k].Value + ",") != -1)
                        {
                            CheckAnswer.Items[k].Selected = true;
                        }
                    }
                }
                break;
            #endregion
            case "input":
                #region
                // Shows the input section and hides the select section, which is visible by
                // default.
                Divselect.Style.Value = "display:none";
                Divinput.Style.Value = "";

                string[] answer = modelTheme.Answer.Split(',');

                #region
                DataTable dtAnswer = new DataTable();
                dtAnswer.Columns.Add(new DataColumn("OrderId", typeof(System.Int32)));
                dtAnswer.Columns.Add(new DataColumn("ItemValue", typeof(System.String)));
                DataRow drAnswer = null;


                int m = 0;
                // j starts at 1 to match the 1-based input numbering used elsewhere; m indexes the
                // split answers.
                for (int j = 1; m < answer.Length; m++, j++)
                {
                    drAnswer = dtAnswer.NewRow();
                    drAnswer[0] = j.ToString();
                    drAnswer[1] = answer[m].ToString();
                    dtAnswer.Rows.Add(drAnswer);
                }

                RepInputValue.DataSource = dtAnswer;
                RepInputValue.DataBind();

                RepInput.DataSource = dtAnswer;
                RepInput.DataBind();
                #endregion
                break;
            #endregion
            case "bool":
                #region
                Divselect.Style.Value = "display:none";
                Divbool.Style.Value = "";
                // The stored value must be one of the list's values.
                RadBoolAnswer.SelectedValue = modelTheme.Answer;
                #endregion
                break;
            case "char":
                #region
                Divselect.Style.Value = "display:none";
                Divbool.Style.Value = "display:none";
                Divchar.Style.Value = "";
                txtCharAnswer.Text = modelTheme.Answer;
                #endregion
                break;
            case "nvarchar":
                #region
                Divselect.Style.Value = "display:none";
                Divbool.Style.Value = "display:none";
                Divnvarchar.Style.Value = "";
                txtNvarcharAnswer.Text = modelTheme.Answer;
                #endregion
                break;
            case "ntext":
                #region
                Divselect.Style.Value = "display:none";
                Divbool.Style.Value = "display:none";
                Divntext.Style.Value = "";
                txtNtextAnswer.Text = modelTheme.Answer;
                #endregion
                break;
            default:
                break;
        }
        #endregion
        txtRows.Text = modelTheme.ShowRows.ToString();
        txtKaodian.Text = modelTheme.Kaodian;
        txtParse.Text = modelTheme.Parse;
        string Soft = modelTheme.Soft;
        txtSoft_Text.Text = Soft;
        // The Length call needs a non-null Soft; each comma-separated entry becomes its own list
        // item.
        if (Soft.Length > 0)
        {
            string[] softArr = Soft.Split(',');
            for (int i = 0; i < softArr.Length; i++)
            {
                txtSoft.Items.Add(new ListItem(softArr[i], softArr[i]));
            }
        }
        RadioStatus.SelectedValue = modelTheme.Status.ToString();
        // Once a question is approved its status is locked on this form.
        if (modelTheme.Status == 1)
        {
            RadioStatus.Enabled = false;
        }
    }

}

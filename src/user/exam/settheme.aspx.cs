/*
 * Lets a logged-in user create or edit one exam question, whose type decides how the answer is
 * entered: options with a radio or check answer, fill-in blanks, a true/false pick, or text in
 * plain boxes or a rich editor. Page_Load sets up a blank form when no Id is given; otherwise
 * GetShow fills the form from the stored question after checking its status and owner. Option and
 * blank lists live only in the repeaters, so every add, delete or style change rebuilds a
 * DataTable from the posted text boxes and rebinds it. BindAnswer keeps the answer list in step
 * with the option rows. On submit, Exists validates first, then the form is flattened into an
 * M_Theme and added or updated through B_Theme.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Model;
using D.Common;
using D.BLL;
using D.Exam.Model;
using D.Exam.BLL;

public partial class user_exam_settheme : System.Web.UI.Page
{
    D.BLL.B_Common bllExamCommon = new D.BLL.B_Common();

    B_Theme bllTheme = new B_Theme();
    M_Theme modelTheme = new M_Theme();

    B_Class bllClass = new B_Class();
    /// <summary>
    /// Row CSS class for the option repeater, rewritten for each item in RepRadio_ItemDataBound.
    /// </summary>
    protected string RowStyle = "tdMoveTr";

    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_SiteExam bllSiteExam = new B_SiteExam();
    M_SiteExam modelSiteExam = new M_SiteExam();
    /// <summary>
    /// Question being edited; 0 means a new question, and it stays 0 when the query value is
    /// missing or not a valid int.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        // Site settings are read on every request; modelSite.Editor picks the answer editor below.
        modelSiteExam = bllSiteExam.GetModel();
        modelSite = bllSite.GetModel();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            // Registers B_Theme with AjaxPro so its Ajax methods can be called from the page's
            // script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.Exam.BLL.B_Theme));
            txtClassName.Attributes.Add("ReadOnly", "true");
            ExamClassBind();
            // With fckeditor, the three text-answer boxes are hidden and each gets an iframe
            // editor whose InstanceName is that box's id. With ueditor, script tags attach an
            // editor to each box by id. Any other value leaves the plain boxes.
            switch (modelSite.Editor)
            {
                case "fckeditor":
                    {
                        txtNvarcharAnswer.Style.Add("display", "none");
                        LitNvarcharAnswer.Text = "<input type=\"hidden\" id=\"FCKeditor_txtNvarcharAnswer___Config\" value=\"HtmlEncodeOutput=true\" /><iframe id=\"txtNvarcharAnswer___Frame\" src=\"" + D.Common.Param.ApplicationRootPath + "/editor/fckeditor/editor/fckeditor.html?InstanceName=txtNvarcharAnswer&amp;Toolbar=Default\" width=\"700px\" height=\"300px\" frameborder=\"no\" scrolling=\"no\"></iframe>";

                        txtCharAnswer.Style.Add("display", "none");
                        LitContent.Text = "<input type=\"hidden\" id=\"FCKeditor_txtCharAnswer___Config\" value=\"HtmlEncodeOutput=true\" /><iframe id=\"txtCharAnswer___Frame\" src=\"" + D.Common.Param.ApplicationRootPath + "/editor/fckeditor/editor/fckeditor.html?InstanceName=txtCharAnswer&amp;Toolbar=Default\" width=\"700px\" height=\"300px\" frameborder=\"no\" scrolling=\"no\"></iframe>";

                        txtNtextAnswer.Style.Add("display", "none");
                        LitNtextAnswer.Text = "<input type=\"hidden\" id=\"FCKeditor_txtNtextAnswer___Config\" value=\"HtmlEncodeOutput=true\" /><iframe id=\"txtNtextAnswer___Frame\" src=\"" + D.Common.Param.ApplicationRootPath + "/editor/fckeditor/editor/fckeditor.html?InstanceName=txtNtextAnswer&amp;Toolbar=Default\" width=\"700px\" height=\"300px\" frameborder=\"no\" scrolling=\"no\"></iframe>";

                        break;
                    }
                case "ueditor":
                    {
                        LitJs.Text = "<script type=\"text/javascript\" charset=\"utf-8\" src=\"../../editor/ueditor/editor_config.js\"></script>\r\n<script type=\"text/javascript\" src=\"../../editor/ueditor/editor_all.js\"></script>";
                        LitContent.Text = "<script type=\"text/javascript\">UE.getEditor('txtCharAnswer', {initialFrameWidth:700,initialFrameHeight:300,})</script>";
                        LitNtextAnswer.Text = "<script type=\"text/javascript\">UE.getEditor('txtNtextAnswer', {initialFrameWidth:700,initialFrameHeight:300,})</script>";
                        LitNvarcharAnswer.Text = "<script type=\"text/javascript\">UE.getEditor('txtNvarcharAnswer', {initialFrameWidth:700,initialFrameHeight:300,})</script>";
                        break;
                    }
            }
            // A new question starts from the default type's blank rows; an existing one is loaded
            // by GetShow, which builds its own rows.
            if (Id == 0)
            {
                SetQuestion();
                return;
            }
            GetShow();
        }
    }
    private void ExamClassBind()
    {
    }
    /// <summary>
    /// Resets the answer area for the selected type: four blank options for select, one blank for
    /// input, and an empty blank list for bool. Other types need no rows.
    /// </summary>
    private void SetQuestion()
    {
        switch (RadQuestionType.SelectedValue)
        {
            case "select":
                {
                    BindRepRadio();
                    RepInputValue.DataSource = null;
                    RepInputValue.DataBind();
                    break;
                }
            case "input":
                {
                    BindRepInput();
                    break;
                }
            case "bool":
                {
                    RepInputValue.DataSource = null;
                    RepInputValue.DataBind();
                    break;
                }
        }
    }
    /// <summary>
    /// Switching type throws away any typed options or blanks and starts over from SetQuestion's
    /// defaults.
    /// </summary>
    protected void RadQuestionType_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetQuestion();
    }
    /// <summary>
    /// Builds four empty options with OrderId 0 to 3. BindAnswer runs first so the answer list has
    /// one entry per option, labelled by the chosen letter style.
    /// </summary>
    private void BindRepRadio()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(string)));

        DataRow dr = null;
        for (int i = 0; i < 4; i++)
        {
            dr = dt.NewRow();
            dr[0] = i.ToString();
            dr[1] = string.Empty;
            dt.Rows.Add(dr);
        }
        BindAnswer(dt);

        RepRadio.DataSource = dt;
        RepRadio.DataBind();
    }
    /// <summary>
    /// One empty blank with OrderId 1. The same table feeds both input repeaters, and every blank
    /// handler keeps them bound to one table.
    /// </summary>
    private void BindRepInput()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(string)));
        DataRow dr = null;
        dr = dt.NewRow();
        dr[0] = "1";
        dr[1] = string.Empty;
        dt.Rows.Add(dr);
        RepInputValue.DataSource = dt;
        RepInputValue.DataBind();


        RepInput.DataSource = dt;
        RepInput.DataBind();
    }
    /// <summary>
    /// Alternates the row class by position: item 0 gives (0+1)%2 = 1, so tdMoveTr2; item 1 gives
    /// 0, so tdMoveTr; and so on.
    /// </summary>
    protected void RepRadio_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemIndex + 1) % 2 == 0)
            RowStyle = "tdMoveTr";
        else RowStyle = "tdMoveTr2";
        // Header and footer items get no letter. Each data item gets the label at its index from
        // GetOption for the chosen letter style.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {

            string[] value = bllExamCommon.GetOption(int.Parse(RadLetter.SelectedValue));
            (e.Item.FindControl("LitLetter") as Literal).Text = value[Convert.ToInt32(e.Item.ItemIndex)];

        }
    }

    /// <summary>
    /// Adds one option. Posted texts are copied in order with OrderId renumbered from 0, then an
    /// empty row follows. With four options, rows 0 to 3 keep their text and the new row gets
    /// OrderId 4, since k ends equal to the item count.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(string)));

        DataRow dr = null;
        int k = 0;
        for (int i = 0, j = 0; j < RepRadio.Items.Count; i++, j++, k++)
        {
            dr = dt.NewRow();
            dr[0] = j.ToString();
            dr[1] = (RepRadio.Items[i].FindControl("txtItemValue") as TextBox).Text;
            dt.Rows.Add(dr);
        }
        dr = dt.NewRow();
        dr[0] = k++;
        dr[1] = string.Empty;
        dt.Rows.Add(dr);
        // The answer list is rebuilt for the new row count before RepRadio rebinds, keeping the
        // current choice.
        BindAnswer(dt);

        RepRadio.DataSource = dt;
        RepRadio.DataBind();
    }

    /// <summary>
    /// Rebuilds the answer choices to match the option rows and keeps what was chosen. The current
    /// pick is read before the lists are cleared. Several answers are held as ",v1,v3,", with
    /// commas on both ends, so the check further down matches whole values only. Then the radio
    /// list or check list is shown according to RadSelectType, and each row i gets an item whose
    /// text and value are Option[i].
    /// </summary>
    private void BindAnswer(DataTable dt)
    {
        string Answer = "";
        if (RadSelectType.SelectedValue == "1")
            Answer = RadioAnswer.SelectedValue;
        else
        {
            Answer = ",";
            for (int j = 0; j < CheckAnswer.Items.Count; j++)
                if (CheckAnswer.Items[j].Selected)
                    Answer += CheckAnswer.Items[j].Value + ",";
        }

        RadioAnswer.Items.Clear();
        CheckAnswer.Items.Clear();

        if (RadSelectType.SelectedValue == "1")
        {
            RadioAnswer.Visible = true;
            CheckAnswer.Visible = false;
        }
        else
        {
            RadioAnswer.Visible = false;
            CheckAnswer.Visible = true;
        }
        string[] Option = bllExamCommon.GetOption(int.Parse(RadLetter.SelectedValue));
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            if (RadSelectType.SelectedValue == "1")
                RadioAnswer.Items.Add(new ListItem(Option[i].ToString(), Option[i].ToString()));
            else
                CheckAnswer.Items.Add(new ListItem(Option[i].ToString(), Option[i].ToString()));
        }

        if (RadSelectType.SelectedValue == "1")
        {

            // If the earlier choice is no longer in the list, for example after its option row was
            // deleted, setting SelectedValue throws and the catch leaves nothing picked.
            try
            {
                RadioAnswer.SelectedValue = Answer;
            }
            catch
            {

            }
        }
        else
        {

            for (int j = 0; j < CheckAnswer.Items.Count; j++)
            {
                // Wrapping each value in commas makes the search exact, so a value that is part of
                // another value can't match it.
                if (Answer.IndexOf("," + CheckAnswer.Items[j].Value + ",") != -1)
                    CheckAnswer.Items[j].Selected = true;
            }
        }
    }
    protected void RadLetter_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindItemValue();
    }
    protected void RadioButtonList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindItemValue();
    }
    /// <summary>
    /// Rebinds the options with their texts unchanged and OrderId renumbered from 0, so BindAnswer
    /// can redo the answer list under the current letter style and answer mode.
    /// </summary>
    private void BindItemValue()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(string)));

        DataRow dr = null;
        for (int i = 0, k = 0; i < RepRadio.Items.Count; k++, i++)
        {
            dr = dt.NewRow();
            dr[0] = i.ToString();
            dr[1] = (RepRadio.Items[i].FindControl("txtItemValue") as TextBox).Text;
            dt.Rows.Add(dr);

        }

        BindAnswer(dt);

        RepRadio.DataSource = dt;
        RepRadio.DataBind();
    }
    /// <summary>
    /// Drops the option whose hidden txtOrderId text equals OrderId and renumbers the rest from 0
    /// with k, so OrderId stays equal to the row position. Deleting 1 from 0,1,2,3 leaves rows
    /// 0,1,2 holding the old texts of 0, 2 and 3.
    /// </summary>
    private void DeleteSelect(int OrderId)
    {
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(string)));

        DataRow dr = null;
        for (int i = 0, k = 0, j = 0; j < RepRadio.Items.Count; j++, i++)
        {
            if ((RepRadio.Items[j].FindControl("txtOrderId") as TextBox).Text != OrderId.ToString())
            {
                dr = dt.NewRow();
                dr[0] = k.ToString();
                dr[1] = (RepRadio.Items[j].FindControl("txtItemValue") as TextBox).Text;
                dt.Rows.Add(dr);
                k++;
            }
        }

        // BindAnswer keeps a chosen letter only if that letter is still among the fewer items.
        BindAnswer(dt);

        RepRadio.DataSource = dt;
        RepRadio.DataBind();
    }

    /// <summary>
    /// Works like DeleteSelect but for blanks. It matches on the LitOrderId literal and renumbers
    /// from 1: deleting 2 from 1,2,3 gives 1,2.
    /// </summary>
    private void DeleteInput(int OrderId)
    {
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(string)));

        DataRow dr = null;
        for (int i = 0, k = 1, j = 0; j < RepInput.Items.Count; j++, i++)
        {
            if ((RepInput.Items[j].FindControl("LitOrderId") as Literal).Text != OrderId.ToString())
            {
                dr = dt.NewRow();
                dr[0] = k.ToString();
                dr[1] = (RepInput.Items[j].FindControl("txtItemValue") as TextBox).Text;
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
    /// The command argument carries the row's OrderId. The command name is matched
    /// case-insensitively, and only delete is handled.
    /// </summary>
    protected void RepRadio_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int OrderId = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                {
                    DeleteSelect(OrderId);
                    break;
                }
        }
    }

    /// <summary>
    /// Adds a blank. Existing texts are copied with OrderId counted from 1, then an empty row takes
    /// the next number: two blanks give 1 and 2, and the new one gets 3. Both input repeaters are
    /// rebound from the same table.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
        dt.Columns.Add(new DataColumn("ItemValue", typeof(string)));

        DataRow dr = null;
        int k = 1;
        for (int i = 0, j = 0; j < RepInput.Items.Count; j++, i++)
        {
            dr = dt.NewRow();
            dr[0] = k.ToString();
            dr[1] = (RepInput.Items[i].FindControl("txtItemValue") as TextBox).Text;
            dt.Rows.Add(dr);
            k++;
        }
        dr = dt.NewRow();
        dr[0] = k;
        dr[1] = string.Empty;
        dt.Rows.Add(dr);

        RepInputValue.DataSource = dt;
        RepInputValue.DataBind();
        RepInput.DataSource = dt;
        RepInput.DataBind();
    }

    protected void RepInput_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int OrderId = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                {
                    DeleteInput(OrderId);
                    break;
                }
        }
    }
    protected void ObriLin_Submit_Click(object sender, EventArgs e)
    {
        // Exists runs first, before any field is read into the model.
        Exists();
        modelTheme.UserId = modelUser.UserId;
        
        // txtClassId must hold an int here. int.Parse throws on empty or non-numeric text, as do
        // the txtRows and list parses below.
        modelTheme.ClassId =int.Parse(txtClassId.Text);
        modelTheme.ClassName = txtClassName.Text;

        // Question is stored HTML-encoded. That is the same form Exists uses for its duplicate
        // check and the form GetShow decodes.
        modelTheme.Question = D.Common.Function.HtmlEncode(txtQuestion.Text);
        modelTheme.TypeValue = RadQuestionType.SelectedValue;
        // SelectType only matters for select questions and is stored as 0 for every other type.
        if (RadQuestionType.SelectedValue == "select")
            modelTheme.SelectType = int.Parse(RadSelectType.SelectedValue);
        else
            modelTheme.SelectType = 0;
        modelTheme.SelectLetter = int.Parse(RadLetter.SelectedValue);
        modelTheme.ShowRows = int.Parse(txtRows.Text.Trim());
        modelTheme.Kaodian =D.Common.Function.Encode(txtKaodian.Text);
        modelTheme.Parse = D.Common.Function.Encode(txtParse.Text);
        modelTheme.AddTime = System.DateTime.Now;
        modelTheme.UpdateTime = System.DateTime.Now;
        modelTheme.IsAlone = int.Parse(IsAlone.SelectedValue);
        modelTheme.Difficult = int.Parse(DropDifficult.SelectedValue);
        modelTheme.Content = string.Empty;
        // Content holds the options only for select questions; the format of Answer depends on the
        // type.
        switch (modelTheme.TypeValue)
        {
            case "select":
                {
                    string Content = string.Empty;
                    for (int i = 0; i < RepRadio.Items.Count; i++)
                    {
                        // Option texts are trimmed and joined with the ☂ character, with the
                        // trailing one removed, e.g. "a☂b☂c". GetShow splits on the same
                        // character, so an option text must not contain it.
                        Content += (RepRadio.Items[i].FindControl("txtItemValue") as TextBox).Text.Trim() + "☂";
                    }
                    if (Content.EndsWith("☂"))
                        Content = Content.Substring(0, Content.Length - 1);
                    if (RadSelectType.SelectedValue == "1")
                        modelTheme.Answer = RadioAnswer.SelectedValue;
                    else
                    {
                        // Checked values are joined with commas and no end commas, e.g. "v1,v3".
                        // GetShow wraps them in commas again to match them.
                        string Answer = string.Empty;
                        for (int i = 0; i < CheckAnswer.Items.Count; i++)
                        {
                            if (CheckAnswer.Items[i].Selected)
                                Answer += CheckAnswer.Items[i].Value + ",";
                        }
                        if (Answer.EndsWith(","))
                            Answer = Answer.Substring(0, Answer.Length - 1);
                        modelTheme.Answer = Answer;
                    }
                    modelTheme.Content = Content;
                    break;
                }
            case "input":
                {
                    string Answer = string.Empty;
                    for (int i = 0; i < RepInput.Items.Count; i++)
                    {
                        // Blank answers are trimmed and comma-joined in order. GetShow splits on
                        // commas, so a comma inside one answer comes back as two blanks.
                        Answer += (RepInput.Items[i].FindControl("txtItemValue") as TextBox).Text.Trim() + ",";
                    }
                    if (Answer.EndsWith(","))
                        Answer = Answer.Substring(0, Answer.Length - 1);
                    modelTheme.Answer = Answer;
                    modelTheme.Content = string.Empty;
                    break;
                }
            case "bool":
                {
                    modelTheme.Answer = RadBoolAnswer.SelectedValue;
                    modelTheme.Content = string.Empty;
                    break;
                }
            case "char":
                {
                    modelTheme.Answer = D.Common.Function.Encode(txtCharAnswer.Text);
                    modelTheme.Content = string.Empty;
                    break;
                }
            case "nvarchar":
                {
                    modelTheme.Answer = D.Common.Function.Encode(txtNvarcharAnswer.Text);
                    modelTheme.Content = string.Empty;
                    break;
                }
            case "ntext":
                {
                    modelTheme.Answer = D.Common.Function.Encode(txtNtextAnswer.Text);
                    modelTheme.Content = string.Empty;
                }
                break;
        }
        // The trailing comma is dropped so GetShow's split doesn't add an empty item.
        string Soft = D.Common.Function.Encode(txtSoft_Text.Text);
        if (Soft.EndsWith(","))
            Soft = Soft.Substring(0, Soft.Length - 1);
        modelTheme.Soft = Soft;
        // Every save resets Status to 0, and GetShow turns away questions whose Status is 1.
        modelTheme.Status = 0;

        // A new question gets its Id from Add, and that Id is then used in the edit link of the
        // message.
        if (Id == 0)
        {
            Id = bllTheme.Add(modelTheme);
            D.Common.Function.UserMsg(1, "<li>成功添加试题</li><li><a href='exam/themelist.aspx'>返回试题列表</a> <a href='exam/settheme.aspx?Id=" + Id + "'>修改试题</a> <a href='exam/settheme.aspx'>继续添加</a></li>");
        }
        else
        {
            modelTheme.Id = Id;
            bllTheme.Update(modelTheme);
            D.Common.Function.UserMsg(1, "<li>成功修改试题</li><li><a href='exam/themelist.aspx'>返回试题列表</a> <a href='exam/settheme.aspx?Id=" + Id + "'>修改试题</a> <a href='exam/settheme.aspx'>继续添加</a></li>");
        }
    }
    /// <summary>
    /// Checks before saving that the question text is not empty. For a new question it checks for a
    /// duplicate, compared in encoded form. For an edit it checks ownership. For select questions
    /// it checks that at least one correct answer is set. Each failure goes to Function.UserMsg.
    /// </summary>
    private void Exists()
    {
        if (txtQuestion.Text.Trim().Length == 0)
            D.Common.Function.UserMsg(1, "<li>请输入题目名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (Id == 0)
        {
            if (bllTheme.Exists(D.Common.Function.HtmlEncode(txtQuestion.Text))) D.Common.Function.UserMsg(1, "<li>该试题已经添加过</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        else
        {
            // The Id from the query is checked against the stored owner, and a question that can't
            // be found fails the same check.
            M_Theme existing = bllTheme.GetModel(Id);
            if (existing == null || modelUser.UserId != existing.UserId)
                D.Common.Function.UserMsg(1, "<li>权限错误</li><li><a href='exam/themelist.aspx'>返回试题列表</a> </li>");
        }

        if (RadQuestionType.SelectedValue == "select")
        {
            if (RadSelectType.SelectedValue == "1")
            {
                if (RadioAnswer.SelectedValue.Length == 0) D.Common.Function.UserMsg(1, "<li>请设置正确答案</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            else
            {
                // For several answers at least one box must be checked; the string is built only
                // to test its length.
                string Answer = string.Empty;
                for (int i = 0; i < CheckAnswer.Items.Count; i++)
                {
                    if (CheckAnswer.Items[i].Selected)
                        Answer += CheckAnswer.Items[i].Value + ",";
                }
                if (Answer.Length == 0)
                    D.Common.Function.UserMsg(1, "<li>请设置正确答案</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
    }
    /// <summary>
    /// Loads the question for Id into the form. Approved questions and those of other users go
    /// through UserMsg before the fields are filled.
    /// </summary>
    private void GetShow()
    {
        modelTheme = bllTheme.GetModel(Id);

        if (modelTheme.Status == 1)
            D.Common.Function.UserMsg(1, "<li>该试题已经审核通过，不能够修改</li><li><a href='exam/themelist.aspx'>返回试题列表</a></li>");

        if (modelUser.UserId != modelTheme.UserId)
            D.Common.Function.UserMsg(1, "<li>权限错误</li><li><a href='exam/themelist.aspx'>返回试题列表</a> </li>");

        txtQuestion.Text = D.Common.Function.HtmlDecode(modelTheme.Question);
        txtClassId.Text = modelTheme.ClassId.ToString();
        txtClassName.Text =modelTheme.ClassName ;
        RadQuestionType.SelectedValue = modelTheme.TypeValue;
        // The type is fixed once a question exists, because Answer and Content are stored in a
        // type-specific format.
        RadQuestionType.Enabled = false;
        // RadSelectType and RadLetter are set before the switch because BindAnswer reads them to
        // build the answer list.
        if (modelTheme.TypeValue.ToLower() == "select")
            RadSelectType.SelectedValue = modelTheme.SelectType.ToString();
        RadLetter.SelectedValue = modelTheme.SelectLetter.ToString();
        IsAlone.SelectedValue = modelTheme.IsAlone.ToString();
        DropDifficult.SelectedValue = modelTheme.Difficult.ToString();
        string Content = modelTheme.Content;
        switch (modelTheme.TypeValue)
        {
            case "select":
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
                    dt.Columns.Add(new DataColumn("ItemValue", typeof(string)));


                    string[] value = Content.Split('☂');

                    DataRow dr = null;
                    for (int i = 0; i < value.Length; i++)
                    {
                        dr = dt.NewRow();
                        dr[0] = i.ToString();
                        dr[1] = value[i].ToString();
                        dt.Rows.Add(dr);
                    }
                    // On first load nothing is selected yet, so BindAnswer builds empty choices
                    // and the stored answer is applied right after.
                    BindAnswer(dt);

                    RepRadio.DataSource = dt;
                    RepRadio.DataBind();

                    if (modelTheme.SelectType == 1)
                        RadioAnswer.SelectedValue = modelTheme.Answer;
                    else
                    {
                        // Stored multiple answers such as "v1,v3" become ",v1,v3," so each check
                        // box matches only whole values.
                        string Answer = "," + modelTheme.Answer + ",";
                        for (int i = 0; i < CheckAnswer.Items.Count; i++)
                            if (Answer.IndexOf("," + CheckAnswer.Items[i].Value + ",") != -1)
                                CheckAnswer.Items[i].Selected = true;
                    }
                    break;
                }
            case "input":
                {
                    // Only one answer panel is shown: each case hides the select panel and reveals
                    // its own.
                    Divselect.Style.Value = "display:none";
                    Divinput.Style.Value = "";
                    string[] value = modelTheme.Answer.Split(',');
                    DataTable dt = new DataTable();
                    dt.Columns.Add(new DataColumn("OrderId", typeof(int)));
                    dt.Columns.Add(new DataColumn("ItemValue", typeof(string)));
                    DataRow dr = null;
                    // OrderId starts at 1 for blanks, matching Button2_Click and DeleteInput.
                    for (int i = 0, j = 1; i < value.Length; i++, j++)
                    {
                        dr = dt.NewRow();
                        dr[0] = j.ToString();
                        dr[1] = value[i].ToString();
                        dt.Rows.Add(dr);
                    }
                    RepInputValue.DataSource = dt;
                    RepInputValue.DataBind();


                    RepInput.DataSource = dt;
                    RepInput.DataBind();
                    break;
                }
            case "bool":
                {
                    Divselect.Style.Value = "display:none";
                    Divbool.Style.Value = "";
                    RadBoolAnswer.SelectedValue = modelTheme.Answer;
                    break;
                }
            case "char":
                {
                    Divselect.Style.Value = "display:none";
                    Divbool.Style.Value = "display:none";
                    Divchar.Style.Value = "";
                    txtCharAnswer.Text = modelTheme.Answer;
                    break;
                }
            case "nvarchar":
                {
                    Divselect.Style.Value = "display:none";
                    Divbool.Style.Value = "display:none";
                    Divnvarchar.Style.Value = "";
                    txtNvarcharAnswer.Text = modelTheme.Answer;
                    break;
                }
            case "ntext":
                {
                    Divselect.Style.Value = "display:none";
                    Divbool.Style.Value = "display:none";
                    Divntext.Style.Value = "";
                    txtNtextAnswer.Text = modelTheme.Answer;
                }
                break;
        }
        txtRows.Text = modelTheme.ShowRows.ToString();
        txtKaodian.Text = modelTheme.Kaodian;
        txtParse.Text = modelTheme.Parse;
        string soft = modelTheme.Soft;
        txtSoft_Text.Text = soft;
        // Soft is a comma list, and each of its items is also added to txtSoft.
        if (soft.Length > 0)
        {
            string[] arry = soft.Split(',');

            for (int i = 0; i < arry.Length; i++)
                 txtSoft.Items.Add(new ListItem(arry[i], arry[i]));
        }
    }
}

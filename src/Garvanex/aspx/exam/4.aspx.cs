/*
 * Builds and submits exam item 4. On first load it checks the logged-in user's permission and fee,
 * clears the user's item-4 cookies and gets a result number. It then preselects the group 7 list
 * answers from any result stored under that number. The question id list for groups 7 and 19 is
 * encrypted into the txtTheme hidden field and read back on submit. The submit handler joins 70
 * list answers and 5 encrypted text answers into one string, scores it through B_ExamPaper, and
 * adds or updates the M_Result stored under the hidden number.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using D.BLL;
using D.Model;
using D.Common;
using D.Exam.BLL;
using D.Exam.Model;

public partial class Garvanex_aspx_exam_4 : System.Web.UI.Page
{
    /// <summary>
    /// Business objects are created for each page instance, so no state carries over between
    /// requests except through controls and hidden fields.
    /// </summary>
    private B_ExamPaper bllExamPaper = new B_ExamPaper();
    private B_User bllUser = new B_User();
    /// <summary>
    /// Replaced in every Page_Load by the logged-in user, so the click handler, which ASP.NET runs
    /// after Page_Load, sees the current user.
    /// </summary>
    private M_User modelUser = new M_User();
    private B_Site bllSite = new B_Site();
    private M_Site modelSite = new M_Site();
    private B_Result bllResult = new B_Result();
    /// <summary>
    /// On a postback Page_Load never reassigns this, so the submit handler fills this fresh empty
    /// M_Result rather than the one loaded on first view.
    /// </summary>
    private M_Result modelResult = new M_Result();
    private B_PaperItem bllPaperItem = new B_PaperItem();


    /// <summary>
    /// The login check and user load run on every request, before the first-load branch, because
    /// the submit handler depends on modelUser.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Result));

        modelSite = bllSite.GetModel();
        // Runs before GetLoginModel, so the login model is read only after the login check.
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();

        // Everything below runs only on the first GET; a postback keeps the rendered control
        // values and hidden fields.
        if (!this.Page.IsPostBack)
        {
             //检查用户权限
            bllExamPaper.CheckUserPower(modelUser,4);
            //检查考试扣费
            bllExamPaper.CheckKouFei(modelUser,4);

            // Both button images are prefixed with the application root so the page works under a
            // virtual directory.
            ObriLin_ImageSubmit.ImageUrl=Param.ApplicationRootPath + "/images/exam/btn.gif";
            ObriLin_ImageSubmit_2.ImageUrl = Param.ApplicationRootPath + "/images/exam/btn2.gif";

            this.Page.Title="土建施工员实训|"+ modelSite.SiteName;

            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_ExamPaper));

            //清空 Cookies
            Function.ClearCookies(modelUser.UserId + "_4");

            // The literal emits a raw script tag that calls the client-side ExamTime function with
            // item id 4 and the user id.
            LitExamTime.Text = "<script>ExamTime('4','" + modelUser.UserId + "');</script>";

            LitNickName.Text = modelUser.NickName;
            LitIntegral.Text = "<span>积分：" + modelUser.Integral + "分</span><span>金币：" + modelUser.Point + "枚</span>";
            // Total and timer are fixed display text for this item and are not computed from the
            // questions.
            LitTotal.Text = "100";
            LitTimer.Text = "60";
            LitExamUser.Text = modelUser.NickName;

            //生成一个 Number
            string Number = bllResult.GetNumber(modelUser.UserId, 4, Guid.NewGuid().ToString());
            // The number is kept in a hidden field so that the postback saves under the same
            // number; the submit handler reads it again for both the lookup and the saved record.
            txtNumber.Value = Number;
            // Null when nothing is stored yet under this number, in which case the fallback string
            // below is what BindDefault receives.
            modelResult = bllResult.GetModel(Number);

            string Result = "1c9b8j1";
            if (modelResult != null)
            {
                Result = modelResult.Result;
            }

            // The plain text lists the group 7 question ids and then the group 19 ids, in the same
            // order as the controls; it is encrypted here and decrypted into Theme on submit.
            // Adding or removing a question means changing this list, BindDefault and the submit
            // handler together.
            txtTheme.Value = Function.DesEncrypt("7=21,1069,783,755,1062,5,786,1105,791,781,17,769,759,20,760,19,767,794,15,1037,1048,1060,49,766,33,1059,1063,758,1049,797,9,16,43,796,1027,775,1033,1045,30,36,1046,1047,1,42,41,1109,45,753,756,1065,47,1107,787,764,774,750,2,14,24,1108,1041,8,768,1025,29,1029,1043,1106,778,1022;19=848,853,856,851,852");
            BindDefault(Result);
        }
    }

    /// <summary>
    /// Each group 7 list control gets its SelectedValue from GetResultValue, asked for group 7, the
    /// question id and the "select" mode against the given result string; the group 19 text boxes
    /// are not restored here.
    /// </summary>
    private void BindDefault(string Result)
    {
        ObriLin_Exam_7_21.SelectedValue = bllResult.GetResultValue(7, 21, Result, "select");
        ObriLin_Exam_7_1069.SelectedValue = bllResult.GetResultValue(7, 1069, Result, "select");
        ObriLin_Exam_7_783.SelectedValue = bllResult.GetResultValue(7, 783, Result, "select");
        ObriLin_Exam_7_755.SelectedValue = bllResult.GetResultValue(7, 755, Result, "select");
        ObriLin_Exam_7_1062.SelectedValue = bllResult.GetResultValue(7, 1062, Result, "select");
        ObriLin_Exam_7_5.SelectedValue = bllResult.GetResultValue(7, 5, Result, "select");
        ObriLin_Exam_7_786.SelectedValue = bllResult.GetResultValue(7, 786, Result, "select");
        ObriLin_Exam_7_1105.SelectedValue = bllResult.GetResultValue(7, 1105, Result, "select");
        ObriLin_Exam_7_791.SelectedValue = bllResult.GetResultValue(7, 791, Result, "select");
        ObriLin_Exam_7_781.SelectedValue = bllResult.GetResultValue(7, 781, Result, "select");
        ObriLin_Exam_7_17.SelectedValue = bllResult.GetResultValue(7, 17, Result, "select");
        ObriLin_Exam_7_769.SelectedValue = bllResult.GetResultValue(7, 769, Result, "select");
        ObriLin_Exam_7_759.SelectedValue = bllResult.GetResultValue(7, 759, Result, "select");
        ObriLin_Exam_7_20.SelectedValue = bllResult.GetResultValue(7, 20, Result, "select");
        ObriLin_Exam_7_760.SelectedValue = bllResult.GetResultValue(7, 760, Result, "select");
        ObriLin_Exam_7_19.SelectedValue = bllResult.GetResultValue(7, 19, Result, "select");
        ObriLin_Exam_7_767.SelectedValue = bllResult.GetResultValue(7, 767, Result, "select");
        ObriLin_Exam_7_794.SelectedValue = bllResult.GetResultValue(7, 794, Result, "select");
        ObriLin_Exam_7_15.SelectedValue = bllResult.GetResultValue(7, 15, Result, "select");
        ObriLin_Exam_7_1037.SelectedValue = bllResult.GetResultValue(7, 1037, Result, "select");
        ObriLin_Exam_7_1048.SelectedValue = bllResult.GetResultValue(7, 1048, Result, "select");
        ObriLin_Exam_7_1060.SelectedValue = bllResult.GetResultValue(7, 1060, Result, "select");
        ObriLin_Exam_7_49.SelectedValue = bllResult.GetResultValue(7, 49, Result, "select");
        ObriLin_Exam_7_766.SelectedValue = bllResult.GetResultValue(7, 766, Result, "select");
        ObriLin_Exam_7_33.SelectedValue = bllResult.GetResultValue(7, 33, Result, "select");
        ObriLin_Exam_7_1059.SelectedValue = bllResult.GetResultValue(7, 1059, Result, "select");
        ObriLin_Exam_7_1063.SelectedValue = bllResult.GetResultValue(7, 1063, Result, "select");
        ObriLin_Exam_7_758.SelectedValue = bllResult.GetResultValue(7, 758, Result, "select");
        ObriLin_Exam_7_1049.SelectedValue = bllResult.GetResultValue(7, 1049, Result, "select");
        ObriLin_Exam_7_797.SelectedValue = bllResult.GetResultValue(7, 797, Result, "select");
        ObriLin_Exam_7_9.SelectedValue = bllResult.GetResultValue(7, 9, Result, "select");
        ObriLin_Exam_7_16.SelectedValue = bllResult.GetResultValue(7, 16, Result, "select");
        ObriLin_Exam_7_43.SelectedValue = bllResult.GetResultValue(7, 43, Result, "select");
        ObriLin_Exam_7_796.SelectedValue = bllResult.GetResultValue(7, 796, Result, "select");
        ObriLin_Exam_7_1027.SelectedValue = bllResult.GetResultValue(7, 1027, Result, "select");
        ObriLin_Exam_7_775.SelectedValue = bllResult.GetResultValue(7, 775, Result, "select");
        ObriLin_Exam_7_1033.SelectedValue = bllResult.GetResultValue(7, 1033, Result, "select");
        ObriLin_Exam_7_1045.SelectedValue = bllResult.GetResultValue(7, 1045, Result, "select");
        ObriLin_Exam_7_30.SelectedValue = bllResult.GetResultValue(7, 30, Result, "select");
        ObriLin_Exam_7_36.SelectedValue = bllResult.GetResultValue(7, 36, Result, "select");
        ObriLin_Exam_7_1046.SelectedValue = bllResult.GetResultValue(7, 1046, Result, "select");
        ObriLin_Exam_7_1047.SelectedValue = bllResult.GetResultValue(7, 1047, Result, "select");
        ObriLin_Exam_7_1.SelectedValue = bllResult.GetResultValue(7, 1, Result, "select");
        ObriLin_Exam_7_42.SelectedValue = bllResult.GetResultValue(7, 42, Result, "select");
        ObriLin_Exam_7_41.SelectedValue = bllResult.GetResultValue(7, 41, Result, "select");
        ObriLin_Exam_7_1109.SelectedValue = bllResult.GetResultValue(7, 1109, Result, "select");
        ObriLin_Exam_7_45.SelectedValue = bllResult.GetResultValue(7, 45, Result, "select");
        ObriLin_Exam_7_753.SelectedValue = bllResult.GetResultValue(7, 753, Result, "select");
        ObriLin_Exam_7_756.SelectedValue = bllResult.GetResultValue(7, 756, Result, "select");
        ObriLin_Exam_7_1065.SelectedValue = bllResult.GetResultValue(7, 1065, Result, "select");
        ObriLin_Exam_7_47.SelectedValue = bllResult.GetResultValue(7, 47, Result, "select");
        ObriLin_Exam_7_1107.SelectedValue = bllResult.GetResultValue(7, 1107, Result, "select");
        ObriLin_Exam_7_787.SelectedValue = bllResult.GetResultValue(7, 787, Result, "select");
        ObriLin_Exam_7_764.SelectedValue = bllResult.GetResultValue(7, 764, Result, "select");
        ObriLin_Exam_7_774.SelectedValue = bllResult.GetResultValue(7, 774, Result, "select");
        ObriLin_Exam_7_750.SelectedValue = bllResult.GetResultValue(7, 750, Result, "select");
        ObriLin_Exam_7_2.SelectedValue = bllResult.GetResultValue(7, 2, Result, "select");
        ObriLin_Exam_7_14.SelectedValue = bllResult.GetResultValue(7, 14, Result, "select");
        ObriLin_Exam_7_24.SelectedValue = bllResult.GetResultValue(7, 24, Result, "select");
        ObriLin_Exam_7_1108.SelectedValue = bllResult.GetResultValue(7, 1108, Result, "select");
        ObriLin_Exam_7_1041.SelectedValue = bllResult.GetResultValue(7, 1041, Result, "select");
        ObriLin_Exam_7_8.SelectedValue = bllResult.GetResultValue(7, 8, Result, "select");
        ObriLin_Exam_7_768.SelectedValue = bllResult.GetResultValue(7, 768, Result, "select");
        ObriLin_Exam_7_1025.SelectedValue = bllResult.GetResultValue(7, 1025, Result, "select");
        ObriLin_Exam_7_29.SelectedValue = bllResult.GetResultValue(7, 29, Result, "select");
        ObriLin_Exam_7_1029.SelectedValue = bllResult.GetResultValue(7, 1029, Result, "select");
        ObriLin_Exam_7_1043.SelectedValue = bllResult.GetResultValue(7, 1043, Result, "select");
        ObriLin_Exam_7_1106.SelectedValue = bllResult.GetResultValue(7, 1106, Result, "select");
        ObriLin_Exam_7_778.SelectedValue = bllResult.GetResultValue(7, 778, Result, "select");
        ObriLin_Exam_7_1022.SelectedValue = bllResult.GetResultValue(7, 1022, Result, "select");
    }

    /// <summary>
    /// Runs after Page_Load on postback, so modelUser is set and modelResult is a new empty object
    /// that this handler fills in full before saving.
    /// </summary>
    protected void ObriLin_ImageSubmit_Click(object sender, ImageClickEventArgs e)
    {
        //检查是否可以提交
        bllExamPaper.CheckSubmit(modelUser,4);

        modelResult.UserId = modelUser.UserId;
        modelResult.UserName = modelUser.UserName;
        modelResult.ItemId = 4;
        modelResult.ItemName = "土建施工员实训";
        // Restores the plain question id list that Page_Load encrypted into the hidden field.
        modelResult.Theme = Function.DesDecrypt(txtTheme.Value);
        StringBuilder sb = new StringBuilder();
        
        // Each group is written as "group@id=value&id=value"; the group 7 values are the raw
        // selected values of the list controls.
        sb.Append("7@");
        sb.Append("21=" + ObriLin_Exam_7_21.SelectedValue + "&");
        sb.Append("1069=" + ObriLin_Exam_7_1069.SelectedValue + "&");
        sb.Append("783=" + ObriLin_Exam_7_783.SelectedValue + "&");
        sb.Append("755=" + ObriLin_Exam_7_755.SelectedValue + "&");
        sb.Append("1062=" + ObriLin_Exam_7_1062.SelectedValue + "&");
        sb.Append("5=" + ObriLin_Exam_7_5.SelectedValue + "&");
        sb.Append("786=" + ObriLin_Exam_7_786.SelectedValue + "&");
        sb.Append("1105=" + ObriLin_Exam_7_1105.SelectedValue + "&");
        sb.Append("791=" + ObriLin_Exam_7_791.SelectedValue + "&");
        sb.Append("781=" + ObriLin_Exam_7_781.SelectedValue + "&");
        sb.Append("17=" + ObriLin_Exam_7_17.SelectedValue + "&");
        sb.Append("769=" + ObriLin_Exam_7_769.SelectedValue + "&");
        sb.Append("759=" + ObriLin_Exam_7_759.SelectedValue + "&");
        sb.Append("20=" + ObriLin_Exam_7_20.SelectedValue + "&");
        sb.Append("760=" + ObriLin_Exam_7_760.SelectedValue + "&");
        sb.Append("19=" + ObriLin_Exam_7_19.SelectedValue + "&");
        sb.Append("767=" + ObriLin_Exam_7_767.SelectedValue + "&");
        sb.Append("794=" + ObriLin_Exam_7_794.SelectedValue + "&");
        sb.Append("15=" + ObriLin_Exam_7_15.SelectedValue + "&");
        sb.Append("1037=" + ObriLin_Exam_7_1037.SelectedValue + "&");
        sb.Append("1048=" + ObriLin_Exam_7_1048.SelectedValue + "&");
        sb.Append("1060=" + ObriLin_Exam_7_1060.SelectedValue + "&");
        sb.Append("49=" + ObriLin_Exam_7_49.SelectedValue + "&");
        sb.Append("766=" + ObriLin_Exam_7_766.SelectedValue + "&");
        sb.Append("33=" + ObriLin_Exam_7_33.SelectedValue + "&");
        sb.Append("1059=" + ObriLin_Exam_7_1059.SelectedValue + "&");
        sb.Append("1063=" + ObriLin_Exam_7_1063.SelectedValue + "&");
        sb.Append("758=" + ObriLin_Exam_7_758.SelectedValue + "&");
        sb.Append("1049=" + ObriLin_Exam_7_1049.SelectedValue + "&");
        sb.Append("797=" + ObriLin_Exam_7_797.SelectedValue + "&");
        sb.Append("9=" + ObriLin_Exam_7_9.SelectedValue + "&");
        sb.Append("16=" + ObriLin_Exam_7_16.SelectedValue + "&");
        sb.Append("43=" + ObriLin_Exam_7_43.SelectedValue + "&");
        sb.Append("796=" + ObriLin_Exam_7_796.SelectedValue + "&");
        sb.Append("1027=" + ObriLin_Exam_7_1027.SelectedValue + "&");
        sb.Append("775=" + ObriLin_Exam_7_775.SelectedValue + "&");
        sb.Append("1033=" + ObriLin_Exam_7_1033.SelectedValue + "&");
        sb.Append("1045=" + ObriLin_Exam_7_1045.SelectedValue + "&");
        sb.Append("30=" + ObriLin_Exam_7_30.SelectedValue + "&");
        sb.Append("36=" + ObriLin_Exam_7_36.SelectedValue + "&");
        sb.Append("1046=" + ObriLin_Exam_7_1046.SelectedValue + "&");
        sb.Append("1047=" + ObriLin_Exam_7_1047.SelectedValue + "&");
        sb.Append("1=" + ObriLin_Exam_7_1.SelectedValue + "&");
        sb.Append("42=" + ObriLin_Exam_7_42.SelectedValue + "&");
        sb.Append("41=" + ObriLin_Exam_7_41.SelectedValue + "&");
        sb.Append("1109=" + ObriLin_Exam_7_1109.SelectedValue + "&");
        sb.Append("45=" + ObriLin_Exam_7_45.SelectedValue + "&");
        sb.Append("753=" + ObriLin_Exam_7_753.SelectedValue + "&");
        sb.Append("756=" + ObriLin_Exam_7_756.SelectedValue + "&");
        sb.Append("1065=" + ObriLin_Exam_7_1065.SelectedValue + "&");
        sb.Append("47=" + ObriLin_Exam_7_47.SelectedValue + "&");
        sb.Append("1107=" + ObriLin_Exam_7_1107.SelectedValue + "&");
        sb.Append("787=" + ObriLin_Exam_7_787.SelectedValue + "&");
        sb.Append("764=" + ObriLin_Exam_7_764.SelectedValue + "&");
        sb.Append("774=" + ObriLin_Exam_7_774.SelectedValue + "&");
        sb.Append("750=" + ObriLin_Exam_7_750.SelectedValue + "&");
        sb.Append("2=" + ObriLin_Exam_7_2.SelectedValue + "&");
        sb.Append("14=" + ObriLin_Exam_7_14.SelectedValue + "&");
        sb.Append("24=" + ObriLin_Exam_7_24.SelectedValue + "&");
        sb.Append("1108=" + ObriLin_Exam_7_1108.SelectedValue + "&");
        sb.Append("1041=" + ObriLin_Exam_7_1041.SelectedValue + "&");
        sb.Append("8=" + ObriLin_Exam_7_8.SelectedValue + "&");
        sb.Append("768=" + ObriLin_Exam_7_768.SelectedValue + "&");
        sb.Append("1025=" + ObriLin_Exam_7_1025.SelectedValue + "&");
        sb.Append("29=" + ObriLin_Exam_7_29.SelectedValue + "&");
        sb.Append("1029=" + ObriLin_Exam_7_1029.SelectedValue + "&");
        sb.Append("1043=" + ObriLin_Exam_7_1043.SelectedValue + "&");
        sb.Append("1106=" + ObriLin_Exam_7_1106.SelectedValue + "&");
        sb.Append("778=" + ObriLin_Exam_7_778.SelectedValue + "&");
        sb.Append("1022=" + ObriLin_Exam_7_1022.SelectedValue + "&");
        // Drops the trailing "&" after the last pair, then ";" closes the group; e.g.
        // "7@21=A&1069=B&" becomes "7@21=A&1069=B;".
        if (sb.ToString().EndsWith("&"))
        {
            sb.Remove(sb.Length - 1, 1);
        }
        sb.Append(";");


        // Group 19 answers are free text, so each one is encrypted on its own before it is placed
        // in the pair.
        sb.Append("19@");
        sb.Append("848=" + Function.DesEncrypt(ObriLin_Exam_19_848.Text) + "&");
        sb.Append("853=" + Function.DesEncrypt(ObriLin_Exam_19_853.Text) + "&");
        sb.Append("856=" + Function.DesEncrypt(ObriLin_Exam_19_856.Text) + "&");
        sb.Append("851=" + Function.DesEncrypt(ObriLin_Exam_19_851.Text) + "&");
        sb.Append("852=" + Function.DesEncrypt(ObriLin_Exam_19_852.Text) + "&");
        if (sb.ToString().EndsWith("&"))
        {
            sb.Remove(sb.Length - 1, 1);
        }
        sb.Append(";");

        // Removes the final group separator, leaving "7@...;19@..." with ";" only between groups.
        if (sb.ToString().EndsWith(";"))
        {
            sb.Remove(sb.Length - 1, 1);
        }

        // The stored Result is the encrypted string, while scoring below works on the plain
        // string.
        modelResult.Result = Function.DesEncrypt(sb.ToString());
        // The scores chain in order: per-question scores from the answers, a subtotal from those
        // scores, and a total from the subtotal.
        string ThemeScore = bllExamPaper.GetThemeScore(sb.ToString());
        modelResult.ThemeScore = ThemeScore;
        string Subtotal = bllExamPaper.GetSubtotalDecimal(ThemeScore);
        modelResult.Subtotal = Subtotal;
        modelResult.TotalScore = bllExamPaper.GetTotalDecimal(Subtotal);
        // AddTime and UpdateTime are both set to now, including when an existing record is
        // updated.
        modelResult.AddTime = DateTime.Now;
        modelResult.UpdateTime = DateTime.Now;
        modelResult.Number = txtNumber.Value;
        modelResult.Status = 1;

        // Looks up any record already saved under the hidden number to choose between insert and
        // update.
        M_Result existResult = bllResult.GetModel(txtNumber.Value);
        // User ids are compared as strings; if the number belongs to another user, a failure
        // message is shown and the method returns without saving.
        if (existResult != null && existResult.UserId.ToString() != modelUser.UserId.ToString())
        {
            Function.UserMsg(0, "<li>提交失败</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
            return;
        }

        // The first submit under a number inserts; later submits under the same number overwrite
        // that record.
        if (existResult == null)
        {
            bllResult.Add(modelResult);
        }
        else
        {
            bllResult.Update(modelResult); 
        }

        

        // Shown only after a successful add or update, with links to the home page and the user
        // center.
        Function.UserMsg(1, "<li>成功提交试卷</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a> <a href='" + Param.ApplicationRootPath + "/user/main.aspx'>进入用户中心</a></li>");
    }
}

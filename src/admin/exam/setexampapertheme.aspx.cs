/*
 * Edits one question-type section of an exam paper: title, question kind, score values, and
 * whether questions are chosen by hand or drawn automatically. Hand-picked question ids live as a
 * comma-separated string in txtThemeId, which is the single source that the repeater is rebuilt
 * from after each removal, reorder or refresh. Automatic-draw settings are packed into one
 * "key=value,..." string on save and unpacked by position in GetShow. Page_Load parses ItemId (the
 * paper) and Id (the section) on every request, and Button1_Click inserts when Id is 0 and updates
 * otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Exam.Model;
using D.Exam.BLL;
using System.Data;

public partial class admin_exam_setexampapertheme : System.Web.UI.Page
{
    #region 初始化变量
    private B_Admin bllAdmin = new B_Admin();
    private B_PaperItem bllPaperItem = new B_PaperItem();//试卷题型
    private M_PaperItem modelPaperItem = new M_PaperItem();
    protected string RowStyle = "tdMoveTr";

    /// <summary>
    /// ItemId identifies the paper and Id the section within it; each stays 0 when missing or
    /// invalid.
    /// </summary>
    private int ItemId, Id;
    #endregion

    #region Load方法
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamZuJuan", "exam");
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
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }
  
        // Only the first load fills the form; postbacks rely on the controls' posted state.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            
            if (Id != 0)
                GetShow();
        }
    }
    #endregion

    #region 题库
    /// <summary>
    /// Rebinds Repeater1 from whatever id string is passed in, so the displayed list always
    /// reflects the string given, not stored data.
    /// </summary>
    private void GetThemeList(string strId)
    {
        DataTable dt = bllPaperItem.GetThemeList(strId);
        Repeater1.DataSource = dt;
        Repeater1.DataBind();
    }
    /// <summary>
    /// Removes every occurrence of the clicked question id from the list and rebinds it. Example:
    /// ",12,7,12," is trimmed to "12,7,12", splitting and dropping 12 leaves "7,", and the trailing
    /// comma is cut to give "7".
    /// </summary>
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int themeId = System.Convert.ToInt32(e.CommandArgument);
        string strId = txtThemeId.Text.Trim();
        // One leading and one trailing comma are removed so Split does not produce empty entries
        // at the ends.
        if (strId.StartsWith(","))
            strId = strId.Substring(1, strId.Length - 1);
        if (strId.EndsWith(","))
            strId = strId.Substring(0, strId.Length - 1);

        // If the list is empty after trimming, nothing is rebound and the text box keeps its
        // untrimmed value.
        if (strId.Length > 0)
        {
            string[] arr = strId.Split(',');
            string str = string.Empty;

            for (int i = 0; i < arr.Length; i++)
            {
                // The comparison is on exact text, so " 12" with a space would not match 12.
                if (arr[i].ToString() != themeId.ToString())
                {
                    str = str + arr[i].ToString() + ",";
                }
            }
            if (str.EndsWith(","))
                str = str.Substring(0, str.Length - 1);

           txtThemeId.Text = str;
            
            GetThemeList(str);
        }

      
    }
    /// <summary>
    /// Reorders the hand-picked list using the order numbers typed into each repeater row. Each
    /// row's id and order text are copied into a two-column table, which assigns them into int
    /// columns and so throws if either is not an integer.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        DataTable db = new DataTable();
        db.Columns.Add(new DataColumn("Id", typeof(int)));
        db.Columns.Add(new DataColumn("OrderId", typeof(int)));
        if (this.Repeater1.Items.Count > 0)
        {
            DataRow dr = null;
            for (int i = 0; i < this.Repeater1.Items.Count; i++)
            {
                dr = db.NewRow();
                dr[0] = ((Literal)this.Repeater1.Items[i].FindControl("LitId")).Text;
                dr[1] = ((TextBox)this.Repeater1.Items[i].FindControl("txtOrderId")).Text;
                db.Rows.Add(dr);
            }
        }


        DataView dv = new DataView(db);
        // Sorts by OrderId ascending, then Id descending among ties. Example: rows 5 (order 2), 9
        // (order 1) and 3 (order 1) sort to 9, 3, 5, giving "9,3,5".
        dv.Sort = "OrderId,Id desc";

        string strTermId = string.Empty;
        for (int i = 0; i < dv.Count; i++)
        {
            strTermId = strTermId + dv[i]["Id"].ToString() + ",";
        }
        if (strTermId.EndsWith(","))
            strTermId = strTermId.Substring(0, strTermId.Length - 1);

        // Writing the sorted string back keeps txtThemeId and the repeater in agreement for later
        // saves.
        txtThemeId.Text = strTermId;

        GetThemeList(strTermId);
    }
    #endregion

    #region 提交设置
    /// <summary>
    /// Any numeric box or radio value that is not a valid number makes Parse throw before anything
    /// is saved.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        
        modelPaperItem.ItemId = ItemId;
        modelPaperItem.Title = txtTitle.Text;
        modelPaperItem.ThemeType = int.Parse(RadThemeType.SelectedValue);
        modelPaperItem.ThemeValue = decimal.Parse(txtThemeValue.Text);
        modelPaperItem.LessValue = decimal.Parse(txtLessValue.Text);
        modelPaperItem.ThemeSource = int.Parse(RadThemeSource.SelectedValue);
        modelPaperItem.HandTheme = txtThemeId.Text;
        // Fields are joined in a fixed order that GetShow reads back by position, so adding or
        // reordering keys here must be matched there.
        modelPaperItem.AutoTheme = "Number=" + txtThemeNum.Text + ",StartDifficult=" + DropStartDifficult.SelectedValue + ",EndDifficult=" + DropEndDifficult.SelectedValue + ",ClassId=" + txtClassId.Text + ",ClassName=" + txtClassName.Text;
        modelPaperItem.KongNum = int.Parse(txtKongNum.Text);
        modelPaperItem.OrderId = int.Parse(txtOrderId.Text);
        modelPaperItem.AddTime = DateTime.Now;
        modelPaperItem.UpdateTime = DateTime.Now;
        // Add returns the new section id, which is used in the follow-up "修改题型" link.
        if (Id == 0)
        {
            Id = bllPaperItem.Add(modelPaperItem);
            D.Common.Function.AdminExamMsg(1, "<li>成功添加试卷题型</li><li><a href='exampapertmlist.aspx'>返回试卷列表</a> <a href='exampaperitemlist.aspx?ItemId=" + ItemId + "'>返回题型列表</a> <a href='setexampapertheme.aspx?ItemId=" + ItemId + "&Id=" + Id + "'>修改题型</a> <a href='setexampapertheme.aspx?ItemId=" + ItemId + "'>继续添加</a></li>");
        }
        else
        {
            modelPaperItem.Id = Id;
            bllPaperItem.Update(modelPaperItem);
            D.Common.Function.AdminExamMsg(1, "<li>成功修改试卷题型</li><li><a href='exampapertmlist.aspx'>返回试卷列表</a> <a href='exampaperitemlist.aspx?ItemId=" + ItemId + "'>返回题型列表</a> <a href='setexampapertheme.aspx?ItemId=" + ItemId + "&Id=" + Id + "'>修改题型</a> <a href='setexampapertheme.aspx?ItemId=" + ItemId + "'>继续添加</a></li>");
        }

   
    }
    #endregion


    #region 信息绑定

    /// <summary>
    /// Fills the form from the stored section; AutoTheme must have at least three comma parts, each
    /// with "=", or the indexing below throws.
    /// </summary>
    private void GetShow()
    {
        modelPaperItem = bllPaperItem.GetModel(Id);
        txtTitle.Text = modelPaperItem.Title;
        RadThemeType.SelectedValue = modelPaperItem.ThemeType.ToString();
        txtThemeValue.Text = modelPaperItem.ThemeValue.ToString();
        txtLessValue.Text = modelPaperItem.LessValue.ToString();
        RadThemeSource.SelectedValue = modelPaperItem.ThemeSource.ToString();
        txtThemeId.Text = modelPaperItem.HandTheme;
        txtThemeNum.Text = modelPaperItem.AutoTheme.Split(',')[0].Split('=')[1];
        DropStartDifficult.SelectedValue = modelPaperItem.AutoTheme.Split(',')[1].Split('=')[1];
        DropEndDifficult.SelectedValue = modelPaperItem.AutoTheme.Split(',')[2].Split('=')[1];
        // The class id and name parts are optional: if they are absent, the exception is swallowed
        // and those boxes keep their current text.
        try
        {
            txtClassId.Text = modelPaperItem.AutoTheme.Split(',')[3].Split('=')[1];
            txtClassName.Text = modelPaperItem.AutoTheme.Split(',')[4].Split('=')[1];
        }
        catch
        { }
        txtOrderId.Text = modelPaperItem.OrderId.ToString();
        txtThemeId.Text = modelPaperItem.HandTheme;
        GetThemeList(modelPaperItem.HandTheme);

        // Type 3 reveals the DivLess panel; type 4 relabels the score as per blank and reveals the
        // blank-count panel. Other types leave the default layout.
        switch (modelPaperItem.ThemeType)
        {
            case 3:
                DivLess.Style.Value = "";
                break;
            case 4:
                ValueName.InnerHtml = "每空分值";
                DivKongNum.Attributes.Add("style", "");

                break;
        }

        // Any source other than 1 hides the hand-picked table and shows the automatic-draw one.
        if (modelPaperItem.ThemeSource != 1)
        {
            Tab1.Style.Value = "display:none";
            Tab2.Style.Value = "";
        }
      
    }

    #endregion

    /// <summary>
    /// Alternates the row class as items bind: index 0 gives (0+1)%2 = 1, so "tdMoveTr2"; index 1
    /// gives "tdMoveTr".
    /// </summary>
    protected void Repeater1_OnItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemIndex + 1) % 2 == 0)
        {
            RowStyle = "tdMoveTr";
        }
        else
        {
            RowStyle = "tdMoveTr2";
        }
    }
    /// <summary>
    /// Rebinds the list from the ids as typed, letting an admin paste or edit the string and see
    /// the matching questions.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string strId = this.txtThemeId.Text;
        GetThemeList(strId);
    }
}

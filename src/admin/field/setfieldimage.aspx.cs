/*
 * Edits an image scheme stored through B_FieldImage, covering size, colours, font, noise and
 * border settings. On the first request it fills the font list with the server's installed font
 * families and the noise-count list with 1 to 20, then loads the record named by the Id query
 * value when that is non-zero. Button1 checks the name, parses every form value into an
 * M_FieldImage, and adds the record when Id is 0 or updates it otherwise. It reports the result
 * through Function.AdminMsg.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Drawing;
using D.Common;
using D.BLL;
using D.Model;

public class admin_field_setfieldimage : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected TextBox txtName;
    protected TextBox txtWidth;
    protected TextBox txtHeight;
    protected TextBox txtBgColor;
    protected DropDownList dropFontName;
    protected RadioButtonList radioRandomColor;
    protected TextBox txtFontColor;
    protected HtmlTableRow divFontColor;
    protected RadioButtonList IsBold;
    protected TextBox txtFontSize;
    protected RadioButtonList radioFontXY;
    protected RadioButtonList RadioPen;
    protected DropDownList dropPenNum;
    protected HtmlTableRow divPenNum;
    protected RadioButtonList radioBorder;
    protected TextBox txtBorderColor;
    protected HtmlTableRow divBorder;
    protected Button Button1;
    protected HtmlForm form1;

    B_Admin bllAdmin = new B_Admin();
    B_FieldImage bllFieldImage = new B_FieldImage();
        M_FieldImage modelFieldImage = new M_FieldImage();
    /// <summary>
    /// 0 means a new scheme; it is set from the Id query value and stays 0 when that value is
    /// missing or not an integer.
    /// </summary>
    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Called without an area argument, unlike the other admin pages, which pass one.
        bllAdmin.CheckIsLogin();
        if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";
            // Both lists are filled before GetShow so their SelectedValue can find the stored
            // values. Setting SelectedValue to a value missing from Items throws
            // ArgumentOutOfRangeException.
            BindFontFamily();
            BindPenNum();
            if (Id != 0) GetShow();
        }

    }

    /// <summary>
    /// 绑定字体类型
    /// </summary>
    private void BindFontFamily()
    {

        //字体类型，这里取得当前系统设置的字体类型，大家也可以自由添加字体类型，只要确保系统中能够识别该字体即可
        foreach (FontFamily fontFamily in FontFamily.Families)
        {
            //加载字体名称
            dropFontName.Items.Add(new System.Web.UI.WebControls.ListItem(fontFamily.GetName(0), fontFamily.GetName(0)));
        }
    }

    /// <summary>
    ///  绑定 噪点数
    /// </summary>
    private void BindPenNum()
    {
        // Offers noise counts 1 to 20, each with text equal to its value.
        for (int i = 1; i <= 20; i++)
        {
            dropPenNum.Items.Add(new System.Web.UI.WebControls.ListItem(i.ToString(), i.ToString()));
        }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists only checks that the trimmed name is non-empty; the numeric fields are not
        // checked there.
        Exists();
        modelFieldImage.Name = txtName.Text.Trim();
        // Width, Height, FontSize, FontXY and PenNum go through int.Parse, so blank or non-numeric
        // text throws FormatException.
        modelFieldImage.Width = int.Parse(txtWidth.Text.Trim());
        modelFieldImage.Height = int.Parse(txtHeight.Text.Trim());
        modelFieldImage.BgColor = txtBgColor.Text.Trim();
        modelFieldImage.FontName = dropFontName.SelectedValue;
        // bool.Parse accepts "True" or "False" in any case, which matches the bool.ToString values
        // GetShow writes back.
        modelFieldImage.RandomColor = bool.Parse(radioRandomColor.SelectedValue);
        modelFieldImage.FontColor = txtFontColor.Text.Trim();
        modelFieldImage.FontBold = bool.Parse(IsBold.SelectedValue);
        modelFieldImage.FontSize = int.Parse(txtFontSize.Text.Trim());
        modelFieldImage.FontXY = int.Parse(radioFontXY.SelectedValue);
        modelFieldImage.Pen = bool.Parse(RadioPen.SelectedValue);
        modelFieldImage.PenNum = int.Parse(dropPenNum.SelectedValue);
        modelFieldImage.IsBorder = bool.Parse(radioBorder.SelectedValue);
        modelFieldImage.BorderColor = txtBorderColor.Text;
        // Both timestamps are set to the current time on every save, whether adding or updating.
        modelFieldImage.AddTime = DateTime.Now;
        modelFieldImage.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new id, which the "修改信息" link then carries.
            Id = bllFieldImage.Add(modelFieldImage);
            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='field/fieldimagelist.aspx'>返回信息列表</a> <a href='field/setfieldimage.aspx?id=" + Id + "'>修改信息</a> <a href='field/setfieldimage.aspx'>添加信息</a></li>");
        }
        else
        {
            // Setting Id makes Update target the scheme named in the query string.
            modelFieldImage.Id = Id;
            bllFieldImage.Update(modelFieldImage);
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='field/fieldimagelist.aspx'>返回信息列表</a> <a href='field/setfieldimage.aspx?id=" + Id + "'>修改信息</a> <a href='field/setfieldimage.aspx'>添加信息</a></li>");
        }
    }

    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>方案名称不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }

    private void GetShow()
    {
        modelFieldImage = bllFieldImage.GetModel(Id);
        txtName.Text = modelFieldImage.Name;
        txtWidth.Text = modelFieldImage.Width.ToString();
        txtHeight.Text = modelFieldImage.Height.ToString();
        txtBgColor.Text = modelFieldImage.BgColor;
        // Throws if the stored font is not among the installed families listed by BindFontFamily.
        dropFontName.SelectedValue = modelFieldImage.FontName;
        radioRandomColor.SelectedValue = modelFieldImage.RandomColor.ToString();
        txtFontColor.Text = modelFieldImage.FontColor;
        // Hidden rows are shown by clearing their display style. The font-colour row appears only
        // when RandomColor is false, the noise-count row when Pen is true, and the border row when
        // IsBorder is true.
        if (!modelFieldImage.RandomColor) divFontColor.Attributes.Add("style", "display:");
        IsBold.SelectedValue = modelFieldImage.FontBold.ToString();
        txtFontSize.Text = modelFieldImage.FontSize.ToString();
        radioFontXY.SelectedValue = modelFieldImage.FontXY.ToString();
        RadioPen.SelectedValue = modelFieldImage.Pen.ToString();
        if (modelFieldImage.Pen) divPenNum.Attributes.Add("style", "display:");
        dropPenNum.SelectedValue = modelFieldImage.PenNum.ToString();
        radioBorder.SelectedValue = modelFieldImage.IsBorder.ToString();
        if (modelFieldImage.IsBorder) divBorder.Attributes.Add("style", "display:");
        txtBorderColor.Text = modelFieldImage.BorderColor;
    }


    

    #region 属性使代码智能感应彻底支持DefaultProfile
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }

    }

    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return base.Context.ApplicationInstance;
        }
    }
    #endregion
}

/*
 * Admin form that creates or edits one robot reply entry chosen by the Id query value; a missing
 * or unparsable Id leaves 0, which means a new entry. On the first load it sets up the site's
 * configured rich-text editor around the ObriLin_Content box and, when editing, fills in the
 * stored title and content. On save it converts image paths in the content, sets the click count
 * and timestamps, then adds or updates the entry and shows a message linking to the list, the edit
 * page and a blank form.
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

public partial class admin_kf_setrobot : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_KF_Robot bllKFRobot = new B_KF_Robot();
    M_KF_Robot modelKFRobot = new M_KF_Robot();
    B_ModelPicPath bllModelPicPath = new B_ModelPicPath();
    int Id;
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            switch (modelSite.Editor)
            {
                case "fckeditor":
                    // Under the fckeditor setting the plain content box is hidden; any other
                    // editor value leaves it visible.
                    ObriLin_Content.Style.Add("display", "none");
                    break;
            }
            //编辑器
            string[] Value = D.BLL.B_Common.getEditorHTML("ObriLin_Content", "99%", "400px", "user|0").Split('☂');
            LitJs.Text = Value[0];
            LitContent.Text = Value[1];
            if (Id != 0)
                GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelKFRobot.Title = txtTitle.Text.Trim();
        // Image paths in the submitted content go through DownModelPicPath before storage; GetShow
        // reverses this with ModelPicPath2Path when the entry is loaded.
        modelKFRobot.Content = bllModelPicPath.DownModelPicPath(ObriLin_Content.Text, "img", "user");
        // Click is reset to 1 and AddTime is set to now on every save, edits included.
        modelKFRobot.Click = 1;
        modelKFRobot.AddTime = DateTime.Now;
        modelKFRobot.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new Id, which the success message uses in its edit link.
            Id = bllKFRobot.Add(modelKFRobot);
            D.Common.Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='kf/robotlist.aspx'>返回信息列表</a> <a href='kf/setrobot.aspx?Id="
                + Id + "'>修改信息</a> <a href='kf/setrobot.aspx'>继续添加</a></li>");
        }
        else
        {
            modelKFRobot.Id = Id;
            bllKFRobot.Update(modelKFRobot);
            D.Common.Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='kf/robotlist.aspx'>返回信息列表</a> <a href='kf/setrobot.aspx?Id="
                + Id + "'>修改信息</a> <a href='kf/setrobot.aspx'>继续添加</a></li>");
        }
    }
    private void GetShow()
    {
        modelKFRobot = bllKFRobot.GetModel(Id);
        txtTitle.Text = modelKFRobot.Title;
        ObriLin_Content.Text = bllModelPicPath.ModelPicPath2Path(modelKFRobot.Content, "user");
    }
}

/*
 * Loads a stored menu of three top-level groups into the form and saves the admin's edits back,
 * optionally pushing the menu out through the Helper. Each group has a name, an action picked from
 * a radio list and a content text, plus five sub-items with the same three values. Page_Load
 * checks the login and, on the first request only, calls GetShow to copy the stored model into the
 * controls. On postback Button1_Click copies every control into a new model, saves it with
 * SetSite, and only for Button2 calls CreateMenu and shows its outcome through AdminMsg.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;


public partial class admin_weixin_createmenu : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.OAuth.Common common = new D.OAuth.Common();
    /// <summary>
    /// CreateMenu on this helper returns the string "ok" on success; any other return value is
    /// treated as the error text to show.
    /// </summary>
    D.OAuth.WeiXin.Helper h = new D.OAuth.WeiXin.Helper();


    D.BLL.B_WeiXinMenu bllWeiXinMenu = new D.BLL.B_WeiXinMenu();
    /// <summary>
    /// ASP.NET builds a new page per request, so on postback this starts as a fresh model that
    /// Button1_Click fills field by field; GetShow replaces it with the stored one.
    /// </summary>
    D.Model.M_WeiXinMenu modelWeiXinMenu = new D.Model.M_WeiXinMenu();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any control is touched, so the form is never filled or saved without the
        // login check.
        bllAdmin.CheckIsLogin();
        // Filling the form only on the first request keeps the values the admin posted; calling
        // GetShow on postback would overwrite the edits before the click handler reads them.
        if (!Page.IsPostBack)
        {
            // The skin name becomes a folder in the stylesheet path, e.g. a skin "blue" gives
            // "../css/skin/blue/css.css".
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            GetShow();
        }
    }
    /// <summary>
    /// Handles more than one button: every click saves the form, and the sender's ID decides
    /// whether the menu is also pushed.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Text boxes are trimmed and radio lists give their selected item's value; the same
        // name/action/content triple repeats for the group and its five sub-items, so a new field
        // must be added here and in GetShow.
        modelWeiXinMenu.onename = txtonename.Text.Trim();
        modelWeiXinMenu.oneaction = radoneaction.SelectedValue;
        modelWeiXinMenu.onecontent = txtonecontent.Text.Trim();

        modelWeiXinMenu.onesubname1 = txtonesubname1.Text.Trim();
        modelWeiXinMenu.onesubaction1 = radonesubaction1.SelectedValue;
        modelWeiXinMenu.onesubcontent1 = txtonesubcontent1.Text.Trim();

        modelWeiXinMenu.onesubname2 = txtonesubname2.Text.Trim();
        modelWeiXinMenu.onesubaction2 = radonesubaction2.SelectedValue;
        modelWeiXinMenu.onesubcontent2 = txtonesubcontent2.Text.Trim();

        modelWeiXinMenu.onesubname3 = txtonesubname3.Text.Trim();
        modelWeiXinMenu.onesubaction3 = radonesubaction3.SelectedValue;
        modelWeiXinMenu.onesubcontent3 = txtonesubcontent3.Text.Trim();

        modelWeiXinMenu.onesubname4 = txtonesubname4.Text.Trim();
        modelWeiXinMenu.onesubaction4 = radonesubaction4.SelectedValue;
        modelWeiXinMenu.onesubcontent4 = txtonesubcontent4.Text.Trim();

        modelWeiXinMenu.onesubname5 = txtonesubname5.Text.Trim();
        modelWeiXinMenu.onesubaction5 = radonesubaction5.SelectedValue;
        modelWeiXinMenu.onesubcontent5 = txtonesubcontent5.Text.Trim();



        // Second group, same layout as the first: top-level triple, then sub-items 1 to 5.
        modelWeiXinMenu.twoname = txttwoname.Text.Trim();
        modelWeiXinMenu.twoaction = radtwoaction.SelectedValue;
        modelWeiXinMenu.twocontent = txttwocontent.Text.Trim();

        modelWeiXinMenu.twosubname1 = txttwosubname1.Text.Trim();
        modelWeiXinMenu.twosubaction1 = radtwosubaction1.SelectedValue;
        modelWeiXinMenu.twosubcontent1 = txttwosubcontent1.Text.Trim();

        modelWeiXinMenu.twosubname2 = txttwosubname2.Text.Trim();
        modelWeiXinMenu.twosubaction2 = radtwosubaction2.SelectedValue;
        modelWeiXinMenu.twosubcontent2 = txttwosubcontent2.Text.Trim();

        modelWeiXinMenu.twosubname3 = txttwosubname3.Text.Trim();
        modelWeiXinMenu.twosubaction3 = radtwosubaction3.SelectedValue;
        modelWeiXinMenu.twosubcontent3 = txttwosubcontent3.Text.Trim();

        modelWeiXinMenu.twosubname4 = txttwosubname4.Text.Trim();
        modelWeiXinMenu.twosubaction4 = radtwosubaction4.SelectedValue;
        modelWeiXinMenu.twosubcontent4 = txttwosubcontent4.Text.Trim();

        modelWeiXinMenu.twosubname5 = txttwosubname5.Text.Trim();
        modelWeiXinMenu.twosubaction5 = radtwosubaction5.SelectedValue;
        modelWeiXinMenu.twosubcontent5 = txttwosubcontent5.Text.Trim();

        // Third group, same layout again.
        modelWeiXinMenu.threename = txtthreename.Text.Trim();
        modelWeiXinMenu.threeaction = radthreeaction.SelectedValue;
        modelWeiXinMenu.threecontent = txtthreecontent.Text.Trim();

        modelWeiXinMenu.threesubname1 = txtthreesubname1.Text.Trim();
        modelWeiXinMenu.threesubaction1 = radthreesubaction1.SelectedValue;
        modelWeiXinMenu.threesubcontent1 = txtthreesubcontent1.Text.Trim();

        modelWeiXinMenu.threesubname2 = txtthreesubname2.Text.Trim();
        modelWeiXinMenu.threesubaction2 = radthreesubaction2.SelectedValue;
        modelWeiXinMenu.threesubcontent2 = txtthreesubcontent2.Text.Trim();

        modelWeiXinMenu.threesubname3 = txtthreesubname3.Text.Trim();
        modelWeiXinMenu.threesubaction3 = radthreesubaction3.SelectedValue;
        modelWeiXinMenu.threesubcontent3 = txtthreesubcontent3.Text.Trim();

        modelWeiXinMenu.threesubname4 = txtthreesubname4.Text.Trim();
        modelWeiXinMenu.threesubaction4 = radthreesubaction4.SelectedValue;
        modelWeiXinMenu.threesubcontent4 = txtthreesubcontent4.Text.Trim();

        modelWeiXinMenu.threesubname5 = txtthreesubname5.Text.Trim();
        modelWeiXinMenu.threesubaction5 = radthreesubaction5.SelectedValue;
        modelWeiXinMenu.threesubcontent5 = txtthreesubcontent5.Text.Trim();

        
        // Saving comes before the button check so that both buttons store the form.
        bllWeiXinMenu.SetSite(modelWeiXinMenu);
        Button btn = sender as Button;
        // Only the button with ID "Button2" pushes the menu; other buttons stop after the save
        // with no message.
        if (btn.ID == "Button2")
        {
            // The returned string decides the message: exactly "ok" means success, anything else
            // is shown inside an error list item.
            string ok = h.CreateMenu();
            if (ok == "ok")
            {
                // The first argument of AdminMsg is 1 here and 0 on failure; the HTML lists a
                // message and a link back to this page.
                D.Common.Function.AdminMsg(1, "<li>成功设置微信菜单</li><li><a href='weixin/createmenu.aspx'>返回微信菜单设置页面</a></li>");
            }
            else
            {
                D.Common.Function.AdminMsg(0, "<li>" + ok + "</li><li><a href='weixin/createmenu.aspx'>返回微信菜单设置页面</a></li>");
            }
            
        }
    }


    /// <summary>
    /// Reverse of Button1_Click: reads the stored model and writes each field into the control of
    /// the same name.
    /// </summary>
    private void GetShow()
    {
        // Replaces the field's fresh model with the stored one, which is discarded after this
        // request.
        modelWeiXinMenu = bllWeiXinMenu.GetModel();

        txtonename.Text = modelWeiXinMenu.onename;
        // A stored action must equal a value of one of the radio list's items, because setting
        // SelectedValue throws ArgumentOutOfRangeException when nothing matches.
        radoneaction.SelectedValue = modelWeiXinMenu.oneaction;
        txtonecontent.Text = modelWeiXinMenu.onecontent;

        txtonesubname1.Text = modelWeiXinMenu.onesubname1;
        radonesubaction1.SelectedValue = modelWeiXinMenu.onesubaction1;
        txtonesubcontent1.Text = modelWeiXinMenu.onesubcontent1;

        txtonesubname2.Text = modelWeiXinMenu.onesubname2;
        radonesubaction2.SelectedValue = modelWeiXinMenu.onesubaction2;
        txtonesubcontent2.Text = modelWeiXinMenu.onesubcontent2;

        txtonesubname3.Text = modelWeiXinMenu.onesubname3;
        radonesubaction3.SelectedValue = modelWeiXinMenu.onesubaction3;
        txtonesubcontent3.Text = modelWeiXinMenu.onesubcontent3;

        txtonesubname4.Text = modelWeiXinMenu.onesubname4;
        radonesubaction4.SelectedValue = modelWeiXinMenu.onesubaction4;
        txtonesubcontent4.Text = modelWeiXinMenu.onesubcontent4;

        txtonesubname5.Text = modelWeiXinMenu.onesubname5;
        radonesubaction5.SelectedValue = modelWeiXinMenu.onesubaction5;
        txtonesubcontent5.Text = modelWeiXinMenu.onesubcontent5;



        // Second group mirrors the first group's controls.
        txttwoname.Text = modelWeiXinMenu.twoname;
        radtwoaction.SelectedValue = modelWeiXinMenu.twoaction;
        txttwocontent.Text = modelWeiXinMenu.twocontent;

        txttwosubname1.Text = modelWeiXinMenu.twosubname1;
        radtwosubaction1.SelectedValue = modelWeiXinMenu.twosubaction1;
        txttwosubcontent1.Text = modelWeiXinMenu.twosubcontent1;

        txttwosubname2.Text = modelWeiXinMenu.twosubname2;
        radtwosubaction2.SelectedValue = modelWeiXinMenu.twosubaction2;
        txttwosubcontent2.Text = modelWeiXinMenu.twosubcontent2;

        txttwosubname3.Text = modelWeiXinMenu.twosubname3;
        radtwosubaction3.SelectedValue = modelWeiXinMenu.twosubaction3;
        txttwosubcontent3.Text = modelWeiXinMenu.twosubcontent3;

        txttwosubname4.Text = modelWeiXinMenu.twosubname4;
        radtwosubaction4.SelectedValue = modelWeiXinMenu.twosubaction4;
        txttwosubcontent4.Text = modelWeiXinMenu.twosubcontent4;

        txttwosubname5.Text = modelWeiXinMenu.twosubname5;
        radtwosubaction5.SelectedValue = modelWeiXinMenu.twosubaction5;
        txttwosubcontent5.Text = modelWeiXinMenu.twosubcontent5;

        // Third group mirrors the first group's controls.
        txtthreename.Text = modelWeiXinMenu.threename;
        radthreeaction.SelectedValue = modelWeiXinMenu.threeaction;
        txtthreecontent.Text = modelWeiXinMenu.threecontent;

        txtthreesubname1.Text = modelWeiXinMenu.threesubname1;
        radthreesubaction1.SelectedValue = modelWeiXinMenu.threesubaction1;
        txtthreesubcontent1.Text = modelWeiXinMenu.threesubcontent1;

        txtthreesubname2.Text = modelWeiXinMenu.threesubname2;
        radthreesubaction2.SelectedValue = modelWeiXinMenu.threesubaction2;
        txtthreesubcontent2.Text = modelWeiXinMenu.threesubcontent2;

        txtthreesubname3.Text = modelWeiXinMenu.threesubname3;
        radthreesubaction3.SelectedValue = modelWeiXinMenu.threesubaction3;
        txtthreesubcontent3.Text = modelWeiXinMenu.threesubcontent3;

        txtthreesubname4.Text = modelWeiXinMenu.threesubname4;
        radthreesubaction4.SelectedValue = modelWeiXinMenu.threesubaction4;
        txtthreesubcontent4.Text = modelWeiXinMenu.threesubcontent4;

        txtthreesubname5.Text = modelWeiXinMenu.threesubname5;
        radthreesubaction5.SelectedValue = modelWeiXinMenu.threesubaction5;
        txtthreesubcontent5.Text = modelWeiXinMenu.threesubcontent5;
        
    }


}

/*
 * Edits one stored settings record that holds app keys, image layout values, money amounts,
 * message switches and message texts. On the first request Page_Load checks the login, fills the
 * font and user-model lists, loads the record and lets GetShow copy it into the controls. On
 * postback btnSubmit_Click parses the controls back into the model, encoding the longer message
 * texts with Encode, saves it through SetSite and shows a success message. Texts written with
 * Encode are shown through Decode, so the pair must stay symmetric.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.Common;

public partial class admin_weixin_site : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();

    D.BLL.B_WeiXin bllweixin = new D.BLL.B_WeiXin();
    /// <summary>
    /// On postback this is the fresh instance from the initializer, since GetModel runs only on the
    /// first request; SetSite receives what btnSubmit_Click assigns plus whatever a new M_WeiXin
    /// holds.
    /// </summary>
    D.Model.M_WeiXin modelweixin = new D.Model.M_WeiXin();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before any other work, on every request.
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Both drop-down lists are filled before GetShow, because GetShow selects items in
            // them by value and an empty list has nothing to match.
            BindFontFamily();
            D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
            DataTable tableModel = bllUserModel.GetAll();
            
            // Each row adds one item with ModelName as its text and ModelId as its value, e.g. a
            // row ("Member", 3) becomes an item showing "Member" with value "3".
            for (int i = 0; i < tableModel.Rows.Count; i++)
            {
                dropUserModel.Items.Add(new ListItem(tableModel.Rows[i]["ModelName"].ToString(), tableModel.Rows[i]["ModelId"].ToString()));
            }
            // Loads the record into the page field that GetShow reads, so this line must run
            // before GetShow.
            modelweixin = bllweixin.GetModel();
            GetShow();
        }
    }
    /// <summary>
    /// Lists the fonts installed where the page runs; GetName(0) asks for the name in the neutral
    /// language, and that same name is used as text and value, so a stored font name is found only
    /// if it matches exactly.
    /// </summary>
    private void BindFontFamily()
    {
        //对操作系统已安装的字体进行循环
        foreach (System.Drawing.FontFamily oneFont in System.Drawing.FontFamily.Families)
        {
            droptextfontname.Items.Add(new ListItem(oneFont.GetName(0), oneFont.GetName(0)));
        }
    }
    /// <summary>
    /// Copies the model into the controls; numbers and bools are turned into strings to match list
    /// values or fill text boxes.
    /// </summary>
    private void GetShow()
    {
        txtappid.Text = modelweixin.appid;
        txtappsercet.Text = modelweixin.appsercet;
        txttoken.Text = modelweixin.token;
        // The stored int is matched against ModelId values from the list filled in Page_Load.
        dropUserModel.SelectedValue = modelweixin.usermodel.ToString();
        txtcodescale.Text = modelweixin.codescale.ToString();
        txtcodeversion.Text = modelweixin.codeversion.ToString();
        txtcodexy.Text = modelweixin.codexy;
        radcodelogo.SelectedValue = modelweixin.codelogo.ToString();
        raduserface.SelectedValue = modelweixin.userface.ToString();
        txtuserfacewh.Text = modelweixin.userfacewh;
        txtuserfacexy.Text = modelweixin.userfacexy;
        radshowtext.SelectedValue = modelweixin.showtext.ToString();
        textfontsize.Text = modelweixin.textfontsize.ToString();
        droptextfontname.SelectedValue = modelweixin.textfontname;
        textfontcolor.Text = modelweixin.textfontcolor;
        // bool.ToString gives "True" or "False", so the radio items must carry one of those
        // values; bool.Parse in btnSubmit_Click reads them back.
        radtextbold.SelectedValue = modelweixin.textbold.ToString();
        textxy.Text = modelweixin.textxy;
        txtregmoney.Text = modelweixin.regmoney.ToString();
        txtyaoqingmoney.Text = modelweixin.yaoqingmoney.ToString();
        txtwelcome.Text = modelweixin.welcome;
        txthaibaobg.Text = modelweixin.haibaobg;
        txtlogo.Text = modelweixin.logo;
        txtapikey.Text = modelweixin.apikey;
        txtpartner.Text = modelweixin.partner;
        txtcallhaibaotxt.Text = modelweixin.callhaibaotxt;
        txtsenderName.Text = modelweixin.senderName;
        txtwishingWord.Text = modelweixin.wishingWord;
        txtcertpath.Text = modelweixin.certpath.Trim();

        ckregmoneymessage.Checked = modelweixin.regmoneymessage;
        ckyaoqingregmessage.Checked = modelweixin.yaoqingregmessage;
        ckyaoqingregmoneymessage.Checked = modelweixin.yaoqingregmoneymessage;
        txtregmoneymessageText.Text = modelweixin.regmoneymessageText;
        txtyaoqingregmessageText.Text = modelweixin.yaoqingregmessageText;
        txtyaoqingregmoneymessageText.Text = modelweixin.yaoqingregmoneymessageText;

        txtshopticheng.Text = modelweixin.shopticheng;
        radshoptichengtime.SelectedValue = modelweixin.shoptichengtime.ToString();
        // Message texts are stored encoded and decoded only for display; btnSubmit_Click applies
        // Encode to the same fields.
        txtshoporderstxt.Text = D.Common.Function.Decode(modelweixin.shoporderstxt);
        txtshoppaytxt.Text = D.Common.Function.Decode(modelweixin.shoppaytxt);
        txtshopfahuotxt.Text = D.Common.Function.Decode(modelweixin.shopfahuotxt);
        txtshopshouhuotxt.Text = D.Common.Function.Decode(modelweixin.shopshouhuotxt);
        txtshopxiaoshoutxt.Text = D.Common.Function.Decode(modelweixin.shopxiaoshoutxt);
        txtshopshourutxt.Text = D.Common.Function.Decode(modelweixin.shopshourutxt);

        txtadminopen.Text = D.Common.Function.Decode(modelweixin.adminopen);
        txtreceiveregmessage.Text = D.Common.Function.Decode(modelweixin.receiveregmessage);
        txtreceiveordermessage.Text = D.Common.Function.Decode(modelweixin.receiveordermessage);
        txtreceivepaymessage.Text = D.Common.Function.Decode(modelweixin.receivepaymessage);
        txtreceiveshouhuomessage.Text = D.Common.Function.Decode(modelweixin.receiveshouhuomessage);

        
    }
    /// <summary>
    /// Copies each control back into the model in the order GetShow filled them, then saves and
    /// reports success.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        modelweixin.appid = txtappid.Text.Trim();
        modelweixin.appsercet = txtappsercet.Text.Trim();
        modelweixin.token = txttoken.Text.Trim();
        modelweixin.apikey = txtapikey.Text.Trim();
        modelweixin.partner = txtpartner.Text.Trim();
        // Each number box and numeric list must hold an integer; int.Parse throws on anything
        // else, and then the save below is not reached.
        modelweixin.usermodel = int.Parse(dropUserModel.SelectedValue);
        modelweixin.codescale = int.Parse(txtcodescale.Text);
        modelweixin.codeversion = int.Parse(txtcodeversion.Text);
        modelweixin.codexy = txtcodexy.Text;
        modelweixin.codelogo = int.Parse(radcodelogo.SelectedValue);
        modelweixin.userface = int.Parse(raduserface.SelectedValue);
        modelweixin.userfacewh = txtuserfacewh.Text;
        modelweixin.userfacexy = txtuserfacexy.Text;
        modelweixin.showtext = int.Parse(radshowtext.SelectedValue);
        modelweixin.textfontsize = int.Parse(textfontsize.Text);
        modelweixin.textfontname = droptextfontname.SelectedValue;
        modelweixin.textfontcolor = textfontcolor.Text;
        // Accepts "True" or "False" in any letter case, the strings GetShow produced from the
        // stored bool.
        modelweixin.textbold = bool.Parse(radtextbold.SelectedValue);
        modelweixin.textxy = textxy.Text;
        modelweixin.regmoney = int.Parse(txtregmoney.Text);
        modelweixin.yaoqingmoney = int.Parse(txtyaoqingmoney.Text);
        modelweixin.welcome = txtwelcome.Text;
        modelweixin.haibaobg = txthaibaobg.Text;
        modelweixin.logo = txtlogo.Text;
        modelweixin.callhaibaotxt = txtcallhaibaotxt.Text.Trim();
        modelweixin.senderName = txtsenderName.Text.Trim();
        modelweixin.wishingWord = txtwishingWord.Text.Trim();
        modelweixin.certpath = txtcertpath.Text.Trim();

        // The three switches are read straight from their check boxes; their texts are trimmed.
        modelweixin.regmoneymessage = ckregmoneymessage.Checked;
        modelweixin.yaoqingregmessage = ckyaoqingregmessage.Checked;
        modelweixin.yaoqingregmoneymessage = ckyaoqingregmoneymessage.Checked;
        modelweixin.regmoneymessageText = txtregmoneymessageText.Text.Trim();
        modelweixin.yaoqingregmessageText = txtyaoqingregmessageText.Text.Trim();
        modelweixin.yaoqingregmoneymessageText = txtyaoqingregmoneymessageText.Text.Trim();

        modelweixin.shopticheng = txtshopticheng.Text.Trim();
        modelweixin.shoptichengtime = int.Parse(radshoptichengtime.SelectedValue);
        // Encode is the counterpart of the Decode calls in GetShow, so these texts round-trip
        // through the form unchanged.
        modelweixin.shoporderstxt = D.Common.Function.Encode(txtshoporderstxt.Text);
        modelweixin.shoppaytxt = D.Common.Function.Encode(txtshoppaytxt.Text);
        modelweixin.shopfahuotxt = D.Common.Function.Encode(txtshopfahuotxt.Text);
        modelweixin.shopshouhuotxt = D.Common.Function.Encode(txtshopshouhuotxt.Text);
        modelweixin.shopxiaoshoutxt = D.Common.Function.Encode(txtshopxiaoshoutxt.Text);
        modelweixin.shopshourutxt = D.Common.Function.Encode(txtshopshourutxt.Text);

        modelweixin.adminopen = D.Common.Function.Encode(txtadminopen.Text);
        modelweixin.receiveregmessage = D.Common.Function.Encode(txtreceiveregmessage.Text);
        modelweixin.receiveordermessage = D.Common.Function.Encode(txtreceiveordermessage.Text);
        modelweixin.receivepaymessage = D.Common.Function.Encode(txtreceivepaymessage.Text);
        modelweixin.receiveshouhuomessage = D.Common.Function.Encode(txtreceiveshouhuomessage.Text);
        // The success message follows the save directly; it is reached only when every parse above
        // succeeded.
        bllweixin.SetSite(modelweixin);
        D.Common.Function.AdminMsg(1, "<li>成功设置微信参数</li><li><a href='weixin/site.aspx'>返回微信参数设置页面</a></li>");
    }
}

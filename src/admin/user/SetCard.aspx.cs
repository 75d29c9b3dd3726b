/*
 * Admin page that creates a batch of member recharge cards. On first load it sets the skin
 * stylesheet, shows the point name and unit from the site settings, and defaults the expiry date
 * to one year ahead. The button handler parses the form into one card model and adds cardNum
 * cards, building each number and password with bllCard.GetNumber from the entered values and a
 * 1-based index.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Threading;
using D.BLL;
using D.Model;
using D.Common;

///创建会员充值卡
public partial class admin_user_SetCard : System.Web.UI.Page, IRequiresSessionState
{

    B_Admin bllAdmin = new B_Admin();
    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();
    B_Card bllCard = new B_Card();
    /// <summary>
    /// One card model is shared by every Add in the loop, so all cards get the same value fields
    /// and only Number and PassWord change per pass.
    /// </summary>
    M_Card modelCard = new M_Card();

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Card");
        // Defaults are set only on the first load, so a postback keeps what the admin typed.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            modelSiteUser = bllSiteUser.GetModel();
            Literal1.Text = modelSiteUser.PointName;
            Literal2.Text = modelSiteUser.PointUnit;
            txtExpireTime.Text = System.DateTime.Now.AddYears(1).ToString("yyyy-MM-dd");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string num = txtNumber.Text;
        string PassWrod = string.Empty;
        // int.Parse throws on empty or non-numeric text; a count of zero or less skips the loop
        // and still shows the success message.
        int cardNum = int.Parse(txtCardNum.Text.Trim());
        #region 赋值操作
        modelCard.ParValue = decimal.Parse(txtParValue.Text.Trim());
        modelCard.Point = int.Parse(txtPoint.Text.Trim());
        modelCard.Money = int.Parse(txtMoney.Text.Trim());
        modelCard.Expire = int.Parse(txtExpire.Text.Trim());
        modelCard.ExpireTime = DateTime.Parse(txtExpireTime.Text);
        modelCard.UserId = 0;
        modelCard.State = 0;
        #endregion


        for (int i = 0; i < cardNum; i++)
        {
            PassWrod = bllCard.GetNumber(num, i + 1);
            if (!bllCard.Exists(PassWrod))
            {
                modelCard.Number = PassWrod;
                Thread.Sleep(20);
                modelCard.PassWord = bllCard.GetNumber(txtPassWord.Text.Trim(), i + 1);
                bllCard.Add(modelCard);
            }
            else
            {
                // Undoing the increment makes the next pass retry the same index.
                i--;
            }
        }

        Function.AdminMsg(1, "<li>成功创建充值卡</li><li><a href='user/CardList.aspx'>返回充值卡管理</a> <a href='user/setcard.aspx'>继续创建</a></li>");
    }
}

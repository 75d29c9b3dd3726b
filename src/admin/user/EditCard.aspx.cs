/*
 * Edits one recharge card record, chosen by the Id query value, after a login check for the Card
 * right. On the first load it shows the point name and unit from the site user settings. When Id
 * is nonzero it also fills the form from the stored card. The save button parses every field back
 * into a card model and updates the record.
 */
using System;
using D.Common;

public partial class admin_user_EditCard : System.Web.UI.Page
{
    D.BLL.B_Card bllCard = new D.BLL.B_Card();
    D.Model.M_Card modelCard = new D.Model.M_Card();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    /// <summary>
    /// Card id from the query string. It is 0 when missing or not an integer, and then the form is
    /// not filled.
    /// </summary>
    int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Card");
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
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            modelSiteUser = bllSiteUser.GetModel();
            Literal1.Text = modelSiteUser.PointName;
            Literal2.Text = modelSiteUser.PointUnit;
            if (Id != 0) GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Each parse throws on empty or malformed text. Money is read as an integer, while
        // ParValue is read as a decimal.
        modelCard.ParValue = decimal.Parse(txtParValue.Text.Trim());
        modelCard.Point = int.Parse(txtPoint.Text.Trim());
        modelCard.Money = int.Parse(txtMoney.Text.Trim());
        modelCard.Expire = int.Parse(txtExpire.Text.Trim());
        // Parsed untrimmed in the current culture, the same culture GetShow uses to write the
        // value as a short date.
        modelCard.ExpireTime = DateTime.Parse(txtExpireTime.Text);
        modelCard.PassWord = txtPassWord.Text.Trim();
        // Id comes from the query string on this postback too, because Page_Load reads it on every
        // request.
        modelCard.Id = Id;

        bllCard.Update(modelCard);

        D.Common.Function.AdminMsg(1, "<li>成功修改充值卡</li><li><a href='user/CardList.aspx'>返回充值卡管理</a> <a href='user/setcard.aspx'>继续创建</a></li>");
    }

    private void GetShow()
    {
        modelCard = bllCard.GetModel(Id);
        LitCardNum.Text = modelCard.Number;
        txtPassWord.Text = modelCard.PassWord;
        txtParValue.Text = modelCard.ParValue.ToString();
        txtPoint.Text = modelCard.Point.ToString();
        txtExpire.Text = modelCard.Expire.ToString();
        txtMoney.Text = modelCard.Money.ToString();
        txtExpireTime.Text = modelCard.ExpireTime.ToShortDateString();
    }
}

/*
 * Displays the final payment result that the 99bill handler redirects to. The form value picks the
 * gateway branch, which reads the order number and amount and sets the logo. The msg value picks
 * the success, failure or unknown text, and home and user-centre links are added.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.Common;
using D.BLL;
using D.Model;

public partial class user_shop_ShowResult : System.Web.UI.Page
{
    /// <summary>
    /// form and msg stay empty when their query values are absent. Then no gateway branch matches
    /// and the result reads as unknown.
    /// </summary>
    string form = string.Empty;
    string msg = string.Empty;
    string OrderNum = string.Empty;
    string TatalMoney = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["form"]))
        {
            try
            {
                form = Request.QueryString["form"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["msg"]))
        {
            try
            {
                msg = Request.QueryString["msg"];
            }
            catch { }
        }

        if (!IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/css.css");

            switch (form.ToLower())
            {
                case "99bill":
                    {
                        Page.Title = "快钱支付结果页—powered by ObriLin";
                        // A missing orderId or orderAmount makes ToString throw.
                        OrderNum = Request["orderId"].ToString().Trim();
                        // Divided by 100 and shown with two decimals, so 1050 displays as 10.50.
                        TatalMoney = ((decimal.Parse(Request["orderAmount"].ToString().Trim()) / 100)).ToString("0.00");
                        Image1.ImageUrl = "../images/shop/99bill_logo.gif";
                        break;
                    }
            }

            // HTML-encoded before display because the value comes from the request.
            LitOrderNum.Text = HttpUtility.HtmlEncode(OrderNum);
            switch (msg.ToLower())
            {
                case "true":
                    LitResult.Text = "恭喜您，订单支付成功";
                    LitMoney.Visible = true;
                    // TatalMoney stays empty unless the 99bill branch ran.
                    LitMoney.Text = "本次交易金额：￥" + TatalMoney;
                    break;
                case "false":
                    LitResult.Text = "很抱歉，订单支付失败";
                    break;
                default:
                    LitResult.Text = "未知状态";
                    break;
            }
            LitInfo.Text = "<a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a> <span style=\"margin-left:20px;\"><a href=\"../main.aspx\">进入用户中心</a></span>";
        }
    }
}

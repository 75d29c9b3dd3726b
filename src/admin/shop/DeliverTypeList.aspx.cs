/*
 * Lists shop delivery types after the DeliverType shop permission check. The repeater shows every
 * type from GetAll. Its Del, Default and Disabled commands act on the row's id and then rebind the
 * full list. While binding, the default type's Default, Disabled and LinkButton2 links are
 * switched off, and the Disabled link's caption follows the stored flag.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace D.WebSite
{
    public partial class admin_shop_DeliverTypeList : System.Web.UI.Page
    {
        D.Shop.BLL.B_ShopDeliverType bllShopDeliverType = new D.Shop.BLL.B_ShopDeliverType();
        D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();//检查管理员的登录问题
        D.Shop.Model.M_ShopDeliverType modelShopDeliverType = new D.Shop.Model.M_ShopDeliverType();
        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLoginForShopPower("DeliverType");//检查管理员的登录问题

            if (!Page.IsPostBack)
            {
                this.CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");

                this.P_Go.ImageUrl = "../images/p_go.gif";
                DeliverTypeBind();
            }
        }
        /// <summary>
        /// 数据绑定
        /// </summary>
        void DeliverTypeBind()
        {
            RepDeliverType.DataSource = bllShopDeliverType.GetAll();
            RepDeliverType.DataBind();
        }

        /// <summary>
        /// 命令处理
        /// </summary>
        protected void RepDeliverType_ItemCommand(object sender, RepeaterCommandEventArgs e)
        {
            // The command argument must be the integer id of the delivery type; a non-numeric
            // value makes int.Parse throw.
            int id = int.Parse(e.CommandArgument.ToString());
            switch (e.CommandName)
            {
                case "Del"://删除
                    bllShopDeliverType.Delete(id);
                    break;
                case "Default"://设为默认
                    bllShopDeliverType.SetDefault(id);
                    break;
                case "Disabled"://启用禁用
                    // The toggle loads the record first; if the id is not found, nothing is
                    // changed, but the list is still rebound.
                    modelShopDeliverType = bllShopDeliverType.GetModel(id); if (modelShopDeliverType == null) { break; }

                    // Stores the opposite of the current IsDisabled value.
                    if (modelShopDeliverType.IsDisabled) { bllShopDeliverType.SetDisabled(id, false); }
                    else { bllShopDeliverType.SetDisabled(id, true); }

                    break;
            }
            // Every command ends with a full rebind, so the list shows the changed rows.
            DeliverTypeBind();
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        protected void RepDeliverType_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRow r = ((DataRowView)e.Item.DataItem).Row;

                // IsDefault is parsed from its text form, so it must be True or False. The default
                // type's Default, Disabled and LinkButton2 links are disabled, so it cannot be
                // changed through them.
                if (bool.Parse(r["IsDefault"].ToString()))
                {
                    ((LinkButton)e.Item.FindControl("Default")).Enabled = false;
                    ((LinkButton)e.Item.FindControl("Disabled")).Enabled = false;
                    ((LinkButton)e.Item.FindControl("LinkButton2")).Enabled = false;
                }
                else
                {
                    ((LinkButton)e.Item.FindControl("Default")).Enabled = true;
                }


                // The caption mirrors IsDisabled: "禁用" (disabled) when true, "启用" (enabled) when
                // false.
                if (bool.Parse(r["IsDisabled"].ToString()))
                {
                    ((LinkButton)e.Item.FindControl("Disabled")).Text = "禁用";
                }
                else
                {
                    ((LinkButton)e.Item.FindControl("Disabled")).Text = "启用";
                }
            }
        }
    }
}

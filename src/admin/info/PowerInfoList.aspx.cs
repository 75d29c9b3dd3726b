/*
 * Lists the user power records in a repeater and deletes a record when a row raises the "Del"
 * command. Page_Load checks the login first. On the first request it sets the skin stylesheet and
 * binds the list. Every item command ends by rebinding from the data layer, so a deleted row
 * disappears from the list at once.
 */
namespace ObriLin.ADMIN {
    using System;
    using D.BLL;
    using D.Common;
 
    public partial class admin_info_PowerInfoList : System.Web.UI.Page {

		#region 加载页面
        protected void Page_Load(object sender, EventArgs e) {
            bllAdmin.CheckIsLogin();
            if (!this.Page.IsPostBack) {
                CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
                P_Go.ImageUrl = "../images/p_go.gif";
                UserPowerInfoBind();
            }
        }
		#endregion


		#region 绑定信息
        private void UserPowerInfoBind() {
            RepPowerInfo.DataSource = bllUserPowerInfo.GetAll();
            RepPowerInfo.DataBind();
        }
		#endregion


		#region 删除操作
        protected void RepPowerInfo_ItemCommand(object sender, System.Web.UI.WebControls.RepeaterCommandEventArgs e) {
            // CommandArgument must be an integer record id, because int.Parse throws before the
            // switch is reached.
            int sid = int.Parse(e.CommandArgument.ToString());
            string CommandName = e.CommandName;
            switch (CommandName) {
                case "Del":
                    bllUserPowerInfo.Delete(sid);
                    break;
            }
            // The list is rebound even for command names other than "Del", so the repeater always
            // reflects the stored data.
            UserPowerInfoBind();
        }
		#endregion


		#region 权限类型
        /// <summary>
        /// Maps the stored codes "1" and "2" to display labels. Any other value, including null,
        /// returns an empty string.
        /// </summary>
        public string PowerType(string PowerType) {
            string PowerTypeName = string.Empty;
            switch (PowerType) {
                case "1":
                    PowerTypeName = "只判断登录";
                    break;
                case "2":
                    PowerTypeName = "判断用户组";
                    break;
            }
            return PowerTypeName;
        }
		#endregion


        #region ------------------


        private B_Admin bllAdmin = new B_Admin();
        B_UserPowerInfo bllUserPowerInfo = new B_UserPowerInfo();


	#endregion
    }
}

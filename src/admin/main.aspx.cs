/*
 * Builds the admin frameset page. After the login check it sets the skin stylesheet and the fixed
 * info and link frames. It then chooses the left frame from the admin's power group: the group
 * gives an iframe id, and the first child row of that iframe names the left page file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Model;

    public partial class admin_main : System.Web.UI.Page
    {
        B_Admin bllAdmin=new B_Admin();
        D.Model.M_Admin modelAdmin=new D.Model.M_Admin();
        B_PowerGroup bllPowerGroup = new B_PowerGroup();
        D.Model.M_PowerGroup modelPowerGroup = new D.Model.M_PowerGroup();
        B_Iframe bllIframe = new B_Iframe();
        M_Iframe modelIframe = new M_Iframe();
        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLogin();
            CssName.Attributes.Add("href", "css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            InfoFrame.Attributes.Add("src", "info.aspx");
            Link.Attributes.Add("src", "iframe/Link.aspx");
            modelAdmin = bllAdmin.GetLoginModel();
            int id = modelAdmin.GroupId;
            // An admin with IsCustomPower finds the power group by their own PowerId instead of
            // GroupId.
            if (modelAdmin.IsCustomPower)
            {
                id = modelAdmin.PowerId;
            }
            modelPowerGroup = bllPowerGroup.GetModel(id);
            if (modelPowerGroup != null)
            {
                int iframeId = modelPowerGroup.IframeId;
                modelIframe = bllIframe.GetModel(iframeId);
                if (modelIframe != null)
                {
                    DataTable dt = new DataTable();
                    dt = bllIframe.GetChild(iframeId);
                    if (dt.Rows.Count > 0)
                    {
                        // For example, iframe 3 whose first child row has Id 12 gives
                        // iframe/Left_3_12.aspx. If the group, the iframe or its children are not
                        // found, no src is added to LeftFrame here.
                        LeftFrame.Attributes.Add("src", "iframe/Left_" + iframeId + "_" + dt.Rows[0]["Id"].ToString() + ".aspx");
                    }
                }
            }


        }
    }

/*
 * Lists, in a repeater, the child specials of the ParentId given in the query string, shows a
 * breadcrumb of its ancestors and handles delete commands. ParentId 0 shows the top level; it is
 * also the value used when the query value is missing or not a number.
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
using D.Common;

//专题管理页面
public partial class admin_special_specialList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();

    B_Special bllSpecial = new B_Special();
    M_Special modelSpecial = new M_Special();
    private int ParentId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                // A non-numeric value is swallowed, and ParentId stays 0.
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (ParentId != 0)
            {
                string strNav = string.Empty;
                // GetParentColId returns a comma-separated chain of ids. Each id is loaded to
                // build one " >> " link.
                string sSpecialId = bllSpecial.GetParentColId(ParentId, true);
                string[] aryId = sSpecialId.Split(',');
                for (int i = 0; i < aryId.Length; i++)
                {
                    modelSpecial = bllSpecial.GetModel(int.Parse(aryId[i].ToString()));
                    strNav += " >> <a href=\"ColumnList.aspx?ParentId=" + modelSpecial.Id + "\">" + modelSpecial.CnName + "</a>";
                }
                LitList.Text = strNav;
            }

            SpecialBind();
        }
    }

    #region 绑定专题列表
    private void SpecialBind()
    {
        RepSpecial.DataSource = bllSpecial.GetList(this.ParentId, false);
        RepSpecial.DataBind();
    }
    #endregion

    protected void RepSpecial_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            // The command argument carries the special id.
            int SpecialId = System.Convert.ToInt32(e.CommandArgument);
            bllSpecial.Delete(SpecialId);
        }
        // Runs for any command, so the list is rebound after a delete.
        SpecialBind();
    }

}

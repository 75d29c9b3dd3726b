/*
 * Lists every domain record in a repeater. Row commands delete, generate, refresh the cache of, or
 * duplicate one site, and the list is rebound after each command. The two buttons apply generation
 * or cache refresh to every checked row, reading each row's Id from its Literal1 text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;
/// <summary>
/// 站点列表
/// </summary>
public partial class admin_siteweb_sitelist : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Domain bllDomain = new D.BLL.B_Domain();
    private D.Model.M_Domain modelDomain = new D.Model.M_Domain();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Bind();
        }
    }
    private void Bind()
    {
        RepDomain.DataSource = bllDomain.GetAll();
        RepDomain.DataBind();
    }
    protected void RepDomain_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // CommandArgument must hold the row's integer Id.
        int ID = int.Parse(e.CommandArgument.ToString());
        // Lower-casing makes command names match regardless of case.
        switch (e.CommandName.ToLower())
        {
            case "del":
                bllDomain.Delete(ID);
                break;
            case "create":
                bllDomain.CreateSite(ID);
                Function.AdminMsg(1, "<li>成功生成站点</li><li><a href='siteweb/sitelist.aspx'>返回站点列表</a></li>");
                break;
            case "cache":
                bllDomain.UpdateCache(ID);
                Function.AdminMsg(1, "<li>成功更新站点缓存</li><li><a href='siteweb/sitelist.aspx'>返回站点列表</a></li>");
                break;
            case "copy":
                // Duplicates the record under the name "<name>_复制". The stored password passes
                // through unchanged, so the copy keeps the already encoded value.
                modelDomain = bllDomain.GetModel(ID);
                string Name = modelDomain.Name;
                string pwd = modelDomain.DataPassword;
                modelDomain.Name=Name + "_复制"; modelDomain.DataPassword = pwd;
                bllDomain.Add(modelDomain);
                Function.AdminMsg(1, "<li>成功复制站点</li><li><a href='siteweb/sitelist.aspx'>返回站点列表</a></li>");
                break;
        }
        // Rebinds after every command so deletions and copies appear in the list.
        Bind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // When the list is empty, nothing runs and no message is shown.
        if (RepDomain.Items.Count > 0)
        {
            for (int i = 0; i < RepDomain.Items.Count; i++)
            {
                if (((CheckBox)RepDomain.Items[i].FindControl("CheckBox1")).Checked)
                {
                    // The Id comes from the row's Literal1 text and must parse as an integer.
                    bllDomain.CreateSite(int.Parse(((Literal)RepDomain.Items[i].FindControl("Literal1")).Text));
                }
            }
            Function.AdminMsg(1, "<li>成功生成选中站点</li><li><a href='siteweb/sitelist.aspx'>返回站点列表</a></li>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {

        if (RepDomain.Items.Count > 0)
        {
            for (int i = 0; i < RepDomain.Items.Count; i++)
            {
                if (((CheckBox)RepDomain.Items[i].FindControl("CheckBox1")).Checked)
                {
                    // Same per-row selection as Button1_Click, but refreshes each checked site's
                    // cache instead of generating it.
                    bllDomain.UpdateCache(int.Parse(((Literal)RepDomain.Items[i].FindControl("Literal1")).Text));
                }
            }
            Function.AdminMsg(1, "<li>成功更新选中站点缓存</li><li><a href='siteweb/sitelist.aspx'>返回站点列表</a></li>");
        }
    }
}

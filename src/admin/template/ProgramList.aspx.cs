/*
 * Lists template program records in a repeater, after an admin login check for "TemplateProgram",
 * and handles the per-row delete and "use" commands. Each command calls the business layer and
 * then rebinds the whole list, so the page shows the state after the change. During binding, rows
 * whose IsUse column reads "true" or "1" get both link buttons disabled. Every other row gets a
 * confirm prompt on its delete button. GetImg is a helper the markup can call to build a sized
 * thumbnail tag for an uploaded user image.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_template_ProgramList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_TemplateProgram bllTemplateProgram = new D.BLL.B_TemplateProgram();


    
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("TemplateProgram");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            BindDataProgram();
        }
    }
    private void BindDataProgram()
    {
        RepTemplate.DataSource = bllTemplateProgram.GetAll();
        RepTemplate.DataBind();
    }

    protected void RepTemplate_Delete(object sender, RepeaterCommandEventArgs e)
    {
        // Convert.ToInt32 throws on non-numeric text, so the argument must be a numeric id.
        int dbparam = Convert.ToInt32(e.CommandArgument);
        // Lowercased so "Delete" and "delete" reach the same case. Any unknown command name skips
        // the switch and only rebinds.
        string command = e.CommandName.ToLower();

        switch (command)
        {
            case "delete":
                {
                    bllTemplateProgram.Delete(dbparam);
                    break;
                }
            case "use":
                {
                    bllTemplateProgram.SetIsUse(dbparam);
                    break;
                }
        }
        BindDataProgram();
    }
    protected void RepTemplate_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView drv = (DataRowView)e.Item.DataItem;
            DataRow dr = drv.Row;

            // IsUse may come back as a boolean ("True") or as a number ("1"), so both text forms
            // are checked.
            if(dr["IsUse"].ToString().ToLower()=="true" || dr["IsUse"].ToString()=="1")
            {
                ((LinkButton)e.Item.FindControl("lnkDelete")).Enabled = false;
                ((LinkButton)e.Item.FindControl("LinkButton1")).Enabled = false;
            }
            else
            {
                ((LinkButton)e.Item.FindControl("lnkDelete")).OnClientClick ="return confirm('确定删除该条记录吗?')";
            }

        }
    }

    public string GetImg(string img)
    {
        // Builds the file path as application root + upload folder + "/user/" + img, then maps it
        // to disk.
        string imgurl = Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + D.Common.Function.GetUploadFolder() + "/user/" + img);
        
        // A missing file gives an empty string, so the markup renders nothing for that row.
        if (System.IO.File.Exists(imgurl))
        {
            using (System.Drawing.Image originalImage = System.Drawing.Image.FromFile(imgurl))
            {
                System.Drawing.Size thumbnailSize;
                thumbnailSize = new System.Drawing.Size();

                // The image is opened only to read its width and height, which NewSize turns into
                // a size bounded by 120 by 120. The image is disposed before the tag is returned.
                thumbnailSize = D.BLL.B_UpLoadPic.NewSize(120, 120, originalImage.Width, originalImage.Height);
                return "<img src=\""+D.Common.Param.ApplicationRootPath + "/" + D.Common.Function.GetUploadFolder() + "/user/" + img + "\" width=\"" + thumbnailSize.Width + "\" height=\"" + thumbnailSize.Height + "\">";
            }
        }
        else
            return "";
    }
}

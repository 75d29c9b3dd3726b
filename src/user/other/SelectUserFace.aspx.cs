/*
 * Shows the avatar images under /user/images/userface/ in a DataList. Each image is scaled to fit
 * a 115 by 115 box and paired with a checkbox whose click calls the client-side sel function with
 * the file name. Page_Load checks the login, keeps ControlId from the query string for the markup
 * and binds the list on first load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_other_SelectUserFace : System.Web.UI.Page
{
    D.BLL.B_DirFolder bllDirFolder = new D.BLL.B_DirFolder();
    /// <summary>
    /// The query value ControlId, protected so the page markup can read it; it stays empty when
    /// absent.
    /// </summary>
    protected string ControlId = string.Empty;
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            DataBindList("/user/images/userface/", "");
        }
    }
    /// <summary>
    /// Lists the folder through ListFolder, then sorts by type descending first and by name or by
    /// the given order column second.
    /// </summary>
    private void DataBindList(string dirpath, string order)
    {
        DataTable dt = new DataTable();
        dt = bllDirFolder.ListFolder(dirpath, "/user/images/userface/");
        DataView dv = new DataView(dt);
        if (order == "")
            dv.Sort = "type desc,name";
        else
            dv.Sort = "type desc," + order;
        DataList1.DataSource = dv;
        DataList1.DataBind();
    }
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Header, footer and separator items carry no data row, so only item rows are filled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow rowv = ((DataRowView)e.Item.DataItem).Row;
            string filePath = rowv["url"].ToString();
            try
            {
                // Reads the file from disk to get its size, and NewSize scales that into the 115
                // by 115 box. Any failure, such as a file that is not an image, skips the sizing
                // and leaves the control's own width and height.
                System.Drawing.Image img = System.Drawing.Image.FromFile(Server.MapPath(filePath));
                System.Drawing.Size PicSize = new System.Drawing.Size();
                PicSize = D.BLL.B_UpLoadPic.NewSize(115, 115, img.Width, img.Height);
                ((Image)e.Item.FindControl("UserFace")).Width = PicSize.Width;
                ((Image)e.Item.FindControl("UserFace")).Height = PicSize.Height;
            }
            catch { }
            ((Image)e.Item.FindControl("UserFace")).ImageUrl = filePath;
            ((CheckBox)e.Item.FindControl("CheckBox1")).Attributes.Add("onclick", "sel('" + rowv["name"].ToString() + "')");
        }
    }
}

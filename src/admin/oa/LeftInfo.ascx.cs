/*
 * Binds the user control's RepInfoModel repeater on every load, including postbacks, to the rows
 * of bllInfoModel.GetList() whose ModelType column equals 4.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using System.Data.SqlClient;
using ThoughtWorks.QRCode.Codec;

public partial class admin_oa_LeftInfo : System.Web.UI.UserControl
{
    #region 初始化
    B_UserModel bllUserModel = new B_UserModel();
    B_InfoModel bllInfoModel = new B_InfoModel();

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        ModelBind();
    }

    private void ModelBind()
    {
        DataTable dt = new DataTable();
        dt = bllInfoModel.GetList();
        DataView dv = new DataView(dt);
        // The filter runs on a DataView over the full list, and ToTable copies only the matching
        // rows into a new table for the repeater.
        dv.RowFilter = "ModelType=4";
        RepInfoModel.DataSource = dv.ToTable();
        RepInfoModel.DataBind();
    }
}

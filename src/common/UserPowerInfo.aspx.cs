/*
 * Writes the HTML for one user-permission entry applied to one record. The entry named by
 * PowerInfoId gives a table name, and that name finds the content model. The InfoId record is then
 * read from that model's table, and both go to GetHtml, whose output is written straight to the
 * response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class common_UserPowerInfo : System.Web.UI.Page
{
    int PowerInfoId;
    int InfoId;

    D.BLL.B_UserPowerInfo bllUserPowerInfo = new D.BLL.B_UserPowerInfo();
    D.Model.M_UserPowerInfo modelUserPowerInfo = new D.Model.M_UserPowerInfo();

    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();

    D.BLL.B_Info bllInfo = new D.BLL.B_Info();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        //获得参数
        if (!string.IsNullOrEmpty(Request.QueryString["PowerInfoId"]))
        {
            try
            {
                PowerInfoId = int.Parse(Request.QueryString["PowerInfoId"]);
            }
            catch { } 
        }
        if (!string.IsNullOrEmpty(Request.QueryString["InfoId"]))
        {
            try
            {
                InfoId = int.Parse(Request.QueryString["InfoId"]);
            }
            catch { }
        }

        // If either lookup returns null, nothing is written; unparsable ids stay 0.
        modelUserPowerInfo = bllUserPowerInfo.GetModel(PowerInfoId);
        if (modelUserPowerInfo != null)
        {
            modelInfoModel = bllInfoModel.GetModel(modelUserPowerInfo.TableName);
            if (modelInfoModel != null)
            {
                // dr can be null when no record has InfoId; it is passed on unchecked.
                DataRow dr = bllInfo.GetInfo(modelInfoModel.TableName, "Id", InfoId);
                Response.Write(bllUserPowerInfo.GetHtml(PowerInfoId, dr, true));
            }
        }
    }
}

/*
 * Counts one view of a record and answers with a script that writes the new total. Page_Load reads
 * ModelId and Id from the query string and looks up the model to get its table name. It then loads
 * the record's row and adds one to Click. When LastClickTime is present, it also sets the period
 * counters and LastClickTime in one built update; otherwise it calls UpdateNum. The total sent
 * back is taken from the row read before the update.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class common_PageClick : System.Web.UI.Page
{
    /// <summary>
    /// These stay 0 when the query value is missing or is not an integer, because parse failures
    /// are swallowed.
    /// </summary>
    int ModelId;
    int Id;

    D.BLL.B_Create bllCreate = new D.BLL.B_Create();

    D.BLL.B_Info bllInfo = new D.BLL.B_Info();

    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();

    D.BLL.B_Model bllModel = new D.BLL.B_Model();

    protected void Page_Load(object sender, EventArgs e)
    {
        //获得参数
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { } 
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        // Response.End stops the page here, so the later steps never see a null model or a null
        // row.
        if (modelInfoModel == null)
            Response.End();

        System.Data.DataRow drInfo = bllInfo.GetInfo(modelInfoModel.TableName, "Id", Id);
        if (drInfo == null)
            Response.End();

        if (bllCreate.CheckColumn(drInfo, "Click"))
        {
            if (bllCreate.CheckColumn(drInfo, "LastClickTime"))
            {
                string sql = "update [" + modelInfoModel.TableName + "] set [Click]=[Click]+1";
                if (bllCreate.CheckColumn(drInfo, "DayClick")) //日点击
                    sql += ",[DayClick]=" + bllInfo.GetClick(drInfo, "dayclick");
                if (bllCreate.CheckColumn(drInfo, "WeekClick")) //周点击
                    sql += ",[WeekClick]=" + bllInfo.GetClick(drInfo, "weekclick");
                if (bllCreate.CheckColumn(drInfo, "MonthClick")) //月点击
                    sql += ",[MonthClick]=" + bllInfo.GetClick(drInfo, "monthclick");
                if (bllCreate.CheckColumn(drInfo, "QuarterClick")) //季点击
                    sql += ",[QuarterClick]=" + bllInfo.GetClick(drInfo, "quarterclick");
                sql += ",[LastClickTime]='" + DateTime.Now.ToString() + "'" + " where [Id]=" + Id;
                //1、增加总点击量
                //2、增加日点击量
                //3、增加周点击量
                //4、增加月点击量
                //5、增加季度点击量
                bllModel.ExistsSql(sql);
            }
            else
                bllInfo.UpdateNum(modelInfoModel.TableName, "Id", Id, "Click", 1);


            // This uses the count read before the update, so a stored 41 is written out as
            // document.write("42").
            int result = int.Parse(drInfo["Click"].ToString()) + 1;
            #region Ajax输出
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("document.write(\"" + result + "\")");
            // The script content type lets this page be loaded as a script whose output writes the
            // number in place.
            Response.AppendHeader("Content-type", "text/javascript; charset=utf-8");
            Response.Write(sb.ToString());
            #endregion
        }
    }
}

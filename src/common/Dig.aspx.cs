/*
 * Renders the vote widget for one field of one record: the model from ModelId gives a table name,
 * then the record row and the field definition are read from that table. The field's Content is a
 * comma-separated list of key=value pairs read by position, which supplies a switch, a vote limit,
 * two URL-encoded HTML templates and values used in the output. If the current user may still
 * vote, the first template is filled with ids, the count and a SetDig call; otherwise the second
 * template shows only the count. The result goes to Literal1, and B_Dig is registered for AjaxPro
 * calls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using D.Common;

public partial class common_Dig : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Literal Literal1;

    private D.BLL.B_Field bllField = new D.BLL.B_Field();
    private D.Model.M_Field modelField = new D.Model.M_Field();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    private D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    private D.BLL.B_VoteLimit bllVoteLimit = new D.BLL.B_VoteLimit();
    private D.Model.M_VoteLimit modelVoteLimit = new D.Model.M_VoteLimit();
    /// <summary>
    /// Record row whose column named by fieldName holds the stored count.
    /// </summary>
    private DataRow drInfo;
    protected int ModelId;//模型ID
    protected int Id;//信息ID
    protected string fieldName = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["fieldName"]))
        {
            try
            {
                fieldName = Request.QueryString["fieldName"];
            }
            catch
            { }
        }

        Response.Cache.SetNoStore();
        // A missing model, record or field leaves Literal1 untouched.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel != null)
        {
            string TableName = modelInfoModel.TableName;

            drInfo = bllInfo.GetInfo(TableName, "Id", Id);


            string body = string.Empty;
            if (drInfo != null)
            {
                DataRow drField = bllField.GetOneField(TableName, fieldName);
                if (drField != null)
                {
                    // Pairs are split on ',' then on '='; e.g. a sixth pair "x=0" yields "0",
                    // which switches the widget on. Any other value leaves body empty, and
                    // Literal1 still receives it.
                    if (drField["Content"].ToString().Split(new char[] { ',' })[5].Split(new char[] { '=' })[1].ToString() == "0")
                    {//判断开启顶踩功能

                        // Pair 0 is the vote limit handed to GetUserIsVote; a non-integer value
                        // throws here, as no try surrounds it.
                        int LimitNum = int.Parse(drField["Content"].ToString().Split(new char[] { ',' })[0].Split(new char[] { '=' })[1]);
                        //判断是否已投票
                        if (!bllVoteLimit.GetUserIsVote(TableName, Id, fieldName, LimitNum))
                        {

                            //取出HTML模版内容

                            body = D.Common.Function.UrlDecode(drField["Content"].ToString().Split(new char[] { ',' })[1].Split(new char[] { '=' })[1]);



                            //替换标签
                            body = Regex.Replace(body, "{ModelId}", modelInfoModel.ModelId.ToString(), RegexOptions.IgnoreCase);
                            // Placeholders match case-insensitively, so {id} or {ID} in the
                            // template are replaced too.
                            body = Regex.Replace(body, "{Id}", Id.ToString(), RegexOptions.IgnoreCase);
                            body = Regex.Replace(body, "{FieldName}", fieldName.ToString(), RegexOptions.IgnoreCase);
                            body = Regex.Replace(body, "{FieldName}", fieldName.ToString(), RegexOptions.IgnoreCase);

                            string strDigNum = string.Empty;


                            // Pair 4 equal to "1" shows the stored count; otherwise the span
                            // starts at 0. The span id joins model, record and field, e.g.
                            // ObriLin_Dig_3_15_Digg for model 3, record 15, field Digg.
                            if (drField["Content"].ToString().Split(new char[] { ',' })[4].Split(new char[] { '=' })[1] == "1")
                            {
                                strDigNum = "<span id=\"ObriLin_Dig_" + modelInfoModel.ModelId + "_" + Id + "_" + fieldName + "\">" + drInfo[fieldName].ToString() + "</span>";
                                body = Regex.Replace(body, "{DigNum}", strDigNum, RegexOptions.IgnoreCase);
                            }
                            else
                            {
                                strDigNum = "<span id=\"ObriLin_Dig_" + modelInfoModel.ModelId + "_" + Id + "_" + fieldName + "\">0</span>";
                                body = Regex.Replace(body, "{DigNum}", strDigNum, RegexOptions.IgnoreCase);
                            }

                            // Call placed at {SetDig}: model, record, field, the raw value of pair
                            // 3 and the application root path, each in single quotes.
                            string strSetDig = "SetDig('" + modelInfoModel.ModelId + "','" + Id + "','" + fieldName + "','" + drField["Content"].ToString().Split(new char[] { ',' })[3].Split(new char[] { '=' })[1] + "','" + D.Common.Param.ApplicationRootPath + "')";
                            body = Regex.Replace(body, "{SetDig}", strSetDig, RegexOptions.IgnoreCase);

                        }
                        else
                        {
                            // The template from pair 2 is used once the user has voted; {DigNum}
                            // gets the bare stored count, with no span and no SetDig.
                            body = D.Common.Function.UrlDecode(drField["Content"].ToString().Split(new char[] { ',' })[2].Split(new char[] { '=' })[1]);
                            body = Regex.Replace(body, "{DigNum}", drInfo[fieldName].ToString(), RegexOptions.IgnoreCase);
                        }
                    }


                    // Runs for every found field, so a disabled widget writes an empty string.
                    Literal1.Text = body;

                }
            }
        }

        // Runs on every request, even when nothing was rendered.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Dig));

    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
}

/*
 * Adds or edits one row of the survey table D_Survey_U_abc from an admin page. Page_Load reads Id
 * from the query string on every request, postbacks included. Button1_Click then builds a
 * name/value/type DataTable, which B_Model inserts when Id is 0 and updates otherwise.
 */
using D.BLL;
using D.BLL.Survey;
using D.Common;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

//在线投票登记表
public partial class admin_survey_set_abc : System.Web.UI.Page
{
    private B_Model bllModel = new B_Model();
    private B_Survey_ItemTitle bllSurveyItemTitle = new B_Survey_ItemTitle();
    private B_Info bllInfo = new B_Info();
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!String.IsNullOrEmpty(Request.QueryString["Id"])) //取得Request参数ID
        {
            try
            {
                // A non-numeric or out-of-range Id is swallowed and Id stays 0, so ?Id=x makes the
                // page act as an add form.
                Id = Int32.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            LitSurveyName.Text = "<a href=\"infolist.aspx?id=" + 1.ToString() + "\">【" + "abc" + "】投票记录</a>";
            if (Id != 0) GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        DataTable dt = new DataTable();
        // Each row describes one column: its name, its value and the SQL type string handed to the
        // model layer.
        dt.Columns.Add(new DataColumn("FieldName", typeof(String))); //添加字段名
        dt.Columns.Add(new DataColumn("FieldValue", typeof(String))); //添加字段值
        dt.Columns.Add(new DataColumn("FieldData", typeof(String))); //添加字段类型
        DataRow dr = null;
        
        dr = dt.NewRow();
        dr[0] = "UserId";
        // Saved records carry UserId 0 and an empty UserName.
        dr[1] = "0";
        dr[2] = "int";
        dt.Rows.Add(dr);
        
        
        dr = dt.NewRow();
        dr[0] = "UserName";
        dr[1] = string.Empty;
        dr[2] = "nvarchar";
        dt.Rows.Add(dr);
        
        
        dr = dt.NewRow();
        dr[0] = "ip";
        dr[1] = Function.GetIp();
        dr[2] = "nvarchar";
        dt.Rows.Add(dr);
        
        
        dr = dt.NewRow();
        dr[0] = "AddTime";
        // AddTime and UpdateTime both get the current time on every save, edits included.
        dr[1] = DateTime.Now;
        dr[2] = "datetime";
        dt.Rows.Add(dr);
        
        
        dr = dt.NewRow();
        dr[0] = "UpdateTime";
        dr[1] = DateTime.Now;
        dr[2] = "datetime";
        dt.Rows.Add(dr);
        
        
        // The Id row is added only when editing, giving UpdateInfoModel the key column it matches
        // on.
        if (Id != 0)
        {
            dr = dt.NewRow();
            dr[0] = "Id";
            dr[1] = Id;
            dr[2] = "int";
            dt.Rows.Add(dr);
        }
        if (Id == 0)
        {
            // The Id returned by AddInfoModel goes into the edit link of the success message.
            Id = bllModel.AddInfoModel("D_Survey_U_abc", dt);
            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='survey/infolist.aspx?Id=" + 1.ToString() + "'>返回信息列表</a> <a href='survey/set_abc.aspx?Id=" + Id + "'>修改信息</a> <a href='survey/set_abc.aspx'>继续添加信息</a></li>");
        }
        else
        {
            bllModel.UpdateInfoModel("D_Survey_U_abc", dt, "Id");
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='survey/infolist.aspx?Id=" + 1.ToString() + "'>返回信息列表</a> <a href='survey/set_abc.aspx?Id=" + Id + "'>修改信息</a> <a href='survey/set_abc.aspx'>继续添加信息</a></li>");
        }
    }
    private void GetShow()
    {
        // Looks up the record by Id in the same table; this runs only on first load with a nonzero
        // Id.
        bllInfo.GetInfo("D_Survey_U_abc", "Id", Id);
    }
}

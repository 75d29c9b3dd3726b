/*
 * Edits one user-grade scheme: a name, an enabled flag, a description and a list of grade entries.
 * The entries live as text in txtContent, one per comma-separated segment in the form
 * Name|Image|OrderId|Integral. Adding, editing and deleting rows rewrite that string, and
 * GradeBind parses it again into a grid sorted by OrderId. Button2_Click saves the scheme,
 * inserting when no Id was given and updating otherwise. With an Id on the first load, GetShow
 * fills the fields from the stored model before the grid is built.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using D.BLL;
using D.Common;
using D.Model;

public class admin_user_SetGrade : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected TextBox txtGradeName;
    protected RadioButtonList IsEnabled;
    protected ScriptManager ScriptManager1;
    protected TextBox txtContent;
    protected GridView GridView1;
    protected TextBox txtName;
    protected TextBox txtImage;
    protected TextBox txtOrderId;
    protected TextBox txtIntegral;
    protected Button Button1;
    protected Literal Literal2;
    protected UpdatePanel UpdatePanel1;
    protected TextBox txtDes;
    protected Button Button2;
    protected HtmlForm form1;

    private B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// A new table for each request; GradeBind adds its columns to it, so GradeBind must run at
    /// most once per request, and each handler calls it exactly once.
    /// </summary>
    private DataTable dt = new DataTable();
    private int Id;
    private B_UserGrade bllUserGrade = new B_UserGrade();
    private M_UserGrade modelUserGrade = new M_UserGrade();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("UserGrade");
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            // A missing or non-numeric Id leaves 0, which makes Button2_Click add a new scheme
            // instead of updating.
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // GetShow runs before GradeBind so the grid is built from the stored grade string.
            if (Id != 0)
                GetShow();
            GradeBind();
        }
    }

    #region 方法
    /// <summary>
    /// Each segment's position becomes its Id, which delete and update use to find it again; every
    /// segment needs all four parts with integer third and fourth parts, or the split index or
    /// int.Parse throws.
    /// </summary>
    private void GradeBind()
    {
        dt.Columns.Add(new DataColumn("Id", typeof(Int32)));
        dt.Columns.Add(new DataColumn("Name", typeof(String)));
        dt.Columns.Add(new DataColumn("Image", typeof(String)));
        dt.Columns.Add(new DataColumn("OrderId", typeof(Int32)));
        dt.Columns.Add(new DataColumn("Integral", typeof(Int32)));

        string ss = txtContent.Text;
        string[] js = ss.Split(',');
        // ss.Length is checked because splitting an empty string still yields one empty segment.
        if (js.Length > 0 && ss.Length > 0)
        {
            for (int i = 0; i < js.Length; i++)
            {
                DataRow NewRow = dt.NewRow();
                NewRow[0] = i;
                NewRow[1] = js[i].Split('|')[0];
                NewRow[2] = js[i].Split('|')[1];
                NewRow[3] = int.Parse(js[i].Split('|')[2]);
                NewRow[4] = int.Parse(js[i].Split('|')[3]);
                dt.Rows.Add(NewRow);
            }
        }
        DataView dv = new DataView(dt);
        // Sorting puts the largest OrderId last, so the suggested next order is that value plus
        // one: segments with orders 2 and 1 suggest 3, and an empty list suggests 1.
        dv.Sort = "OrderId";
        if (dv.Count > 0)
            txtOrderId.Text = (int.Parse(dv[dt.Rows.Count - 1]["OrderId"].ToString()) + 1).ToString();
        else
            txtOrderId.Text = "1";

        GridView1.DataSource = dv;
        GridView1.DataBind();
    }

    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Values must not contain ',' or '|', since those characters separate segments and fields.
        string stag = txtName.Text.Trim() + "|" + txtImage.Text.Trim() + "|" + txtOrderId.Text.Trim() + "|" + txtIntegral.Text.Trim();
        string ss = txtContent.Text;
        if (ss.Length == 0)
            txtContent.Text = stag;
        else
            txtContent.Text = ss + "," + stag;
        GradeBind();
    }

    private void Exists()
    {
        string ss = txtContent.Text;
        string name = txtName.Text;
        string image = txtImage.Text;
        string orderid = txtOrderId.Text;
        string integral = txtIntegral.Text;
        string[] js = ss.Split(',');
        if (js.Length > 0 && ss.Length > 0)
        {
            for (int i = 0; i < js.Length; i++)
            {
                if (js[i].Split('|')[0].ToLower() == name.ToLower())
                    Function.AdminMsg(0, "<li>等级名称：【" + name + "】已被使用过</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
    }
    /// <summary>
    /// Edit state lives only in EditIndex; the grid is rebuilt from txtContent on each step.
    /// </summary>
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        this.GridView1.EditIndex = -1;
        GradeBind();
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        this.GridView1.EditIndex = e.NewEditIndex;
        GradeBind();
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The data key is the segment position from GradeBind, not OrderId, so removing position 1
        // from "A|a|1|5,B|b|2|9,C|c|3|12" leaves "A|a|1|5,C|c|3|12", and the rest get new
        // positions on rebind.
        int Id = (Int32)this.GridView1.DataKeys[e.RowIndex].Value;
        string ss = txtContent.Text;
        StringBuilder patchBuilder = new StringBuilder();

        string[] js = ss.Split(',');
        if (js.Length > 0 && ss.Length > 0)
        {
            for (int i = 0; i < js.Length; i++)
                if (i != Id)
                    patchBuilder.Append(js[i] + ",");
        }
        // Drops the comma after the last kept segment; deleting the only segment leaves an empty
        // string.
        if (patchBuilder.ToString().EndsWith(","))
            patchBuilder.Remove(patchBuilder.Length - 1, 1);
        txtContent.Text = patchBuilder.ToString();
        this.GridView1.EditIndex = -1;
        GradeBind();
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        int Id = (Int32)this.GridView1.DataKeys[e.RowIndex].Value;

        string ss = txtContent.Text;
        string txt_Name = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txt_Name")).Text.Trim();
        string txt_Image = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txt_Image")).Text.Trim();
        string txt_OrderId = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txt_OrderId")).Text.Trim();
        string txt_Integral = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txt_Integral")).Text.Trim();
        string[] js = ss.Split(',');

        StringBuilder patchBuilder = new StringBuilder();
        if (js.Length > 0 && ss.Length > 0)
        {
            // Replaces only the segment at the edited position with the row's edit-box values,
            // keeping the others in their order.
            for (int i = 0; i < js.Length; i++)
                if (i == Id)
                    patchBuilder.Append(txt_Name + "|" + txt_Image + "|" + txt_OrderId + "|" + txt_Integral + ",");
                else
                    patchBuilder.Append(js[i] + ",");
        }
        if (patchBuilder.ToString().EndsWith(","))
            patchBuilder.Remove(patchBuilder.Length - 1, 1);
        txtContent.Text = patchBuilder.ToString();
        this.GridView1.EditIndex = -1;
        GradeBind();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        this.modelUserGrade.Name = this.txtGradeName.Text;
        // bool.Parse needs the radio values to read True or False, the same text GetShow sets from
        // the stored flag.
        this.modelUserGrade.IsEnabled = bool.Parse(this.IsEnabled.SelectedValue);
        this.modelUserGrade.IsSystem = false;
        this.modelUserGrade.Grade = this.txtContent.Text;
        this.modelUserGrade.AddTime = DateTime.Now;
        this.modelUserGrade.UpdateTime = DateTime.Now;
        this.modelUserGrade.Content = Function.Encode(this.txtDes.Text);
        // Id 0 means new; the returned Id is kept so the success message can link to editing the
        // new scheme.
        if (this.Id == 0)
        {
            this.Id = this.bllUserGrade.Add(this.modelUserGrade);
            Function.AdminMsg(1, "<li>成功添加用户积分等级</li><li><a href='user/gradelist.aspx'>返回用户积分等级列表</a> <a href='user/setgrade.aspx'>继续添加</a> <a href='user/setgrade.aspx?id=" + Id + "'>修改积分等级</a></li>");
        }
        else
        {
            this.modelUserGrade.Id = this.Id;
            this.bllUserGrade.Update(this.modelUserGrade);
            Function.AdminMsg(1, "<li>成功修改用户积分等级</li><li><a href='user/gradelist.aspx'>返回用户积分等级列表</a> <a href='user/setgrade.aspx'>继续添加</a> <a href='user/setgrade.aspx?id=" + Id + "'>修改积分等级</a></li>");
        }
    }
    /// <summary>
    /// Loads the scheme for Id and puts its grade string into txtContent, which GradeBind then
    /// parses.
    /// </summary>
    private void GetShow()
    {
        this.modelUserGrade = this.bllUserGrade.GetModel(this.Id);
        this.txtGradeName.Text = this.modelUserGrade.Name;
        this.IsEnabled.SelectedValue = this.modelUserGrade.IsEnabled.ToString();
        this.txtContent.Text = this.modelUserGrade.Grade;
        this.txtDes.Text = this.modelUserGrade.Content;
    }
}

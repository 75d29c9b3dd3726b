/*
 * Builds a URL rewrite rule and a list of template tags for one multi-condition search record
 * chosen by the query-string Id. The record's FieldValue is split on '☂' into entries whose part
 * before '★' is a field id. Each field adds a numeric capture group to the LookFor pattern and a
 * name=$n pair to SendTo, and a final group carries the page number p.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using ObriLin.COM;
using D.Common;
using D.Model;
using D.BLL;

public partial class admin_model_usemorewhere : System.Web.UI.Page
{
    private B_MoreWhere bllMoreWhere = new B_MoreWhere();
    private M_MoreWhere modelMoreWhere = new M_MoreWhere();
    private B_Field bllField = new B_Field();
    private M_Field modelField = new M_Field();
    private B_Admin bllAdmin = new B_Admin();
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if(!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            // A missing or invalid Id stays 0 and is still used for the lookup.
            if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
            {
                try
                {
                    Id = int.Parse(Request.QueryString["Id"]);
                }
                catch { }
            }
            modelMoreWhere = bllMoreWhere.GetModel(Id);
            string[] FieldValueList = modelMoreWhere.FieldValue.Split('☂');
            string Rewrite = string.Empty;
            string SendTo = string.Empty;
            string fields = string.Empty;
            
            //换算标识符
            int parame = 1;
            for (int i = 0; i < FieldValueList.Length; i++)
            {
                //RewriterRul
                Rewrite = Rewrite + "(.[0-9]*)_";
                //SendTo
                modelField = bllField.GetModel(int.Parse(FieldValueList[i].Split('★')[0]));
                // &amp; is written in its escaped form because the rule is shown as XML text.
                SendTo = SendTo + modelField.Name + "=$" + parame + "&amp;";
                // Each span shows the field alias beside the tag {d_morewhere_Id,FieldId} for that
                // field.
                fields = fields + "<span>" + modelField.Alias + "：<font color=blue>{d_morewhere_" + Id + "," + modelField.FieldId + "}</font></span>";
                parame++;
            }
            SendTo = SendTo + "p=$" + parame;
            Rewrite = Rewrite + "(.[0-9]*)";

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("      <RewriterRule>");
            sb.AppendLine("        <LookFor>~/search/" + Rewrite + "\\.aspx</LookFor>");
            sb.AppendLine("        <SendTo>~" + modelMoreWhere.SearchName + "?" + SendTo + "</SendTo>");
            sb.Append("      </RewriterRule>");

            TextBox1.Text = sb.ToString();
            Literal2.Text = fields;
        }
    }
}

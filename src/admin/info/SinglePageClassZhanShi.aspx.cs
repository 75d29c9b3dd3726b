/*
 * Builds a single-page category display tag from the admin's choices and hands it to a dialog. On
 * first load, the page lists the styles kept for "D_SinglePage" in a repeater, makes the
 * style-name box read-only, and fills ClassList from the single-page category tree. Button1_Click
 * joins the selected category ids, writes them and the other options as attributes of one tag
 * string, and sends the markup from WinOpenLhgDialog to the response.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.Model;
using D.BLL;

public partial class admin_info_singlepageclasszhanshi : System.Web.UI.Page
{  
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            // Read-only here means the style name can only be filled from the page's own style
            // picker, not typed.
            txtStyleName.Attributes.Add("readonly", "");
            DataTable dt = bllStyle.GetModelStyle("D_SinglePage");
            Repeater1.DataSource = dt;
            Repeater1.DataBind(); 

            SinglePageClassBind();

        }
    }

    /// <summary>
    /// Item values come from each tree row's "id" column. These are the values that Button1_Click
    /// later joins into ColumnList.
    /// </summary>
    private void SinglePageClassBind()
    {
        DataTable dt = new DataTable();//创建数据表对象
        dt = bllClass.GetTree(0, "singlepage");//调用GetTree方法
        for (int i = 0; i < dt.Rows.Count; i++)//循环数据表的行
        {
            ClassList.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));//向DropDownList控件动态添加表项
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder sbClass=new StringBuilder();
        // Only selected items are collected, so with nothing selected ColumnList ends up as an
        // empty string.
        if (ClassList.Items.Count > 0)
        {
            for (int i = 0; i < ClassList.Items.Count; i++)
            {
                if (ClassList.Items[i].Selected)
                {
                    sbClass.Append(ClassList.Items[i].Value + ",");
                }
            }
        }
        // Drops the trailing separator: selecting ids 3 and 7 gives "3,7," and then "3,".
        if(sbClass.ToString().EndsWith(",")) sbClass.Remove(sbClass.Length-1,1);
        // The checkbox flags become "True" or "False" through bool.ToString. ParamValue is always
        // written empty.
        string strWhere = "{$D Id=\"SinglePageClass\" StyleId=\""+txtStyleId.Text+"\" ClassType=\"" + ClassType.SelectedValue + "\" IsMyClass=\""+CheckIsMyColumn.Checked.ToString()+"\" IsChildClass=\"" + CheckIsChildColumn.Checked.ToString() + "\" RadioChild=\""+ RadioChild.SelectedValue +"\" Layout=\"" + Layout.SelectedValue + "\" Columns=\"" + txtColumn.Text + "\" ColumnList=\""+sbClass.ToString()+"\" ParamValue=\"\"/}";
        Response.Write(bllCommon.WinOpenLhgDialog(strWhere));
    }
}

/*
 * Builds a tag for displaying specials from form choices and hands it to a dialog. On first load
 * it lists the styles for D_Special and fills a list with every special. Button1_Click joins the
 * selected special ids with commas. It puts them, together with the style id, class type, layout,
 * column count and checkbox states, into a {$D Id="SpecialZhanShi" .../} string.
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

using D.BLL;
using D.Model;
using D.Common;

//子栏目标签添加
public partial class admin_special_specialzhanshi : System.Web.UI.Page
{
    B_Special bllSpecial = new B_Special();
    B_Style bllStyle = new B_Style();

    B_Common bllCommon = new B_Common();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            txtStyleName.Attributes.Add("readonly", "");
            DataTable dtStyle = bllStyle.GetModelStyle("D_Special");
            Repeater1.DataSource = dtStyle;
            Repeater1.DataBind();
            SpecialTree();                                  //专题列表树
        }
    }

    #region 专题列表树
    private void SpecialTree()
    {
        DataTable dt = new DataTable();
        // Each row provides the CnName shown and the Id used as the item value.
        dt = bllSpecial.GetTree(0, false);                   //默认绑定所有的专题
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ClassList.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["Id"].ToString()));
            }
        }
    }
    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        //遍历专题列表所有菜单选项
        if (ClassList.Items.Count > 0)
        {
            for (int j = 0; j < ClassList.Items.Count; j++)
            {
                if (ClassList.Items[j].Selected)            //如果被选中
                    sb.Append(ClassList.Items[j].Value + ",");     //输出tagId的值           
            }
        }
        if (sb.ToString().EndsWith(","))
        {
            sb.Remove(sb.Length - 1, 1);
        }

        // Form values are inserted as entered. Checkbox states appear as "True" or "False" from
        // bool.ToString(). For example, selecting ids 2 and 9 gives ColumnList="2,9", and
        // selecting none gives ColumnList="".
        string strTemplet = "{$D Id=\"SpecialZhanShi\" StyleId=\"" + txtStyleId.Text + "\" ClassType=\"" + ClassType.SelectedValue + "\" IsMyClass=\"" + CheckIsMyColumn.Checked + "\" IsChildClass=\"" + CheckIsChildColumn.Checked + "\" RadioChild=\"" + RadioChild.SelectedValue + "\" Layout=\"" + Layout.SelectedValue + "\" Columns=\"" + txtColumn.Text + "\" ColumnList=\"" + sb.ToString() + "\"/}";

        // The tag text is passed through WinOpenLhgDialog, and the result is written straight to
        // the response.
        Response.Write(bllCommon.WinOpenLhgDialog(strTemplet));
    }
}

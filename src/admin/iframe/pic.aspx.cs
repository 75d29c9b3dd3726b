/*
 * Fills a DataList with a fixed set of image paths on the first request and points a stylesheet
 * link at the active skin. GetImagesTable builds a one-column DataTable, and its rows are bound in
 * insertion order, so the order of the lines below is the order in which the images are listed. On
 * postback nothing is rebuilt or rebound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.BLL;

public partial class admin_iframe_pic : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps postbacks from resetting the list; on postback
        // the DataList shows whatever state ASP.NET restored for it.
        if (!this.Page.IsPostBack)
        {
            // Builds the skin stylesheet path from the name returned by Function.GetCssName; a
            // name of blue, for example, yields ../css/skin/blue/css.css, relative to this page's
            // folder.
            CssName.Attributes.Add("href", "../css/skin/"+Function.GetCssName()+"/css.css");
            // The table is built fresh on each first request rather than cached, so edits to
            // GetImagesTable show up on the next fresh load.
            DataList1.DataSource = GetImagesTable();
            DataList1.DataBind();
        }
    }
    /// <summary>
    /// 获取表格Table
    /// </summary>
    /// <returns>Table</returns>
    private DataTable GetImagesTable()
    {
        // Returns 96 rows in one string column: 77 general icon paths, then 18 numbered app_d
        // images and a final PNG. Each path is relative with no leading slash, so it resolves
        // against the URL of the page that renders it.
        DataTable dt = new DataTable();
        // The column is named Name, and binding expressions that read the field by that name
        // depend on it; dr[0] below addresses the same column by index.
        dt.Columns.Add(new DataColumn("Name", typeof(string)));
        // One variable is reused for every row. NewRow creates a detached row with the table's
        // schema and only Rows.Add attaches it, so each line must both set the value and add the
        // row or the entry is lost.
        DataRow dr = null;
        // To add an image, copy one of these lines with the new path; its position among them sets
        // where it appears. Duplicate paths are accepted and would be listed twice.
        dr = dt.NewRow(); dr[0] = "images/application_form_edit.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/application_home.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/application_side_list.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/application_side_tree.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/application_view_gallery.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/application_view_icons.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/application_view_tile.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/arrow_in.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/asp.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/aspx.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/calendar_2.gif"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "images/car.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/chart_organisation.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/clock_red.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/cog.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/config.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/cross.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/css.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/database.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/database_add.gif"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "images/database_refresh.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/doc.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/email.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/email_go.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/file_add.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/folder.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/folder_add.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/form.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/form_add.gif"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "images/gif.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/grade.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/ie.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/ipod_cast.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/jpg.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/js.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/key.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/layout_content.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/layout_header.gif"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "images/layout_sidebar.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/link.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/link_add.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/link_break.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/map_edit.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/mdb.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/page.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/page_green.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/page_red.gif"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "images/page_save.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/png.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/ppt.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/PreView.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/psd.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/pub.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/rar.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/Report.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/rm.gif"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "images/rz.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/swf.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/table.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/tag.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/transmit.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/transmit_blue.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/txt.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/unknown.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/user.gif"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "images/user_female.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/user_gray.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/user_green.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/user_orange.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/user_red.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/wma.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/world.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/xls.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/xml.gif"; dt.Rows.Add(dr);

        dr = dt.NewRow(); dr[0] = "images/zoom.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/zoom_in.gif"; dt.Rows.Add(dr);

        // zoom_out is the last of the 77 general icons; the numbered series follows.
        dr = dt.NewRow(); dr[0] = "images/zoom_out.gif"; dt.Rows.Add(dr);

        //扩展表情
        dr = dt.NewRow(); dr[0] = "images/app_d_1.gif"; dt.Rows.Add(dr);
        // The numbered series runs without gaps from app_d_1, added just above, to app_d_18;
        // extending it means adding app_d_19 after the app_d_18 line.
        dr = dt.NewRow(); dr[0] = "images/app_d_2.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_3.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_4.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_5.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_6.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_7.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_8.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_9.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_10.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_11.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_12.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_13.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_14.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_15.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_16.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_17.gif"; dt.Rows.Add(dr);
        dr = dt.NewRow(); dr[0] = "images/app_d_18.gif"; dt.Rows.Add(dr);
        // The only entry that is not a GIF; being added last, it is the final item in the list.
        dr = dt.NewRow(); dr[0] = "images/weixin.png"; dt.Rows.Add(dr);
        // The caller binds this table directly, and nothing else keeps a reference to it.
        return dt;
    }
}

/*
 * Admin page that lists the child columns of the column given by the ParentId query value, with a
 * breadcrumb of its ancestors. Page_Load checks the login and reads ParentId on every request. On
 * first load only, it builds the breadcrumb and binds the repeater. Row commands and the three
 * batch buttons then act on column ids taken from the repeater: deleting, recycling, or generating
 * entry pages. Most of them report back through AdminMsg with a link that carries ParentId.
 * GetColumnInfoList and RepColumn_ItemDataBound shape each row's links.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using D.Common;
using D.BLL;
using D.Garvanex;

public partial class admin_column_ColumnList : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new B_Admin();
    private D.Model.M_Admin modelAdmin = new D.Model.M_Admin();

    private D.BLL.B_Column bllColumn = new B_Column();
    /// <summary>
    /// Shared scratch model that the breadcrumb loop, the create command and Button3_Click each
    /// overwrite in turn.
    /// </summary>
    private D.Model.M_Column modelColumn = new D.Model.M_Column();

    private D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();

    CreateAspx createaspx = new CreateAspx();

    /// <summary>
    /// Stays 0 when the query value is missing or cannot be parsed, and then no breadcrumb is
    /// built.
    /// </summary>
    private int ParentId=0;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before anything else, postbacks included.
        bllAdmin.CheckIsLogin("Column");
        modelAdmin = bllAdmin.GetLoginModel();

        #region 获取上级栏目编号
        // This is parsed outside the IsPostBack check so that the postback handlers can put the
        // same ParentId into their return links.
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                // A value that cannot be parsed, such as "abc" or "99999999999", throws and is
                // swallowed, so ParentId stays 0.
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch
            { }
        }
        #endregion

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            #region 获取当前栏目父路径
            if (ParentId != 0)
            {
                string s_Path = string.Empty;
                // The ids come back as one comma-separated string, and each id is turned into a "
                // >> link" segment in that order. For example, "3,7" becomes " >> name of 3 >>
                // name of 7", and each segment links back to this page with that id as ParentId.
                string ColorArray = bllColumn.GetParentColId(ParentId, true);
                string[] SimpleArray = ColorArray.Split(',');

                for (int i = 0; i < SimpleArray.Length; i++)
                {
                    modelColumn = bllColumn.GetModel(int.Parse(SimpleArray[i].ToString()));
                    s_Path = s_Path + " >> <a href=\"ColumnList.aspx?ParentId=" + modelColumn.ColId + "\">" + modelColumn.CnName + "</a>";
                }
                LitColumn.Text = s_Path;
            }
            #endregion

            // Binding happens only on the first load. The row command handler rebinds for itself
            // after acting.
            ColumnBind();
        }
    }

    #region 绑定栏目
    private void ColumnBind()
    {
       
        RepColumn.DataSource=bllColumn.GetList(ParentId,false);
        RepColumn.DataBind();
    }
    #endregion

    protected void RepColumn_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        #region 定义变量并获取值
        // The command argument carries the row's column id.
        int ColId = Convert.ToInt32(e.CommandArgument);
        string InsertWebId;
        #endregion
        // 控制操作
        switch (e.CommandName.ToLower())
        {
            case "delete":
                // Passes flag 0, the same flag Button2_Click uses, to the id set that GetChildId
                // returns for this column.
                bllColumn.Delete(bllColumn.GetChildId(ColId,true),0);
                break;
            case "create":
                modelColumn = bllColumn.GetModel(ColId);
                InsertWebId = modelColumn.InsertWebId;
                // InsertWebId is a comma-separated id list, and each id gets its own Start call.
                // For example, "4,9" with ColId 12 runs Start(4,12) and then Start(9,12). An empty
                // list only reports that nothing is assigned.
                if (InsertWebId.Length>0)
                {
                    string[] InsertWebIdList = InsertWebId.Split(',');
                    for (int i = 0; i < InsertWebIdList.Length; i++)
                    {
                        createaspx.Start(int.Parse(InsertWebIdList[i]), ColId);
                    }
                    D.Common.Function.AdminMsg(1, "<li>成功生成栏目录入界面</li><li><a href='column/ColumnList.aspx?ParentId=" + ParentId + "'>返回栏目列表</a></li>");
                }
                else
                {
                    D.Common.Function.AdminMsg(1, "<li>没有指定栏目录入界面</li><li><a href='column/ColumnList.aspx?ParentId=" + ParentId + "'>返回栏目列表</a></li>");
                }
                break;
        }
        // Rebinding after either command lets the list show the result.
        ColumnBind();
    }

    #region 批量删除栏目
    /// <summary>
    /// Each checked row's id is read from the text of its LitColId literal. The success message
    /// appears whenever the repeater has rows, even if none were checked.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        int ColId = 0;
        if (RepColumn.Items.Count>0 )
        {
             for (int i = 0; i < RepColumn.Items.Count; i++)
             {
                 if (((CheckBox)(RepColumn.Items[i].FindControl("CheckBox1"))).Checked)
                 {
                     ColId = int.Parse(((Literal)(RepColumn.Items[i].FindControl("LitColId"))).Text);
                     // Flag 1 here, where Button2_Click passes 0; the two buttons differ only in
                     // this flag and their message.
                     bllColumn.Delete(bllColumn.GetChildId(ColId, true), 1);
                 }
            }
            D.Common.Function.AdminMsg(1, "<li>成功删除选中栏目</li><li><a href='column/ColumnList.aspx'>返回栏目列表</a></li>");
        }
    }
    #endregion

    #region 批量移到回收站
    protected void Button2_Click(object sender, EventArgs e)
    {
        int ColId = 0;
        if (RepColumn.Items.Count > 0)
        {
            for (int i = 0; i < RepColumn.Items.Count; i++)
            {
                if (((CheckBox)(RepColumn.Items[i].FindControl("CheckBox1"))).Checked)
                {
                    ColId = int.Parse(((Literal)(RepColumn.Items[i].FindControl("LitColId"))).Text);
                    bllColumn.Delete(bllColumn.GetChildId(ColId,true), 0);
                }
            }
            D.Common.Function.AdminMsg(1, "<li>成功移动选中栏目到回收站</li><li><a href='column/ColumnList.aspx'>返回栏目列表</a></li>");
        }
    }
    #endregion

    #region 获取内容列表连接
    /// <summary>
    /// Looks up the models attached to the column. With no rows it returns an empty string. With
    /// one row it returns a single direct link. With several rows it returns a hidden dropdown with
    /// one link per row.
    /// </summary>
    public string GetColumnInfoList(string ItemId, string ColId,string adminadddata)
    {
        DataTable dt = bllColumn.GetColumnForModel(int.Parse(ColId));

        string str = string.Empty;
        string strFielName = string.Empty;
        string strFieldAlias = string.Empty;
        if (dt.Rows.Count > 0)
        {
            #region 只有一个栏目
            if (dt.Rows.Count == 1)
            {
                str = dt.Rows[0]["TableName"].ToString();
                strFielName = dt.Rows[0]["FieldName"].ToString();
                strFieldAlias = dt.Rows[0]["FieldAlias"].ToString();

                modelInfoModel = bllInfoModel.GetModel(str);
                // The query names the field from FieldName and gives it the column id. For
                // example, ModelId 3, FieldName "ClassId" and ColId "12" give
                // "infolist.aspx?ModelId=3&ClassId=12".
                return "<a href='../info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "&" + strFielName + "=" + ColId + "'>进入内容列表</a>";
            }
            #endregion

            #region 多个栏目
            StringBuilder strw = new StringBuilder();

            // The div id "Href"+ItemId matches the ItemId passed to ShowDiv and HiddenDiv, so each
            // row toggles only its own dropdown. The div starts hidden with display:none.
            strw.AppendLine("<div onmouseover=\"ShowDiv(" + ItemId + ")\" onmouseout=\"HiddenDiv(" + ItemId + ")\" id=\"Href" + ItemId + "\" style=\"Z-INDEX: 100;display:none; WIDTH: 200px;POSITION: absolute; HEIGHT: 50px; VISIBILITY:visible;\">");
            strw.AppendLine("<table align=\"center\" cellpadding=\"2\" cellspacing=\"0\" width=\"99%\" class=\"xiala\" style=\"margin-top:20px;\">");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                str = dt.Rows[i]["TableName"].ToString();
                strFielName = dt.Rows[i]["FieldName"].ToString();
                strFieldAlias = dt.Rows[i]["FieldAlias"].ToString();
                modelInfoModel = bllInfoModel.GetModel(str);

                strw.AppendLine("<tr><td onmouseover=\"this.className='tdMoveTrBg'\" onmouseout=\"this.className=''\">");
                // Each entry is labelled "ModelName(FieldAlias)" so that rows sharing a model can
                // be told apart by field.
                strw.AppendLine("<span><a href=\"../info/infolist.aspx?ModelId=" + modelInfoModel.ModelId + "&" + strFielName + "=" + ColId + "\">" + modelInfoModel.ModelName + "(" + strFieldAlias + ")");
                strw.AppendLine("</a></span></td></tr>");

            }
            strw.AppendLine("</table>");
            strw.AppendLine("</div>");
            // This span is the visible trigger; hovering it shows the dropdown div above.
            strw.AppendLine("<span onmouseover=\"ShowDiv(" + ItemId + ")\" onmouseout=\"HiddenDiv(" + ItemId + ")\" style=\"cursor:hand\"><img src=\"../images/sel2.gif\" align=\"absmiddle\" /> 选择内容列表</span>");

            return strw.ToString();
            #endregion
        }
        return string.Empty;
    }
    #endregion

    protected void RepColumn_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header and footer rows have no data item, so they are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow row = ((DataRowView)e.Item.DataItem).Row;
            // The values are compared as lowercased strings, so "True" and "true" both match. The
            // expand link is enabled only for a column that has expand HTML and whose parent does
            // not. In every other case both HyperLink1 and LinkButton1 are disabled.
            if (row["IsExpandHtml"].ToString().ToLower() == "true" && row["IsParentExpand"].ToString().ToLower() == "false")
            {
               HyperLink myLink = ((HyperLink)(e.Item.FindControl("HyperLink1")));
                myLink.NavigateUrl = "ExpandFieldList.aspx?ColId=" + row["ColId"].ToString();
            }
            else
            {
                ((HyperLink)(e.Item.FindControl("HyperLink1"))).Enabled = false;
               ((LinkButton)(e.Item.FindControl("LinkButton1"))).Enabled = false;
            }
        }
    }
    /// <summary>
    /// Generates entry pages for every checked column whose InsertWebId is non-empty; columns with
    /// an empty list are skipped without notice. The failure message appears only when the repeater
    /// has no rows, not when rows exist but none are checked.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        int ColId = 0;
        if (RepColumn.Items.Count > 0)
        {
            for (int i = 0; i < RepColumn.Items.Count; i++)
            {
                if (((CheckBox)(RepColumn.Items[i].FindControl("CheckBox1"))).Checked)
                {
                    ColId = int.Parse(((Literal)(RepColumn.Items[i].FindControl("LitColId"))).Text);
                    modelColumn = bllColumn.GetModel(ColId);
                    string InsertWebId = modelColumn.InsertWebId;
                    if (InsertWebId.Length > 0)
                    {
                        string[] InsertWebIdList = InsertWebId.Split(',');
                        for (int j = 0; j < InsertWebIdList.Length; j++)
                        {
                            createaspx.Start(int.Parse(InsertWebIdList[j]), ColId);
                        }
                        
                    }

                }
            }
            D.Common.Function.AdminMsg(1, "<li>成功生成选中扩展栏目</li><li><a href='column/ColumnList.aspx?ParentId=" + ParentId + "'>返回栏目列表</a></li>");
        }
        else
        {
            D.Common.Function.AdminMsg(0, "<li>没有选中任何栏目</li><li><a href='column/ColumnList.aspx?ParentId=" + ParentId + "'>返回栏目列表</a></li>");
        }
    }
}

/*
 * Lists the records of one information model to the logged-in admin as a paged table. The records
 * can be filtered by fields passed in the query string. Page_Load checks login and view power,
 * reads ModelId and page P, and loads the model and its list-column definitions. On first load it
 * calls ModelDataBind and BindListSearch. The search button does not filter in place: it redirects
 * to this page with a field=keyword pair. ModelDataBind turns the query string into a condition
 * string of "Name[type](op)value" items joined by "@and;" or "@or;", which the pager converts into
 * a condition table. RepModelList_ItemDataBound then renders one header cell and one row cell per
 * list column, formatted by the column's FieldData kind.
 */
namespace ObriLin.oa
{
    using D.BLL;
    using D.Common;
    using D.Model;
    using D.OA.BLL;
    using D.OA.Model;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Wuqi.Webdiyer;

    public partial class admin_oa_ShowInfoList : Page, IRequiresSessionState
    {
        private B_Admin bllAdmin = new B_Admin();
        private B_InfoModel bllInfoModel = new B_InfoModel();
        protected DropDownList DropFieldName;
        protected HtmlForm form1;
        protected Image P_Go;
        protected Literal LitModelName;
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        protected M_InfoModel modelInfoModel = new M_InfoModel();
        private M_Admin modelAdmin = new M_Admin();
        private D.Common.Pager page = new D.Common.Pager();
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile) this.Context.Profile;
            }
        }
        protected Repeater RepModelList;
        protected HtmlLink CssName;
        protected ScriptManager ScriptManager1;
        protected AspNetPager Pager;
        protected TextBox txtKeywords;
        protected Button Button3;
        protected UpdatePanel UpdatePanel1;
        /// <summary>
        /// Current page number. It defaults to 1 and is replaced by a valid integer from the "P"
        /// query value.
        /// </summary>
        private int P = 1;
        /// <summary>
        /// Model id from the query string. It stays 0 when the value is missing or not an integer.
        /// </summary>
        private int ModelId;
        /// <summary>
        /// Power id checked against the model. It is the admin's group id unless the admin has
        /// custom power.
        /// </summary>
        private int PowerId;
        private B_Field bllField = new B_Field();
        /// <summary>
        /// List-column definitions (Name, Alias, FieldData, Content) for the model's table.
        /// Page_Load fills it before binding, because every header and row built in
        /// RepModelList_ItemDataBound walks it in the same order, which keeps header and data cells
        /// aligned.
        /// </summary>
        private DataTable dtIsList = new DataTable();
        private B_Info bllInfo = new B_Info();
        private B_Create bllCreate = new B_Create();
        private B_User bllUser = new B_User();
        private M_User modelUser = new M_User();
        private B_Model bllModel = new B_Model();
        private B_InsertWeb bllInsertWeb = new B_InsertWeb();
        private B_PowerGroup bllPowerGroup = new B_PowerGroup();
        private B_Common bllCommon = new B_Common();
        private B_Site bllSite = new B_Site();
        private M_Site modelSite = new M_Site();
        private B_Column bllColumn = new B_Column();
        private B_WorkFlow bllWorkFlow = new B_WorkFlow();
        private B_Flow bllFlow = new B_Flow();
        private M_Flow modelFlow = new M_Flow();
        private M_InsertWeb modelInsertWeb = new M_InsertWeb();

        /// <summary>
        /// Fills the search dropdown with the model's searchable fields, showing Alias and using
        /// Name as the value. That Name becomes the query key in Button3_Click. An empty table adds
        /// nothing.
        /// </summary>
        private void BindListSearch()
        {
            DataTable listSearch = this.bllInfoModel.GetListSearch(this.ModelId);
            if (listSearch.Rows.Count > 0)
            {
                for (int i = 0; i < listSearch.Rows.Count; i++)
                {
                    this.DropFieldName.Items.Add(new ListItem(listSearch.Rows[i]["Alias"].ToString(), listSearch.Rows[i]["Name"].ToString()));
                }
            }
        }

        /// <summary>
        /// TryParse sets the out value to 0 on failure, so a value such as "12a" gives 0 rather
        /// than an exception.
        /// </summary>
        private int ParseId(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }

        /// <summary>
        /// Turns the search into a GET request that ModelDataBind reads. For ModelId 5, field
        /// "Title" and keyword "abc", the redirect is ShowInfoList.aspx?ModelId=5&amp;Title=abc,
        /// with the keyword URL-encoded.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            string selectedValue = this.DropFieldName.SelectedValue;
            // The "id" key becomes an integer equality condition in ModelDataBind, so a
            // non-numeric keyword is refused here.
            if ((selectedValue.ToLower() == "id") && !Function.CheckNumber(this.txtKeywords.Text.Trim()))
            {
                Function.AdminMsg(0, "<li>按Id查询请输入数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            this.Response.Redirect("ShowInfoList.aspx?ModelId=" + this.ModelId + "&" + selectedValue + "=" + Function.UrlEncode(this.txtKeywords.Text.Trim()));
        }

        /// <summary>
        /// Builds the condition string from the query string plus fixed visibility rules, then
        /// binds one page of rows and sets up the pager. Trace for
        /// "ModelId=5&amp;Title=abc&amp;P=2" where Title is a text field with DataType nvarchar:
        /// ModelId and P are skipped, and Title adds "Title[nvarchar](like)abc@and;". The Status
        /// item and the brace group of visibility items follow.
        /// </summary>
        private void ModelDataBind()
        {
            DataTable fieldList = this.bllField.GetList(this.modelInfoModel.TableName);
            DataView view = new DataView(fieldList);
            StringBuilder builder = new StringBuilder();
            // Takes the text after the first '?'; each '&'-separated pair is then split on '='.
            string query = this.Request.Url.ToString().Split(new char[] { '?' })[1];
            if (query.Length > 0)
            {
                string[] strArray = query.Split(new char[] { '&' });
                foreach (string pair in strArray)
                {
                    string[] strArray2 = pair.Split(new char[] { '=' });
                    // ModelId and P select the model and page, not filters. The key check ignores
                    // case.
                    if ((strArray2[0].ToLower() != "modelid") && (strArray2[0].ToLower() != "p"))
                    {
                        if (strArray2[0].ToLower() == "id")
                        {
                            // The value is appended as given; Button3_Click only lets numeric text
                            // through for this key.
                            builder.Append("Id[int](=)" + strArray2[1] + "@and;");
                        }
                        else
                        {
                            // Finds the field definition for this key. A key that is not a field
                            // of the table adds no condition.
                            view.RowFilter = "Name='" + strArray2[0] + "'";
                            if (view.Count > 0)
                            {
                                // The field's FieldData kind picks the column and operator of the
                                // condition.
                                switch (view[0]["FieldData"].ToString().ToLower())
                                {
                                    case "radio":
                                        // Filters the companion "_Id" column with "in" over the
                                        // list that bllColumn.GetChildId returns for the value. A
                                        // non-numeric value is passed as 0 through ParseId.
                                        builder.Append(strArray2[0] + "_Id[" + view[0]["DataType"] + "](in)" + this.bllColumn.GetChildId(this.ParseId(strArray2[1]), true, false) + "@and;");
                                        break;

                                    case "erlink":
                                        // The column name comes from the field's Content: the
                                        // third comma-separated part, after its '='. For example,
                                        // "x,y,k=Col" gives "Col_Id".
                                        builder.Append(view[0]["Content"].ToString().Split(new char[] { ',' })[2].Split(new char[] { '=' })[1] + "_Id[" + view[0]["DataType"] + "](in)" + this.bllColumn.GetChildId(this.ParseId(strArray2[1]), true, false) + "@and;");
                                        break;

                                    case "sanlink":
                                        // Same as above, but the column name is taken from the
                                        // fifth comma-separated part of Content.
                                        builder.Append(view[0]["Content"].ToString().Split(new char[] { ',' })[4].Split(new char[] { '=' })[1] + "_Id[" + view[0]["DataType"] + "](in)" + this.bllColumn.GetChildId(this.ParseId(strArray2[1]), true, false) + "@and;");
                                        break;

                                    case "color":
                                    case "bit":
                                        // Colour and bit fields need an exact match, not a partial
                                        // one.
                                        builder.Append(strArray2[0] + "[" + view[0]["DataType"] + "](=)" + strArray2[1] + "@and;");
                                        break;

                                    default:
                                        // Every other kind of field is matched with "like".
                                        builder.Append(strArray2[0] + "[" + view[0]["DataType"] + "](like)" + strArray2[1] + "@and;");
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            // This Status condition is added to every query, whatever the filters.
            builder.Append("Status[int](=)9999@and;");
            // The brace group holds alternatives joined by "@or;". The admin's own records always
            // qualify; department-wide and admin-wide sharing are added only when the table has
            // those fields. For admin 7 in department 3, the department part reads
            // "ShowDepartment_Id[nvarchar](like),3,". The commas around the id make ",3," a
            // whole-entry match in a comma-wrapped list, so it is not found in ",13,".
            builder.Append("({");
            builder.Append("AdminId[int](=)" + this.modelAdmin.AdminId + "@or;");
            view.RowFilter = "Name='ShowDepartment'";
            if (view.Count > 0)
            {
                builder.Append("IsShowDepartment[int](=)1@or;");
                builder.Append("ShowDepartment_Id[nvarchar](like)," + this.modelAdmin.DepartmentId + ",@or;");
            }
            view.RowFilter = "Name='ShowAdmin'";
            if (view.Count > 0)
            {
                builder.Append("IsShowAdmin[int](=)1@or;");
                builder.Append("ShowAdmin_Id[nvarchar](like)," + this.modelAdmin.AdminId + ",@or;");
            }
            // Drops the last 4-character "@or;" so the group does not end with a dangling
            // separator.
            if (builder.ToString().EndsWith("@or;"))
            {
                builder.Remove(builder.Length - 4, 4);
            }
            builder.Append("})");
            fieldList.Clear();
            fieldList.Dispose();
            view.Dispose();
            if (builder.ToString().EndsWith("@and;"))
            {
                builder.Remove(builder.Length - 5, 5);
            }
            if (builder.ToString().EndsWith("@and});"))
            {
                builder.Remove(builder.Length - 5, 5);
            }
            // One condition table drives both the page query and the record count, so the rows
            // shown and the total always use the same filter.
            DataTable whereTable = this.page.GetWhereTable(builder.ToString());
            this.page.tableName = this.modelInfoModel.TableName;
            this.page.Id = "Id";
            // Conditions come only from whereTable, so the plain where string is left empty.
            this.page.strWhere = "";
            this.page.pageSize = this.Pager.PageSize;
            this.page.pageIndex = this.P;
            DataTable dataTable = this.page.GetPage(whereTable);
            this.RepModelList.DataSource = dataTable;
            this.RepModelList.DataBind();
            // The record count and page size give the pager its page count, which CustomInfoHTML
            // then shows as current/total pages, total records and page size.
            this.Pager.RecordCount = this.page.RecordCount(whereTable);
            this.Pager.CurrentPageIndex = this.P;
            this.Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", new object[] { this.Pager.CurrentPageIndex, this.Pager.PageCount, this.Pager.RecordCount, this.Pager.PageSize });
            whereTable.Clear();
            whereTable.Dispose();
            dataTable.Clear();
            dataTable.Dispose();
        }

        /// <summary>
        /// The order matters. Login must be confirmed before the admin model is read, and the
        /// admin, ModelId and power are needed for the permission check. The model's TableName is
        /// needed before the columns load and before any binding.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.bllAdmin.CheckIsLogin();
            this.modelAdmin = this.bllAdmin.GetLoginModel();
            this.modelSite = this.bllSite.GetModel();
            if (!string.IsNullOrEmpty(this.Request.QueryString["ModelId"]))
            {
                try
                {
                    this.ModelId = int.Parse(this.Request.QueryString["ModelId"]);
                }
                catch
                {
                }
            }
            this.PowerId = this.modelAdmin.GroupId;
            if (this.modelAdmin.IsCustomPower)
            {
                this.PowerId = this.modelAdmin.PowerId;
            }
            // Checks view permission (flag 0) for this model and the resolved power id.
            if (!this.bllPowerGroup.GetModelPower(this.ModelId, this.PowerId, 0))
            {
                Function.AdminMsg(0, "<li>你所在的管理员组无查看权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            if (!string.IsNullOrEmpty(this.Request.QueryString["P"]))
            {
                try
                {
                    this.P = int.Parse(this.Request.QueryString["P"]);
                }
                catch
                {
                }
            }
            // A missing model makes GetModel return null, which is reported here. Later lines read
            // TableName from it.
            this.modelInfoModel = this.bllInfoModel.GetModel(this.ModelId);
            if (this.modelInfoModel == null)
            {
                Function.AdminMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            this.dtIsList = this.bllField.GetIsList(this.modelInfoModel.TableName);
            // Binds only on the first request. A search posts back and Button3_Click redirects to
            // a fresh GET, which then binds with the new filter.
            if (!this.Page.IsPostBack)
            {
                this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
                this.P_Go.ImageUrl = "../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
                this.LitModelName.Text = this.modelInfoModel.ModelName;
                this.ModelDataBind();
                this.BindListSearch();
            }
        }

        /// <summary>
        /// The header item gets one cell per list column holding its Alias. Each data or
        /// alternating item gets one cell per column holding the row's value in that column,
        /// formatted by FieldData.
        /// </summary>
        protected void RepModelList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                Literal literal = e.Item.FindControl("lit_head") as Literal;
                StringBuilder builder1 = new StringBuilder();
                for (int i = 0; i < this.dtIsList.Rows.Count; i++)
                {
                    builder1.Append("<td>" + this.dtIsList.Rows[i]["Alias"].ToString() + "</td>");
                }
                literal.Text = builder1.ToString();
            }
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                int num2 = int.Parse((e.Item.FindControl("InfoId") as Label).Text);
                DataRow row = ((DataRowView) e.Item.DataItem).Row;
                StringBuilder builder2 = new StringBuilder();
                for (int j = 0; j < this.dtIsList.Rows.Count; j++)
                {
                    switch (this.dtIsList.Rows[j]["FieldData"].ToString().ToLower())
                    {
                        case "date":
                            // For date fields, the display format is the part after '=' in the
                            // second comma-separated part of Content. If parsing or formatting
                            // throws, the encoded raw value is shown instead.
                            try
                            {
                                builder2.Append("<td>" + DateTime.Parse(row[this.dtIsList.Rows[j]["Name"].ToString()].ToString()).ToString(this.dtIsList.Rows[j]["Content"].ToString().Split(new char[] { ',' })[1].Split(new char[] { '=' })[1]) + "</td>");
                            }
                            catch
                            {
                                builder2.Append("<td>" + Function.Encode(row[this.dtIsList.Rows[j]["Name"].ToString()].ToString()) + "</td>");
                            }
                            break;

                        case "bit":
                            // Bit values are rendered through Function.GetStyleTrue. If that
                            // throws, the raw value is written as it is.
                            try
                            {
                                builder2.Append("<td>" + Function.GetStyleTrue(row[this.dtIsList.Rows[j]["Name"].ToString()].ToString()) + "</td>");
                            }
                            catch
                            {
                                builder2.Append("<td>" + row[this.dtIsList.Rows[j]["Name"].ToString()].ToString() + "</td>");
                            }
                            break;

                        case "text":
                            switch (this.dtIsList.Rows[j]["Name"].ToString().ToLower())
                            {
                                case "userid":
                                    try
                                    {
                                        // Links the user id to the user edit page with the user's
                                        // own ModelId. If the id cannot be parsed or the lookup
                                        // throws, only the plain id is shown.
                                        this.modelUser = this.bllUser.GetModel(int.Parse(row["UserId"].ToString()));
                                        builder2.Append("<td><a href=\"../user/SetUser.aspx?ModelId=" + this.modelUser.ModelId + "&UserId=" + row["UserId"].ToString() + "\">" + row["UserId"].ToString() + "</a></td>");
                                    }
                                    catch
                                    {
                                        builder2.Append("<td>" + row["UserId"].ToString() + "</td>");
                                    }
                                    break;

                                case "username":
                                    try
                                    {
                                        // Links the name to the user page named after the user's
                                        // ModelId, for example User_2.aspx. Any failure falls back
                                        // to the encoded name alone.
                                        this.modelUser = this.bllUser.GetModel(int.Parse(row["UserId"].ToString()));
                                        builder2.Append("<td><a href=\"../user/User_" + this.modelUser.ModelId + ".aspx?UserId=" + this.modelUser.UserId + "\">" + Function.Encode(row["UserName"].ToString()) + "</a></td>");
                                    }
                                    catch
                                    {
                                        builder2.Append("<td>" + Function.Encode(row["UserName"].ToString()) + "</td>");
                                    }
                                    break;

                                default:
                                    // The tooltip holds the full encoded text, and the cell shows
                                    // it cut by SubStrByByte to a limit of 50.
                                    builder2.Append("<td title=\"" + Function.Encode(row[this.dtIsList.Rows[j]["Name"].ToString()].ToString()) + "\">" + Function.SubStrByByte(Function.Encode(row[this.dtIsList.Rows[j]["Name"].ToString()].ToString()), 50) + "</td>");
                                    break;
                            }
                            break;

                        case "radio":
                            // The link carries the field name and the row's "_Id" value as a query
                            // pair, the same key form that ModelDataBind turns into a radio
                            // condition.
                            builder2.Append("<td><a href='infolist.aspx?ModelId=" + this.ModelId + "&" + this.dtIsList.Rows[j]["Name"].ToString() + "=" + row[this.dtIsList.Rows[j]["Name"].ToString() + "_Id"].ToString() + "'>" + Function.Encode(row[this.dtIsList.Rows[j]["Name"].ToString()].ToString()) + "</a></td>");
                            break;

                        case "system":
                            switch (this.dtIsList.Rows[j]["Name"].ToString().ToLower())
                            {
                                case "auditing":
                                    // Audit values are turned into display text by
                                    // bllCommon.GetAuditing.
                                    builder2.Append("<td>" + this.bllCommon.GetAuditing(row[this.dtIsList.Rows[j]["Name"].ToString()].ToString()) + "</td>");
                                    break;

                                case "showdepartment":
                                case "showadmin":
                                    // Sharing lists are stored comma-wrapped. One leading and one
                                    // trailing comma are removed for display, so ",3,5," shows as
                                    // "3,5".
                                    string item = row[this.dtIsList.Rows[j]["Name"].ToString()].ToString();
                                    if (item.StartsWith(","))
                                    {
                                        item = item.Substring(1, item.Length - 1);
                                    }
                                    if (item.EndsWith(","))
                                    {
                                        item = item.Substring(0, item.Length - 1);
                                    }
                                    builder2.Append("<td>" + Function.Encode(item) + "</td>");
                                    break;

                                default:
                                    builder2.Append("<td>" + Function.Encode(row[this.dtIsList.Rows[j]["Name"].ToString()].ToString()) + "</td>");
                                    break;
                            }
                            break;

                        default:
                            // Other kinds get the same tooltip plus shortened-text cell used for
                            // plain text fields.
                            builder2.Append("<td title=\"" + Function.Encode(row[this.dtIsList.Rows[j]["Name"].ToString()].ToString()) + "\">" + Function.SubStrByByte(Function.Encode(row[this.dtIsList.Rows[j]["Name"].ToString()].ToString()), 50) + "</td>");
                            break;
                    }
                }
                (e.Item.FindControl("lit_item") as Literal).Text = builder2.ToString();
            }
        }
    }
}

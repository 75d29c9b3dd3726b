using System;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using D.BLL;
using D.Common;
using D.Model;

namespace D.Garvanex
{
    /// <summary>
    /// 生成模型的后台录入页：代码写到 Garvanex/aspx/admin/Set_英文名.aspx.cs（类 Garvanex_aspx_admin_Set_英文名），
    /// 页面写到 admin/info/Set_英文名.aspx（由 ASP.NET 在第一次访问时编译 Src 指向的代码）。
    /// 系统录入界面为 Set_英文名，其他录入界面为 Set_英文名_界面编号，栏目专用为 Set_英文名_Column_栏目编号；
    /// 界面设了自定义 Aspx.cs（D_Aspxcs 中 TypeId 1、TableId 为界面编号）时，代码用它
    /// </summary>
    public class CreateAspx
    {
        private B_InsertWeb bllInsertWeb = new B_InsertWeb();
        private B_InfoModel bllInfoModel = new B_InfoModel();
        private B_Field bllField = new B_Field();

        /// <summary>
        /// 生成录入界面 insertWebId 的录入页（colId 不为 0 时为该栏目专用的页）；没有该界面或模型时不生成
        /// </summary>
        public void Start(int insertWebId, int colId)
        {
            M_InsertWeb web = bllInsertWeb.GetModel(insertWebId);
            if (web.Id == 0)
                return;
            M_InfoModel model = bllInfoModel.GetModel(web.TableName);
            if (model.ModelId == 0)
                return;
            // 会员中心的录入界面（IsUse 2）：页面在 user/info，代码在 Garvanex/aspx/User，默认界面（IsDefault）为 Set_英文名
            bool user = web.IsUse == 2;
            string area = user ? "User" : "admin";
            string name = "Set_" + model.ModelEnName + (colId != 0 ? "_Column_" + colId : (user ? web.IsDefault : web.IsSystem) ? "" : "_" + web.Id);
            // 每次生成用新的类名：已编译过的旧页面的程序集仍被引用，同名的类会冲突（CS0433）
            string className = "Garvanex_aspx_" + area + "_" + name + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            DataTable fields = bllField.GetList(model.TableName);
            M_Aspxcs custom = web.Aspxcs == 1 ? new B_Aspxcs().GetModel(1, web.Id) : null;
            if (user)
                AddUserFields(model.TableName);
            string code = custom != null && custom.Code.Trim().Length > 0 ? custom.Code : Code(className, name, model, fields, web.Html ?? "", user ? web.Id : 0);
            Match own = Regex.Match(code, @"class\s+(\w+)");
            if (own.Success)
                className = own.Groups[1].Value;
            string markup = Markup(className, name, model, fields, web.Html ?? "", area);
            string codeFolder = Path.Combine(Param.SiteRootPath, "Garvanex", "aspx", area);
            // 流程模型（ModelType 4）的录入页在后台的 oa 下（办公流程“新建工作”链接到那里）
            string pageFolder = Path.Combine(Param.SiteRootPath, user ? "user" : Function.GetAdminFolder(), !user && model.ModelType == 4 ? "oa" : "info");
            Directory.CreateDirectory(codeFolder);
            Directory.CreateDirectory(pageFolder);
            File.WriteAllText(Path.Combine(codeFolder, name + ".aspx.cs"), code, new UTF8Encoding(true));
            File.WriteAllText(Path.Combine(pageFolder, name + ".aspx"), markup, new UTF8Encoding(true));
        }

        /// <summary>
        /// 会员的信息记下会员编号和用户名：表中没有这两列时加上
        /// </summary>
        internal static void AddUserFields(string tableName)
        {
            B_Model bllModel = new B_Model();
            if (!bllModel.Exists(tableName, "UserId"))
                bllModel.CreateTableField(tableName, "UserId", "int");
            if (!bllModel.Exists(tableName, "UserName"))
                bllModel.CreateTableField(tableName, "UserName", "nvarchar");
        }

        /// <summary>
        /// 字段的录入方式：text 单行、multiple 多行、bit 复选框、radio 下拉列表、none 不在页面上录入
        /// </summary>
        internal static string Kind(DataRow field)
        {
            switch (field["FieldData"].ToString().ToLower())
            {
                case "multiple":
                case "image":
                case "soft":
                case "movie":
                case "form":
                case "listbox":
                    return "multiple";
                case "bit":
                    return "bit";
                case "radio":
                    return "radio";
                case "system":
                    return "none";
                default:
                    return "text";
            }
        }

        /// <summary>
        /// 录入页自己填写的字段（录入界面、时间、点击数、管理员、IP）
        /// </summary>
        private static readonly string[] Auto = { "InsertWeb", "AddTime", "UpdateTime", "Click", "AdminId", "AdminName", "Ip" };

        private static bool IsAuto(string name)
        {
            return Array.Exists(Auto, a => a.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 界面代码中放了 {D_F_字段名} 的、要在页面上录入的字段
        /// </summary>
        private static bool OnPage(DataRow field, string html)
        {
            string name = field["Name"].ToString();
            return !IsAuto(name) && Kind(field) != "none" && html.IndexOf("{D_F_" + name + "}", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// 存库时的类型名（B_Model.AddInfoModel 按它转换）
        /// </summary>
        internal static string DbType(DataRow field)
        {
            if (Kind(field) == "multiple")
                return "LongVarChar";
            switch (field["DataType"].ToString().ToLower())
            {
                case "int":
                    return "Integer";
                case "decimal":
                    return "Decimal";
                case "bit":
                    return "Bit";
                case "datetime":
                    return "Date";
                case "ntext":
                    return "LongVarChar";
                default:
                    return "VarChar";
            }
        }

        internal static string Str(string s)
        {
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }

        private string Markup(string className, string name, M_InfoModel model, DataTable fields, string html, string area)
        {
            foreach (DataRow field in fields.Rows)
            {
                string control = OnPage(field, html) ? FieldControl(Kind(field), field) : string.Empty;
                html = Regex.Replace(html, Regex.Escape("{D_F_" + field["Name"] + "}"), control.Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
            html = Regex.Replace(html, @"\{D_F_\w+\}", "");
            return Page("../../Garvanex/aspx/" + area + "/" + name + ".aspx.cs", className, model.ModelName, html, true);
        }

        /// <summary>
        /// 字段的控件（kind：multiple 多行文本框、bit 复选框、radio 下拉列表，其余单行文本框），后面跟着字段说明
        /// </summary>
        internal static string FieldControl(string kind, DataRow field)
        {
            string id = B_FieldStyle.Prefix + field["Name"], control;
            switch (kind)
            {
                case "multiple":
                    control = "<asp:TextBox ID=\"" + id + "\" runat=\"server\" TextMode=\"MultiLine\" Rows=\"8\" Columns=\"80\" />";
                    break;
                case "bit":
                    control = "<asp:CheckBox ID=\"" + id + "\" runat=\"server\" />";
                    break;
                case "radio":
                    control = "<asp:DropDownList ID=\"" + id + "\" runat=\"server\"></asp:DropDownList>";
                    break;
                default:
                    control = "<asp:TextBox ID=\"" + id + "\" runat=\"server\" />";
                    break;
            }
            return field["Description"].ToString().Length > 0 ? control + " " + field["Description"] : control;
        }

        /// <summary>
        /// 生成的页面：代码在 src（由 ASP.NET 按 Src 编译），html 为表格中的行，button 为 false 时没有保存按钮（如查看页）
        /// </summary>
        internal static string Page(string src, string className, string title, string html, bool button)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<%@ Page Language=\"C#\" AutoEventWireup=\"true\" ValidateRequest=\"false\" Src=\"" + src + "\" Inherits=\"" + className + "\" %>");
            sb.AppendLine("<!DOCTYPE html>");
            sb.AppendLine("<html>");
            sb.AppendLine("<head id=\"Head1\" runat=\"server\">");
            sb.AppendLine("<title>" + title + "</title>");
            sb.AppendLine("<link id=\"CssName\" runat=\"server\" rel=\"stylesheet\" type=\"text/css\" />");
            sb.AppendLine("<script type=\"text/javascript\" src=\"../../js/ObriLin.js\"></script>");
            sb.AppendLine("</head>");
            sb.AppendLine("<body>");
            sb.AppendLine("<form id=\"form1\" runat=\"server\">");
            sb.AppendLine("<asp:Image ID=\"P_Go\" runat=\"server\" /> <asp:Literal ID=\"LitModelName\" runat=\"server\" /> &gt;&gt; <asp:Literal ID=\"LitSetName\" runat=\"server\" />");
            sb.AppendLine("<asp:TextBox ID=\"FilePicPath\" runat=\"server\" style=\"display:none\" />");
            sb.AppendLine("<table>");
            sb.AppendLine(html.Trim());
            sb.AppendLine("</table>");
            if (button)
                sb.AppendLine("<asp:Button ID=\"Button1\" runat=\"server\" Text=\"保存\" OnClick=\"Button1_Click\" />");
            sb.AppendLine("</form>");
            sb.AppendLine("</body>");
            sb.AppendLine("</html>");
            return sb.ToString();
        }

        /// <summary>
        /// 录入页的代码；userWebId 不为 0 时为会员中心的录入界面 userWebId：会员登录，按会员组的投稿权限，只改自己的信息，记下会员
        /// </summary>
        private string Code(string className, string name, M_InfoModel model, DataTable fields, string html, int userWebId)
        {
            string table = Str(model.TableName);
            StringBuilder decl = new StringBuilder(), init = new StringBuilder(), read = new StringBuilder(), rows = new StringBuilder(), check = new StringBuilder(), show = new StringBuilder();
            foreach (DataRow field in fields.Rows)
            {
                string f = field["Name"].ToString(), id = B_FieldStyle.Prefix + f, alias = field["Alias"].ToString();
                if (IsAuto(f))
                {
                    switch (f.ToLower())
                    {
                        case "insertweb":
                            read.AppendLine("\t\tstring InsertWeb = Id != 0 ? RowInfo[\"InsertWeb\"].ToString() : " + Str(name.ToLower() + ".aspx") + ";");
                            break;
                        case "addtime":
                            read.AppendLine("\t\tstring AddTime = Id != 0 ? RowInfo[\"AddTime\"].ToString() : DateTime.Now.ToString();");
                            break;
                        case "updatetime":
                            read.AppendLine("\t\tstring UpdateTime = DateTime.Now.ToString();");
                            break;
                        case "click":
                            read.AppendLine("\t\tstring Click = Id != 0 ? RowInfo[\"Click\"].ToString() : \"0\";");
                            break;
                        case "adminid":
                            read.AppendLine(userWebId != 0 ? "\t\tstring AdminId = \"0\";" : "\t\tstring AdminId = Id != 0 ? RowInfo[\"AdminId\"].ToString() : modelAdmin.AdminId.ToString();");
                            break;
                        case "adminname":
                            read.AppendLine(userWebId != 0 ? "\t\tstring AdminName = \"\";" : "\t\tstring AdminName = Id != 0 ? RowInfo[\"AdminName\"].ToString() : modelAdmin.UserName;");
                            break;
                        case "ip":
                            read.AppendLine("\t\tstring Ip = Id != 0 ? RowInfo[\"Ip\"].ToString() : D.Common.Function.GetIp();");
                            break;
                    }
                    rows.AppendLine("\t\trow = p_dt.NewRow(); row[0] = " + Str(f) + "; row[1] = " + f + "; row[2] = " + Str(DbType(field)) + "; p_dt.Rows.Add(row);");
                    continue;
                }
                if (!OnPage(field, html))
                    continue;
                string value = f + "Value";
                switch (Kind(field))
                {
                    case "multiple":
                        decl.AppendLine("\tprotected System.Web.UI.WebControls.TextBox " + id + ";");
                        read.AppendLine("\t\tstring " + value + " = D.Common.Function.HtmlEncode(" + id + ".Text);");
                        show.AppendLine("\t\t" + id + ".Text = D.Common.Function.HtmlDecode(RowInfo[" + Str(f) + "].ToString());");
                        break;
                    case "bit":
                        decl.AppendLine("\tprotected System.Web.UI.WebControls.CheckBox " + id + ";");
                        read.AppendLine("\t\tstring " + value + " = " + id + ".Checked.ToString();");
                        show.AppendLine("\t\t" + id + ".Checked = RowInfo[" + Str(f) + "].ToString() == \"True\";");
                        break;
                    case "radio":
                        {
                            string content = field["Content"].ToString();
                            string source = content.Split(',')[0];
                            int parent;
                            int.TryParse(source.Substring(source.IndexOf('=') + 1), out parent);
                            bool column = new B_Common().GetSplitInfo("Class", 0, content) == "1";
                            decl.AppendLine("\tprotected System.Web.UI.WebControls.DropDownList " + id + ";");
                            string defaultText = new B_Common().GetSplitInfo("DefaultText", 0, content);
                            init.AppendLine("\t\t\t" + id + ".Items.Add(new System.Web.UI.WebControls.ListItem(" + Str(defaultText.Length > 0 ? defaultText : "请选择") + ", \"0\"));");
                            init.AppendLine("\t\t\tforeach (DataRow r in " + (column ? "bllColumn.GetList(" + parent + ", false)" : "bllDictionary.GetList(" + parent + ")") + ".Rows)");
                            init.AppendLine("\t\t\t\t" + id + ".Items.Add(new System.Web.UI.WebControls.ListItem(r[" + Str(column ? "CnName" : "Text") + "].ToString(), r[" + Str(column ? "ColId" : "Value") + "].ToString()));");
                            read.AppendLine("\t\tstring " + value + " = " + id + ".SelectedValue == \"0\" ? \"\" : " + id + ".SelectedItem.Text;");
                            read.AppendLine("\t\tstring " + f + "_IdValue = " + id + ".SelectedValue;");
                            rows.AppendLine("\t\trow = p_dt.NewRow(); row[0] = " + Str(f + "_Id") + "; row[1] = " + f + "_IdValue; row[2] = " + Str(column ? "Integer" : "VarChar") + "; p_dt.Rows.Add(row);");
                            show.AppendLine("\t\tif (" + id + ".Items.FindByValue(RowInfo[" + Str(f + "_Id") + "].ToString()) != null) " + id + ".SelectedValue = RowInfo[" + Str(f + "_Id") + "].ToString();");
                            break;
                        }
                    default:
                        decl.AppendLine("\tprotected System.Web.UI.WebControls.TextBox " + id + ";");
                        if (DbType(field) == "VarChar")
                        {
                            read.AppendLine("\t\tstring " + value + " = D.Common.Function.Encode(" + id + ".Text.Trim());");
                            show.AppendLine("\t\t" + id + ".Text = D.Common.Function.Decode(RowInfo[" + Str(f) + "].ToString());");
                        }
                        else
                        {
                            read.AppendLine("\t\tstring " + value + " = " + id + ".Text.Trim();");
                            show.AppendLine("\t\t" + id + ".Text = RowInfo[" + Str(f) + "].ToString();");
                        }
                        break;
                }
                rows.AppendLine("\t\trow = p_dt.NewRow(); row[0] = " + Str(f) + "; row[1] = " + value + "; row[2] = " + Str(DbType(field)) + "; p_dt.Rows.Add(row);");
                if (Convert.ToBoolean(field["IsNotNull"]) && Kind(field) != "bit")
                    check.AppendLine("\t\tif (" + id + (Kind(field) == "radio" ? ".SelectedValue == \"0\")" : ".Text.Trim().Length == 0)")
                        + " D.Common.Function.AdminMsg(0, \"<li>请填写" + alias.Replace("\"", "") + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
                if (DbType(field) == "Integer" || DbType(field) == "Decimal")
                    check.AppendLine("\t\tif (" + id + ".Text.Trim().Length > 0 && !D.Common.Function.CheckNumber(" + id + ".Text.Trim().Replace(\".\", \"\"))) D.Common.Function.AdminMsg(0, \"<li>" + alias.Replace("\"", "") + "只能是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
            }
            if (userWebId != 0)
            {
                rows.AppendLine("\t\trow = p_dt.NewRow(); row[0] = \"UserId\"; row[1] = modelUser.UserId; row[2] = \"Integer\"; p_dt.Rows.Add(row);");
                rows.AppendLine("\t\trow = p_dt.NewRow(); row[0] = \"UserName\"; row[1] = modelUser.UserName; row[2] = \"VarChar\"; p_dt.Rows.Add(row);");
            }
            // 流程模型：录入页带 FlowId，新信息进入该流程，修改后重新送审（D.OA.BLL.B_WorkFlow）
            bool flow = userWebId == 0 && model.ModelType == 4;
            string folder = flow ? "oa/" : "info/";
            string list = folder + "infolist.aspx?ModelId=\" + modelInfoModel.ModelId + \"";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("using System;");
            sb.AppendLine("using System.Data;");
            sb.AppendLine("public class " + className + " : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState");
            sb.AppendLine("{");
            sb.AppendLine("\tprotected System.Web.UI.HtmlControls.HtmlLink CssName;");
            sb.AppendLine("\tprotected System.Web.UI.HtmlControls.HtmlHead Head1;");
            sb.AppendLine("\tprotected System.Web.UI.WebControls.TextBox FilePicPath;");
            sb.AppendLine("\tprotected System.Web.UI.WebControls.Image P_Go;");
            sb.AppendLine("\tprotected System.Web.UI.WebControls.Literal LitModelName;");
            sb.AppendLine("\tprotected System.Web.UI.WebControls.Literal LitSetName;");
            sb.Append(decl);
            sb.AppendLine("\tprotected System.Web.UI.WebControls.Button Button1;");
            sb.AppendLine("\tprotected System.Web.UI.HtmlControls.HtmlForm form1;");
            sb.AppendLine("\tprivate D.BLL.B_Column bllColumn = new D.BLL.B_Column();");
            sb.AppendLine("\tprivate D.BLL.B_Model bllModel = new D.BLL.B_Model();");
            sb.AppendLine("\tprivate D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();");
            sb.AppendLine("\tprivate D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();");
            sb.AppendLine("\tprivate D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();");
            sb.AppendLine("\tprivate D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();");
            sb.AppendLine("\tprivate D.BLL.B_Info bllInfo = new D.BLL.B_Info();");
            sb.AppendLine("\tprivate D.BLL.B_PowerGroup bllPowerGroup = new D.BLL.B_PowerGroup();");
            sb.AppendLine("\tprivate D.Model.M_Admin modelAdmin = new D.Model.M_Admin();");
            sb.AppendLine("\tprivate D.BLL.B_User bllUser = new D.BLL.B_User();");
            sb.AppendLine("\tprivate D.Model.M_User modelUser;");
            sb.AppendLine("\tprivate D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();");
            sb.AppendLine("\tprivate int Id;");
            sb.AppendLine("\tprivate int ColId;");
            sb.AppendLine("\tprivate int PowerId;");
            sb.AppendLine("\tprivate DataRow RowInfo;");
            sb.AppendLine();
            sb.AppendLine("\tprotected void Page_Load(object sender, EventArgs e)");
            sb.AppendLine("\t{");
            if (userWebId != 0)
            {
                sb.AppendLine("\t\tbllUser.CheckIsLogin();");
                sb.AppendLine("\t\tmodelUser = bllUser.GetLoginModel();");
            }
            else
            {
                sb.AppendLine("\t\tbllAdmin.CheckIsLogin();");
                sb.AppendLine("\t\tmodelAdmin = bllAdmin.GetLoginModel();");
                sb.AppendLine("\t\tPowerId = modelAdmin.IsCustomPower ? modelAdmin.PowerId : modelAdmin.GroupId;");
            }
            sb.AppendLine("\t\tint.TryParse(Request.QueryString[\"Id\"], out Id);");
            sb.AppendLine("\t\tint.TryParse(Request.QueryString[\"ColId\"], out ColId);");
            sb.AppendLine("\t\tmodelInfoModel = bllInfoModel.GetModel(" + table + ");");
            sb.AppendLine("\t\tif (Id != 0)");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\tRowInfo = bllInfo.GetInfo(" + table + ", \"Id\", Id);");
            sb.AppendLine("\t\t\tif (RowInfo == null" + (userWebId != 0 ? " || RowInfo[\"UserId\"].ToString() != modelUser.UserId.ToString()" : "") + ")");
            sb.AppendLine("\t\t\t\tD.Common.Function.AdminMsg(0, \"<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
            sb.AppendLine("\t\t}");
            if (userWebId != 0)
            {
                sb.AppendLine("\t\tif (!bllUserGroup.GetInsertPower(" + userWebId + ", bllUserGroup.GetModel(modelUser.UserGroupId).InsertPower, Id == 0 ? 1 : 2))");
                sb.AppendLine("\t\t\tD.Common.Function.AdminMsg(0, \"<li>你所在的用户组无\" + (Id == 0 ? \"录入\" : \"编辑\") + \"权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
            }
            else
            {
                sb.AppendLine("\t\tif (!bllPowerGroup.GetModelPower(modelInfoModel.ModelId, PowerId, Id == 0 ? 1 : 2))");
                sb.AppendLine("\t\t\tD.Common.Function.AdminMsg(0, \"<li>你所在的管理员组无\" + (Id == 0 ? \"录入\" : \"编辑\") + \"权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
            }
            sb.AppendLine("\t\tif (!Page.IsPostBack)");
            sb.AppendLine("\t\t{");
            sb.AppendLine(userWebId != 0 ? "\t\t\tCssName.Attributes.Add(\"href\", \"../\" + D.BLL.B_User.GetCssName(modelUser));" : "\t\t\tCssName.Attributes.Add(\"href\", \"../css/skin/\" + D.Common.Function.GetCssName() + \"/css.css\");");
            sb.AppendLine("\t\t\tP_Go.ImageUrl = \"../images/p_go.gif\";");
            sb.AppendLine("\t\t\tLitModelName.Text = \"<a href='infolist.aspx?ModelId=\" + modelInfoModel.ModelId + \"'>\" + modelInfoModel.ModelName + \"</a>\";");
            sb.AppendLine("\t\t\tLitSetName.Text = Id == 0 ? \"录入信息\" : \"编辑信息\";");
            sb.AppendLine("\t\t\tFilePicPath.Text = modelInfoModel.UploadPath + \"|\" + modelInfoModel.UploadSize;");
            sb.Append(init);
            sb.AppendLine("\t\t\tif (Id != 0)");
            sb.AppendLine("\t\t\t\tGetShow();");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t}");
            sb.AppendLine();
            sb.AppendLine("\tprotected void Button1_Click(object sender, EventArgs e)");
            sb.AppendLine("\t{");
            sb.AppendLine("\t\tExists();");
            sb.Append(read);
            sb.AppendLine("\t\tDataTable p_dt = new DataTable();");
            sb.AppendLine("\t\tp_dt.Columns.Add(new DataColumn(\"FieldName\", typeof(string)));");
            sb.AppendLine("\t\tp_dt.Columns.Add(new DataColumn(\"FieldValue\", typeof(string)));");
            sb.AppendLine("\t\tp_dt.Columns.Add(new DataColumn(\"FieldData\", typeof(string)));");
            sb.AppendLine("\t\tDataRow row = null;");
            sb.Append(rows);
            sb.AppendLine("\t\tif (Id == 0)");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\tId = bllModel.AddInfoModel(" + table + ", p_dt);");
            if (flow)
                sb.AppendLine("\t\t\tnew D.OA.BLL.B_WorkFlow().Add(D.Common.Function.StrToInt(Request.QueryString[\"FlowId\"], 0), Id);");
            sb.AppendLine("\t\t\tD.Common.Function.AdminMsg(1, \"<li>成功添加信息</li><li><a href='" + list + "'>返回信息列表</a> <a href='" + folder + name + ".aspx?Id=\" + Id + \"" + (flow ? "&FlowId=\" + D.Common.Function.StrToInt(Request.QueryString[\"FlowId\"], 0) + \"" : "") + "'>修改信息</a> <a href='" + folder + name + ".aspx" + (flow ? "?FlowId=\" + D.Common.Function.StrToInt(Request.QueryString[\"FlowId\"], 0) + \"" : "") + "'>继续添加信息</a></li>\");");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\telse");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\trow = p_dt.NewRow(); row[0] = \"Id\"; row[1] = Id; row[2] = \"Integer\"; p_dt.Rows.Add(row);");
            sb.AppendLine("\t\t\tbllModel.UpdateInfoModel(" + table + ", p_dt, \"Id\");");
            if (flow)
                sb.AppendLine("\t\t\tnew D.OA.BLL.B_WorkFlow().Update(D.Common.Function.StrToInt(Request.QueryString[\"FlowId\"], 0), Id);");
            sb.AppendLine("\t\t\tD.Common.Function.AdminMsg(1, \"<li>成功修改信息</li><li><a href='" + list + "'>返回信息列表</a> <a href='" + folder + name + ".aspx?Id=\" + Id + \"" + (flow ? "&FlowId=\" + D.Common.Function.StrToInt(Request.QueryString[\"FlowId\"], 0) + \"" : "") + "'>修改信息</a> <a href='" + folder + name + ".aspx" + (flow ? "?FlowId=\" + D.Common.Function.StrToInt(Request.QueryString[\"FlowId\"], 0) + \"" : "") + "'>继续添加信息</a></li>\");");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t}");
            sb.AppendLine();
            sb.AppendLine("\tprivate void Exists()");
            sb.AppendLine("\t{");
            sb.Append(check);
            sb.AppendLine("\t}");
            sb.AppendLine();
            sb.AppendLine("\tprivate void GetShow()");
            sb.AppendLine("\t{");
            sb.Append(show);
            sb.AppendLine("\t}");
            sb.AppendLine("}");
            // 会员中心的提示信息在 user/Msg.aspx
            return userWebId != 0 ? sb.ToString().Replace("D.Common.Function.AdminMsg(", "D.Common.Function.UserMsg(") : sb.ToString();
        }
    }
}

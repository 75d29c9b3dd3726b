using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using D.BLL;
using D.Common;
using D.Model;

namespace D.Garvanex
{
    /// <summary>
    /// 生成会员模型的资料页：type 1 为后台的 admin/user/User_模型编号.aspx（?UserId= 指定会员，代码为模型的 Html），
    /// type 2 为会员中心的 user/User_模型编号.aspx（登录的会员自己的资料，代码为模型的 UserHtml）。
    /// 代码中的 {D_F_字段名} 换成该字段的输入框；模型不由人工维护代码（IsHtml 为否）或代码为空时，每个字段一行。
    /// 页面的代码写到 Garvanex/aspx/Admin_模型编号.aspx.cs、Garvanex/aspx/User/模型编号.aspx.cs，由 ASP.NET 在第一次访问时编译（Src），每次生成用新的类名
    /// </summary>
    public class CreateUserRegAspx
    {
        private B_UserModel bllUserModel = new B_UserModel();
        private B_Field bllField = new B_Field();

        public void Start(int modelId, int type)
        {
            M_UserModel model = bllUserModel.GetModel(modelId);
            if (model == null)
                throw new Exception("该注册模型不存在或已被删除");
            bool user = type == 2;
            DataTable fields = bllField.GetList(model.TableName);
            string html = user ? model.UserHtml : model.Html;
            if (!model.IsHtml || string.IsNullOrEmpty(html) || html.Trim().Length == 0)
            {
                StringBuilder rows = new StringBuilder();
                foreach (DataRow field in fields.Rows)
                    rows.AppendLine("<tr><td>" + field["Alias"] + "</td><td>{D_F_" + field["Name"] + "}</td></tr>");
                html = rows.ToString();
            }
            string name = user ? "User/" + modelId : "Admin_" + modelId;
            string className = "Garvanex_aspx_" + (user ? "User_" : "Admin_") + modelId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            StringBuilder decl = new StringBuilder(), read = new StringBuilder(), show = new StringBuilder(), check = new StringBuilder();
            foreach (DataRow field in fields.Rows)
            {
                string f = field["Name"].ToString(), id = B_FieldStyle.Prefix + f, kind = CreateAspx.Kind(field), control;
                if (f.Equals("UserId", StringComparison.OrdinalIgnoreCase) || kind == "none" || html.IndexOf("{D_F_" + f + "}", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    control = string.Empty;
                }
                else if (kind == "bit")
                {
                    control = "<asp:CheckBox ID=\"" + id + "\" runat=\"server\" />";
                    decl.AppendLine("\tprotected System.Web.UI.WebControls.CheckBox " + id + ";");
                    read.AppendLine("\t\tAdd(p_dt, " + CreateAspx.Str(f) + ", " + id + ".Checked.ToString(), \"Bit\");");
                    show.AppendLine("\t\t" + id + ".Checked = RowInfo[" + CreateAspx.Str(f) + "].ToString() == \"True\";");
                }
                else
                {
                    // 单行、多行文本（其他录入方式也按文本录入）
                    control = "<asp:TextBox ID=\"" + id + "\" runat=\"server\"" + (kind == "multiple" ? " TextMode=\"MultiLine\" Rows=\"8\" Columns=\"80\"" : "") + " />";
                    decl.AppendLine("\tprotected System.Web.UI.WebControls.TextBox " + id + ";");
                    string dbType = CreateAspx.DbType(field);
                    read.AppendLine("\t\tAdd(p_dt, " + CreateAspx.Str(f) + ", " + (dbType == "VarChar" ? "D.Common.Function.Encode(" + id + ".Text.Trim())" : id + ".Text.Trim()") + ", " + CreateAspx.Str(dbType) + ");");
                    show.AppendLine("\t\t" + id + ".Text = " + (dbType == "VarChar" ? "D.Common.Function.Decode(RowInfo[" + CreateAspx.Str(f) + "].ToString())" : "RowInfo[" + CreateAspx.Str(f) + "].ToString()") + ";");
                    if (Convert.ToBoolean(field["IsNotNull"]))
                        check.AppendLine("\t\tif (" + id + ".Text.Trim().Length == 0) D.Common.Function.AdminMsg(0, \"<li>请填写" + field["Alias"].ToString().Replace("\"", "") + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
                    if (dbType == "Integer" || dbType == "Decimal")
                        check.AppendLine("\t\tif (" + id + ".Text.Trim().Length > 0 && !D.Common.Function.CheckNumber(" + id + ".Text.Trim().Replace(\".\", \"\"))) D.Common.Function.AdminMsg(0, \"<li>" + field["Alias"].ToString().Replace("\"", "") + "只能是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
                }
                html = Regex.Replace(html, Regex.Escape("{D_F_" + f + "}"), control.Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
            html = Regex.Replace(html, @"\{D_F_\w+\}", "");

            string table = CreateAspx.Str(model.TableName);
            StringBuilder cs = new StringBuilder();
            cs.AppendLine("using System;");
            cs.AppendLine("using System.Data;");
            cs.AppendLine("public class " + className + " : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState");
            cs.AppendLine("{");
            cs.AppendLine("\tprotected System.Web.UI.HtmlControls.HtmlLink CssName;");
            cs.AppendLine("\tprotected System.Web.UI.WebControls.Literal LitModelName;");
            cs.Append(decl);
            cs.AppendLine("\tprotected System.Web.UI.WebControls.Button Button1;");
            cs.AppendLine("\tprivate D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();");
            cs.AppendLine("\tprivate D.BLL.B_User bllUser = new D.BLL.B_User();");
            cs.AppendLine("\tprivate D.BLL.B_Model bllModel = new D.BLL.B_Model();");
            cs.AppendLine("\tprivate D.BLL.B_Info bllInfo = new D.BLL.B_Info();");
            cs.AppendLine("\tprivate D.Model.M_User modelUser;");
            cs.AppendLine("\tprivate int UserId;");
            cs.AppendLine("\tprivate DataRow RowInfo;");
            cs.AppendLine();
            cs.AppendLine("\tprotected void Page_Load(object sender, EventArgs e)");
            cs.AppendLine("\t{");
            if (user)
            {
                cs.AppendLine("\t\tbllUser.CheckIsLogin();");
                cs.AppendLine("\t\tmodelUser = bllUser.GetLoginModel();");
            }
            else
            {
                cs.AppendLine("\t\tbllAdmin.CheckIsLogin(\"User\");");
                cs.AppendLine("\t\tint.TryParse(Request.QueryString[\"UserId\"], out UserId);");
                cs.AppendLine("\t\tmodelUser = bllUser.GetModel(UserId);");
                cs.AppendLine("\t\tif (modelUser == null)");
                cs.AppendLine("\t\t\tD.Common.Function.AdminMsg(0, \"<li>该会员不存在或已被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
            }
            cs.AppendLine("\t\tUserId = modelUser.UserId;");
            cs.AppendLine("\t\tRowInfo = bllInfo.GetInfo(" + table + ", \"UserId\", UserId);");
            cs.AppendLine("\t\tif (RowInfo == null)");
            cs.AppendLine("\t\t{");
            cs.AppendLine("\t\t\tDataTable p_dt = NewTable();");
            cs.AppendLine("\t\t\tAdd(p_dt, \"UserId\", UserId.ToString(), \"Integer\");");
            cs.AppendLine("\t\t\tbllModel.AddInfoModel(" + table + ", p_dt);");
            cs.AppendLine("\t\t\tRowInfo = bllInfo.GetInfo(" + table + ", \"UserId\", UserId);");
            cs.AppendLine("\t\t}");
            cs.AppendLine("\t\tif (!Page.IsPostBack)");
            cs.AppendLine("\t\t{");
            cs.AppendLine(user ? "\t\t\tCssName.Attributes.Add(\"href\", D.Common.Param.ApplicationRootPath + \"/user/\" + D.BLL.B_User.GetCssName(modelUser));"
                : "\t\t\tCssName.Attributes.Add(\"href\", D.Common.Param.ApplicationRootPath + \"/\" + D.Common.Function.GetAdminFolder() + \"/css/skin/\" + D.Common.Function.GetCssName() + \"/css.css\");");
            cs.AppendLine("\t\t\tLitModelName.Text = " + CreateAspx.Str(System.Web.HttpUtility.HtmlEncode(model.ModelName)) + " + \"：\" + System.Web.HttpUtility.HtmlEncode(modelUser.UserName);");
            cs.AppendLine("\t\t\tGetShow();");
            cs.AppendLine("\t\t}");
            cs.AppendLine("\t}");
            cs.AppendLine();
            cs.AppendLine("\tprivate static DataTable NewTable()");
            cs.AppendLine("\t{");
            cs.AppendLine("\t\tDataTable p_dt = new DataTable();");
            cs.AppendLine("\t\tp_dt.Columns.Add(new DataColumn(\"FieldName\", typeof(string)));");
            cs.AppendLine("\t\tp_dt.Columns.Add(new DataColumn(\"FieldValue\", typeof(string)));");
            cs.AppendLine("\t\tp_dt.Columns.Add(new DataColumn(\"FieldData\", typeof(string)));");
            cs.AppendLine("\t\treturn p_dt;");
            cs.AppendLine("\t}");
            cs.AppendLine();
            cs.AppendLine("\tprivate static void Add(DataTable p_dt, string name, string value, string type)");
            cs.AppendLine("\t{");
            cs.AppendLine("\t\tDataRow row = p_dt.NewRow(); row[0] = name; row[1] = value; row[2] = type; p_dt.Rows.Add(row);");
            cs.AppendLine("\t}");
            cs.AppendLine();
            cs.AppendLine("\tprotected void Button1_Click(object sender, EventArgs e)");
            cs.AppendLine("\t{");
            cs.AppendLine("\t\tExists();");
            cs.AppendLine("\t\tDataTable p_dt = NewTable();");
            cs.Append(read);
            cs.AppendLine("\t\tAdd(p_dt, \"UserId\", UserId.ToString(), \"Integer\");");
            cs.AppendLine("\t\tbllModel.UpdateInfoModel(" + table + ", p_dt, \"UserId\");");
            cs.AppendLine(user ? "\t\tD.Common.Function.UserMsg(1, \"<li>成功修改资料</li><li><a href='\" + D.Common.Param.ApplicationRootPath + \"/user/Welcome.aspx'>返回会员中心</a></li>\");"
                : "\t\tD.Common.Function.AdminMsg(1, \"<li>成功修改资料</li><li><a href='user/UserList.aspx?ModelId=" + modelId + "'>返回列表</a></li>\");");
            cs.AppendLine("\t}");
            cs.AppendLine();
            cs.AppendLine("\tprivate void Exists()");
            cs.AppendLine("\t{");
            cs.Append(user ? check.ToString().Replace("D.Common.Function.AdminMsg(", "D.Common.Function.UserMsg(") : check.ToString());
            cs.AppendLine("\t}");
            cs.AppendLine();
            cs.AppendLine("\tprivate void GetShow()");
            cs.AppendLine("\t{");
            cs.Append(show);
            cs.AppendLine("\t}");
            cs.AppendLine("}");

            StringBuilder aspx = new StringBuilder();
            aspx.AppendLine("<%@ Page Language=\"C#\" AutoEventWireup=\"true\" ValidateRequest=\"false\" Src=\"" + (user ? "../" : "../../") + "Garvanex/aspx/" + name + ".aspx.cs\" Inherits=\"" + className + "\" %>");
            aspx.AppendLine("<!DOCTYPE html>");
            aspx.AppendLine("<html>");
            aspx.AppendLine("<head runat=\"server\">");
            aspx.AppendLine("<title>" + System.Web.HttpUtility.HtmlEncode(model.ModelName) + "</title>");
            aspx.AppendLine("<link id=\"CssName\" runat=\"server\" rel=\"stylesheet\" type=\"text/css\" />");
            aspx.AppendLine("</head>");
            aspx.AppendLine("<body>");
            aspx.AppendLine("<form id=\"form1\" runat=\"server\">");
            aspx.AppendLine("<asp:Literal ID=\"LitModelName\" runat=\"server\" />");
            aspx.AppendLine("<table>");
            aspx.AppendLine(html.Trim());
            aspx.AppendLine("</table>");
            aspx.AppendLine("<asp:Button ID=\"Button1\" runat=\"server\" Text=\"保存\" OnClick=\"Button1_Click\" />");
            aspx.AppendLine("</form>");
            aspx.AppendLine("</body>");
            aspx.AppendLine("</html>");
            UserTemplate.Write("Garvanex/aspx/" + name + ".aspx.cs", cs.ToString());
            UserTemplate.Write(user ? "user/User_" + modelId + ".aspx" : Function.GetAdminFolder() + "/user/User_" + modelId + ".aspx", aspx.ToString());
        }
    }
}

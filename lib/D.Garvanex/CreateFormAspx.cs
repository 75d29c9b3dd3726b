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
    /// 生成自定义表单的录入页和查看页（type 1 后台、2 会员中心）：代码写到 Garvanex/aspx/Form/Admin（User）/Set_表单编号.aspx.cs 与 Set_表单编号_show.aspx.cs，
    /// 页面写到 admin/form（user/form）/Set_表单编号.aspx 与 Set_表单编号_show.aspx（由 ASP.NET 在第一次访问时编译 Src 指向的代码）。
    /// 录入页的控件按表单的后台（会员）界面代码中的 {D_F_字段名} 放置
    /// </summary>
    public class CreateFormAspx
    {
        private B_Form bllForm = new B_Form();
        private B_Field bllField = new B_Field();

        public void Start(int formId, int type)
        {
            M_Form form = bllForm.GetModel(formId);
            if (form == null)
                return;
            bool user = type == 2;
            string area = user ? "User" : "Admin";
            string name = "Set_" + form.FormId;
            // 每次生成用新的类名：已编译过的旧页面的程序集仍被引用，同名的类会冲突（CS0433）
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            string className = "Garvanex_aspx_Form_" + area + "_" + name + "_" + stamp;
            DataTable fields = bllField.GetList(form.TableName);
            // 会员提交的信息记下会员编号和用户名，会员中心按它列出自己的信息
            if (user)
                CreateAspx.AddUserFields(form.TableName);
            string html = user ? form.UserHtml : form.AdminHtml;
            string codeFolder = Path.Combine(Param.SiteRootPath, "Garvanex", "aspx", "Form", area);
            string pageFolder = Path.Combine(Param.SiteRootPath, user ? "user" : Function.GetAdminFolder(), "form");
            Directory.CreateDirectory(codeFolder);
            Directory.CreateDirectory(pageFolder);
            File.WriteAllText(Path.Combine(codeFolder, name + ".aspx.cs"), Code(className, form, user), new UTF8Encoding(true));
            File.WriteAllText(Path.Combine(pageFolder, name + ".aspx"), CreateAspx.Page(Src(area, name), className, form.Name, Controls(fields, html ?? ""), true), new UTF8Encoding(true));
            string showClass = "Garvanex_aspx_Form_" + area + "_" + name + "_show_" + stamp;
            File.WriteAllText(Path.Combine(codeFolder, name + "_show.aspx.cs"), ShowCode(showClass, form, user), new UTF8Encoding(true));
            File.WriteAllText(Path.Combine(pageFolder, name + "_show.aspx"), CreateAspx.Page(Src(area, name + "_show"), showClass, form.Name, "<tr><td><asp:Literal ID=\"LitShow\" runat=\"server\" /></td></tr>", false), new UTF8Encoding(true));
        }

        private static string Src(string area, string name)
        {
            return "../../Garvanex/aspx/Form/" + area + "/" + name + ".aspx.cs";
        }

        /// <summary>
        /// 界面代码中的 {D_F_字段名} 换成字段的控件（多行文本为多行文本框，是否为复选框，其余为单行文本框）
        /// </summary>
        private static string Controls(DataTable fields, string html)
        {
            foreach (DataRow field in fields.Rows)
            {
                string kind = field["FieldData"].ToString().ToLower();
                string control = CreateAspx.FieldControl(kind == "multiple" || kind == "bit" ? kind : "text", field);
                html = Regex.Replace(html, Regex.Escape("{D_F_" + field["Name"] + "}"), control.Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
            return Regex.Replace(html, @"\{D_F_\w+\}", "");
        }

        /// <summary>
        /// 两种页面共同的开头：登录检查（后台按表单权限 type，会员只看自己的信息）、读出 Id 对应的信息
        /// </summary>
        private static string Head(string className, M_Form form, bool user, string powerType)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("using System;");
            sb.AppendLine("using System.Data;");
            sb.AppendLine("using System.Web.UI;");
            sb.AppendLine("using System.Web.UI.WebControls;");
            sb.AppendLine("using D.Common;");
            sb.AppendLine("public class " + className + " : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState");
            sb.AppendLine("{");
            sb.AppendLine("\tprotected System.Web.UI.HtmlControls.HtmlLink CssName;");
            sb.AppendLine("\tprotected Image P_Go;");
            sb.AppendLine("\tprotected Literal LitModelName;");
            sb.AppendLine("\tprotected Literal LitSetName;");
            sb.AppendLine("\tprivate const string TableName = " + CreateAspx.Str(form.TableName) + ";");
            sb.AppendLine("\tprivate D.Model.M_Form modelForm;");
            sb.AppendLine("\tprivate D.Model.M_User modelUser;");
            sb.AppendLine("\tprivate D.Model.M_Admin modelAdmin;");
            sb.AppendLine("\tprivate DataTable dtField;");
            sb.AppendLine("\tprivate DataRow RowInfo;");
            sb.AppendLine("\tprivate int Id;");
            sb.AppendLine();
            sb.AppendLine("\tprotected void Page_Load(object sender, EventArgs e)");
            sb.AppendLine("\t{");
            if (user)
            {
                sb.AppendLine("\t\tD.BLL.B_User bllUser = new D.BLL.B_User();");
                sb.AppendLine("\t\tbllUser.CheckIsLogin();");
                sb.AppendLine("\t\tmodelUser = bllUser.GetLoginModel();");
            }
            else
            {
                sb.AppendLine("\t\tD.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();");
                sb.AppendLine("\t\tbllAdmin.CheckIsLogin();");
                sb.AppendLine("\t\tmodelAdmin = bllAdmin.GetLoginModel();");
            }
            sb.AppendLine("\t\tint.TryParse(Request.QueryString[\"Id\"], out Id);");
            sb.AppendLine("\t\tmodelForm = new D.BLL.B_Form().GetModel(TableName);");
            sb.AppendLine("\t\tdtField = new D.BLL.B_Field().GetList(TableName);");
            if (!user)
            {
                sb.AppendLine("\t\tif (!new D.BLL.B_PowerGroup().GetFormPower(modelForm.FormId, modelAdmin.IsCustomPower ? modelAdmin.PowerId : modelAdmin.GroupId, " + powerType + "))");
                sb.AppendLine("\t\t\tFunction.AdminMsg(0, \"<li>你所在的管理员组无此表单的权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
            }
            sb.AppendLine("\t\tif (Id != 0)");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\tRowInfo = new D.BLL.B_Info().GetInfo(TableName, \"Id\", Id);");
            sb.AppendLine("\t\t\tif (RowInfo == null" + (user ? " || RowInfo[\"UserId\"].ToString() != modelUser.UserId.ToString()" : "") + ")");
            sb.AppendLine("\t\t\t\tFunction." + (user ? "UserMsg" : "AdminMsg") + "(0, \"<li>访问内容不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tif (!Page.IsPostBack)");
            sb.AppendLine("\t\t{");
            sb.AppendLine(user ? "\t\t\tCssName.Attributes.Add(\"href\", \"../\" + D.BLL.B_User.GetCssName(modelUser));" : "\t\t\tCssName.Attributes.Add(\"href\", \"../css/skin/\" + Function.GetCssName() + \"/css.css\");");
            sb.AppendLine("\t\t\tP_Go.ImageUrl = \"../images/p_go.gif\";");
            sb.AppendLine("\t\t\tLitModelName.Text = \"<a href='infolist.aspx?FormId=\" + modelForm.FormId + \"'>\" + modelForm.Name + \"</a>\";");
            return sb.ToString();
        }

        /// <summary>
        /// 录入页：新增时记下时间、IP（及会员、管理员），修改时只改页面上的字段
        /// </summary>
        private string Code(string className, M_Form form, bool user)
        {
            string msg = user ? "UserMsg" : "AdminMsg";
            string set = "form/Set_" + form.FormId + ".aspx";
            StringBuilder sb = new StringBuilder(Head(className, form, user, "Id == 0 ? 1 : 2"));
            sb.AppendLine("\t\t\tLitSetName.Text = Id == 0 ? \"录入信息\" : \"编辑信息\";");
            sb.AppendLine("\t\t\tif (Id != 0)");
            sb.AppendLine("\t\t\t\tforeach (DataRow field in dtField.Rows)");
            sb.AppendLine("\t\t\t\t{");
            sb.AppendLine("\t\t\t\t\tControl control = FindControl(D.BLL.B_FieldStyle.Prefix + field[\"Name\"]);");
            sb.AppendLine("\t\t\t\t\tstring value = RowInfo[field[\"Name\"].ToString()].ToString();");
            sb.AppendLine("\t\t\t\t\tif (control is TextBox) ((TextBox)control).Text = ((TextBox)control).TextMode == TextBoxMode.MultiLine ? Function.HtmlDecode(value) : Function.Decode(value);");
            sb.AppendLine("\t\t\t\t\tif (control is CheckBox) ((CheckBox)control).Checked = value == \"True\";");
            sb.AppendLine("\t\t\t\t}");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t}");
            sb.AppendLine();
            sb.AppendLine("\tprotected void Button1_Click(object sender, EventArgs e)");
            sb.AppendLine("\t{");
            sb.AppendLine("\t\tDataTable p_dt = new DataTable();");
            sb.AppendLine("\t\tp_dt.Columns.Add(\"FieldName\");");
            sb.AppendLine("\t\tp_dt.Columns.Add(\"FieldValue\");");
            sb.AppendLine("\t\tp_dt.Columns.Add(\"FieldData\");");
            sb.AppendLine("\t\tforeach (DataRow field in dtField.Rows)");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\tstring f = field[\"Name\"].ToString(), type = field[\"DataType\"].ToString().ToLower();");
            sb.AppendLine("\t\t\tControl control = FindControl(D.BLL.B_FieldStyle.Prefix + f);");
            sb.AppendLine("\t\t\tstring value = null;");
            sb.AppendLine("\t\t\tif (control is TextBox)");
            sb.AppendLine("\t\t\t{");
            sb.AppendLine("\t\t\t\tvalue = ((TextBox)control).Text.Trim();");
            sb.AppendLine("\t\t\t\tif (field[\"IsNotNull\"].ToString() == \"True\" && value.Length == 0)");
            sb.AppendLine("\t\t\t\t\tFunction." + msg + "(0, \"<li>\" + field[\"Alias\"] + \"不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
            sb.AppendLine("\t\t\t\tif ((type == \"int\" || type == \"decimal\") && value.Length > 0 && !Function.CheckNumber(value.Replace(\".\", \"\")))");
            sb.AppendLine("\t\t\t\t\tFunction." + msg + "(0, \"<li>\" + field[\"Alias\"] + \"只能是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>\");");
            sb.AppendLine("\t\t\t\tvalue = ((TextBox)control).TextMode == TextBoxMode.MultiLine ? Function.HtmlEncode(value) : Function.Encode(value);");
            sb.AppendLine("\t\t\t}");
            sb.AppendLine("\t\t\telse if (control is CheckBox)");
            sb.AppendLine("\t\t\t\tvalue = ((CheckBox)control).Checked.ToString();");
            sb.AppendLine("\t\t\telse if (Id == 0)");
            sb.AppendLine("\t\t\t{");
            sb.AppendLine("\t\t\t\t// 不在页面上的字段：新增时由页面填写");
            sb.AppendLine("\t\t\t\tswitch (f.ToLower())");
            sb.AppendLine("\t\t\t\t{");
            sb.AppendLine("\t\t\t\t\tcase \"addtime\": case \"updatetime\": value = DateTime.Now.ToString(); break;");
            sb.AppendLine("\t\t\t\t\tcase \"ip\": value = Function.GetIp(); break;");
            sb.AppendLine(user ? "\t\t\t\t\tcase \"userid\": value = modelUser.UserId.ToString(); break;" : "\t\t\t\t\tcase \"adminid\": value = modelAdmin.AdminId.ToString(); break;");
            sb.AppendLine(user ? "\t\t\t\t\tcase \"username\": value = modelUser.UserName; break;" : "\t\t\t\t\tcase \"adminname\": value = modelAdmin.UserName; break;");
            sb.AppendLine("\t\t\t\t}");
            sb.AppendLine("\t\t\t}");
            sb.AppendLine("\t\t\tif (value != null)");
            sb.AppendLine("\t\t\t\tp_dt.Rows.Add(f, value, type == \"int\" ? \"Integer\" : type == \"bit\" ? \"Bit\" : type == \"datetime\" ? \"Date\" : type == \"ntext\" ? \"LongVarChar\" : \"VarChar\");");
            sb.AppendLine("\t\t}");
            if (user)
            {
                sb.AppendLine("\t\tif (Id == 0)");
                sb.AppendLine("\t\t{");
                sb.AppendLine("\t\t\tif (dtField.Select(\"Name='UserId'\").Length == 0) p_dt.Rows.Add(\"UserId\", modelUser.UserId, \"Integer\");");
                sb.AppendLine("\t\t\tif (dtField.Select(\"Name='UserName'\").Length == 0) p_dt.Rows.Add(\"UserName\", modelUser.UserName, \"VarChar\");");
                sb.AppendLine("\t\t}");
            }
            sb.AppendLine("\t\tD.BLL.B_Model bllModel = new D.BLL.B_Model();");
            sb.AppendLine("\t\tif (Id == 0)");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\tId = bllModel.AddInfoModel(TableName, p_dt);");
            sb.AppendLine("\t\t\tFunction." + msg + "(1, \"<li>成功添加信息</li><li><a href='form/infolist.aspx?FormId=\" + modelForm.FormId + \"'>返回信息列表</a> <a href='" + set + "?Id=\" + Id + \"'>修改添加信息</a> <a href='" + set + "'>继续添加信息</a></li>\");");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\telse");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\tp_dt.Rows.Add(\"Id\", Id, \"Integer\");");
            sb.AppendLine("\t\t\tbllModel.UpdateInfoModel(TableName, p_dt, \"Id\");");
            sb.AppendLine("\t\t\tFunction." + msg + "(1, \"<li>成功修改信息</li><li><a href='form/infolist.aspx?FormId=\" + modelForm.FormId + \"'>返回信息列表</a> <a href='" + set + "?Id=\" + Id + \"'>修改添加信息</a> <a href='" + set + "'>继续添加信息</a></li>\");");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t}");
            sb.AppendLine("}");
            return sb.ToString();
        }

        /// <summary>
        /// 查看页：按字段列出一条信息 
        /// </summary>
        private string ShowCode(string className, M_Form form, bool user)
        {
            StringBuilder sb = new StringBuilder(Head(className, form, user, "0"));
            sb.AppendLine("\t\t\tLitSetName.Text = \"查看信息\";");
            sb.AppendLine("\t\t\tif (RowInfo == null)");
            sb.AppendLine("\t\t\t\treturn;");
            sb.AppendLine("\t\t\tSystem.Text.StringBuilder sb = new System.Text.StringBuilder(\"<table>\");");
            sb.AppendLine("\t\t\tforeach (DataRow field in dtField.Rows)");
            sb.AppendLine("\t\t\t\tsb.Append(\"<tr><td class=\\\"bqleft\\\">\" + field[\"Alias\"] + \"：</td><td class=\\\"bqright\\\">\" + RowInfo[field[\"Name\"].ToString()] + \"</td></tr>\");");
            sb.AppendLine("\t\t\tLitShow.Text = sb.Append(\"</table>\").ToString();");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t}");
            sb.AppendLine("\tprotected Literal LitShow;");
            sb.AppendLine("}");
            return sb.ToString();
        }
    }
}

/*
 * Adds or edits text replacement rules that pair a source word with a target word, a priority and
 * an enabled flag. Page_Load reads the Id query value, and on first load a nonzero Id fills the
 * form through GetShow. On submit, Button1_Click runs Exists, fills the shared model field from
 * the form, then calls Add or Update depending on Id. In add mode the RadioButtonList1 value
 * chooses between one source word and a list of words that share one target.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using D.Common;

/// <summary>
/// 添加字符过滤
/// </summary>
public class admin_other_SetFilterWord : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
	/// <summary>
	/// Zero means add mode. A missing or non-numeric Id query value leaves it at zero, so "?Id=abc"
	/// opens an empty add form.
	/// </summary>
	private int Id = 0;

	protected HtmlLink CssName;
	protected Image P_Go;
	protected RadioButtonList RadioButtonList1;
	protected HtmlTableRow AddType;
	protected TextBox txtSourceWord;
	protected TextBox TextBox1;
	protected TextBox txtTargetWord;
	protected TextBox txtPriority;
	protected RadioButtonList IsEnabled;
	protected Button Button1;
	protected HtmlForm form1;

	readonly B_Admin bllAdmin = new B_Admin();
	readonly B_FilterWord bllFilterWord = new B_FilterWord();
	/// <summary>
	/// GetShow fills this on first load. Each postback gets a fresh page instance, so Button1_Click
	/// fills a new model from the form.
	/// </summary>
	private M_FilterWord modelFilterWord = new M_FilterWord();
	#region 加载
	protected void Page_Load(object sender, System.EventArgs e) {
		bllAdmin.CheckIsLogin("FilterWord");

		if(!string.IsNullOrEmpty(Request.QueryString["Id"])) {
			try {
				Id = int.Parse(Request.QueryString["Id"]);
			}catch{}
		}
		if(!Page.IsPostBack) {			
			CssName.Attributes.Add("href", ("../css/skin/" + D.Common.Function.GetCssName() + "/css.css"));
			P_Go.ImageUrl = "../images/p_go.gif";
			if(Id != 0)
				GetShow();//读取已有的数据
		}
	}
	#endregion

	protected void Button1_Click(object sender, System.EventArgs e) {
		Exists();
		modelFilterWord.SourceWord = txtSourceWord.Text.Trim();
		modelFilterWord.TargetWord = txtTargetWord.Text.Trim();
		// Priority and the enabled flag are parsed directly. The IsEnabled item values must be
		// strings bool.Parse accepts, such as the "True"/"False" that GetShow writes from
		// bool.ToString.
		modelFilterWord.Priority = int.Parse(txtPriority.Text.Trim());
		modelFilterWord.IsEnabled = bool.Parse(IsEnabled.SelectedValue);
		modelFilterWord.AddTime = System.DateTime.Now;
		modelFilterWord.UpdateTime = System.DateTime.Now;
		if(Id == 0) {
			if(RadioButtonList1.SelectedValue == "1"){
				Id=bllFilterWord.Add(modelFilterWord);
				D.Common.Function.AdminMsg(1, "<li>成功添加字符过滤</li><li><a href='other/FilterWordList.aspx'>返回字符过滤列表</a> <a href='other/SetFilterWord.aspx'>继续添加</a> <a href='other/SetFilterWord.aspx?Id="+Id+"'>修改信息</a></li>");
			}else{
				try{
					// Line breaks become commas so both separators work. For example, "a\r\nb,c"
					// yields the source words a, b and c, and each is added with the same target,
					// priority and flag.
					string[] sourceword=TextBox1.Text.Replace("\r\n",",").Split(',');
					for(int i=0;i<sourceword.Length;i++){
						modelFilterWord.SourceWord = sourceword[i];
						bllFilterWord.Add(modelFilterWord);		
					}
				}catch{
					D.Common.Function.AdminMsg(0, "<li>添加多个字符过滤失败</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
					return;
				}
				D.Common.Function.AdminMsg(1, "<li>成功添加多个字符过滤</li><li><a href='other/FilterWordList.aspx'>返回字符过滤列表</a> <a href='other/SetFilterWord.aspx'>继续添加</a></li>");
			}
		}else{
			modelFilterWord.Id=Id;
			bllFilterWord.Update(modelFilterWord);
			D.Common.Function.AdminMsg(1, "<li>成功修改字符过滤</li><li><a href='other/FilterWordList.aspx'>返回字符过滤列表</a> <a href='other/SetFilterWord.aspx'>继续添加</a> <a href='other/SetFilterWord.aspx?Id="+Id+"'>修改信息</a></li>");
		}
	}

	#region Exists检测是否存在
	/// <summary>
	/// Exists检测是否存在
	/// </summary>
	private void Exists() {
		if(RadioButtonList1.SelectedValue == "1") {
			if(txtSourceWord.Text.Trim().Length == 0)
				D.Common.Function.AdminMsg(0, "<li>请输入替换目标</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
		}else if(TextBox1.Text.Trim().Length == 0)
				D.Common.Function.AdminMsg(0, "<li>多个替换目标不能为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
		if(txtTargetWord.Text.Trim().Length == 0)
			D.Common.Function.AdminMsg(0, "<li>请输入替换结果</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
		if(txtPriority.Text.Trim().Length == 0)
			D.Common.Function.AdminMsg(0, "<li>请输入优先级别</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
		if(!D.Common.Function.CheckNumber(txtPriority.Text.Trim()))
				D.Common.Function.AdminMsg(0, "<li>优先级别必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
	}
	#endregion

	#region GetShow读取已有的数据
	private void GetShow() {
		modelFilterWord = bllFilterWord.GetModel(Id);
		// Edit mode hides the add-type row, so the single or multiple choice is not offered for an
		// existing rule.
		AddType.Style.Value = "display:none";
		txtSourceWord.Text = modelFilterWord.SourceWord;
		txtTargetWord.Text = modelFilterWord.TargetWord;
		txtPriority.Text = modelFilterWord.Priority.ToString();
		IsEnabled.SelectedValue = modelFilterWord.IsEnabled.ToString();
	}
	#endregion
}

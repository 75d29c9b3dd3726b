// Stand-in for AjaxControlToolkit's ExtenderControlBase: an extender names the control it works on
// (TargetControlID) and adds its behaviour to it with a small startup script; it renders nothing itself.
using System;
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class ExtenderControlBase : Control
    {
        /// <summary>被扩展控件的 ID</summary>
        public string TargetControlID
        {
            get { return (string)ViewState["TargetControlID"] ?? string.Empty; }
            set { ViewState["TargetControlID"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!Visible) return;
            Control target = null;
            for (Control c = NamingContainer; c != null && target == null; c = c.NamingContainer)
                target = c.FindControl(TargetControlID);
            if (target == null)
                throw new HttpException("The TargetControlID of '" + ID + "' is not valid. A control with ID '" + TargetControlID + "' could not be found.");
            string script = "(function(){var t=document.getElementById('" + target.ClientID + "');if(!t)return;"
                + "var fire=function(){var ev=document.createEvent('HTMLEvents');ev.initEvent('change',true,false);t.dispatchEvent(ev);};"
                + GetScript() + "})();";
            // 有 ScriptManager 时经它注册，UpdatePanel 局部刷新后脚本也会执行
            if (ScriptManager.GetCurrent(Page) != null)
                ScriptManager.RegisterStartupScript(this, GetType(), ClientID, script, true);
            else
                Page.ClientScript.RegisterStartupScript(GetType(), ClientID, script, true);
        }

        /// <summary>客户端脚本：t 为目标元素，fire() 触发它的 change 事件</summary>
        protected abstract string GetScript();

        protected override void Render(HtmlTextWriter writer)
        {
        }

        protected static string Num(double d)
        {
            return d.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        protected static string Str(string s)
        {
            return "'" + HttpUtility.JavaScriptStringEncode(s) + "'";
        }
    }
}

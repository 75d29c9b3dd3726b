// Stand-in for AjaxPro.Utility of AjaxPro.2.dll (AjaxPro.NET), written from the pages' calls:
// RegisterTypeForAjax(typeof(X)) writes into the current page's form the client proxy for X's [AjaxMethod] methods.
// Client: X's full name (namespace included, e.g. D.BLL.B_Linkage, Install_Default) is an object with one function
// per method: X.Method(a, b) posts to ajaxpro/<FullName>,<Assembly>.ashx and returns {value, error} at once;
// X.Method(a, b, function (r) {...}) posts asynchronously and calls back with the same {value, error} object.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json;

namespace AjaxPro
{
    public static class Utility
    {
        // 公共脚本：发送请求，解析 {value, error}
        private const string CoreScript =
@"var AjaxPro = window.AjaxPro || {};
AjaxPro.ns = function (name) {
    var o = window, parts = name.split('.');
    for (var i = 0; i < parts.length; i++) { o[parts[i]] = o[parts[i]] || {}; o = o[parts[i]]; }
    return o;
};
AjaxPro.invoke = function (url, method, names, args) {
    var data = {};
    for (var i = 0; i < names.length; i++) data[names[i]] = (i < args.length && args[i] !== undefined) ? args[i] : null;
    var callback = typeof args[names.length] == 'function' ? args[names.length] : null;
    var xhr = new XMLHttpRequest();
    xhr.open('POST', url, callback != null);
    xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    xhr.setRequestHeader('X-AjaxPro-Method', method);
    var result = function () {
        try { return JSON.parse(xhr.responseText); }
        catch (e) { return { value: null, error: { Message: xhr.status + ' ' + xhr.statusText, Type: 'HttpError' } }; }
    };
    if (callback != null) xhr.onreadystatechange = function () { if (xhr.readyState == 4) callback(result()); };
    xhr.send(JSON.stringify(data));
    return callback != null ? xhr : result();
};
";

        /// <summary>注册类型：把该类型中标有 [AjaxMethod] 的方法的客户端代理写入当前页面</summary>
        public static void RegisterTypeForAjax(Type type)
        {
            Page page = HttpContext.Current == null ? null : HttpContext.Current.Handler as Page;
            if (page == null)
                return;
            ClientScriptManager cs = page.ClientScript;
            if (!cs.IsClientScriptBlockRegistered(typeof(Utility), "AjaxPro.core"))
                cs.RegisterClientScriptBlock(typeof(Utility), "AjaxPro.core", CoreScript, true);
            string key = "AjaxPro.type." + type.AssemblyQualifiedName;
            if (!cs.IsClientScriptBlockRegistered(typeof(Utility), key))
                cs.RegisterClientScriptBlock(typeof(Utility), key, ProxyScript(type), true);
        }

        private static string ProxyScript(Type type)
        {
            string url = VirtualPathUtility.ToAbsolute("~/ajaxpro/" + type.FullName + "," + type.Assembly.GetName().Name + ".ashx");
            StringBuilder sb = new StringBuilder();
            sb.Append("(function () {\n");
            sb.Append("var c = AjaxPro.ns(" + JsonConvert.ToString(type.FullName) + "), u = " + JsonConvert.ToString(url) + ";\n");
            List<string> done = new List<string>();
            foreach (MethodInfo m in AjaxMethods(type))
            {
                if (done.Contains(m.Name))
                    continue;
                done.Add(m.Name);
                List<string> names = new List<string>();
                foreach (ParameterInfo p in m.GetParameters())
                    names.Add(p.Name);
                sb.Append("c." + m.Name + " = function () { return AjaxPro.invoke(u, " + JsonConvert.ToString(m.Name) + ", "
                    + JsonConvert.SerializeObject(names) + ", arguments); };\n");
            }
            sb.Append("})();\n");
            return sb.ToString();
        }

        /// <summary>类型中标有 [AjaxMethod] 的公共方法（实例或静态）</summary>
        internal static List<MethodInfo> AjaxMethods(Type type)
        {
            List<MethodInfo> list = new List<MethodInfo>();
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
            {
                if (m.IsDefined(typeof(AjaxMethodAttribute), true))
                    list.Add(m);
            }
            return list;
        }
    }
}

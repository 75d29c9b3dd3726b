// Stand-in for AjaxPro.AjaxHandlerFactory of AjaxPro.2.dll (AjaxPro.NET): the handler of ajaxpro/*.ashx.
// URL <app>/ajaxpro/<Type.FullName>,<AssemblyName>.ashx, header X-AjaxPro-Method: the method's name,
// body: a JSON object {parameterName: value}. Calls the [AjaxMethod] method by reflection (instance methods
// on a new instance made by Activator) and answers JSON {"value": ..., "error": null | {"Message", "Type"}}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.SessionState;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AjaxPro
{
    public class AjaxHandlerFactory : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            return new AjaxHandler();
        }

        public void ReleaseHandler(IHttpHandler handler)
        {
        }
    }

    /// <summary>调用 [AjaxMethod] 方法；方法可通过 HttpContext.Current 读写 Session</summary>
    internal class AjaxHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            object value = null;
            object error = null;
            try
            {
                value = Invoke(context);
            }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException && ex.InnerException != null)
                    ex = ex.InnerException;
                error = new Dictionary<string, string> { { "Message", ex.Message }, { "Type", ex.GetType().FullName } };
            }
            Dictionary<string, object> result = new Dictionary<string, object>();
            result.Add("value", value);
            result.Add("error", error);
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            context.Response.ContentType = "application/json";
            context.Response.ContentEncoding = Encoding.UTF8;
            context.Response.Charset = "utf-8";
            context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            context.Response.Write(JsonConvert.SerializeObject(result, settings));
        }

        private static object Invoke(HttpContext context)
        {
            // 文件名：<类型全名>,<程序集名>
            string name = Path.GetFileNameWithoutExtension(context.Request.FilePath);
            int comma = name.LastIndexOf(',');
            if (comma <= 0)
                throw new ArgumentException("AjaxPro: bad type in url " + context.Request.FilePath);
            Type type = FindType(name.Substring(0, comma), name.Substring(comma + 1));
            if (type == null)
                throw new ArgumentException("AjaxPro: type not found: " + name);
            string methodName = context.Request.Headers["X-AjaxPro-Method"];
            MethodInfo method = null;
            foreach (MethodInfo m in Utility.AjaxMethods(type))
            {
                if (m.Name == methodName)
                {
                    method = m;
                    break;
                }
            }
            if (method == null)
                throw new MissingMethodException("AjaxPro: no [AjaxMethod] " + methodName + " in " + type.FullName);

            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            JObject json = body.Trim().Length == 0 ? new JObject() : JObject.Parse(body);
            ParameterInfo[] ps = method.GetParameters();
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                JToken token = json[ps[i].Name];
                if (token != null && token.Type != JTokenType.Null && token.Type != JTokenType.Undefined)
                    args[i] = token.ToObject(ps[i].ParameterType);
                else if (ps[i].HasDefaultValue)
                    args[i] = ps[i].DefaultValue;
                else if (ps[i].ParameterType.IsValueType)
                    args[i] = Activator.CreateInstance(ps[i].ParameterType);
            }
            object target = method.IsStatic ? null : Activator.CreateInstance(type);
            return method.Invoke(target, args);
        }

        private static Type FindType(string typeName, string assemblyName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type != null)
                return type;
            // 页面动态编译的程序集不在 bin 中：在已加载的程序集中找
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.GetName().Name == assemblyName)
                {
                    type = a.GetType(typeName, false);
                    if (type != null)
                        return type;
                }
            }
            return null;
        }
    }
}

// Stand-in for AjaxPro.AjaxMethodAttribute of AjaxPro.2.dll (AjaxPro.NET):
// marks a public method that the client proxy written by Utility.RegisterTypeForAjax may call.
using System;

namespace AjaxPro
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class AjaxMethodAttribute : Attribute
    {
    }
}

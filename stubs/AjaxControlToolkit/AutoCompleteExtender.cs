// Stand-in for AjaxControlToolkit.AutoCompleteExtender: as the user types in the target TextBox it asks
// the script service (ServicePath/ServiceMethod, JSON {prefixText, count}, answer {"d":[...]}) for
// completions and offers them in a datalist under the box. No ServicePath: the page's own page method;
// no ServiceMethod: nothing is asked.
namespace AjaxControlToolkit
{
    public class AutoCompleteExtender : ExtenderControlBase
    {
        public string ServicePath
        {
            get { return (string)ViewState["ServicePath"] ?? string.Empty; }
            set { ViewState["ServicePath"] = value; }
        }

        public string ServiceMethod
        {
            get { return (string)ViewState["ServiceMethod"] ?? string.Empty; }
            set { ViewState["ServiceMethod"] = value; }
        }

        public int MinimumPrefixLength
        {
            get { object o = ViewState["MinimumPrefixLength"]; return o == null ? 3 : (int)o; }
            set { ViewState["MinimumPrefixLength"] = value; }
        }

        public int CompletionSetCount
        {
            get { object o = ViewState["CompletionSetCount"]; return o == null ? 10 : (int)o; }
            set { ViewState["CompletionSetCount"] = value; }
        }

        protected override string GetScript()
        {
            if (ServiceMethod.Length == 0) return string.Empty;
            string url = ServicePath.Length > 0 ? ResolveUrl(ServicePath) : "";
            return "var l=document.createElement('datalist');l.id=" + Str(ClientID + "_list") + ";t.parentNode.insertBefore(l,t.nextSibling);"
                + "t.setAttribute('list',l.id);t.setAttribute('autocomplete','off');"
                + "var url=" + Str(url) + "||location.pathname;url+='/'+" + Str(ServiceMethod) + ";"
                + "t.addEventListener('input',function(){var p=t.value;if(p.length<" + MinimumPrefixLength + ")return;"
                + "var x=new XMLHttpRequest();x.open('POST',url,true);x.setRequestHeader('Content-Type','application/json; charset=utf-8');"
                + "x.onreadystatechange=function(){if(x.readyState!=4||x.status!=200||t.value!=p)return;"
                + "var r=JSON.parse(x.responseText);r=r&&r.d!==undefined?r.d:r;l.innerHTML='';"
                + "for(var i=0;r&&i<r.length;i++){var o=document.createElement('option');o.value=r[i];l.appendChild(o);}};"
                + "x.send(JSON.stringify({prefixText:p,count:" + CompletionSetCount + "}));});";
        }
    }
}

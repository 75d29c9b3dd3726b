// Stand-in for IIS's case-insensitive file system (part of the host's stand-in, not of ObriLin):
// a request whose file is missing is rewritten to the file that matches it regardless of case,
// as the pages' own links use other cases than their files (field/setfield.aspx for SetField.aspx).
using System;
using System.IO;
using System.Web;

namespace CaseInsensitivePath
{
    public class CaseInsensitivePathModule : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.BeginRequest += delegate(object sender, EventArgs e)
            {
                HttpContext context = ((HttpApplication)sender).Context;
                string physical = context.Request.PhysicalPath;
                if (File.Exists(physical) || Directory.Exists(physical))
                    return;
                string root = context.Request.PhysicalApplicationPath;
                string appPath = context.Request.ApplicationPath.TrimEnd('/');
                string relative = context.Request.Path.Substring(appPath.Length).Trim('/');
                string current = root;
                foreach (string part in relative.Split('/'))
                {
                    string found = Find(current, part);
                    if (found == null)
                        return;
                    current = found;
                }
                string url = appPath + "/" + current.Substring(root.Length).TrimStart('/').Replace('\\', '/');
                context.RewritePath(url, null, context.Request.QueryString.ToString(), false);
            };
        }

        private static string Find(string folder, string name)
        {
            if (!Directory.Exists(folder))
                return null;
            foreach (string entry in Directory.GetFileSystemEntries(folder))
            {
                if (string.Equals(Path.GetFileName(entry), name, StringComparison.OrdinalIgnoreCase))
                    return entry;
            }
            return null;
        }

        public void Dispose()
        {
        }
    }
}

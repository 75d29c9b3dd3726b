using System;
using System.Data;
using System.Web;
using D.BLL;
using D.Common;
using D.Model;

namespace D.Movie.BLL
{
    /// <summary>
    /// 影视模型的播放（PlayMovie.aspx）：视频（movie）字段的值为逗号分开的“名称|地址”，
    /// 字段设置 Content 为 Columns=列数$Width=宽$Height=高$显示代码（UrlEncode，其中 {Url}、{Name}、{Width}、{Height} 换成该项的值）
    /// </summary>
    public class B_MovieType
    {
        /// <summary>
        /// 播放页：页面 html（模型的影视模板生成）中的 {D_Play} 换成信息 row 的视频字段 fieldName 第 index 项（小于 0 时第一项）的播放代码；
        /// 字段没有设显示代码时用 &lt;video&gt;。没有该项时为提示
        /// </summary>
        public string GetPlayCode(M_InfoModel model, string html, DataRow row, string fieldName, DataRow field, int index)
        {
            string[] items = row[fieldName].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (index < 0)
                index = 0;
            if (index >= items.Length)
                return "该视频不存在或已删除";
            string[] item = items[index].Split('|');
            string url = item.Length > 1 ? item[1] : item[0];
            if (!Function.CheckUrl(url) && !url.StartsWith("/"))
                url = Param.ApplicationRootPath + "/" + new B_Site().GetModel().UploadFolder.Trim('/') + "/" + model.UploadPath.Trim('/') + "/" + url;
            string[] content = (field == null ? "" : field["Content"].ToString()).Split('$');
            string width = content.Length > 1 ? content[1].Replace("Width=", "") : "400";
            string height = content.Length > 2 ? content[2].Replace("Height=", "") : "300";
            string code = content.Length > 3 ? Function.UrlDecode(content[3]) : "";
            if (code.Trim().Length == 0)
                code = "<video src=\"{Url}\" width=\"{Width}\" height=\"{Height}\" controls=\"controls\" autoplay=\"autoplay\"></video>";
            code = code.Replace("{Url}", HttpUtility.HtmlEncode(url)).Replace("{Name}", HttpUtility.HtmlEncode(item[0])).Replace("{Width}", width).Replace("{Height}", height);
            return html.Replace("{D_Play}", code);
        }
    }
}

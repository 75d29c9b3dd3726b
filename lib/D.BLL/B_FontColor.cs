using System.Collections.Generic;

namespace D.BLL
{
    /// <summary>
    /// 编辑器（common/HtmlEditor.ascx）的字体颜色
    /// </summary>
    public class B_FontColor
    {
        /// <summary>
        /// 可选的字体颜色：HTML 的 16 种基本颜色
        /// </summary>
        public List<string> ColorList()
        {
            return new List<string> { "Black", "Gray", "Silver", "White", "Maroon", "Red", "Purple", "Fuchsia", "Green", "Lime", "Olive", "Yellow", "Navy", "Blue", "Teal", "Aqua" };
        }
    }
}

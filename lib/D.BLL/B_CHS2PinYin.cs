using System.Text;

namespace D.BLL
{
    /// <summary>
    /// 汉字转拼音：取各汉字拼音的首字母（按 GB2312 一级汉字的拼音排序定位），用作栏目、专题的目录名（英文名）
    /// </summary>
    public class B_CHS2PinYin
    {
        // 各声母第一个汉字（GB2312 按拼音排序）及其字母
        private const string FirstChars = "啊芭擦搭蛾发噶哈击喀垃妈拿哦啪期然撒塌挖昔压匝";
        private const string Letters = "abcdefghjklmnopqrstwxyz";

        /// <summary>
        /// 中文名转拼音首字母（小写）；字母、数字原样保留（转小写），其它字符略去
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string GetPinYin(string chs)
        {
            Encoding gb = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            foreach (char c in chs ?? string.Empty)
            {
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c))
                        sb.Append(char.ToLower(c));
                    continue;
                }
                int code = Code(gb, c);
                for (int i = Letters.Length - 1; i >= 0; i--)
                {
                    if (code >= Code(gb, FirstChars[i]))
                    {
                        if (code <= 0xD7F9) // 一级汉字到 "座" 为止
                            sb.Append(Letters[i]);
                        break;
                    }
                }
            }
            return sb.ToString();
        }

        private static int Code(Encoding gb, char c)
        {
            byte[] b = gb.GetBytes(c.ToString());
            return b.Length == 2 ? b[0] * 256 + b[1] : 0;
        }
    }
}

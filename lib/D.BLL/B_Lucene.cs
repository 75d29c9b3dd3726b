using System.Collections.Generic;
using PanGu.Dict;

namespace D.BLL
{
    /// <summary>
    /// 站内搜索的分词词库（~/Dict/Dict.txt）
    /// </summary>
    public class B_Lucene
    {
        /// <summary>
        /// 词库中含有关键字的词
        /// </summary>
        public List<string> SearchWord(string keyword)
        {
            WordDictionary dic = new WordDictionary();
            dic.Load(WordDictionary.DefaultFileName);
            List<string> list = new List<string>();
            foreach (WordAttribute word in dic.Search(keyword))
                list.Add(word.Word);
            return list;
        }

        /// <summary>
        /// 添加关键词到词库（已有则更新频率和词性）
        /// </summary>
        public void addKeyword(string word, double frequency, int pos)
        {
            WordDictionary dic = new WordDictionary();
            dic.Load(WordDictionary.DefaultFileName);
            dic.InsertWord(word, frequency, (PanGu.POS)pos);
            dic.Save(WordDictionary.DefaultFileName);
        }
    }
}

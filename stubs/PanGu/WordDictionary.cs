// Stand-in for PanGu.Dict.WordDictionary (盘古分词词库): loads, searches, adds to and saves the site's
// word dictionary. File: UTF-8 text, one word a line "词|频率|词性(数字)", lines starting with # are comments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PanGu.Dict
{
    public class WordAttribute
    {
        public string Word { get; set; }
        public double Frequency { get; set; }
        public POS Pos { get; set; }
    }

    public class WordDictionary
    {
        private readonly Dictionary<string, WordAttribute> words = new Dictionary<string, WordAttribute>(StringComparer.Ordinal);

        /// <summary>站点词库文件 ~/Dict/Dict.txt</summary>
        public static string DefaultFileName
        {
            get { return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dict"), "Dict.txt"); }
        }

        public void Load(string fileName)
        {
            words.Clear();
            foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                string s = line.Trim();
                if (s.Length == 0 || s.StartsWith("#")) continue;
                string[] f = s.Split('|');
                double frequency = 0;
                int pos = 0;
                if (f.Length > 1) double.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out frequency);
                if (f.Length > 2) int.TryParse(f[2], out pos);
                InsertWord(f[0].Trim(), frequency, (POS)pos);
            }
        }

        public void Save(string fileName)
        {
            List<string> keys = new List<string>(words.Keys);
            keys.Sort(StringComparer.Ordinal);
            List<string> lines = new List<string>();
            lines.Add("# 词|频率|词性");
            foreach (string k in keys)
            {
                WordAttribute w = words[k];
                lines.Add(w.Word + "|" + w.Frequency.ToString(CultureInfo.InvariantCulture) + "|" + (int)w.Pos);
            }
            string dir = Path.GetDirectoryName(fileName);
            if (dir.Length > 0 && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            File.WriteAllLines(fileName, lines.ToArray(), new UTF8Encoding(false));
        }

        /// <summary>取词，不存在返回 null</summary>
        public WordAttribute GetWord(string word)
        {
            WordAttribute w;
            return words.TryGetValue(word ?? string.Empty, out w) ? w : null;
        }

        /// <summary>添加词；已有则更新其频率与词性</summary>
        public void InsertWord(string word, double frequency, POS pos)
        {
            if (string.IsNullOrEmpty(word)) return;
            WordAttribute w = GetWord(word);
            if (w == null)
            {
                w = new WordAttribute();
                w.Word = word;
                words[word] = w;
            }
            w.Frequency = frequency;
            w.Pos = pos;
        }

        /// <summary>含有 key 的词，短词（更接近 key）在前</summary>
        public List<WordAttribute> Search(string key)
        {
            List<WordAttribute> list = new List<WordAttribute>();
            if (string.IsNullOrEmpty(key)) return list;
            foreach (WordAttribute w in words.Values)
                if (w.Word.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0) list.Add(w);
            list.Sort(delegate(WordAttribute a, WordAttribute b)
            {
                int c = a.Word.Length.CompareTo(b.Word.Length);
                return c != 0 ? c : string.CompareOrdinal(a.Word, b.Word);
            });
            return list;
        }
    }
}

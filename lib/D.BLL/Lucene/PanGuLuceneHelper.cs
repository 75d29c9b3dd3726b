using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using D.DBUtility;
using D.Common;
using D.Model;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.TokenAttributes;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using PanGu.Dict;

namespace D.BLL
{
    /// <summary>
    /// 全文检索：用 Lucene.Net 为内容模型的信息建索引，分词用盘古词库（~/Dict/Dict.txt）；索引目录为全文检索设置的 IndexPath
    /// </summary>
    public class PanGuLuceneHelper
    {
        public static readonly PanGuLuceneHelper instance = new PanGuLuceneHelper();

        /// <summary>
        /// 索引目录（设置改变后置空，下次使用时按新设置打开）
        /// </summary>
        public Lucene.Net.Store.Directory _directory;
        public DirectoryInfo _directory_luce;

        private const LuceneVersion Version = LuceneVersion.LUCENE_48;

        private Lucene.Net.Store.Directory IndexDirectory
        {
            get
            {
                if (_directory == null)
                {
                    _directory_luce = new DirectoryInfo(Path.Combine(Param.SiteRootPath, new B_SiteLucene().GetModel().IndexPath.Trim('/', '\\')));
                    _directory = FSDirectory.Open(_directory_luce);
                }
                return _directory;
            }
        }

        private IndexWriter Writer()
        {
            return new IndexWriter(IndexDirectory, new IndexWriterConfig(Version, new PanGuAnalyzer()));
        }

        /// <summary>
        /// 删除全部索引
        /// </summary>
        public void DeleteAll()
        {
            using (IndexWriter writer = Writer())
                writer.DeleteAll();
        }

        /// <summary>
        /// 为一个模型的信息建索引；setting 为 模型Id$启用$标题字段$内容字段$URL$图片字段$条件
        /// </summary>
        public void CreateIndex(M_InfoModel model, DataTable table, string setting)
        {
            string[] arr = setting.Split('$');
            string domain = new B_Site().GetModel().Domain.TrimEnd('/');
            using (IndexWriter writer = Writer())
            {
                foreach (DataRow row in table.Rows)
                {
                    string id = model.ModelId + "_" + row["Id"];
                    Document doc = new Document();
                    doc.Add(new StringField("id", id, Field.Store.YES));
                    doc.Add(new TextField("title", Value(row, arr[2]), Field.Store.YES));
                    doc.Add(new TextField("content", Regex.Replace(Value(row, arr[3]), "<[^>]*>", ""), Field.Store.YES));
                    doc.Add(new StoredField("url", domain + "/Info.aspx?ModelId=" + model.ModelId + "&ColId=" + Value(row, "Col_Id") + "&Id=" + row["Id"]));
                    doc.Add(new StoredField("pic", Value(row, arr[5])));
                    writer.UpdateDocument(new Term("id", id), doc);
                }
            }
        }

        private static string Value(DataRow row, string field)
        {
            return field.Length > 0 && row.Table.Columns.Contains(field) ? row[field].ToString() : string.Empty;
        }

        /// <summary>
        /// 按关键字检索标题和内容，取第 pageIndex 页（列 Title、Content、Url、Pic）
        /// </summary>
        public DataTable Search(string keyword, int pageIndex, int pageSize, out int total)
        {
            DataTable table = new DataTable();
            foreach (string c in new[] { "Title", "Content", "Url", "Pic" })
                table.Columns.Add(c);
            total = 0;
            BooleanQuery query = new BooleanQuery();
            foreach (string word in PanGuAnalyzer.Segment(keyword))
            {
                query.Add(new TermQuery(new Term("title", word)), Occur.SHOULD);
                query.Add(new TermQuery(new Term("content", word)), Occur.SHOULD);
            }
            if (query.Clauses.Count == 0 || !DirectoryReader.IndexExists(IndexDirectory))
                return table;
            using (DirectoryReader reader = DirectoryReader.Open(IndexDirectory))
            {
                IndexSearcher searcher = new IndexSearcher(reader);
                TopDocs docs = searcher.Search(query, Math.Max(1, pageIndex) * pageSize);
                total = docs.TotalHits;
                for (int i = (Math.Max(1, pageIndex) - 1) * pageSize; i < docs.ScoreDocs.Length; i++)
                {
                    Document doc = searcher.Doc(docs.ScoreDocs[i].Doc);
                    string content = doc.Get("content");
                    table.Rows.Add(doc.Get("title"), content.Length > 200 ? content.Substring(0, 200) : content, doc.Get("url"), doc.Get("pic"));
                }
            }
            return table;
        }

        /// <summary>
        /// 删除一条信息的索引（id 为 模型Id_信息Id）
        /// </summary>
        public void Delete(string id)
        {
            using (IndexWriter writer = Writer())
                writer.DeleteDocuments(new Term("id", id));
        }
    }
}

namespace D.DBUtility
{
    /// <summary>
    /// 盘古分词：汉字按词库正向最大匹配，字母和数字连续的一段为一个词（小写）
    /// </summary>
    public class PanGuAnalyzer : Analyzer
    {
        private static WordDictionary dictionary;

        protected override TokenStreamComponents CreateComponents(string fieldName, TextReader reader)
        {
            return new TokenStreamComponents(new PanGuTokenizer(reader));
        }

        public static List<string> Segment(string text)
        {
            if (dictionary == null)
            {
                WordDictionary dic = new WordDictionary();
                dic.Load(WordDictionary.DefaultFileName);
                dictionary = dic;
            }
            List<string> words = new List<string>();
            foreach (Match m in Regex.Matches(text ?? string.Empty, @"[\u4e00-\u9fa5]+|[A-Za-z0-9]+"))
            {
                string run = m.Value;
                if (run[0] < 128) { words.Add(run.ToLowerInvariant()); continue; }
                for (int i = 0; i < run.Length; )
                {
                    int len = Math.Min(8, run.Length - i);
                    while (len > 1 && dictionary.GetWord(run.Substring(i, len)) == null)
                        len--;
                    words.Add(run.Substring(i, len));
                    i += len;
                }
            }
            return words;
        }
    }

    public sealed class PanGuTokenizer : Tokenizer
    {
        private readonly ICharTermAttribute term;
        private List<string> words;
        private int next;

        public PanGuTokenizer(TextReader reader) : base(reader)
        {
            term = AddAttribute<ICharTermAttribute>();
        }

        public override bool IncrementToken()
        {
            ClearAttributes();
            if (words == null)
                words = PanGuAnalyzer.Segment(m_input.ReadToEnd());
            if (next >= words.Count)
                return false;
            term.SetEmpty().Append(words[next++]);
            return true;
        }

        public override void Reset()
        {
            base.Reset();
            words = null;
            next = 0;
        }
    }
}

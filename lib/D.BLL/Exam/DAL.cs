namespace D.Exam.DAL
{
    /// <summary>
    /// 原站 D.Exam.DAL 的命名空间：考试后台的页面只 using 它，试卷、试题等表经 D.SQLDAL 的 Table&lt;T&gt; 读写
    /// </summary>
    public static class ExamDALInfo
    {
    }
}

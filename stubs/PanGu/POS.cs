// Stand-in for PanGu.POS (盘古分词的词性): the part of speech stored with each dictionary word.
namespace PanGu
{
    public enum POS
    {
        /// <summary>未知</summary>
        POS_UNK = 0,
        /// <summary>名词</summary>
        POS_D_N = 1,
        /// <summary>动词</summary>
        POS_D_V = 2,
        /// <summary>形容词</summary>
        POS_D_A = 3,
        /// <summary>副词</summary>
        POS_D_D = 4,
        /// <summary>人名</summary>
        POS_A_NR = 5,
        /// <summary>地名</summary>
        POS_A_NS = 6,
        /// <summary>机构团体</summary>
        POS_A_NT = 7,
        /// <summary>其他专名</summary>
        POS_A_NZ = 8
    }
}

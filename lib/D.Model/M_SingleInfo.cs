using System;

namespace D.Model
{
    /// <summary>
    /// 单条信息（D_SingleInfo 中的一行）：网站的 60 项单个内容（名称为网站设置 SingleInfoTitle 中的各项）
    /// </summary>
    public class M_SingleInfo
    {
        public int Id { get; set; }
        public string FieldInfo1 { get; set; } = "";
        public string FieldInfo2 { get; set; } = "";
        public string FieldInfo3 { get; set; } = "";
        public string FieldInfo4 { get; set; } = "";
        public string FieldInfo5 { get; set; } = "";
        public string FieldInfo6 { get; set; } = "";
        public string FieldInfo7 { get; set; } = "";
        public string FieldInfo8 { get; set; } = "";
        public string FieldInfo9 { get; set; } = "";
        public string FieldInfo10 { get; set; } = "";
        public string FieldInfo11 { get; set; } = "";
        public string FieldInfo12 { get; set; } = "";
        public string FieldInfo13 { get; set; } = "";
        public string FieldInfo14 { get; set; } = "";
        public string FieldInfo15 { get; set; } = "";
        public string FieldInfo16 { get; set; } = "";
        public string FieldInfo17 { get; set; } = "";
        public string FieldInfo18 { get; set; } = "";
        public string FieldInfo19 { get; set; } = "";
        public string FieldInfo20 { get; set; } = "";
        public string FieldInfo21 { get; set; } = "";
        public string FieldInfo22 { get; set; } = "";
        public string FieldInfo23 { get; set; } = "";
        public string FieldInfo24 { get; set; } = "";
        public string FieldInfo25 { get; set; } = "";
        public string FieldInfo26 { get; set; } = "";
        public string FieldInfo27 { get; set; } = "";
        public string FieldInfo28 { get; set; } = "";
        public string FieldInfo29 { get; set; } = "";
        public string FieldInfo30 { get; set; } = "";
        public string FieldInfo31 { get; set; } = "";
        public string FieldInfo32 { get; set; } = "";
        public string FieldInfo33 { get; set; } = "";
        public string FieldInfo34 { get; set; } = "";
        public string FieldInfo35 { get; set; } = "";
        public string FieldInfo36 { get; set; } = "";
        public string FieldInfo37 { get; set; } = "";
        public string FieldInfo38 { get; set; } = "";
        public string FieldInfo39 { get; set; } = "";
        public string FieldInfo40 { get; set; } = "";
        public string FieldInfo41 { get; set; } = "";
        public string FieldInfo42 { get; set; } = "";
        public string FieldInfo43 { get; set; } = "";
        public string FieldInfo44 { get; set; } = "";
        public string FieldInfo45 { get; set; } = "";
        public string FieldInfo46 { get; set; } = "";
        public string FieldInfo47 { get; set; } = "";
        public string FieldInfo48 { get; set; } = "";
        public string FieldInfo49 { get; set; } = "";
        public string FieldInfo50 { get; set; } = "";
        public string FieldInfo51 { get; set; } = "";
        public string FieldInfo52 { get; set; } = "";
        public string FieldInfo53 { get; set; } = "";
        public string FieldInfo54 { get; set; } = "";
        public string FieldInfo55 { get; set; } = "";
        public string FieldInfo56 { get; set; } = "";
        public string FieldInfo57 { get; set; } = "";
        public string FieldInfo58 { get; set; } = "";
        public string FieldInfo59 { get; set; } = "";
        public string FieldInfo60 { get; set; } = "";
    }
}

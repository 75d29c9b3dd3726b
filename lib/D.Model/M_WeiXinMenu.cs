using System;

namespace D.Model
{
    /// <summary>
    /// 微信公众号菜单（D_WeiXinMenu，一行）：三个一级菜单 one、two、three，各有五个子菜单 sub1-sub5；name 为菜单名（为空不用），action 为 view（content 为网址）或 click（content 为事件 KEY）（D_WeiXinMenu）
    /// </summary>
    public class M_WeiXinMenu
    {
        public int Id { get; set; }
        public string onename { get; set; } = "";
        public string oneaction { get; set; } = "view";
        public string onecontent { get; set; } = "";
        public string onesubname1 { get; set; } = "";
        public string onesubaction1 { get; set; } = "view";
        public string onesubcontent1 { get; set; } = "";
        public string onesubname2 { get; set; } = "";
        public string onesubaction2 { get; set; } = "view";
        public string onesubcontent2 { get; set; } = "";
        public string onesubname3 { get; set; } = "";
        public string onesubaction3 { get; set; } = "view";
        public string onesubcontent3 { get; set; } = "";
        public string onesubname4 { get; set; } = "";
        public string onesubaction4 { get; set; } = "view";
        public string onesubcontent4 { get; set; } = "";
        public string onesubname5 { get; set; } = "";
        public string onesubaction5 { get; set; } = "view";
        public string onesubcontent5 { get; set; } = "";
        public string twoname { get; set; } = "";
        public string twoaction { get; set; } = "view";
        public string twocontent { get; set; } = "";
        public string twosubname1 { get; set; } = "";
        public string twosubaction1 { get; set; } = "view";
        public string twosubcontent1 { get; set; } = "";
        public string twosubname2 { get; set; } = "";
        public string twosubaction2 { get; set; } = "view";
        public string twosubcontent2 { get; set; } = "";
        public string twosubname3 { get; set; } = "";
        public string twosubaction3 { get; set; } = "view";
        public string twosubcontent3 { get; set; } = "";
        public string twosubname4 { get; set; } = "";
        public string twosubaction4 { get; set; } = "view";
        public string twosubcontent4 { get; set; } = "";
        public string twosubname5 { get; set; } = "";
        public string twosubaction5 { get; set; } = "view";
        public string twosubcontent5 { get; set; } = "";
        public string threename { get; set; } = "";
        public string threeaction { get; set; } = "view";
        public string threecontent { get; set; } = "";
        public string threesubname1 { get; set; } = "";
        public string threesubaction1 { get; set; } = "view";
        public string threesubcontent1 { get; set; } = "";
        public string threesubname2 { get; set; } = "";
        public string threesubaction2 { get; set; } = "view";
        public string threesubcontent2 { get; set; } = "";
        public string threesubname3 { get; set; } = "";
        public string threesubaction3 { get; set; } = "view";
        public string threesubcontent3 { get; set; } = "";
        public string threesubname4 { get; set; } = "";
        public string threesubaction4 { get; set; } = "view";
        public string threesubcontent4 { get; set; } = "";
        public string threesubname5 { get; set; } = "";
        public string threesubaction5 { get; set; } = "view";
        public string threesubcontent5 { get; set; } = "";
    }
}

using System.Data;
using System.Text;
using System.Web;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 投票（D_Vote）：标签页面只用到它的列表
    /// </summary>
    public class B_Vote
    {
        /// <summary>
        /// 全部投票
        /// </summary>
        public DataTable GetList()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Vote] ORDER BY [Id]");
        }

        private ITable<M_Vote> dal = new Table<M_Vote>("D_Vote", "Id");

        public M_Vote GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// n 占总票数 total 的百分比，如 "33.33%"
        /// </summary>
        public string BaiFenBi(int total, int n)
        {
            return (total == 0 ? 0 : n * 100.0 / total).ToString("0.##") + "%";
        }

        /// <summary>
        /// 一个投票的表单：投票项（VoteType 2 多选，否则单选）和投票、查看按钮，提交到 common/submitvote.aspx，结果在 common/showvote.aspx；
        /// 有样式（StyleId）时按样式的 Html 输出，其中 {Name}、{Content}、{Items}、{Submit} 换成对应内容
        /// </summary>
        public string GetSingleVoteHtml(int itemId, int styleId)
        {
            M_Vote model = GetModel(itemId);
            if (model == null)
                return "该投票不存在";
            string root = Param.ApplicationRootPath;
            StringBuilder items = new StringBuilder();
            foreach (DataRow row in new B_VoteResult().GetList(itemId).Rows)
                items.Append("<li><label><input type=\"" + (model.VoteType == 2 ? "checkbox" : "radio") + "\" name=\"ObriLin_Vote_" + itemId + "\" value=\"" + row["Id"] + "\" /> " + HttpUtility.HtmlEncode(row["Title"].ToString()) + "</label></li>");
            string submit = "<input type=\"button\" value=\"投票\" onclick=\"ObriLin_SubmitVote(" + itemId + "," + styleId + ",'" + root + "')\" /> <a href=\"" + root + "/common/showvote.aspx?ItemId=" + itemId + "\" target=\"_blank\">查看</a>"
                + "<script type=\"text/javascript\">function ObriLin_SubmitVote(id,s,r){var v='',c=document.getElementsByName('ObriLin_Vote_'+id);for(var i=0;i<c.length;i++)if(c[i].checked)v+=c[i].value+',';"
                + "var x=new XMLHttpRequest();x.open('GET',r+'/common/submitvote.aspx?ItemId='+id+'&styleId='+s+'&v='+v,true);x.onreadystatechange=function(){if(x.readyState!=4)return;var a=x.responseText.split('\\u2602');"
                + "if(a[0]=='100')window.open(r+'/common/showvote.aspx?ItemId='+id);else{alert(a[1]);if(a[0]=='102')location.href=a[2]+'/user/login.aspx';}};x.send();}</script>";
            string html = styleId == 0 ? "<div class=\"ObriLin_Vote\"><b>{Name}</b><div>{Content}</div><ul>{Items}</ul>{Submit}</div>" : new B_Style().GetModel(styleId).Html;
            return html.Replace("{Name}", HttpUtility.HtmlEncode(model.Name)).Replace("{Content}", model.Content).Replace("{Items}", items.ToString()).Replace("{Submit}", submit);
        }

        public int Add(M_Vote model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Vote model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }
    }
}

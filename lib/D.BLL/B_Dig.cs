using System.Data;
using AjaxPro;
using D.Common;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 顶踩：模型中顶踩（dig）类型的字段，common/Dig.aspx、DigGroup.aspx 的脚本调用。字段设置 Content 为
    /// VoteLimitId=投票限制,Dig=未投时的代码,Dig2=已投后的代码,Loading=1 Ajax 更新/0 刷新页面,DigNum=...,IsVoteGroup=0/1,VoteGroupName=组名
    /// </summary>
    public class B_Dig
    {
        /// <summary>
        /// 给模型 modelId 中信息 id 的顶踩字段 fieldName 投一票，返回该字段的新票数；投票限制不允许或已投过时返回原因
        /// </summary>
        [AjaxMethod]
        public string SetDig(int modelId, int id, string fieldName)
        {
            return Dig(modelId, id, fieldName, fieldName);
        }

        /// <summary>
        /// 顶踩组 groupName 中的字段 fieldName 投一票：同一组中只能投一次（按组名记下投票）
        /// </summary>
        [AjaxMethod]
        public string SetGroupDig(int modelId, int id, string fieldName, string groupName)
        {
            return Dig(modelId, id, fieldName, groupName);
        }

        /// <summary>
        /// 按字段的投票限制给 fieldName 投一票，投票记在 voteName 下（游客按 Cookie、IP，会员按会员）
        /// </summary>
        private string Dig(int modelId, int id, string fieldName, string voteName)
        {
            M_InfoModel model = new B_InfoModel().GetModel(modelId);
            DataRow field = model == null ? null : new B_Field().GetOneField(model.TableName, fieldName);
            B_Info bllInfo = new B_Info();
            if (field == null || field["FieldData"].ToString() != "dig" || bllInfo.GetInfo(model.TableName, "Id", id) == null)
                return "内容不存在或已删除";
            int limitId;
            int.TryParse(new B_Common().GetSplitInfo("VoteLimitId", 0, field["Content"].ToString()), out limitId);
            if (new B_Common().GetSplitInfo("IsVoteGroup", 0, field["Content"].ToString()) == "1")
                voteName = new B_Common().GetSplitInfo("VoteGroupName", 0, field["Content"].ToString());
            B_VoteLimit bllVoteLimit = new B_VoteLimit();
            string power = bllVoteLimit.GetVotePower(limitId);
            if (power != "cbj")
                return power;
            if (bllVoteLimit.GetUserIsVote(model.TableName, id, voteName, limitId))
                return "你已经投过票了";
            M_VoteLimit limit = bllVoteLimit.GetModel(limitId);
            if (limit != null && limit.IsGuest)
            {
                if (limit.Type != 2)
                    Function.SaveCookies("ObriLin_Vote_" + model.TableName.ToLower() + "_" + voteName.ToLower() + "_" + id, id.ToString(), limit.IsReset ? "Minutes" : "Years", limit.IsReset ? limit.Minutes : 10);
                if (limit.Type != 1)
                    bllVoteLimit.AddVoteLog(0, model.TableName, id, voteName, Function.GetIp());
            }
            else if (limit != null)
            {
                B_User bllUser = new B_User();
                if (!bllUser.IsLogin())
                    return "请登录后投票";
                bllVoteLimit.AddVoteLog(bllUser.GetLoginModel().UserId, model.TableName, id, voteName, Function.GetIp());
            }
            bllInfo.UpdateNum(model.TableName, "Id", id, fieldName, 1);
            return bllInfo.GetInfo(model.TableName, "Id", id)[fieldName].ToString();
        }
    }
}

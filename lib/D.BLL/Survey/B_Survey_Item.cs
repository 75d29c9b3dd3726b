using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model.Survey;
using D.SQLDAL;

namespace D.BLL.Survey
{
    /// <summary>
    /// 调查的题目（D_Survey_Item）：题目 N 的答案存在调查表 D_Survey_U_英文名 的 Survey_N_Id（选项编号，多选为“|编号|编号|”，是否题为 bit）、
    /// Survey_N（选项文字）、Survey_N_Other（“其他”填写的内容）
    /// </summary>
    public class B_Survey_Item
    {
        private ITable<M_Survey_Item> dal = new Table<M_Survey_Item>("D_Survey_Item", "Id");

        /// <summary>
        /// 添加题目，并在调查表中加上它的答案字段
        /// </summary>
        public int Add(M_Survey_Item model)
        {
            int id = dal.Add(model);
            M_Survey survey = new B_Survey().GetModel(model.SurveyId);
            if (survey != null)
            {
                B_Model bllModel = new B_Model();
                string table = "D_Survey_U_" + survey.EnName, field = "Survey_" + id;
                bllModel.CreateTableField(table, field + "_Id", model.Class == "radio" ? "int" : model.Class == "bit" ? "bit" : "nvarchar");
                bllModel.CreateTableField(table, field, "nvarchar");
                if (model.Class != "bit")
                    bllModel.CreateTableField(table, field + "_Other", "nvarchar");
            }
            return id;
        }

        /// <summary>
        /// 修改题目（题型不变，答案字段不动）
        /// </summary>
        public bool Update(M_Survey_Item model)
        {
            model.AddTime = dal.GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_Survey_Item GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 调查的全部题目，按 OrderId
        /// </summary>
        public DataTable GetList(int surveyId)
        {
            return dal.GetTable("[SurveyId]=@SurveyId", "[OrderId],[Id]", new SqlParameter("@SurveyId", surveyId));
        }

        /// <summary>
        /// 删除调查的全部题目
        /// </summary>
        public int DeleteSurvey(int surveyId)
        {
            return dal.Delete("[SurveyId]=@SurveyId", new SqlParameter("@SurveyId", surveyId));
        }
    }
}

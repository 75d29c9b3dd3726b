using System.Data;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 保存信息后自动生成：信息所在栏目设为生成内容页时写出它的静态页（其余自动生成由生成模块补上）
    /// </summary>
    public class B_AutoCreate
    {
        /// <summary>
        /// 生成模型 model 中信息 id 的静态页
        /// </summary>
        public void Create(M_InfoModel model, int id)
        {
            DataRow row = new B_Info().GetInfo(model.TableName, "Id", id);
            if (row != null)
                new B_Create().CreateInfoPage(false, model, null, row, null);
        }
    }
}

namespace D.Model
{
    /// <summary>
    /// 内容模型权限的种类（B_PowerGroup.GetModelPower 的 type）：0 查看，3 删除
    /// </summary>
    public enum Authority
    {
        MasterView = 0,
        Delete = 3
    }
}

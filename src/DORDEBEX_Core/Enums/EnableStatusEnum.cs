namespace DORDEBEX_Core.Enums
{
    /// <summary>
    /// 启用状态，Enable、Disable 与 EnableEnum 取值相同
    /// </summary>
    public enum EnableStatusEnum
    {
        Disable = 0,
        Enable = 1,
        EnableB = 2
    }
}

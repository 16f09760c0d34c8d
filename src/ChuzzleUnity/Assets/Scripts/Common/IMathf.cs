/// <summary>
/// number helpers
/// </summary>
public static class IMathf
{
    #region Public Function
    /// <summary>
    /// 1234567 -> "1,234,567"
    /// </summary>
    public static string ThousandSeparator(int num)
    {
        return ManageTemplate<BaseDatas>.Instance.IntToStr(num);
    }
    #endregion
}

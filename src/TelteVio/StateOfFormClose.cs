/*
 * Declares five members with fixed integer values, zero through four, so conversions between
 * member and number stay stable.
 */
namespace TelteVio
{
    /// <summary>
    /// 窗体关闭时的状态。
    /// </summary>
    public enum StateOfFormClose
    {
        Exit = 0,
        Cancel = 1,
        Close = 2,
        Hide = 3,
        None = 4
    }
}

/// <summary>
/// 工具类
/// </summary>
public class UnityUtil
{
    public static bool StrIsNotNull(string str)
    {
        return !string.IsNullOrEmpty(str);
    }

    /// <summary>
    /// Seconds as hours:minutes:seconds, so 298 gives "00:04:58".
    /// </summary>
    public static string getCountdown(int seconds)
    {
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
    }
}

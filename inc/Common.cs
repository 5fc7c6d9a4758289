/// <summary>
/// Shared display helpers.
/// </summary>
public class Common
{
    /// <summary>
    /// The name of a member's rank (jibie), as the bonus code names the ranks.
    /// </summary>
    public static string GetJieBie(int jiBie)
    {
        switch (jiBie)
        {
            case 1:
                return "铂金会员";
            case 2:
                return "银牌直属网点";
            case 3:
                return "金牌直属网点";
            case 4:
                return "钻石直属网点";
            default:
                return "普通会员";
        }
    }
}

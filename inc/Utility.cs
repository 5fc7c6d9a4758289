/// <summary>
/// Helpers for SQL that the pages build from text.
/// </summary>
public class Utility
{
    /// <summary>
    /// The text for use inside a quoted SQL string: each single quote is doubled.
    /// </summary>
    public static string SQLString(string value)
    {
        return value.Replace("'", "''");
    }
}

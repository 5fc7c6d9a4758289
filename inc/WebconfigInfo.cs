/// <summary>
/// The public site's name and footer text.
/// </summary>
public class WebconfigInfo : TableRow
{
    private const string Table = "Webconfig";
    private const string Columns = "id,webName,copyright";

    private WebconfigInfo(object[] values) : base(Table, Columns, values)
    {
    }

    public string WebName { get { return (string)values[1]; } }
    public string Copyright { get { return (string)values[2]; } }

    /// <summary>
    /// Null when no row has that id. A NULL column makes its property throw InvalidCastException.
    /// </summary>
    public static WebconfigInfo Read(int id)
    {
        return ReadById(Table, Columns, id, row => new WebconfigInfo(row));
    }
}

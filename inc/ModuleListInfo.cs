/// <summary>
/// A content module: the table that holds the content of its sections, keyed by sortId.
/// </summary>
public class ModuleListInfo : TableRow
{
    private const string Table = "ModuleList";
    private const string Columns = "id,moduleTableName";

    private ModuleListInfo(object[] values) : base(Table, Columns, values)
    {
    }

    public string ModuleTableName { get { return (string)values[1]; } }

    public static ModuleListInfo Read(int id)
    {
        return ReadById(Table, Columns, id, row => new ModuleListInfo(row));
    }
}

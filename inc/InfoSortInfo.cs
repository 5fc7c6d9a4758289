/// <summary>
/// A section of the public site: its name, its parent section (0 for none) and the module that
/// keeps its content.
/// </summary>
public class InfoSortInfo : TableRow
{
    private const string Table = "InfoSort";
    private const string Columns = "id,sortName,pid,moduleId";

    private InfoSortInfo(object[] values) : base(Table, Columns, values)
    {
    }

    public string SortName { get { return (string)values[1]; } }
    public int Pid { get { return (int)values[2]; } }
    public int ModuleId { get { return (int)values[3]; } }

    public static InfoSortInfo Read(int id)
    {
        return ReadById(Table, Columns, id, row => new InfoSortInfo(row));
    }
}

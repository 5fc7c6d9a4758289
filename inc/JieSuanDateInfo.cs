using System;
using System.Collections.Generic;

/// <summary>
/// A settlement period: its number and its first and last day.
/// </summary>
public class JieSuanDateInfo : TableRow
{
    private const string Table = "JieSuanDate";
    private const string Columns = "id,jieSuanId,startDate,endDate";

    private JieSuanDateInfo(object[] values) : base(Table, Columns, values)
    {
    }

    public int JieSuanId { get { return (int)values[1]; } }
    public DateTime StartDate { get { return (DateTime)values[2]; } }
    public DateTime EndDate { get { return (DateTime)values[3]; } }

    /// <summary>
    /// where is added as is after the table name, so it is empty or starts with "where" or "order
    /// by". Any text taken from a page goes through Utility.SQLString.
    /// </summary>
    public static List<JieSuanDateInfo> ReadList(string where)
    {
        return ReadRows(Table, Columns, where).ConvertAll(row => new JieSuanDateInfo(row));
    }
}

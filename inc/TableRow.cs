using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

/// <summary>
/// One row of a table, its values held in the order of the column list, id first. The *Info
/// classes build on it: their properties read and write the values by position.
/// </summary>
public abstract class TableRow
{
    private readonly string table;
    private readonly string[] columns;
    protected readonly object[] values;

    protected TableRow(string table, string columns, object[] values)
    {
        this.table = table;
        this.columns = columns.Split(',');
        this.values = values;
    }

    /// <summary>
    /// The values of each row that the where clause picks, in the order of the column list.
    /// </summary>
    protected static List<object[]> ReadRows(string table, string columns, string where, params object[] args)
    {
        List<object[]> rows = new List<object[]>();
        OleDbDataReader dr = new Database().RunProcGetReader("select " + columns + " from " + table + " " + where, args);
        while (dr.Read())
        {
            object[] row = new object[columns.Split(',').Length];
            dr.GetValues(row);
            rows.Add(row);
        }
        dr.Close();
        return rows;
    }

    /// <summary>
    /// The row with that id, made into a row object by make, or null where there is none.
    /// </summary>
    protected static T ReadById<T>(string table, string columns, int id, Func<object[], T> make) where T : class
    {
        List<object[]> rows = ReadRows(table, columns, "where id=?", id);
        return rows.Count == 0 ? null : make(rows[0]);
    }

    protected static void DeleteRow(string table, int id)
    {
        new Database().RunNonQurey("delete from " + table + " where id=?", id);
    }

    /// <summary>
    /// Adds the row; the database gives it its id.
    /// </summary>
    protected void InsertRow()
    {
        object[] args = new object[columns.Length - 1];
        Array.Copy(values, 1, args, 0, args.Length);
        new Database().RunNonQurey("insert into " + table + "(" + string.Join(",", columns, 1, args.Length) + ") values(" + string.Join(",", Enumerable.Repeat("?", args.Length)) + ")", args);
    }

    protected void UpdateRow()
    {
        object[] args = new object[columns.Length];
        Array.Copy(values, 1, args, 0, columns.Length - 1);
        args[columns.Length - 1] = values[0];
        new Database().RunNonQurey("update " + table + " set " + string.Join("=?,", columns, 1, columns.Length - 1) + "=? where id=?", args);
    }
}

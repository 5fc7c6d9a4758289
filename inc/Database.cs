using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;

/// <summary>
/// Runs the site's SQL against the database named by the ConnectionString setting. Each call
/// opens its own connection and closes it when done; a reader closes it when it is closed. The
/// values, where given, fill the ?s of the statement in order.
/// </summary>
public class Database
{
    /// <summary>
    /// An open connection, which the caller closes.
    /// </summary>
    public OleDbConnection ReturnConn()
    {
        OleDbConnection conn = new OleDbConnection(ConfigurationManager.AppSettings["ConnectionString"]);
        conn.Open();
        return conn;
    }

    private OleDbCommand CreateCommand(string sql, object[] values)
    {
        OleDbCommand cmd = ReturnConn().CreateCommand();
        cmd.CommandText = sql;
        foreach (object value in values)
        {
            cmd.Parameters.AddWithValue("?", value);
        }
        return cmd;
    }

    public OleDbDataReader RunProcGetReader(string sql, params object[] values)
    {
        return CreateCommand(sql, values).ExecuteReader(CommandBehavior.CloseConnection);
    }

    public int RunNonQurey(string sql, params object[] values)
    {
        OleDbCommand cmd = CreateCommand(sql, values);
        try
        {
            return cmd.ExecuteNonQuery();
        }
        finally
        {
            cmd.Connection.Close();
        }
    }

    private object RunScalar(string sql)
    {
        OleDbCommand cmd = CreateCommand(sql, new object[0]);
        try
        {
            return cmd.ExecuteScalar();
        }
        finally
        {
            cmd.Connection.Close();
        }
    }

    /// <summary>
    /// The first value of the first row as a number, 0 where it is NULL.
    /// </summary>
    public double RunProcGetSum(string sql)
    {
        object value = RunScalar(sql);
        return value == null || value is DBNull ? 0 : Convert.ToDouble(value);
    }

    public int RunProcGetCount(string sql)
    {
        object value = RunScalar(sql);
        return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
    }

    public DataSet RunProc(string sql)
    {
        OleDbCommand cmd = CreateCommand(sql, new object[0]);
        try
        {
            DataSet ds = new DataSet();
            new OleDbDataAdapter(cmd).Fill(ds);
            return ds;
        }
        finally
        {
            cmd.Connection.Close();
        }
    }

    public DataView RunProcGetDataView(string sql)
    {
        return RunProc(sql).Tables[0].DefaultView;
    }

    /// <summary>
    /// At most maxRecords rows from row startRecord on (counted from 0); count is set to the
    /// number of rows of the whole query.
    /// </summary>
    public DataView RunProcGetDataView(string sql, int startRecord, int maxRecords, ref int count)
    {
        DataTable all = RunProc(sql).Tables[0];
        DataTable page = all.Clone();
        count = all.Rows.Count;
        for (int i = startRecord; i < count && i < startRecord + maxRecords; i++)
        {
            page.ImportRow(all.Rows[i]);
        }
        return page.DefaultView;
    }

    // Connections are closed by the call that opened them, so there is nothing left to release.
    public void Dispose()
    {
    }
}

// Stand-in for System.Data.OleDb and the Access engine behind it, which cannot run here (Mono's
// System.Data.OleDb throws NotImplementedException). These classes hand every call on to Npgsql
// and PostgreSQL, with only the members that the site calls. Before a command runs, its Access
// SQL becomes PostgreSQL's (see ToPostgres).
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly NpgsqlConnection Inner;

        public OleDbConnection(string connectionString)
        {
            Inner = new NpgsqlConnection(connectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public OleDbCommand CreateCommand()
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = this;
            return cmd;
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Inner.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        private readonly NpgsqlTransaction inner;

        internal OleDbTransaction(NpgsqlTransaction inner)
        {
            this.inner = inner;
        }

        public void Commit()
        {
            inner.Commit();
        }

        public void Rollback()
        {
            inner.Rollback();
        }
    }

    /// <summary>
    /// OleDb parameters are positional: the n-th value fills the n-th ? of the command, whatever
    /// its name.
    /// </summary>
    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }

        public void Clear()
        {
            Values.Clear();
        }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }
        // PostgreSQL keeps one transaction a connection, so the commands of a connection take
        // part in its transaction without being told.
        public OleDbTransaction Transaction { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            return ToNpgsql().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return ToNpgsql().ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(ToNpgsql().ExecuteReader(behavior));
        }

        internal NpgsqlCommand ToNpgsql()
        {
            NpgsqlCommand cmd = new NpgsqlCommand(ToPostgres(CommandText), Connection.Inner);
            for (int i = 0; i < Parameters.Values.Count; i++)
            {
                object value = Parameters.Values[i];
                // Text goes as PostgreSQL's unknown type, which the server turns into the type of
                // the column, as Access does with a date string for a date column.
                cmd.Parameters.Add(value is string
                    ? new NpgsqlParameter("p" + i, NpgsqlDbType.Unknown) { Value = value }
                    : new NpgsqlParameter("p" + i, value ?? DBNull.Value));
            }
            return cmd;
        }

        /// <summary>
        /// Turns Access SQL into PostgreSQL, outside quoted strings only: #date# becomes 'date',
        /// [name] becomes name, a comma just before ) is dropped, each ? becomes the next
        /// parameter, and select top N ... becomes select ... limit N.
        /// </summary>
        internal static string ToPostgres(string sql)
        {
            StringBuilder sb = new StringBuilder();
            int mark = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                int close = c == '#' ? sql.IndexOf('#', i + 1) : c == '[' ? sql.IndexOf(']', i + 1) : -1;
                if (c == '\'')
                {
                    close = sql.IndexOf('\'', i + 1);
                    while (close > 0 && close + 1 < sql.Length && sql[close + 1] == '\'')
                    {
                        close = sql.IndexOf('\'', close + 2);
                    }
                    if (close < 0) close = sql.Length - 1;
                    sb.Append(sql, i, close - i + 1);
                    i = close;
                }
                else if (close > 0)
                {
                    string inner = sql.Substring(i + 1, close - i - 1);
                    sb.Append(c == '#' ? "'" + inner + "'" : inner);
                    i = close;
                }
                else if (c == '?')
                {
                    sb.Append("@p").Append(mark++);
                }
                else if (c != ',' || !sql.Substring(i + 1).TrimStart().StartsWith(")"))
                {
                    sb.Append(c);
                }
            }
            Match top = Regex.Match(sb.ToString(), @"^\s*select\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                return "select " + sb.ToString(top.Length, sb.Length - top.Length) + " limit " + top.Groups[1].Value;
            }
            return sb.ToString();
        }
    }

    public class OleDbDataReader
    {
        private readonly NpgsqlDataReader inner;

        internal OleDbDataReader(NpgsqlDataReader inner)
        {
            this.inner = inner;
        }

        public object this[string name]
        {
            get { return inner[name]; }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public int GetValues(object[] values)
        {
            return inner.GetValues(values);
        }

        public void Close()
        {
            inner.Close();
        }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            return new NpgsqlDataAdapter(selectCommand.ToNpgsql()).Fill(dataSet);
        }

        /// <summary>
        /// Adds the rows to the table of that name, made on the first fill.
        /// </summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            return new NpgsqlDataAdapter(selectCommand.ToNpgsql()).Fill(dataSet, srcTable);
        }

        // Each fill hands on to a new Npgsql adapter, so there is nothing to release.
        public void Dispose()
        {
        }
    }
}

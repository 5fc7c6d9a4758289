/// <summary>
/// What one member is paid for one settlement period: each bonus, the total, the tax and the
/// amount paid out.
/// </summary>
public class JieSuanInfo : TableRow
{
    private const string Table = "JieSuan";
    private const string Columns = "id,jieSuanId,userId,userName,cengPengJiang,liangPengJiang,baoDanJiang,tuiJianJiang,dianWeiJiang,zongJiang,kouShui,shiJiang";

    private JieSuanInfo(object[] values) : base(Table, Columns, values)
    {
    }

    /// <summary>
    /// Each value must come back from the database as a double, or the unboxing cast throws
    /// InvalidCastException. Setting one amount changes no other: ZongJiang, KouShui and ShiJiang
    /// hold whatever is set.
    /// </summary>
    public double CengPengJiang { get { return (double)values[4]; } set { values[4] = value; } }
    public double LiangPengJiang { get { return (double)values[5]; } set { values[5] = value; } }
    public double BaoDanJiang { get { return (double)values[6]; } set { values[6] = value; } }
    public double TuiJianJiang { get { return (double)values[7]; } set { values[7] = value; } }
    public double DianWeiJiang { get { return (double)values[8]; } set { values[8] = value; } }
    public double ZongJiang { get { return (double)values[9]; } set { values[9] = value; } }
    public double KouShui { get { return (double)values[10]; } set { values[10] = value; } }
    public double ShiJiang { get { return (double)values[11]; } set { values[11] = value; } }

    public static JieSuanInfo Read(int id)
    {
        return ReadById(Table, Columns, id, row => new JieSuanInfo(row));
    }

    /// <summary>
    /// Writes every column but id from the values in memory, overwriting any change made since
    /// Read.
    /// </summary>
    public void Update()
    {
        UpdateRow();
    }
}

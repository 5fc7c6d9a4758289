/// <summary>
/// The site settings: the amount of one unit, the tax, the bonus amounts ('|'-separated lists),
/// and whether the member area is closed, with the text shown meanwhile.
/// </summary>
public class ConfigInfo : TableRow
{
    private const string Table = "config";
    private const string Columns = "id,meiDanJinE,kouShui,tuiJianJiang,zhiJieJiang,jianJieJiang,fanHuanJiang,fenHongJiang,isClose,closeContent";

    private ConfigInfo(object[] values) : base(Table, Columns, values)
    {
    }

    public int MeiDanJinE { get { return (int)values[1]; } set { values[1] = value; } }
    public int KouShui { get { return (int)values[2]; } set { values[2] = value; } }
    public string TuiJianJiang { get { return (string)values[3]; } set { values[3] = value; } }
    public string ZhiJieJiang { get { return (string)values[4]; } set { values[4] = value; } }
    public string JianJieJiang { get { return (string)values[5]; } set { values[5] = value; } }
    public string FanHuanJiang { get { return (string)values[6]; } set { values[6] = value; } }
    public string FenHongJiang { get { return (string)values[7]; } set { values[7] = value; } }
    public int IsClose { get { return (int)values[8]; } set { values[8] = value; } }
    public string CloseContent { get { return (string)values[9]; } set { values[9] = value; } }

    public static ConfigInfo Read(int id)
    {
        return ReadById(Table, Columns, id, row => new ConfigInfo(row));
    }

    public void Update()
    {
        UpdateRow();
    }
}

using System;
/// <summary>
/// One bonus paid to a member (userId) for another member (fromId): its type, amount (jinE),
/// the amount paid out (shiJiang) and its date.
/// </summary>
public class JiangJinInfo : TableRow
{
    private const string Table = "jiangjin";
    private const string Columns = "id,userId,userName,fromId,fromName,jiangjinType,jinE,remark,addDate,shiJiang";

    private JiangJinInfo(object[] values) : base(Table, Columns, values)
    {
    }

    public DateTime AddDate { get { return (DateTime)values[8]; } set { values[8] = value; } }

    public static JiangJinInfo Read(int id)
    {
        return ReadById(Table, Columns, id, row => new JiangJinInfo(row));
    }

    public void Update()
    {
        UpdateRow();
    }
}

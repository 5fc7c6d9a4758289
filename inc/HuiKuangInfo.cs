using System;

/// <summary>
/// A member's report of money sent: amount, bank, transaction number and remark; status 0
/// until it is handled.
/// </summary>
public class HuiKuangInfo : TableRow
{
    private const string Table = "huikuang";
    private const string Columns = "id,userId,userName,jinE,bankType,tradeNo,remark,addDate,status";

    public HuiKuangInfo(int id, int userId, string userName, double jinE, string bankType, string tradeNo, string remark, DateTime addDate, int status)
        : base(Table, Columns, new object[] { id, userId, userName, jinE, bankType, tradeNo, remark, addDate, status })
    {
    }

    public void Insert()
    {
        InsertRow();
    }
}

using System;

/// <summary>
/// A message between a member and the administrator ("系统管理员"); isAll marks a message to
/// every member.
/// </summary>
public class MailBoxInfo : TableRow
{
    private const string Table = "MailBox";
    private const string Columns = "id,sender,receiver,title,content,addDate,isRead,isAll,reply,replyDate";

    public MailBoxInfo(int id, string sender, string receiver, string title, string content, DateTime addDate, int isRead, int isAll, string reply, DateTime replyDate)
        : base(Table, Columns, new object[] { id, sender, receiver, title, content, addDate, isRead, isAll, reply, replyDate })
    {
    }

    public static void Delete(int id)
    {
        DeleteRow(Table, id);
    }

    public void Insert()
    {
        InsertRow();
    }
}

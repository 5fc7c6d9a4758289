using System;
using System.Collections.Generic;

/// <summary>
/// A member: login, place in the network (userPath lists the ids above, userFenZhi the branch
/// taken under each), bank details, rank, e-coins, bonuses and the units of each branch A to F.
/// </summary>
public class MemberInfo : TableRow
{
    private const string Table = "Member";
    private const string Columns = "id,username,password,passwordA,passwordB,userPath,userFenZhi,userLevel,fenZhi,tuiJianId,tuiJianRen,guanLiId,guanLiRen,status,agencyName,setMealId,trueName,cardNo,kaihuBank,kaihuAddress,kaihuAccount,mobile,qq,address,addDate,regDate,jiBie,dianZiBi,jiangJin,jiangJinAll,tiXian,jieSuanDate,aQu,bQu,cQu,dQu,eQu,fQu,qiShu,bankName";

    /// <summary>
    /// bankType, bankAddress and bankAccount fill kaihuBank, kaihuAddress and kaihuAccount. The 40
    /// values must keep the order of Columns.
    /// </summary>
    public MemberInfo(int id, string userName, string password, string passwordA, string passwordB, string userPath, string userFenZhi, int userLevel, int fenZhi, int tuiJianId, string tuiJianRen, int guanLiId, string guanLiRen, int status, string agencyName, int setMealId, string trueName, string cardNo, string bankType, string bankAddress, string bankAccount, string mobile, string qq, string address, DateTime addDate, DateTime regDate, int jiBie, double dianZiBi, double jiangJin, double jiangJinAll, double tiXian, DateTime jieSuanDate, int aQu, int bQu, int cQu, int dQu, int eQu, int fQu, int qiShu, string bankName)
        : this(new object[] { id, userName, password, passwordA, passwordB, userPath, userFenZhi, userLevel, fenZhi, tuiJianId, tuiJianRen, guanLiId, guanLiRen, status, agencyName, setMealId, trueName, cardNo, bankType, bankAddress, bankAccount, mobile, qq, address, addDate, regDate, jiBie, dianZiBi, jiangJin, jiangJinAll, tiXian, jieSuanDate, aQu, bQu, cQu, dQu, eQu, fQu, qiShu, bankName })
    {
    }

    private MemberInfo(object[] values) : base(Table, Columns, values)
    {
    }

    public int Id { get { return (int)values[0]; } }
    public string UserName { get { return (string)values[1]; } }
    /// <summary>
    /// Both lists end in a comma. A member placed in branch 3 under member 2, itself in branch 2
    /// under member 1, has userPath "1,2,", userFenZhi "2,3,", userLevel 3 and fenZhi 3.
    /// </summary>
    public string UserPath { get { return (string)values[5]; } }
    public string UserFenZhi { get { return (string)values[6]; } }
    public int UserLevel { get { return (int)values[7]; } }
    public int TuiJianId { get { return (int)values[9]; } }
    public string TuiJianRen { get { return (string)values[10]; } }
    public int GuanLiId { get { return (int)values[11]; } }
    public string GuanLiRen { get { return (string)values[12]; } }
    /// <summary>
    /// 0 for a member not yet approved; approval sets 1.
    /// </summary>
    public int Status { get { return (int)values[13]; } }
    public int SetMealId { get { return (int)values[15]; } }
    /// <summary>
    /// Setters change only this object; Update stores them.
    /// </summary>
    public string TrueName { get { return (string)values[16]; } set { values[16] = value; } }
    public string BankType { get { return (string)values[18]; } set { values[18] = value; } }
    public string BankAccount { get { return (string)values[20]; } set { values[20] = value; } }
    public string Mobile { get { return (string)values[21]; } set { values[21] = value; } }
    public string Address { get { return (string)values[23]; } set { values[23] = value; } }
    public DateTime AddDate { get { return (DateTime)values[24]; } }
    public int JiBie { get { return (int)values[26]; } }
    public double DianZiBi { get { return (double)values[27]; } }
    public int AQu { get { return (int)values[32]; } }
    public int BQu { get { return (int)values[33]; } }
    public int CQu { get { return (int)values[34]; } }
    public int Dqu { get { return (int)values[35]; } }
    public int Equ { get { return (int)values[36]; } }
    public int Fqu { get { return (int)values[37]; } }
    public string BankName { get { return (string)values[39]; } set { values[39] = value; } }

    /// <summary>
    /// The member with that id, or null.
    /// </summary>
    public static MemberInfo Read(int id)
    {
        return ReadById(Table, Columns, id, row => new MemberInfo(row));
    }

    /// <summary>
    /// where is added as is after the table name; see JieSuanDateInfo.ReadList.
    /// </summary>
    public static List<MemberInfo> ReadList(string where)
    {
        return ReadRows(Table, Columns, where).ConvertAll(row => new MemberInfo(row));
    }

    public static void Delete(int id)
    {
        DeleteRow(Table, id);
    }

    /// <summary>
    /// values[0] is not written. The database gives the row its id, and Id keeps the value this
    /// object was built with.
    /// </summary>
    public void Insert()
    {
        InsertRow();
    }

    public void Update()
    {
        // Writes every column but id, so values read with the object and not changed are written
        // back unchanged.
        UpdateRow();
    }
}

namespace inc
{
    /// <summary>
    /// An additional order: a member buys danShu more units; flag is 1 once it is confirmed.
    /// </summary>
    public class BuDanInfo : TableRow
    {
        private const string Table = "Budan";
        private const string Columns = "id,userId,danShu,flag";

        private BuDanInfo(object[] values) : base(Table, Columns, values)
        {
        }

        public int Id { get { return (int)values[0]; } }
        public int UserId { get { return (int)values[1]; } }
        public int DanShu { get { return (int)values[2]; } }
        public int Flag { get { return (int)values[3]; } }

        public static BuDanInfo Read(int id)
        {
            return ReadById(Table, Columns, id, row => new BuDanInfo(row));
        }
    }
}

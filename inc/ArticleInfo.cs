using System;
/// <summary>
/// An article of a section.
/// </summary>
public class ArticleInfo : TableRow
{
    private const string Table = "Article";
    private const string Columns = "id,sortId,title,content,addDate";

    private ArticleInfo(object[] values) : base(Table, Columns, values)
    {
    }

    /// <summary>
    /// Each index is the position of its column in Columns, so both must change together.
    /// </summary>
    public int SortId { get { return (int)values[1]; } }
    public string Title { get { return (string)values[2]; } }
    public string Content { get { return (string)values[3]; } }
    public DateTime AddDate { get { return (DateTime)values[4]; } }

    public static ArticleInfo Read(int id)
    {
        return ReadById(Table, Columns, id, row => new ArticleInfo(row));
    }
}

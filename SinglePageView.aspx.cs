/*
 * Shows one article, picked by the id query value, with its sort's name, its parent sort's name
 * and the sort's module content. After reading the article, it repeats the sort-page lookup keyed
 * on the article's SortId. Every result goes into a public string for the markup.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data.OleDb;
public partial class SinglePageView : System.Web.UI.Page
{
    Database db = new Database();
    public string navMenu = "";
    public string sortName = "";
    public string sortContent = "";
    public string pSortName = "";
    public string articleTitle = "";
    public string articleContent = "";
    public string articleDate = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindData();
        }
    }

    public void BindData()
    {
        // A missing or non-numeric id makes int.Parse throw before anything is read.
        int id = int.Parse(Request["id"]);
        ArticleInfo model = ArticleInfo.Read(id);
        articleTitle = model.Title;
        articleDate = model.AddDate.ToString();
        articleContent = model.Content;
        // The article's own sort drives every following lookup, so the names and content shown
        // come from that sort.
        int sortId = model.SortId;

        InfoSortInfo modelSort = InfoSortInfo.Read(sortId);
        ModuleListInfo ModuleListModel = ModuleListInfo.Read(modelSort.ModuleId);
        sortName = modelSort.SortName;
        pSortName = modelSort.SortName;
        if (modelSort.Pid != 0)
        {
            InfoSortInfo modelPsort = InfoSortInfo.Read(modelSort.Pid);
            pSortName = modelPsort.SortName;
        }

        // The table name comes from the sort's module record, so each sort's content is read from
        // whatever table its module names.
        OleDbDataReader dr = db.RunProcGetReader("select * from " + Utility.SQLString(ModuleListModel.ModuleTableName) + " where sortId=" + sortId + "");
        if (dr.Read())
        {
            sortContent = dr["content"].ToString();
        }
        dr.Close();

        // The browser title is the sort's name, not the article title.
        this.Title = sortName;
    }
}

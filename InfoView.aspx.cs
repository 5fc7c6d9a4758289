/*
 * Shows the page for one sort, picked by the sortId query value. It reads the sort, its module
 * and, when it has a parent, the parent's name. It then copies the content column of the first row
 * for that sort in the module's table into public strings for the markup.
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
public partial class InfoView : System.Web.UI.Page
{
    Database db = new Database();
    public string navMenu = "";
    public string sortName = "";
    public string sortContent = "";
    public string pSortName = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindData();
        }
    }

    public void BindData()
    {
        // int.Parse throws if sortId is missing or is not a whole number, so nothing loads without
        // a valid id.
        int sortId = int.Parse(Request["sortId"]);
        InfoSortInfo modelSort = InfoSortInfo.Read(sortId);
        ModuleListInfo ModuleListModel = ModuleListInfo.Read(modelSort.ModuleId);
        sortName = modelSort.SortName;
        // pSortName starts as the sort's own name, so a sort with Pid 0 shows itself as its
        // parent.
        pSortName = modelSort.SortName;
        if (modelSort.Pid != 0)
        {
            InfoSortInfo modelPsort = InfoSortInfo.Read(modelSort.Pid);
            pSortName = modelPsort.SortName;
        }

        OleDbDataReader dr = db.RunProcGetReader("select * from " + Utility.SQLString(ModuleListModel.ModuleTableName) + " where sortId=" + sortId + "");
        // Only the first matching row is used; with no row, sortContent stays empty.
        if (dr.Read())
        {
            sortContent = dr["content"].ToString();
        }
        dr.Close();

        this.Title = sortName;
    }
}

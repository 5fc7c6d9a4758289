// Stand-in for the paging control Wuqi.Webdiyer.AspNetPager, which is not served on NuGet: it
// renders one postback link a page and raises PageChanged after setting the new page, with only
// the members that the site calls.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public event EventHandler PageChanged;

        public int PageSize
        {
            get { return (int)(ViewState["PageSize"] ?? 10); }
            set { ViewState["PageSize"] = value; }
        }

        /// <summary>
        /// The page shown, counted from 1.
        /// </summary>
        public int CurrentPageIndex
        {
            get { return (int)(ViewState["CurrentPageIndex"] ?? 1); }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int RecordCount
        {
            get { return (int)(ViewState["RecordCount"] ?? 0); }
            set { ViewState["RecordCount"] = value; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int pages = (RecordCount + PageSize - 1) / PageSize;
            for (int i = 1; i <= pages; i++)
            {
                if (i == CurrentPageIndex)
                {
                    writer.Write("<span>" + i + "</span> ");
                }
                else
                {
                    writer.Write("<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString()) + "\">" + i + "</a> ");
                }
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            CurrentPageIndex = int.Parse(eventArgument);
            if (PageChanged != null)
            {
                PageChanged(this, EventArgs.Empty);
            }
        }
    }
}

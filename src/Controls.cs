/*
 * Holds the page's user controls: empty marker classes for headers, footers, a literal, a button
 * and the application class, plus two working controls. The report grid control adds one bound
 * column per column of the data on its first bind, styles each row's cells from two comma lists,
 * then passes the row event on to any subscriber. The menu control adds links for the site map
 * pages that sit under a titled node.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class UserControls_HeaderMUC : UserControl
{
}

public class UserControls_PopupHeader : UserControl
{
}

public class UserControls_FooterMUC : UserControl
{
}

public class FTReportGridUC : UserControl
{
    public GridView ReportGrid;
    // Comma lists applied to each row's cells by their index.
    public string ColumnAlignment = "";
    public string ColumnSize = "";
    public event EventHandler<GridViewRowEventArgs> gvRowEvent;

    public void BindReportGrid(DataView dv)
    {
        // The first bind fixes the report's columns; they come back from view state on postback.
        if (ReportGrid.Columns.Count == 0)
        {
            // Columns come from the view's underlying table, and each one uses its column name as
            // both data field and header text.
            foreach (DataColumn col in dv.Table.Columns)
            {
                ReportGrid.Columns.Add(new BoundField { DataField = col.ColumnName, HeaderText = col.ColumnName });
            }
        }
        ReportGrid.DataSource = dv;
        ReportGrid.DataBind();
    }

    protected void ReportGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Splitting an empty string yields one empty entry, which the checks below skip. So with
        // the defaults no cell is styled, while "Left,,Right" aligns cell 0 left, leaves cell 1
        // alone and aligns cell 2 right.
        string[] align = ColumnAlignment.Split(',');
        string[] size = ColumnSize.Split(',');
        for (int i = 0; i < e.Row.Cells.Count; i++)
        {
            if (i < align.Length && align[i] != "")
            {
                // The name is matched ignoring case, and Enum.Parse throws on a name that is not a
                // HorizontalAlign member.
                e.Row.Cells[i].HorizontalAlign = (HorizontalAlign)Enum.Parse(typeof(HorizontalAlign), align[i], true);
            }
            if (i < size.Length && size[i] != "")
            {
                // A size such as "80px" becomes an 80-pixel width.
                e.Row.Cells[i].Width = Unit.Parse(size[i]);
            }
        }
        // Subscribers run after the list-driven styling, so any style they set on a cell replaces
        // it.
        if (gvRowEvent != null)
        {
            gvRowEvent(sender, e);
        }
    }
}

public class PageMenuMUC : UserControl
{
    // Lists, as links, the pages under the Web.sitemap node of that title.
    public void CreatePageMenu(string menu)
    {
        // GetAllNodes returns the root's descendants, not the root itself. Every node whose title
        // matches adds its children, so two matching nodes give two sets of links.
        foreach (SiteMapNode node in SiteMap.RootNode.GetAllNodes())
        {
            if (node.Title == menu)
            {
                foreach (SiteMapNode child in node.ChildNodes)
                {
                    // Links are appended after any controls already present, so each further call
                    // adds them again.
                    Controls.Add(new HyperLink { Text = child.Title, NavigateUrl = child.Url });
                }
            }
        }
    }
}

namespace FTWebControl
{
    public class FTWebLiteral : Literal
    {
    }

    public class FTWebButton : Button
    {
    }
}

namespace ASP
{
    public class global_asax : HttpApplication
    {
    }
}

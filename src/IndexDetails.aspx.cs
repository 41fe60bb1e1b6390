/*
 * Shows index figures for one exchange segment chosen by the logged-in user. On the first request
 * it fills the exchange list from the user's allowed exchanges, minus four segments, and may
 * preselect one from the query string. It also binds the grid once with Reports.GetIndexDetails().
 * Clicking the button fetches index data with the user's connection string, filters it by the
 * mapped segment id and rebinds the grid. A row handler reshapes each bound row: on mobile it
 * trims and rescales columns, elsewhere it tags and localizes headers and hides data rows. Each
 * handler logs exceptions instead of rethrowing them.
 */
#region Using Directives

using System;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using FT;
using FT.TradingBL;
using FT.GenericBL;

#endregion


public class IndexDetails : FT.BasePage
{
    protected UserControls_HeaderMUC HUC;
    protected UserControls_PopupHeader PopupHeader1;
    protected FTWebControl.FTWebLiteral exch;
    protected HtmlSelect cmbExchange;
    protected FTWebControl.FTWebButton btnSubmit;
    protected FTReportGridUC FTReportGridUC1;
    protected HtmlGenericControl ocDiv;
    protected PageMenuMUC PMUC1;
    protected UserControls_FooterMUC FUC;
    protected HtmlForm frmIndexDetails;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    /// <summary>
    /// Read from the session in Page_Load on every request; GetIndexDetails reads it again if it is
    /// still null.
    /// </summary>
    private User objUser;
    /// <summary>
    /// Both device flags are set at the start of Page_Load, before any grid binding, so the row
    /// handler can rely on them.
    /// </summary>
    protected bool IsMobileRequest;
    protected bool IsTabletRequest;

    #region Events

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            IsMobileRequest = FT.Utility.IsMobileDevice();
            IsTabletRequest = FT.Utility.IsTabletDevice();

            strCSS = FT.Utility.IncludeCSS("Info");

            // Event subscriptions do not carry over between requests, so this runs on postbacks
            // too, and it must come before any BindReportGrid call or rows would bind unformatted.
            FTReportGridUC1.gvRowEvent += new EventHandler<GridViewRowEventArgs>(FTReportGridUC1_gvRowEvent);
            objUser = SessionManager.GetLoggedinUser;

            // The list and the first grid are built only on the first request, so on postback the
            // user's selection is not overwritten.
            if (objUser != null && !Page.IsPostBack)
            {
                DataView Exchangedv = CommonMethods.GetExchangeswithNormalSegmentId(objUser.ExchangesAllowed, true, IsMobileRequest).DefaultView;
                // The enum members are cast to their integer values to build a DataView filter
                // like "SegmentId not in (a, b, c, d)".
                Exchangedv.RowFilter = "SegmentId not in (" + (int)MarketSegment.RepurchaseAgreement + ", " + (int)MarketSegment.LaddersIntraday + ", " + (int)MarketSegment.Kase + ", " + (int)MarketSegment.ClassA + ")";
                cmbExchange.DataSource = Exchangedv;
                cmbExchange.DataTextField = "Exchange";
                cmbExchange.DataValueField = "SegmentId";
                cmbExchange.DataBind();

                // Any query-string key triggers this, but only the "Index" value is used, and it
                // is matched against the SegmentId values bound above.
                if (Request.QueryString.Count > 0)
                {
                    cmbExchange.Value = Request.QueryString["Index"];
                }
                FTReportGridUC1.BindReportGrid(Reports.GetIndexDetails());
            }

            // This runs on every request, so on mobile the grid stays hidden until GetIndexDetails
            // sets it visible again later in the same postback.
            if (IsMobileRequest)
            {
                PMUC1.CreatePageMenu("MarketWatch");
                FTReportGridUC1.ReportGrid.Visible = false;
            }

            cmbExchange.Focus();
        }
        catch (Exception ex)
        {
            // The error is logged and the page still renders with whatever was set before the
            // failure.
            ErrorLog.WriteLog("IndexDetails.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    #endregion

    #region GridView Events

    void FTReportGridUC1_gvRowEvent(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (IsMobileRequest)
            {
                // Cells are addressed by fixed position. Mobile keeps only the name (0), value (3)
                // and change (8); cell 9, the scaling factor, exists only when the row has ten or
                // more cells.
                if (e.Row.RowType != DataControlRowType.Pager && e.Row.RowType != DataControlRowType.EmptyDataRow)
                {
                    e.Row.Cells[1].Visible = false;
                    e.Row.Cells[2].Visible = false;
                    e.Row.Cells[4].Visible = false;
                    e.Row.Cells[5].Visible = false;
                    e.Row.Cells[6].Visible = false;
                    e.Row.Cells[7].Visible = false;
                    if (e.Row.Cells.Count >= 10)
                    {
                        e.Row.Cells[9].Visible = false;
                    }
                }

                // Only rows that carry data reach the numeric scaling. Cells 3 and 8 must hold
                // numeric text; otherwise Convert throws and the catch below skips the rest of
                // that row.
                if (e.Row.RowType != DataControlRowType.Pager && e.Row.RowType != DataControlRowType.Header && e.Row.RowType != DataControlRowType.Footer && e.Row.RowType != DataControlRowType.EmptyDataRow)
                {
                    // Without a non-empty cell 9, values are treated as hundredths.
                    int nMultiplyingFactor = 100;
                    string strFormat = "0.00";

                    if (e.Row.Cells.Count >= 10 && e.Row.Cells[9].Text != "")
                    {
                        nMultiplyingFactor = Convert.ToInt32(e.Row.Cells[9].Text);
                    }
                    // Only a factor of exactly 10000 gets four decimals for the value; the change
                    // column always shows two. Example: a raw 1234567 with factor 10000 shows as
                    // 123.4567, with factor 100 as 12345.67.
                    if (nMultiplyingFactor == 10000)
                    {
                        strFormat = "0.0000";
                    }

                    double dVal = Convert.ToDouble(e.Row.Cells[3].Text.Trim());
                    double dChg = Convert.ToDouble(e.Row.Cells[8].Text.Trim());

                    dVal = dVal / nMultiplyingFactor;
                    dChg = dChg / nMultiplyingFactor;

                    e.Row.Cells[3].Text = dVal.ToString(strFormat).Trim();
                    e.Row.Cells[8].Text = dChg.ToString("0.00").Trim();
                }

                // On mobile, header captions are replaced with fixed English texts instead of the
                // localized ones.
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    e.Row.Cells[0].Text = "Index Name";
                    e.Row.Cells[3].Text = "Current";
                    e.Row.Cells[8].Text = "% Change";
                }
            }
            else
            {
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    // Each header cell gets an id taken from an ExColumns member's hash code,
                    // which ties the cell to that column.
                    e.Row.Cells[0].Attributes.Add("id", ExColumns.vcLongDescription.GetHashCode().ToString());
                    e.Row.Cells[1].Attributes.Add("id", ExColumns.vcShortDesc.GetHashCode().ToString());
                    e.Row.Cells[2].Attributes.Add("id", ExColumns.vcToken.GetHashCode().ToString());

                    e.Row.Cells[3].Attributes.Add("id", ExColumns.curValue.GetHashCode().ToString());
                    e.Row.Cells[4].Attributes.Add("id", ExColumns.curHigh.GetHashCode().ToString());
                    e.Row.Cells[5].Attributes.Add("id", ExColumns.curLow.GetHashCode().ToString());
                    e.Row.Cells[6].Attributes.Add("id", ExColumns.curOpen.GetHashCode().ToString());
                    e.Row.Cells[7].Attributes.Add("id", ExColumns.curYearlyHigh.GetHashCode().ToString());

                    // Alignment is chosen after localization, so a header whose localized caption
                    // is not exactly "Index Name" is right-aligned.
                    for (int i = 0; i < e.Row.Cells.Count; i++)
                    {
                        e.Row.Cells[i].Text = ResourceManager.GetCultureSpecificNames(e.Row.Cells[i].Text);
                        if (IsTabletRequest)
                        {
                            if (e.Row.Cells[i].Text == "Index Name")
                            {
                                e.Row.Cells[i].HorizontalAlign = HorizontalAlign.Left;
                            }
                            else
                            {
                                e.Row.Cells[i].HorizontalAlign = HorizontalAlign.Right;
                            }
                        }
                    }
                }

                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // On non-mobile devices data rows are still rendered into the page but hidden
                    // with CSS.
                    e.Row.Style.Add("display", "none");
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("IndexDetails.aspx", "FTReportGridUC1_gvRowEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion

    #region Button Events

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            GetIndexDetails();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("IndexDetails.aspx", "btnSubmit_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// The alignment and size lists have nine entries, one per grid column; zero widths match the
    /// columns that mobile rows hide.
    /// </summary>
    public void GetIndexDetails()
    {
        try
        {
            FTReportGridUC1.ColumnAlignment = "left,left,left,right,left,left,left,left,right";
            FTReportGridUC1.ColumnSize = "50%,0,0,30%,0,0,0,0,20%";

            // If the session has no user, objUser.UserInfo below throws and the error is only
            // logged.
            if (objUser == null)
            {
                objUser = SessionManager.GetLoggedinUser;
            }

            DataSet dsIndexData = GatewayManager.GetIndexData(objUser.UserInfo.OFConString);

            DataTable dtIndexWatch = dsIndexData.Tables[0];
            // The selected SegmentId is mapped to another id before filtering. For example, a
            // mapped id of 5 gives the filter "nMarketSegmentId=5".
            int segId = CommonMethods.GetMappedMarketSegmentId(Convert.ToInt32(cmbExchange.Value));
            dtIndexWatch.DefaultView.RowFilter = "nMarketSegmentId=" + segId;
            FTReportGridUC1.BindReportGrid(dtIndexWatch.DefaultView);
            // This undoes the mobile hiding that Page_Load applied earlier in the same request.
            FTReportGridUC1.ReportGrid.Visible = true;
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("IndexDetails.aspx", "GetIndexDetails", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    #endregion
    /// <summary>
    /// Set in Page_Load from FT.Utility.IncludeCSS("Info"); it stays empty if the device checks
    /// throw first.
    /// </summary>
    protected string strCSS = string.Empty;
}

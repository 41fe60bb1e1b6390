<%@ Page Language="C#" Inherits="IndexDetails" %>
<%@ Register TagPrefix="ft" Namespace="FTWebControl" Assembly="IndexDetails" %>
<%@ Register TagPrefix="uc" TagName="ReportGrid" Src="~/UserControls/FTReportGridUC.ascx" %>
<%@ Register TagPrefix="uc" TagName="PageMenu" Src="~/UserControls/PageMenuMUC.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <title>Index Details</title>
    <%= strCSS %>
</head>
<body>
    <form id="frmIndexDetails" runat="server">
        <uc:PageMenu ID="PMUC1" runat="server" />
        <ft:FTWebLiteral ID="exch" runat="server" Text="Exchange" />
        <select id="cmbExchange" runat="server"></select>
        <ft:FTWebButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <div id="ocDiv" runat="server">
            <uc:ReportGrid ID="FTReportGridUC1" runat="server" />
        </div>
    </form>
</body>
</html>

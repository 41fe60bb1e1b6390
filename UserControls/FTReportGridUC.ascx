<%@ Control Language="C#" Inherits="FTReportGridUC" %>
<asp:GridView ID="ReportGrid" runat="server" AutoGenerateColumns="false" ShowHeaderWhenEmpty="true" OnRowDataBound="ReportGrid_RowDataBound" />

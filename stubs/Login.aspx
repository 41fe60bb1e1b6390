<%-- Sign-in stand-in, not a sign-in service: stores a User in the session with the exchanges of
     the query string (?exchanges=1,2,3) and the connection string of web.config, then opens the page. --%>
<%@ Page Language="C#" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        FT.User user = new FT.User { ExchangesAllowed = Request.QueryString["exchanges"] };
        user.UserInfo.OFConString = FT.GenericBL.GenericConfigManager.ConnectionString;
        Session["LoggedinUser"] = user;
        Response.Redirect("~/IndexDetails.aspx");
    }
</script>

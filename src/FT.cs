/*
 * Reads the logged-in user from session, tells phones from tablets by substrings of the request's
 * user agent, builds stylesheet link tags, and looks up localized captions with a fallback to the
 * key.
 */
using System.Globalization;
using System.Web;

namespace FT
{
    public class BasePage : System.Web.UI.Page
    {
    }

    public class User
    {
        // Comma-separated segment ids the user may trade.
        public string ExchangesAllowed;
        public UserInfo UserInfo = new UserInfo();
    }

    public class UserInfo
    {
        // Connection string to the user's index data.
        public string OFConString;
    }

    public static class SessionManager
    {
        public static User GetLoggedinUser
        {
            // The as cast gives null when nothing, or an object of another type, is stored under
            // the key.
            get { return HttpContext.Current.Session["LoggedinUser"] as User; }
        }
    }

    public static class Utility
    {
        static string UserAgent
        {
            // A missing user agent becomes empty, so both checks below return false instead of
            // throwing.
            get { return HttpContext.Current.Request.UserAgent ?? ""; }
        }

        public static bool IsMobileDevice()
        {
            return UserAgent.Contains("Mobi");
        }

        public static bool IsTabletDevice()
        {
            // The phone check wins: an agent with "Android" and "Mobi" counts as mobile, and one
            // with "Android" but without "Mobi" counts as a tablet.
            return !IsMobileDevice() && (UserAgent.Contains("iPad") || UserAgent.Contains("Tablet") || UserAgent.Contains("Android"));
        }

        public static string IncludeCSS(string name)
        {
            // For the name "site" this gives a link to css/site.css, relative to the current page.
            return "<link rel=\"stylesheet\" href=\"css/" + name + ".css\" />";
        }
    }

    public static class ResourceManager
    {
        static readonly System.Resources.ResourceManager Captions = new System.Resources.ResourceManager("FT.Captions", typeof(ResourceManager).Assembly);

        public static string GetCultureSpecificNames(string name)
        {
            // If the resources have no entry for the name, the name itself is returned.
            return Captions.GetString(name, CultureInfo.CurrentUICulture) ?? name;
        }
    }
}

/*
 * Reads a stack-trace switch from app settings and the "FT" connection string from web.config, and
 * appends exception details as single log lines to a file whose path also comes from app settings.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        public static bool EXCEPTION_STACKTRACE_STATUS
        {
            // A missing setting is null, and Convert.ToBoolean turns null into false.
            get { return Convert.ToBoolean(ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]); }
        }

        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["FT"].ConnectionString; }
        }
    }

    public static class ErrorLog
    {
        // Appends one line to the log file named in web.config.
        public static void WriteLog(string page, string method, bool stackTraceStatus, Exception ex)
        {
            string path = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["ErrorLogFile"]);
            // Creating the folder first keeps the append from failing on a new install.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Fields are tab-separated. Newlines in the stack trace become spaces so that each
            // entry stays on one line.
            File.AppendAllText(path, DateTime.Now + "\t" + page + "\t" + method + "\t" + ex.Message
                + (stackTraceStatus ? "\t" + ex.StackTrace.Replace(Environment.NewLine, " ") : "") + Environment.NewLine);
        }
    }
}

/*
 * Holds shared settings: the movie path beside the executable, the temp download folder, and
 * Server_Url and Web_Page_Url read from the app config. Server_Url is joined directly to file
 * names, so it should end with a slash.
 */
using System.Configuration;
using System.IO;
using System.Windows.Forms;

using Orien.NetUi;
using Orien.Tools;

namespace NormeDor
{
    public static class ZalmeRelGlobal
    {
        public static MainForm form;
        public static McConsole CConsole = new McConsole();
        public static string Swf_Path = Application.StartupPath + "\\NormeDor.swf";
        public static string Download_Dir = Path.GetTempPath() + "NormeDor";
        public static string Server_Url = ConfigurationManager.AppSettings["Server_Url"];

        public static void OpenZalmerelWebPage()
        {
            McDesktop.RunFile(ConfigurationManager.AppSettings["Web_Page_Url"], false);
        }
    }
}

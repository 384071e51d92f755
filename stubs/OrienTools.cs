// Stand-in for the used part of Orien.Tools, a library not to be had.
using System.Diagnostics;
using System.Net.Mail;
using System.Net.NetworkInformation;

namespace Orien.Tools
{
    public static class McNet
    {
        public static bool IsInternetAviable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public static bool SendEmail(MailMessage message)
        {
            try
            {
                using (var client = new SmtpClient())
                    client.Send(message);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    public static class McDesktop
    {
        public static bool RunFile(string path, bool waitForExit)
        {
            try
            {
                var process = Process.Start(path);
                if (waitForExit)
                    process.WaitForExit();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}

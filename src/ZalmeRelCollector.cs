/*
 * Gathers data for the movie. It splits a "from|to|subject|body" string into a mail message, lists
 * the HKLM Uninstall subkeys whose names start with a prefix as XML book elements, and downloads
 * books.xml from the configured server. Book builds each element for both the list and the
 * single-book query.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Xml.Linq;

using Microsoft.Win32;

namespace NormeDor
{
    public static class ZalmeRelCollector
    {
        const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        public static MailMessage GetEmailDataFromString(string data)
        {
            var fields = data.Split(new[] { '|' }, 4);
            try
            {
                return new MailMessage(fields[0], fields[1], fields[2], fields[3]);
            }
            catch
            {
                // Too few fields, or an address MailMessage rejects such as an empty sender, gives
                // an empty message instead.
                return new MailMessage();
            }
        }

        public static string GetInstaledBooksData(string prefix)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(Uninstall))
            {
                var names = key?.GetSubKeyNames() ?? new string[0];
                // The prefix match ignores case, and a null from Book for a key that is gone is
                // skipped by XElement.
                return new XElement("books", names.Where(n => n.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).Select(Book)).ToString(SaveOptions.DisableFormatting);
            }
        }

        public static string GetInstaledBookData(string name)
        {
            // string.Concat of a null element gives "", so an unknown name answers with an empty
            // string.
            return string.Concat(Book(name));
        }

        static XElement Book(string name)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(Uninstall + name))
            {
                // Missing values become empty attributes, so each book carries the same four
                // attributes.
                return key == null ? null : new XElement("book", new XAttribute("id", name), new[] { "DisplayName", "DisplayVersion", "InstallLocation", "UninstallString" }.Select(v => new XAttribute(v, key.GetValue(v, ""))));
            }
        }

        public static string GetInternetBooksData()
        {
            try
            {
                return new WebClient { Encoding = Encoding.UTF8 }.DownloadString(ZalmeRelGlobal.Server_Url + "books.xml");
            }
            catch (WebException)
            {
                return "";
            }
        }
    }
}

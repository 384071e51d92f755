/*
 * Translates between the movie's XML invoke format and argument objects. GetCommand reads a
 * request's string elements by position. SendCommand builds an invoke of the named callback with
 * three string arguments and hands it to Fplayer, which must be set before any send.
 */
using System.Linq;
using System.Xml.Linq;

using AxShockwaveFlashObjects;

namespace NormeDor
{
    public static class ZalmeRelFlash
    {
        public static AxShockwaveFlash Fplayer;

        public static ZalmeRelFlashGetArgs GetCommand(string request)
        {
            // Five blanks are appended, so a request with fewer than five strings gives "" for the
            // rest; strings past the fifth are ignored.
            var args = XElement.Parse(request).Descendants("string").Select(s => s.Value).Concat(Enumerable.Repeat("", 5)).ToArray();
            return new ZalmeRelFlashGetArgs { Process_Type = args[0], Button_Name = args[1], Cmd_Str = args[2], File_Name = args[3], Require_Self_Close = args[4] };
        }

        public static void SendCommand(ZalmeRelFlashSendArgs args)
        {
            var arguments = new XElement("arguments", new[] { args.Process_Type, args.Button_Name, args.Data }.Select(s => new XElement("string", s)));
            Fplayer.CallFunction(new XElement("invoke", new XAttribute("name", args.Callback), new XAttribute("returntype", "xml"), arguments).ToString(SaveOptions.DisableFormatting));
        }
    }

    public class ZalmeRelFlashGetArgs
    {
        public string Process_Type, Button_Name, Cmd_Str, File_Name, Require_Self_Close;

        public string Formated(string indent)
        {
            // Gives one line per public field as "\n" + indent + "name: value", with a null value
            // shown as empty.
            return string.Concat(GetType().GetFields().Select(f => "\n" + indent + f.Name + ": " + f.GetValue(this)));
        }
    }

    public class ZalmeRelFlashSendArgs
    {
        public string Process_Type, Button_Name, Data, Callback;

        public ZalmeRelFlashSendArgs(string processType, string buttonName, string data, string callback)
        {
            Process_Type = processType;
            Button_Name = buttonName;
            Data = data;
            Callback = callback;
        }
    }
}

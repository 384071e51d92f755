/*
 * Downloads one file from the server into the temp download folder asynchronously. It reports
 * percent progress and a True or False finish to the movie under the task's button name. When the
 * download completes, whether it succeeded or not, the task removes itself from
 * ZalmeRelDownloadManager.
 */
using System;
using System.IO;
using System.Net;

namespace NormeDor
{
    public class ZalmeRelDownloadTask
    {
        public ZalmeRelFlashGetArgs Cmd;
        WebClient client = new WebClient();

        public ZalmeRelDownloadTask(ZalmeRelFlashGetArgs cmd)
        {
            Cmd = cmd;
            client.DownloadProgressChanged += (sender, e) => Send("on_download_progress", e.ProgressPercentage.ToString());
            client.DownloadFileCompleted += (sender, e) =>
            {
                ZalmeRelDownloadManager.RemoveTask(cmd.Button_Name);
                // An error or a cancellation gives False, so StopDownload also ends in a False
                // finish.
                Send("on_download_finished", (e.Error == null && !e.Cancelled).ToString());
            };
        }

        void Send(string processType, string data)
        {
            ZalmeRelFlash.SendCommand(new ZalmeRelFlashSendArgs(processType, Cmd.Button_Name, data, "flashCallback"));
        }

        public void StartDownload()
        {
            Directory.CreateDirectory(ZalmeRelGlobal.Download_Dir);
            client.DownloadFileAsync(new Uri(ZalmeRelGlobal.Server_Url + Cmd.File_Name), ZalmeRelGlobal.Download_Dir + "\\" + Cmd.File_Name);
        }

        public void StopDownload()
        {
            client.CancelAsync();
        }
    }
}

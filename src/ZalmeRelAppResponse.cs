/*
 * Runs a file on a background thread and waits for it to exit, then sends McDesktop.RunFile's True
 * or False result to the movie through flashCallback.
 */
using System.Threading;
using System.Windows.Forms;

using Orien.Tools;

namespace NormeDor
{
    public class ZalmeRelAppResponse
    {
        Thread thread;

        public ZalmeRelAppResponse(string response, string buttonName, string path, Control player)
        {
            thread = new Thread(() =>
            {
                var answer = new ZalmeRelFlashSendArgs(response, buttonName, McDesktop.RunFile(path, true).ToString(), "flashCallback");
                // Invoke makes the send run on the thread that owns player, not on this worker
                // thread.
                player.Invoke(new MethodInvoker(() => ZalmeRelFlash.SendCommand(answer)));
            }) { IsBackground = true };
        }

        public void Start()
        {
            thread.Start();
        }
    }
}

// Stand-in for the Flash Player ActiveX control: requests are lines of standard input, calls go to standard output.
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public delegate void _IShockwaveFlashEvents_FlashCallEventHandler(object sender, _IShockwaveFlashEvents_FlashCallEvent e);

    public class _IShockwaveFlashEvents_FlashCallEvent
    {
        public string request;
    }

    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }
        public string Movie;
        public event _IShockwaveFlashEvents_FlashCallEventHandler FlashCall;

        public void BeginInit() { }

        public void EndInit() { }

        public void LoadMovie(int layer, string url)
        {
            Movie = url;
        }

        /// <summary>
        /// In this stub Play starts no playback, unlike the Flash control. It only starts the
        /// thread reading requests once the handle is created, so a call made after that starts
        /// nothing.
        /// </summary>
        public void Play()
        {
            HandleCreated += (sender, e) => new Thread(Read) { IsBackground = true }.Start();
        }

        void Read()
        {
            for (string line; (line = Console.ReadLine()) != null; )
                Invoke(FlashCall, this, new _IShockwaveFlashEvents_FlashCallEvent { request = line });
        }

        public void CallFunction(string request)
        {
            Console.WriteLine(request.Replace("\r", "&#13;").Replace("\n", "&#10;"));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }
    }
}

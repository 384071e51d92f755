/*
 * Hosts a Flash movie in a Windows Forms window and serves as the native side of a message bridge
 * with it. The constructor publishes the form and player to shared static holders, then loads the
 * movie from a configured path and plays it. Each FlashCall request is parsed into a command,
 * logged, and dispatched on its process type. Query commands answer through
 * ZalmeRelFlash.SendCommand with a "flashCallback" reply that carries the original process type
 * and button name. Application runs and downloads are handed to task objects. A key handler
 * reveals a hidden log console after a password prompt.
 */
using System;
using System.Windows.Forms;

using System.Windows;

using Orien.NetUi;
using Orien.Tools;

namespace NormeDor
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        public MainForm()
        {
            // InitializeComponent must run first because it creates FlashPlayer; assigning the
            // static holders before it would store null.
            InitializeComponent();

            // Set before LoadMovie, so the shared holders already point at this form and player
            // when the movie starts running.
            ZalmeRelGlobal.form = this;
            ZalmeRelFlash.Fplayer = FlashPlayer;

            ZalmeRelGlobal.CConsole.Log("MainForm > Init Start");
            // Loads the movie into layer 0, replacing anything there, and Play then starts
            // playback.
            FlashPlayer.LoadMovie(0, ZalmeRelGlobal.Swf_Path);
            FlashPlayer.Play();
            ZalmeRelGlobal.CConsole.Log("MainForm > Init End");
        }



        /// <summary>
        /// Raised for each ExternalInterface call from the movie; e.request carries the raw request
        /// string that GetCommand parses.
        /// </summary>
        private void FlashPlayerReceive(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEvent e)
        {
            ZalmeRelFlashGetArgs cmd = ZalmeRelFlash.GetCommand(e.request);
            ZalmeRelGlobal.CConsole.Log("", "( C# < Flash ) > process:{0}\n\tdata:{1}", cmd.Process_Type, cmd.Formated("\t\t"));

            // Process types not listed below fall through without a reply, so the movie gets no
            // callback for them.
            switch (cmd.Process_Type)
            {
                case ("check_internet"):
                    {
                        // Echoing Process_Type and Button_Name in the reply lets the movie match
                        // the answer to the button that asked.
                        ZalmeRelFlash.SendCommand(new ZalmeRelFlashSendArgs(cmd.Process_Type, cmd.Button_Name, McNet.IsInternetAviable().ToString(), "flashCallback"));
                        break;
                    }
                case ("open_interactive_page"):
                    {
                        // Unlike the other cases, nothing is sent back to the movie here.
                        ZalmeRelGlobal.OpenZalmerelWebPage();
                        break;
                    }
                case ("send_customer_email"):
                    {
                        // The email fields arrive packed in Cmd_Str and are parsed by the
                        // collector.
                        var emailData = ZalmeRelCollector.GetEmailDataFromString(cmd.Cmd_Str);
                        ZalmeRelGlobal.CConsole.Log("Send Email > " + emailData.ToString());
                        ZalmeRelFlash.SendCommand(new ZalmeRelFlashSendArgs(cmd.Process_Type, cmd.Button_Name, McNet.SendEmail(emailData).ToString(), "flashCallback"));
                        break;
                    }

                case ("get_instaled_books_data"):
                    {
                        ZalmeRelFlash.SendCommand(new ZalmeRelFlashSendArgs(cmd.Process_Type, cmd.Button_Name, ZalmeRelCollector.GetInstaledBooksData(cmd.Cmd_Str), "flashCallback"));
                        break;
                    }
                case ("get_instaled_book_data"):
                    {
                        ZalmeRelFlash.SendCommand(new ZalmeRelFlashSendArgs(cmd.Process_Type, cmd.Button_Name, ZalmeRelCollector.GetInstaledBookData(cmd.Cmd_Str), "flashCallback"));
                        break;
                    }
                case ("get_internet_books_data"):
                    {
                        ZalmeRelFlash.SendCommand(new ZalmeRelFlashSendArgs(cmd.Process_Type, cmd.Button_Name, ZalmeRelCollector.GetInternetBooksData(), "flashCallback"));
                        break;
                    }
                case ("run_application"):
                    {
                        // Cmd_Str selects the action; any value other than run, install or
                        // uninstall does nothing.
                        switch (cmd.Cmd_Str)
                        {
                            case ("run"):
                                {
                                    // The response is given on_book_closed as the event name to
                                    // report, along with the button and file names.
                                    var task = new ZalmeRelAppResponse("on_book_closed", cmd.Button_Name, cmd.File_Name, FlashPlayer);
                                    task.Start();

                                    break;
                                }
                            case ("install"):
                                {
                                    // File_Name is taken as relative to Download_Dir. For example,
                                    // "C:\dl" and "setup.exe" give "C:\dl\setup.exe".
                                    var filePath = ZalmeRelGlobal.Download_Dir + "\\" + cmd.File_Name;
                                    // The comparison is an exact string match, so only lower-case
                                    // "true" takes the exit path; "True" falls to the else branch.
                                    if (cmd.Require_Self_Close == "true")
                                    {
                                        // The installer is launched and the application exits at
                                        // once, so no completion callback reaches the movie.
                                        McDesktop.RunFile(filePath, false);
                                        Application.Exit();
                                    }
                                    else
                                    {
                                        var task = new ZalmeRelAppResponse("on_installation_finished", cmd.Button_Name, filePath, FlashPlayer);
                                        task.Start();
                                    }

                                    break;
                                }
                            case ("uninstall"):
                                {
                                    // Unlike install, File_Name is used exactly as given, without
                                    // Download_Dir.
                                    if (cmd.Require_Self_Close == "true")
                                    {
                                        McDesktop.RunFile(cmd.File_Name, false);
                                        Application.Exit();
                                    }
                                    else
                                    {
                                        var task = new ZalmeRelAppResponse("on_uninstall_finished", cmd.Button_Name, cmd.File_Name, FlashPlayer);
                                        task.Start();
                                    }

                                    break;
                                }
                        }

                        break;
                    }
                case ("download_file"):
                    {
                        switch (cmd.Cmd_Str)
                        {
                            case ("start"):
                                {
                                    // The task is registered before it starts, because a later
                                    // "stop" finds it through GetTask using the Button_Name.
                                    var ZALMEREL_task = new ZalmeRelDownloadTask(cmd);
                                    ZalmeRelDownloadManager.AddTask(ZALMEREL_task);
                                    ZALMEREL_task.StartDownload();
                                    break;
                                }
                            case ("stop"):
                                {
                                    var ZALMEREL_task = ZalmeRelDownloadManager.GetTask(cmd.Button_Name);
                                    // A stop for an unknown button is ignored. Otherwise the
                                    // download is stopped first and then removed from the manager.
                                    if (ZALMEREL_task != null)
                                    {
                                        ZALMEREL_task.StopDownload();
                                        ZalmeRelDownloadManager.RemoveTask(cmd.Button_Name);
                                    }
                                    break;
                                }
                        }
                        break;
                    }
            }
        }

        private void OnKeyboardDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only the Ctrl+Shift+E combination opens the prompt.
            if (e.Control && e.Shift && e.KeyCode == Keys.E)
            {
                string pass = "";
                DialogResult dialog = McInputBox.Show("IUč Manažer Console:",
                    "Please enter the valid password to access.",
                    "password:",
                    ref pass,
                    true);
                // The console is shown only when the dialog returns OK and the entered text
                // matches; a cancel or mismatch leaves it hidden without any message.
                if (dialog == DialogResult.OK && pass == "<console-password>")
                {
                    ZalmeRelGlobal.CConsole.Inivisible = false;
                    ZalmeRelGlobal.CConsole.Log("Welcome Tester I'm glad to see You :-D ");
                }
            }
        }
    }
}

/*
 * Answers are read line by line until one with the wanted process type arrives, and other lines,
 * such as progress, are skipped. Listen plays a local server, HTTP on port 8080 or SMTP on 2525,
 * and records every line clients send. Each test gets its own program, which Dispose kills if it
 * is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

namespace NormeDor.Tests;

// Each test runs the built program; its standard input and output stand for the movie.
public class ProgramTests : IDisposable
{
    const string Books = "<books>\n</books>";
    /// <summary>
    /// This is the folder the program downloads into, since Download_Dir is the temp path plus
    /// NormeDor.
    /// </summary>
    string dir = Directory.CreateDirectory(Path.GetTempPath() + "NormeDor").FullName + "/";
    /// <summary>
    /// Started when the class is constructed, so xUnit's fresh instance per test gives each test
    /// its own program.
    /// </summary>
    Process program = Process.Start(new ProcessStartInfo("mono", "NormeDor.exe") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
    TcpListener server;
    /// <summary>
    /// Every line the server received, each followed by a newline, appended from the server task.
    /// </summary>
    string received = "";

    public void Dispose()
    {
        if (!program.HasExited)
            program.Kill();
    }

    /// <summary>
    /// The first argument is the process type, and the answer is expected under that same name.
    /// </summary>
    string Ask(params string[] args) => AskFor(args[0], args);

    // Sends a request; gives the data of the answer named `answer`.
    string AskFor(string answer, params string[] args)
    {
        program.StandardInput.WriteLine("<invoke><arguments>" + string.Concat(args.Select(a => new XElement("string", a))) + "</arguments></invoke>");
        // A null answer returns right after sending, without reading anything. Answers hold the
        // process type, the button name and the data, so index 2 is the data.
        for (string[] data; answer != null; )
            if ((data = XElement.Parse(program.StandardOutput.ReadLine()).Descendants("string").Select(s => s.Value).ToArray())[0] == answer)
                return data[2];
        return null;
    }

    // A server on this machine: keeps what it receives, answers with reply.
    void Listen(int port, Func<string, string> reply)
    {
        server = new TcpListener(IPAddress.Loopback, port);
        server.Start();
        Task.Run(() =>
        {
            while (true)
                using (var client = server.AcceptTcpClient())
                {
                    var reader = new StreamReader(client.GetStream());
                    var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                    // reply(null) gives the greeting sent on connecting, and a null reply writes
                    // nothing.
                    writer.Write(reply(null));
                    // Each line is answered first and then recorded in received.
                    for (string line; (line = reader.ReadLine()) != null; received += line + "\n")
                        writer.Write(reply(line));
                }
        });
    }

    [Fact]
    public void ChecksInternetAfterOpeningThePage()
    {
        AskFor(null, "open_interactive_page");
        Assert.Contains(Ask("check_internet"), new[] { "True", "False" });
    }

    [Fact]
    public void ListsInstalledBooks()
    {
        var names = new[] { "NormeDorA", "OtherA" };
        using (var uninstall = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall"))
        {
            foreach (var name in names)
                using (var key = uninstall.CreateSubKey(name))
                    key.SetValue("DisplayName", name + "<&>");
            // The lower-case prefix checks that the match ignores case, and OtherA must be left
            // out of the list.
            var books = Ask("get_instaled_books_data", "", "normedor");
            var book = Ask("get_instaled_book_data", "", "normedora");
            // The <&> in DisplayName checks that attribute values come back escaped.
            Assert.Equal("<book id=\"normedora\" DisplayName=\"NormeDorA&lt;&amp;&gt;\" DisplayVersion=\"\" InstallLocation=\"\" UninstallString=\"\" />", book);
            Assert.Equal("<books>" + book + "</books>", books);
            // A book with no key answers with an empty string.
            Assert.Equal("", Ask("get_instaled_book_data", "", "normedorb"));
            foreach (var name in names)
                uninstall.DeleteSubKey(name);
        }
    }

    [Fact]
    public void GetsTheCatalogueAndDownloadsBooks()
    {
        var length = Books.Length;
        // An empty line ends the HTTP request headers, so each request gets one reply whose
        // Content-Length is read from length at that moment.
        Listen(8080, line => line == "" ? "HTTP/1.0 200 OK\r\nContent-Length: " + length + "\r\n\r\n" + Books : null);
        Assert.Equal(Books, Ask("get_internet_books_data"));
        Assert.Equal("True", AskFor("on_download_finished", "download_file", "b", "start", "books.xml"));
        Assert.Equal(Books, File.ReadAllText(dir + "books.xml"));
        // Doubling the announced length makes the server send only half of it, so the next
        // download reports 50 percent and stays open until stopped.
        length *= 2;
        Assert.Equal("50", AskFor("on_download_progress", "download_file", "b", "start", "books.xml"));
        // Stopping cancels the download, which then finishes as False.
        Assert.Equal("False", AskFor("on_download_finished", "download_file", "b", "stop"));
        server.Stop();
        // With the server stopped, the WebException gives an empty catalogue and the download
        // finishes as False.
        Assert.Equal("", Ask("get_internet_books_data"));
        Assert.Equal("False", AskFor("on_download_finished", "download_file", "b", "start", "books.xml"));
    }

    [Fact]
    public void SendsCustomerEmail()
    {
        // Answers enough SMTP for one message: 220 on connect, 354 after DATA, and 250 to the
        // listed commands and the closing dot; body lines get no reply.
        Listen(2525, line => line == null ? "220 a\n" : line == "DATA" ? "354 a\n" : new[] { "EHLO", "MAIL", "RCPT", "QUIT", "." }.Any(line.StartsWith) ? "250 a\n" : null);
        // An empty sender gives an empty message, so the send fails.
        Assert.Equal("False", Ask("send_customer_email", "", "|t@x.org|Hi|a|b"));
        Assert.Equal("True", Ask("send_customer_email", "", "f@x.org|t@x.org|Hi|a|b"));
        Assert.Contains("From: f@x.org\nTo: t@x.org\nSubject: Hi\n", received);
        // The '|' after the subject stays in the body because the split stops at four fields.
        Assert.Contains("\n\na|b\n.\n", received);
    }

    [Fact]
    public void RunsInstallsAndUninstallsBooks()
    {
        var book = dir + "book.sh";
        var runs = Path.GetTempFileName();
        // Each run of the script sleeps a second and appends a line, so the three successful runs
        // leave three lines and the missing file adds none.
        File.WriteAllText(book, "#!/bin/sh\nsleep 1\necho >> " + runs);
        Process.Start("chmod", "+x " + book).WaitForExit();
        Assert.Equal("True", AskFor("on_book_closed", "run_application", "", "run", book));
        // install gets only the file name, and the test expects it to run the book.sh in the
        // download folder.
        Assert.Equal("True", AskFor("on_installation_finished", "run_application", "", "install", "book.sh"));
        Assert.Equal("True", AskFor("on_uninstall_finished", "run_application", "", "uninstall", book));
        Assert.Equal("False", AskFor("on_book_closed", "run_application", "", "run", dir + "missing"));
        Assert.Equal(3, File.ReadAllLines(runs).Length);
        // A sixth string "true" fills Require_Self_Close, and the test then expects the program to
        // exit within nine seconds.
        AskFor(null, "run_application", "", "install", "book.sh", "true");
        Assert.True(program.WaitForExit(9000));
    }
}

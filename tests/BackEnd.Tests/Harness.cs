using ARK_Cross_Ark_Chat;
using ARK_Cross_Ark_Chat.Properties;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    // Opens Form1 as Program does, answers its dialogs, and reaches its private parts by name.
    internal static class Harness
    {
        /// <summary>
        /// Titles of the dialogs answered, in order; each Show clears it.
        /// </summary>
        public static readonly List<string> Asked = new List<string>();

        // Settings as the program finds them at start; the update box at start is answered No.
        public static Form1 Open(params string[] rows)
        {
            Reset(rows);
            return Show();
        }

        public static void Reset(params string[] rows)
        {
            // Reset alone keeps the saved rows of the previous test, so the collection is replaced
            // by a new one holding only the given rows.
            Settings.Default.Reset();
            Settings.Default.SaveData = new StringCollection();
            Settings.Default.SaveData.AddRange(rows);
        }

        public static Form1 Show()
        {
            Asked.Clear();
            var form = new Form1();
            // Armed before Show because the dialog raised while the form loads runs its own
            // message loop, in which this timer still ticks.
            Answer(dialog => dialog.DialogResult = DialogResult.No);
            form.Show();
            // Tests start only once the form has logged Loaded, after its start-up work.
            Assert.True(Pump(() => Log(form).Contains("Loaded")));
            return form;
        }

        // Answers the next dialog that opens over Form1.
        public static void Answer(Action<Form> answer)
        {
            // A WinForms timer ticks on the UI thread, including inside a modal dialog's loop; it
            // polls every 100 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The newest visible modal form is taken as the dialog. If none opens, the timer
                // keeps polling; after one answer it stops, so each call handles one dialog.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    Asked.Add(dialog.Text);
                    answer(dialog);
                }
            };
            timer.Start();
        }

        public static bool Pump(Func<bool> until, int seconds = 15)
        {
            var watch = Stopwatch.StartNew();
            // The message loop must keep running while waiting, or the form's handlers and
            // Answer's timer never run. After the time runs out the check is made once more and
            // returned.
            while (!until() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return until();
        }

        /// <summary>
        /// A field renamed in Form1 makes GetField give null and this throw a
        /// NullReferenceException.
        /// </summary>
        public static T Get<T>(Form1 form, string name) =>
            (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        public static void Click(Form1 form, string item) => Get<ToolStripMenuItem>(form, item).PerformClick();

        public static string Log(Form1 form) => Get<TextBox>(form, "textBox1").Text;

        public static DataGridView Grid(Form1 form) => Get<DataGridView>(form, "ServerGrid");

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port, released again so a Peer can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // A server directory holding ShooterGame/Saved/Logs/ServerGame.log with the lines given.
        public static string ServerDirectory(params string[] lines)
        {
            // A new folder per call keeps tests from sharing a log.
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(directory, "ShooterGame", "Saved", "Logs"));
            File.WriteAllLines(GameLog(directory), lines);
            return directory;
        }

        public static string GameLog(string directory) => Path.Combine(directory, "ShooterGame", "Saved", "Logs", "ServerGame.log");

        // A saved row: IP, port, password, directory, map, then the rest of the fourteen columns.
        public static string Row(params object[] cells) => string.Join(";", cells.Concat(Enumerable.Repeat("", 14 - cells.Length))) + ";";

        /// <summary>
        /// The admin webhook gets the line from "2024.05.01_12.00.00:" on, so the two bracketed
        /// parts are stripped before posting.
        /// </summary>
        public static string Line(string text) => "[2024.05.01-12.00.00:123][456]2024.05.01_12.00.00: " + text;
    }

    // A stand-in from stubs/ run as its own process, its printed lines collected.
    internal sealed class Peer : IDisposable
    {
        private readonly Process process;
        private readonly List<string> Lines = new List<string>();
        public readonly int Port = Harness.FreePort();

        // Starts the stand-in at a free port, with the arguments that follow the port.
        public Peer(string program, params string[] args)
        {
            // The port comes first, then the other arguments joined by spaces, so an argument
            // holding a space would split in two.
            process = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program + ".exe") + " " + Port + " " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Output arrives on another thread, hence the lock; the end of the stream gives a null
            // line, which Saw skips.
            process.OutputDataReceived += (sender, e) => { lock (Lines) Lines.Add(e.Data); };
            process.BeginOutputReadLine();
            Assert.True(Saw("Listening"));
        }

        /// <summary>
        /// Pumps the UI loop while waiting, so the form keeps relaying. With 0 seconds it checks
        /// once without waiting.
        /// </summary>
        public bool Saw(string text, int seconds = 15) => Harness.Pump(() => { lock (Lines) return Lines.Any(l => l != null && l.Contains(text)); }, seconds);

        public void Dispose()
        {
            process.Kill();
            process.Dispose();
        }
    }
}

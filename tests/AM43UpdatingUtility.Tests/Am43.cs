/*
 * Test helpers that run the Python AM43 script on a serial port and drive the main window. Am43
 * starts the script, gathers every output line it prints, and reads the commands it reports as
 * taken. App opens Form1 with the port chosen, connects, sends commands, reads the terminal and
 * shuts everything down. With starts the device before the form and closes the form before the
 * device.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AM43UpdatingUtility.Tests
{
    /// <summary>
    /// The AM43 stand-in (stubs/am43.py) on its own port, with the commands it took.
    /// </summary>
    sealed class Am43 : IDisposable
    {
        /// <summary>
        /// The port given to the script and chosen in the form by default.
        /// </summary>
        public const string Port = "/dev/ttyUSB77";
        public static readonly string Root = FindRoot();
        readonly Process process;
        /// <summary>
        /// Filled on the output thread and read by the tests, so every access takes a lock.
        /// </summary>
        readonly List<string> taken = new List<string>();

        public Am43(string port = Port)
        {
            // The script path is quoted so it stays a single argument if it has spaces; the port
            // comes second.
            var start = new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "am43.py") + "\" " + port);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            // The constructor waits up to 10 seconds for the first output line; any line counts as
            // ready, and with none the test fails.
            var ready = new ManualResetEvent(false);
            process.OutputDataReceived += (s, e) =>
            {
                // A null line marks the end of the output.
                if (e.Data == null) return;
                lock (taken) taken.Add(e.Data);
                ready.Set();
            };
            process.BeginOutputReadLine();
            Assert.True(ready.WaitOne(10000), "the AM43 stand-in did not start");
        }

        public string[] Taken
        {
            // Copies the lines that begin with "took " in the order they came, minus those five
            // characters: "took @R" gives "@R".
            get { lock (taken) return taken.Where(l => l.StartsWith("took ")).Select(l => l.Substring(5)).ToArray(); }
        }

        public void WaitFor(string command, int seconds = 10)
        {
            // The command has to match exactly, so "@R" does not match "@R1".
            Ui.WaitFor(() => Taken.Contains(command), "the AM43 to take " + command, seconds);
        }

        public void Dispose()
        {
            // Kills the script through the system kill command, by process id, and then waits up
            // to 5 seconds for it to exit.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit(5000);
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                // TrimEnd strips the trailing slash so the parent is really reached: "/a/b/bin/"
                // becomes "/a/b".
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }
    }

    /// <summary>Starts and stops the main window as Program does, with the port chosen.</summary>
    static class App
    {
        public static Form1 Start(string port = Am43.Port)
        {
            return Ui.Run(() =>
            {
                var form = new Form1();
                form.Show();
                // A null port leaves the port list as the form set it.
                if (port != null) Ui.Field<ComboBox>(form, "cbxPorts").SelectedItem = port;
                return form;
            });
        }

        /// <summary>Runs a job on the main window with the AM43 stand-in on its port.</summary>
        public static void With(Action<Form1, Am43> job)
        {
            // The using block disposes the device only after the finally block has run Stop, so
            // the port closes before the script is killed, even if the job throws.
            using (var device = new Am43())
            {
                Form1 form = Start();
                try
                {
                    job(form, device);
                }
                finally
                {
                    Stop(form);
                }
            }
        }

        public static void Connect(Form1 form, Am43 device)
        {
            // Post queues the click and returns, so this thread can go on to wait for the reset.
            Ui.Post(() => form.btnConnect.PerformClick());
            device.WaitFor("@R");
            // Connect counts as done only when the query flag is cleared and the terminal shows
            // the HIGH baud line with @B0.
            Ui.WaitFor(() => !GlobalClass.QuerySent && Terminal(form).Any(l => l.StartsWith("HIGH baud: @B0")), "the whole query");
        }

        public static string[] Terminal(Form1 form)
        {
            return Ui.Run(() => Ui.Field<ListBox>(Ui.Field<TerminalControl>(form, "terminalControl1"), "lbxTerminal").Items.Cast<string>().ToArray());
        }

        public static void Send(Form1 form, string command)
        {
            // Follows a user's order: choose the command, click the list, then press Send Command.
            Ui.Run(() => Ui.Field<ListBox>(form, "lbxControls").SelectedItem = command);
            Ui.Raise(form, "lbxControls_Click");
            Ui.Click(form, "btnSendCommand");
        }

        /// <summary>Closes the port if open and every window, without the closing question.</summary>
        public static void Stop(Form1 form)
        {
            // Connect closes an open port when clicked, so clicking it here disconnects.
            if (SerialRoutines.globalRef.comPort.IsOpen)
            {
                Ui.Run(() => form.btnConnect.PerformClick());
                Ui.WaitFor(() => !SerialRoutines.globalRef.comPort.IsOpen, "the port to close");
            }
            Ui.Run(() =>
            {
                // The open forms are copied first, because disposing a form takes it out of
                // OpenForms during the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray()) open.Dispose();
            });
        }
    }
}

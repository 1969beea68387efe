/*
 * Checks the console window through the main form: it shows the query printout, clears, hides and
 * opens again, keeps a log file, takes screenshots and sends mail. Each test runs inside App.With,
 * which hands over the main form and the device, and reaches the console only through OpenConsole.
 * Actions that open a modal box or file dialog are started with Ui.Post, which does not wait. The
 * following Ui.Answer or Ui.AnswerFile then presses the dialog's button from the test thread. The
 * mail test starts a local SMTP server with Python's aiosmtpd module and reads what it prints to
 * confirm what arrived.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AM43UpdatingUtility.Tests
{
    public class ConsoleTests
    {
        /// <summary>
        /// Clicks the main form's console button and waits until the window is visible. It returns
        /// form.console, the same field on every call, so a console that was hidden can be shown
        /// again and checked through the same reference.
        /// </summary>
        static extConsole OpenConsole(Form1 form)
        {
            Ui.Click(form, "btnConsole");
            Assert.True(Ui.Run(() => form.console.Visible));
            return form.console;
        }

        [Fact]
        public void Console_shows_the_query_clears_hides_and_shows_again()
        {
            App.With((form, device) =>
            {
                App.Connect(form, device);
                extConsole console = OpenConsole(form);
                // Info lines take the form ",info," + label + "," + text + "\n", so the serial
                // number 1234 and v1.02 reported on connect appear after the query label.
                Assert.Contains(",info,: Query Printout  :,AM43 Digitizer (1234) v1.02\n", Ui.Run(() => console.rtfConsole.Text));
                Ui.Click(console, "btnClearConsole");
                Assert.Equal("", Ui.Run(() => console.rtfConsole.Text));
                Ui.Click(console, "btnHide");
                Assert.False(Ui.Run(() => console.Visible));
                OpenConsole(form);
                Ui.Run(() => console.Close());
                // After Close the console is neither visible nor disposed, so closing only hides
                // it and OpenConsole can show the same window again.
                Assert.False(Ui.Run(() => console.Visible || console.IsDisposed));
            });
        }

        [Fact]
        public void Log_Console_asks_for_a_file_writes_the_header_keeps_each_line_once_and_unticking_or_no_file_stops_it()
        {
            // The log goes to a fixed name in the temp folder, and it is deleted first so that the
            // header lines read below come from this run.
            string log = Path.Combine(Path.GetTempPath(), "am43-console-log.txt");
            File.Delete(log);
            App.With((form, device) =>
            {
                extConsole console = OpenConsole(form);
                var timer = Ui.Field<System.Windows.Forms.Timer>(console, "timer1");
                var box = Ui.Field<CheckBox>(console, "cbxSaveConsole");
                // Ticking the box opens a modal save dialog, so the change is posted; Ui.Run would
                // block until the dialog closed.
                Ui.Post(() => box.Checked = true);
                Ui.AnswerFile(log, "Save");
                Ui.WaitFor(() => timer.Enabled, "the log timer");
                string[] lines = File.ReadAllLines(log);
                Assert.StartsWith("Log Start Time: " + DateTime.Now.ToShortDateString(), lines[0]);
                Assert.Equal("--------------", lines[1]);

                // A 100 ms interval and the one-second sleep allow about ten ticks, and the
                // console text must still be exactly the one line afterwards.
                Ui.Run(() => { timer.Interval = 100; console.rtfConsole.Text = "line one\n"; });
                Thread.Sleep(1000);
                Assert.Equal("line one\n", Ui.Run(() => console.rtfConsole.Text));
                // This is 1000 lines of 99 'x' characters plus a newline, 100,000 characters in
                // all.
                string full = string.Concat(Enumerable.Repeat(new string('x', 99) + "\n", 1000));
                Ui.Run(() =>
                {
                    // The timer is stopped so that no tick runs between setting the large text and
                    // the Info call.
                    timer.Stop();
                    console.rtfConsole.Text = full;
                    console.Info("after the limit", ": Test :");
                });
                string text = Ui.Run(() => console.rtfConsole.Text);
                Assert.StartsWith(full, text);
                Assert.EndsWith(",info,: Test :,after the limit\n", text);
                // The log file must still hold exactly the lines read just after the header was
                // written.
                Assert.Equal(lines, File.ReadAllLines(log));

                // Unticking opens no dialog, so Run can wait for it, and the timer must already be
                // off when it returns.
                Ui.Run(() => box.Checked = false);
                Assert.False(Ui.Run(() => timer.Enabled));
                Ui.Post(() => box.Checked = true);
                // Cancelling the dialog unticks the box again and leaves the timer off.
                Ui.AnswerFile(log, "Cancel");
                Ui.WaitFor(() => !box.Checked && !timer.Enabled, "the box unticked");
            });
        }

        [Fact]
        public void Screenshot_is_saved_inside_SavedConfigPath_and_a_second_one_asks_first()
        {
            App.With((form, device) =>
            {
                extConsole console = OpenConsole(form);
                // The email panel is opened before the screenshot button is used.
                Ui.Click(console, "btnEmail");
                Ui.Click(console, "btnGetShot");
                string shot = Ui.Run(() => Ui.Field<Label>(console, "lblScreenshot").Text);
                Assert.Equal(GlobalClass.SavedConfigPath, Path.GetDirectoryName(shot));
                Assert.True(new FileInfo(shot).Length > 0);
                // The pause of over a second lets the next screenshot get a path other than shot,
                // which the last wait checks.
                Thread.Sleep(1100);
                Ui.Post(() => Ui.Field<Button>(console, "btnGetShot").PerformClick());
                // With a screenshot already saved, a second click first asks before overwriting
                // it, and Yes lets the new one be saved.
                Assert.StartsWith("Continuing will overwrite", Ui.Answer("Yes"));
                Ui.WaitFor(() => Ui.Field<Label>(console, "lblScreenshot").Text != shot, "the new screenshot");
            });
        }

        [Fact]
        public void Send_Email_mails_the_comment_console_and_attachment_to_support_and_closes_the_panel()
        {
            // The file chosen with Browse is sent as the attachment, and its name must show up in
            // the received mail.
            string config = Path.Combine(Path.GetTempPath(), "am43.cfg");
            File.WriteAllText(config, "HighBaud=9600");
            var received = new StringBuilder();
            // The server runs aiosmtpd on the local machine at port 587. The -n option keeps it
            // from changing its user, and the mail it receives is printed to standard output.
            var start = new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:587");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process server = Process.Start(start))
            {
                // Output lines arrive on another thread while the test thread reads received, so
                // both sides lock it.
                server.OutputDataReceived += (s, e) => { lock (received) received.AppendLine(e.Data); };
                server.BeginOutputReadLine();
                // The pause gives the server time to start listening before the mail is sent.
                Thread.Sleep(1500);
                try
                {
                    App.With((form, device) =>
                    {
                        extConsole console = OpenConsole(form);
                        int collapsed = Ui.Run(() => console.Height);
                        Ui.Click(console, "btnEmail");
                        Assert.True(Ui.Run(() => console.Height) > collapsed);
                        // Browse opens a file dialog, so the click is posted and AnswerFile picks
                        // the config file.
                        Ui.Post(() => Ui.Field<Button>(console, "btnBrowse").PerformClick());
                        Ui.AnswerFile(config, "Open");
                        Ui.WaitFor(() => Ui.Field<Label>(console, "lblConfigFile").Text == config, "the config file's path");
                        Ui.Run(() =>
                        {
                            Ui.Field<TextBox>(console, "tbxEmailAddress").Text = "user@example.org";
                            Ui.Field<TextBox>(console, "tbxSubj").Text = "AM43 question";
                            console.rtfComment.Text = "The data lines stopped.";
                            console.rtfConsole.Text = "console line one";
                        });
                        Ui.Post(() => Ui.Field<Button>(console, "btnSendEmail").PerformClick());
                        // Sending can take a while, so the result box gets up to 30 seconds.
                        Assert.Equal("Email Sent Successfully!!", Ui.Answer("OK", 30));
                        Ui.WaitFor(() => received.ToString().Contains("console line one"), "the mail at the server");
                        string mail = received.ToString();
                        Assert.Contains("To: support@vendor.example", mail);
                        Assert.Contains("User's Comment: The data lines stopped.", mail);
                        // No screenshot was taken in this test, so the mail states that none is
                        // attached.
                        Assert.Contains("Screenshot: No Screenshot File Attached!", mail);
                        Assert.Contains("am43.cfg", mail);
                        // After a successful send the console is emptied and the panel closes, so
                        // the button offers to open the utility again.
                        Ui.WaitFor(() => console.rtfConsole.Text == "" && Ui.Field<Button>(console, "btnEmail").Text == "Open Email Utility", "the panel to close");
                        // The height must return to within 5 pixels of the collapsed height
                        // measured before the panel opened.
                        Assert.InRange(Ui.Run(() => console.Height), collapsed - 5, collapsed + 5);
                    });
                }
                finally
                {
                    // The server is killed even when an assertion fails, so it cannot hold the
                    // port for later tests.
                    server.Kill();
                }
            }
        }

        /// <summary>
        /// No mail server runs in this test, so the first send fails to connect. An address that is
        /// not valid also fails with the same kind of message. In both cases the panel stays open.
        /// </summary>
        [Fact]
        public void An_unreachable_server_or_a_wrong_address_shows_the_message_and_sends_nothing()
        {
            App.With((form, device) =>
            {
                extConsole console = OpenConsole(form);
                Ui.Click(console, "btnEmail");
                Ui.Run(() => Ui.Field<TextBox>(console, "tbxEmailAddress").Text = "user@example.org");
                Ui.Post(() => Ui.Field<Button>(console, "btnSendEmail").PerformClick());
                Assert.StartsWith("Cannot send message: ", Ui.Answer("OK", 30));
                Ui.Run(() => Ui.Field<TextBox>(console, "tbxEmailAddress").Text = "not an address");
                Ui.Post(() => Ui.Field<Button>(console, "btnSendEmail").PerformClick());
                Assert.StartsWith("Cannot send message: ", Ui.Answer("OK", 30));
                Assert.Equal("Close Email Utility", Ui.Run(() => Ui.Field<Button>(console, "btnEmail").Text));
            });
        }
    }
}

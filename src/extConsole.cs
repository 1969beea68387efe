/*
 * A tool window collects timestamped log lines from Error, Warning and Info, can copy them to a
 * text file, and lets the user email them with an optional config file and screenshot. Log calls
 * pass through WriteEntry into UpdateTextBox, which either appends to the console or, when file
 * logging is on, moves large text into the chosen file. timer1 checks the console every 5 s for
 * the same move. Closing only hides the window, and globalRef points at the last instance created.
 * The email panel is shown or hidden by stepping the form height.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace AM43UpdatingUtility
{
    public partial class extConsole : Form
    {
        /// <summary>
        /// Assigned in the constructor, so it refers to the last extConsole created.
        /// </summary>
        public static extConsole globalRef;

        private Form1 _mainForm;
        /// <summary>
        /// Set in SaveConsoleLogStart; UpdateTextBox appends to this file.
        /// </summary>
        string consoleSavePath;
        /// <summary>
        /// Set in btnBrowse_Click alongside lblConfigFile; the email attachment is taken from the
        /// label, not from this field.
        /// </summary>
        string loggedFile;
        /// <summary>
        /// Read and written only through the private QueryInfo property.
        /// </summary>
        string queryInfo;

        public extConsole()
        {
            InitializeComponent();
            globalRef = this;
            // Starts at the collapsed height, with the email panel below the visible area;
            // btnEmail_Click enlarges the form.
            this.Size = new Size(473, 227);
        }
        public Form1 MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }
        /// <summary>
        /// Cancelling the close keeps the form and its console text, so the same window can be
        /// shown again.
        /// </summary>
        private void extConsole_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            e.Cancel = true;
        }
        private void cbxSaveConsole_CheckedChanged(object sender, EventArgs e)
        {
            if(cbxSaveConsole.CheckState == CheckState.Checked)
            {
                // If the dialog is cancelled, SaveConsoleLogStart unticks the box, which re-enters
                // this handler and stops the timer; the check below then fails and the timer stays
                // off.
                SaveConsoleLogStart();
                // timer1 fires every 5000 ms and pushes the console text through UpdateTextBox, once
                // a file has been chosen.
                if (cbxSaveConsole.CheckState == CheckState.Checked)
                {
                    timer1.Enabled = true;
                    timer1.Start();
                }
            }
            else
            {
                timer1.Stop();
                timer1.Enabled = false;
            }
        }
        /// <summary>
        /// OpenFile creates or empties the chosen file, and closing its writer closes that stream.
        /// A new append writer then adds the start time, a dashed line and a blank line as the
        /// header.
        /// </summary>
        private void SaveConsoleLogStart()
        {
            Stream logStream;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
            saveFileDialog1.FileName = "ConsoleLog.txt";
            saveFileDialog1.Filter = "Config files (*.txt)|*.txt";
            saveFileDialog1.Title = "Save Console Log";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                consoleSavePath = saveFileDialog1.FileName;
                if ((logStream = saveFileDialog1.OpenFile()) != null)
                {
                    StreamWriter saveWriter = new StreamWriter(logStream, Encoding.ASCII);
                    String Print;
                    DateTime now = DateTime.Now;
                    // Date and time use the current culture's short formats.
                    Print = String.Format("Log Start Time: {0} - {1}", now.ToShortDateString(), now.ToShortTimeString());
                    saveWriter.Close();
                    saveWriter = new StreamWriter(consoleSavePath, true, Encoding.ASCII);
                    saveWriter.AutoFlush = false;
                    saveWriter.WriteLine(Print);
                    saveWriter.WriteLine("--------------");
                    saveWriter.WriteLine("  ");                    
                    saveWriter.Flush();
                    saveWriter.Close();
                    logStream.Close();
                }
            }
            else
            {
                // No file, no log: the box is unticked again.
                cbxSaveConsole.Checked = false;
            }
        }
        /// <summary>
        /// WriteEntry calls this with one line, and timer1_Tick calls it with the whole console
        /// text. With logging off, the line goes to updateConsole, which handles other threads. The
        /// logging branch touches rtfConsole directly, so it must run on the UI thread.
        /// </summary>
        private void UpdateTextBox(string text)
        {
            try
            {
                if (cbxSaveConsole.CheckState == CheckState.Checked)
                               {
                    // Once the console text passed in holds 100000 characters, it is added to the
                    // file after the header and the console is emptied.
                    if (text.Length >= 100000)
                    {
                        StreamWriter saveWriter = new StreamWriter(consoleSavePath, true, Encoding.ASCII);
                        saveWriter.AutoFlush = false;
                        saveWriter.Write(text);
                        saveWriter.Flush();
                        saveWriter.Close();
                        // Emptying the console after writing stops the next tick from writing the
                        // same text again.
                        rtfConsole.Text = "";
                        rtfConsole.Refresh();

                    }
                    else
                    {
                        rtfConsole.AppendText(text + "\n");
                        // Focus moves to the console after each appended line.
                        rtfConsole.Focus();
                    }
                }
                else
                {
                    updateConsole(text);
                }
            }
            catch (IOException ex)
            {
                // Only IOException is caught and shown here; other exceptions pass to the caller.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Stopping and restarting on each tick spaces the ticks 5000 ms after the previous handler
        /// finishes. SelectAll reads the whole console text: for example, 120000 characters are
        /// written to the file and the console is cleared, while 40000 characters stay where they
        /// are.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            rtfConsole.SelectAll();
            string txt = rtfConsole.SelectedText;
            // Below the limit the text stays in the console, which already holds it.
            if (txt.Length >= 100000)
                UpdateTextBox(txt);
            timer1.Enabled = true;
            timer1.Start();
        }
        
        /// <summary>
        /// The sender is the typed address, the subject comes from tbxSubj, and the body is the
        /// comment plus the whole console text. The config file and screenshot named in the two
        /// labels are attached only when the labels are not empty. Notes about missing attachments
        /// are appended to the console before the body is built, so they are included in the sent
        /// text.
        /// </summary>
        private void btnSendEmail_Click(object sender, EventArgs e)
        {
            try
            {
                using SmtpClient Client = new SmtpClient("mail.vendor.example");
                using MailMessage mail = new MailMessage(tbxEmailAddress.Text, "support@vendor.example");

                mail.Subject = tbxSubj.Text;

                if(string.IsNullOrEmpty(lblConfigFile.Text))
                {
                    rtfConsole.AppendText("Config File:  No Config File Attached!\r\n\r\n");
                }
                else
                {
                    Attachment dataLogExport = new Attachment(lblConfigFile.Text);
                    mail.Attachments.Add(dataLogExport);
                }

                if (string.IsNullOrEmpty(lblScreenshot.Text) )
                {
                    rtfConsole.AppendText("Screenshot: No Screenshot File Attached!\r\n\r\n");
                }
                else
                {
                    Attachment screenShot = new Attachment(lblScreenshot.Text);
                    mail.Attachments.Add(screenShot);
                }

               
               
                mail.Body = "User's Comment: " + rtfComment.Text + "\r\n ==================================== \r\n" + rtfConsole.Text;

                Client.Credentials = new NetworkCredential("<SMTP_USER>", "<SMTP_PASSWORD>");
                // Port 587 is the standard SMTP submission port.
                Client.Port = 587;
                Client.Send(mail);

                MessageBox.Show("Email Sent Successfully!!");
                // After a successful send, the console is cleared through the handler that also
                // disables the clear button. btnEmail_Click then runs, which collapses the panel
                // when it is open.
                btnClearConsole_Click(this, new EventArgs());
                btnEmail_Click(this, new EventArgs());

            }
            catch (Exception ex)
            {
                // Any failure, from building an attachment to Send itself, ends up here, and the
                // console is left untouched.
                MessageBox.Show("Cannot send message: " + ex.Message);
            }
        }
        /// <summary>
        /// Which way it toggles depends on the button's own caption. Height changes one pixel at a
        /// time until it reaches a target chosen by whether GlobalClass.CurrentDPI is 96. For
        /// example, at 96 DPI a 227-pixel form grows to 556, and closing shrinks it to 225. Because
        /// the loop is do-while, each call moves at least one pixel.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {

            if (btnEmail.Text == "Open Email Utility")
            {
                int openHeight = (GlobalClass.CurrentDPI == 96) ? 556 : 590;
                do
                {
                    this.Height += 1;

                } while (this.Height < openHeight);
                btnEmail.Text = "Close Email Utility";

            }
            else
            {
                int closedHeight = (GlobalClass.CurrentDPI == 96) ? 225 : 285;
                do
                {
                    this.Height -= 1;
                } while (this.Height > closedHeight);
                btnEmail.Text = "Open Email Utility";
            }

        }
        /// <summary>
        /// Clear raises TextChanged, which enables the button, so disabling has to come after
        /// Clear. Unlike btnClearConsole_Click_1, this handler leaves the button disabled.
        /// </summary>
        private void btnClearConsole_Click(object sender, EventArgs e)
        {
            rtfConsole.Clear();
            btnClearConsole.Enabled = false;
        }
        private void rtfConsole_TextChanged(object sender, EventArgs e)
        {
            btnClearConsole.Enabled = true;
        }
        // Write a Error entry to the log
        public void Error(string message, string module)
        {
            WriteEntry(message, "error", module);
            
        }
        // Write a Error entry to the log
        public void Error(Exception ex, string module)
        {
            WriteEntry(ex.Message, "error", module);

        }
        // Write a warning entry to the log
        public void Warning(string message, string module)
        {
            WriteEntry(message, "warning", module);
            
        }
        // Write a info entry to the log
        public void Info(string message, string module)
        {
            WriteEntry(message, "info", module);

        }
        /// <summary>
        /// Builds one comma-separated line from local time (yyyy-MM-dd HH:mm:ss), type, module and
        /// message. For example, Info("Port opened", "Serial") yields
        /// "&lt;time&gt;,info,Serial,Port opened".
        /// </summary>
        private void WriteEntry(string message, string type, string module)
        {
            string textToAddToConsole = String.Format("{0},{1},{2},{3}", 
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), type, module, message);
            UpdateTextBox(textToAddToConsole);
        }

        private delegate void updateConsoleDisplay(string newText);
        private void btnHide_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
        /// <summary>
        /// Cancelling the dialog leaves the previous selection in place; only the label text is
        /// used when sending.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
           
                OpenFileDialog browseFile = new OpenFileDialog();
                browseFile.InitialDirectory = GlobalClass.SavedConfigPath;
                browseFile.Filter = "Config Files (*.cfg)|*.cfg";
                browseFile.FilterIndex = 1;
                browseFile.Multiselect = false;
                browseFile.RestoreDirectory = true;

                DialogResult result = browseFile.ShowDialog();

                if (result == DialogResult.OK)
                {
                    loggedFile = browseFile.FileName;
                    lblConfigFile.Text = loggedFile;
                    

                }
                         
        }
        private void extConsole_Load_1(object sender, EventArgs e)
        {

        }
        private void btnClearConsole_Click_1(object sender, EventArgs e)
        {
            rtfConsole.Clear();
        }
        /// <summary>
        /// Captures the display containing point (0,0) at full size and saves it as a JPEG named
        /// from the local hour, minute and second. For example, 9:05:07 gives 09_05_07.jpg.
        /// </summary>
        private void btnGetShot_Click(object sender, EventArgs e)
        {
            DateTime CT = DateTime.Now;


                        var bounds = Screen.GetBounds(Point.Empty);
            using (var bitmap = new Bitmap(bounds.Width, bounds.Height))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(Point.Empty, Point.Empty, bounds.Size);
                }

                       string timeStamp = string.Format("{0:D2}" + "_" + "{1:D2}" + "_" + "{2:D2}", CT.Hour, CT.Minute, CT.Second) + ".jpg";                


                // The capture goes inside SavedConfigPath, which is created when it is missing.
                Directory.CreateDirectory(GlobalClass.SavedConfigPath);
                string ssPath = Path.Combine(GlobalClass.SavedConfigPath, timeStamp);


                            // A capture taken within the same second as an earlier one gets the
                            // same name and replaces that file.
                            bitmap.Save(ssPath, ImageFormat.Jpeg);

                // The first capture is attached at once. A later one asks before replacing the
                // attached path, but its file has already been saved either way.
                if(string.IsNullOrEmpty(lblScreenshot.Text))
                {
                    lblScreenshot.Text = ssPath;
                }
                else
                {
                    DialogResult userOverwrite = MessageBox.Show("Continuing will overwrite the current attached screenshot.  Do you wish to continue?", "Confirm Overwrite Current Screenshot", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (userOverwrite == DialogResult.Yes)
                    {
                        lblScreenshot.Text = ssPath;
                    }
                }
            }
            


        }


        /// <summary>
        /// Called from another thread, it calls itself on the UI thread through Invoke and waits.
        /// An empty console gets the text assigned, otherwise the text is appended; both cases end
        /// with "\n".
        /// </summary>
        private void updateConsole(string newText)
        {

            if (rtfConsole.InvokeRequired)
            {
                rtfConsole.Invoke(new updateConsoleDisplay(updateConsole), new object[] { newText });
            }
            else
            {
                if (rtfConsole.Text.Length > 0)
                {
                    rtfConsole.AppendText(newText + "\n");
                }
                else
                {
                    rtfConsole.Text = newText + "\n";
                }
            }


        }
        /// <summary>
        /// Goes through btnClearConsole_Click, so the clear button ends up disabled.
        /// </summary>
        public void ClearConsole()
        {
            btnClearConsole_Click(this, new EventArgs());
        }
        /// <summary>
        /// extConsole_FormClosing cancels the close, so this hides the form instead of disposing
        /// it.
        /// </summary>
        private void CloseConsole()
        {
            this.Close();
        }
        private string QueryInfo
        {
            get { return queryInfo; }
            set { queryInfo = value; }
        }

    }
}

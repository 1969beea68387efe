using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace AM43UpdatingUtility
{
    public partial class Form1 : Form 
    {
        /// <summary>
        /// Set in the constructor. It is null until a Form1 has been built, and the most recently
        /// built Form1 is the one it refers to.
        /// </summary>
        public static Form1                 globalRef;                      // enable instance from elsewhere in application

        private GlobalClass                 gc = new GlobalClass();              // enable instance from elsewhere in application

        public extConsole                   console = new extConsole();          // enable instance from elsewhere in application
        public SerialNo                     serNo = new SerialNo();              // enable instance from elsewhere in application
        public ErrorReport                  error = new ErrorReport();           // enable instance from elsewhere in application
        public HIGHBaud                     hiBaud = new HIGHBaud();             // enable instance from elsewhere in application
        public INputBaudSet                 in1Baud = new INputBaudSet();        // enable instance from elsewhere in application
        public Talk_OUT                     talkOut = new Talk_OUT();            // enable instance from elsewhere in application
        public AboutBox1                    aboutFrm = new AboutBox1();          // enable instance from elsewhere in application


        //*********************************************************************
        // class variables .....
        //*********************************************************************

        private bool _aboutFormIsOpened;    // if TRUE, about form is open on screen..and vice versa
        private bool _quickHelpIsOpened;    // if TRUE, quick help form is open on screen..and vice versa


        //*********************************************************************
        // local objects .....
        //*********************************************************************

        private TerminalControlQuickHelp    termControlHelp;                // local reference to quick help terminal control






        public Form1()
        {
            InitializeComponent();

            // right here, get the DPI from monitor so that user-resized screens possible...
            using (Graphics graphics = this.CreateGraphics())
            {
                // Read once, at construction. DpiX is the horizontal DPI cut down to an int, for
                // example 96 at 100% scaling or 144 at 150%.
                GlobalClass.CurrentDPI = (int)graphics.DpiX;
            }

            // **********************************************
            // Set global reference to form1
            // **********************************************
            globalRef = this;   // for use in any other class

            lbxControls.DataSource = GlobalClass.CommandList;

            // This must run before SetupCOMConfig, because GetAvailableCOMs looks up the "COMport"
            // entry that this call loads from the saved settings.
            UpdateSettingsDictionary();

            // **********************************************
            // Update from application settings
            // **********************************************
            SetupCOMConfig();

            // *******************************************************
            // send local form1(this) ref for object instance ...
            // *******************************************************
            console.MainForm = this;                // show console
            // These back-references go only to the instances created by the field initializers
            // above.
            serNo.MainForm = this;                  // enter SN
            error.MainForm = this;                  // error report 
            hiBaud.MainForm = this;                 // hi baud
            in1Baud.MainForm = this;                // in1 baud
            talkOut.MainForm = this;                // Talk_OUT command
            aboutFrm.MainForm = this;               // About page

            // *************************************************************
            // Set Utility Mode Panel On Form1 with boolean value.
            // *************************************************************
            if (GlobalClass.UtilityMode)
            {
                pnlUtility.Visible = true;
            }
            else
            {
                pnlUtility.Visible = false;
            }
            // **********************************************
            // Show and Hide Form2 to allow for turning on and off
            // trace messages to the console. Populate Console text box
            // with information on Initialization messages
            // **********************************************
            console.Show();
            // Hiding straight after showing creates the console window and runs its load work, yet
            // keeps it off screen until Console is pressed.
            console.Hide();
        }



        private void SetupCOMConfig()
        {
            // *******************************************************************
            // Detect Installed Com Ports...
            // *******************************************************************
            GetAvailableCOMs();
        }

        /// <summary>
        /// Get available COM ports currently installed in computer for any serial port communications.
        /// </summary>
        private void GetAvailableCOMs()
        {
            //Get a list of all serial port names
            string[] ports = SerialPort.GetPortNames();

            //Add all port names to the combo box:
            foreach (string port in ports)
            {
                // Names are added in the order GetPortNames returns them. Sorted then orders them
                // as text, so "COM10" comes before "COM2".
                cbxPorts.Items.Add(port);
            }

            //Automatically sort the combo box items
            cbxPorts.Sorted = true;

            //Iterate through the items and select any matches...
            if (cbxPorts.Items.Contains(GlobalClass.GetCOMportSettings("COMport")))
            {
                // Setting Text to a listed name selects that item and raises SelectedIndexChanged.
                // That writes the same name back into the dictionary.
                cbxPorts.Text = GlobalClass.GetCOMportSettings("COMport");
            }
            else
            {
                //if the port is not there, select the first port in the list (assuming list is greater than 0)
                if (cbxPorts.Items.Count > 0)
                {
                    // This raises SelectedIndexChanged, which replaces the stored COMport with the
                    // first listed port. That value is written to the config on exit.
                    cbxPorts.SelectedIndex = 0;
                }
                else
                {
                    //Show a message that no ports are available
                    MessageBox.Show(this
                                    , "There are no COM Ports detected on this computer. \nPlease install a COM Port and restart this application."
                                    , "No COM Ports Installed"
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Hand);
                }
                
            }
        }

        /// <summary>
        /// Invoke runs the body on the UI thread and blocks the caller until it finishes, so this
        /// can be called from the serial side. It needs the form's handle to exist already.
        /// </summary>
        public void EnableControls(bool portOpened)
        {
            //Change button text depending on the state of the port
            this.Invoke((MethodInvoker)delegate
            {
                // Enable/Disable selection None
                gbxCOMs.Enabled = !portOpened;

                // Enable/Disable Update button..
                btnUpdate.Enabled = portOpened;

                // Enable/Disable 'Upper' Command List panel...
                pnlControls.Enabled = portOpened;

                // Enable/Disable 'Lower' Utility / Serial Numer panel...
                pnlUtility.Enabled = portOpened;
            });
        }

        /// <summary>
        /// Reload throws away any unsaved in-memory setting changes before the values are copied.
        /// Convert.ToBoolean below throws FormatException unless UpdateModeSet is "true" or "false"
        /// in any case; a null value reads as false.
        /// </summary>
        private void UpdateSettingsDictionary()
        {
            // *****************************************************************************
            // Set Com Port Settings in Config (App.config) file...
            // *****************************************************************************
            AM43UpdatingUtility.Properties.Settings.Default.Reload();
            GlobalClass.SetCOMportSettings("COMport", AM43UpdatingUtility.Properties.Settings.Default.COMport);
            GlobalClass.SetCOMportSettings("BaudRate", AM43UpdatingUtility.Properties.Settings.Default.BaudRate);

            GlobalClass.SetQuerySettings("SerialNo", AM43UpdatingUtility.Properties.Settings.Default.SerialNo);
            GlobalClass.SetQuerySettings("HighBaud", AM43UpdatingUtility.Properties.Settings.Default.HighBaud);
            GlobalClass.SetQuerySettings("IN1Baud", AM43UpdatingUtility.Properties.Settings.Default.IN1Baud);
            GlobalClass.SetQuerySettings("Out_Tlk", AM43UpdatingUtility.Properties.Settings.Default.Out_Tlk);
            GlobalClass.SetQuerySettings("ErrorRpt", AM43UpdatingUtility.Properties.Settings.Default.ErrorRpt);

            // ***************************************************************************************
            // Convert string value in config file to a boolean value.
            // The value indicates the mode the app is in - whether AM43 is programming or not (true).
            // ***************************************************************************************
            GlobalClass.UpdatingModeSet = Convert.ToBoolean(AM43UpdatingUtility.Properties.Settings.Default.UpdateModeSet);
        }

        /// <summary>
        /// This is the reverse of UpdateSettingsDictionary. It copies the dictionaries back into
        /// Settings and writes them to the user config.
        /// </summary>
        public void UpdateConfigSettings()
        {
            if (GlobalClass.UtilityMode)
            {
                Console.WriteLine("COMport Settings Value 'Before Change': {0}", AM43UpdatingUtility.Properties.Settings.Default.COMport);
            }

            AM43UpdatingUtility.Properties.Settings.Default.COMport = GlobalClass.GetCOMportSettings("COMport");
            AM43UpdatingUtility.Properties.Settings.Default.BaudRate = GlobalClass.GetCOMportSettings("BaudRate");

            AM43UpdatingUtility.Properties.Settings.Default.SerialNo = GlobalClass.GetQuerySettingData("SerialNo");
            AM43UpdatingUtility.Properties.Settings.Default.HighBaud = GlobalClass.GetQuerySettingData("HighBaud");
            AM43UpdatingUtility.Properties.Settings.Default.IN1Baud = GlobalClass.GetQuerySettingData("IN1Baud");
            AM43UpdatingUtility.Properties.Settings.Default.Out_Tlk = GlobalClass.GetQuerySettingData("Out_Tlk");
            AM43UpdatingUtility.Properties.Settings.Default.ErrorRpt = GlobalClass.GetQuerySettingData("ErrorRpt");

            // bool.ToString gives "True" or "False", which Convert.ToBoolean in
            // UpdateSettingsDictionary reads back.
            AM43UpdatingUtility.Properties.Settings.Default.UpdateModeSet = GlobalClass.UpdatingModeSet.ToString();

            AM43UpdatingUtility.Properties.Settings.Default.Save();
            // Reloading after Save makes the "After Change" trace below show what was actually
            // stored.
            AM43UpdatingUtility.Properties.Settings.Default.Reload();

            if (GlobalClass.UtilityMode)
            {
                Console.WriteLine("COMport Settings Value 'After Change': {0}", AM43UpdatingUtility.Properties.Settings.Default.COMport);
            }
        }

       
        public bool AboutFormIsOpened
        {
            set
            {
                _aboutFormIsOpened = value;
            }
            get
            {
                return _aboutFormIsOpened;
            }
        }

        public bool QuickHelpIsOpened
        {
            set
            {
                _quickHelpIsOpened = value;
            }
            get
            {
                return _quickHelpIsOpened;
            }
        }

        /// <summary>
        /// Toggle button control for opening and closing the Port...
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {

            // The branch follows the port's real state, not the button text. BootLoadCommandSend,
            // LaunchAM43Hid and Form1_FormClosing call this handler to close or reopen the port,
            // so each call flips the state once.
            if (SerialRoutines.globalRef.comPort.IsOpen)   // if currently connected then...
            {
                btnConnect.Text = "Connect";               // change button text

                // The flag is cleared before the port closes.
                GlobalClass.BTerminal = false;              // set terminal control to false

                SerialRoutines.globalRef.ClosePort();      // close the port.
                
            }
            else
            {
                btnConnect.Text = "Disconnect";            // change the button text. it's getting connected...

                // The flag and the button text change before OpenPort runs.
                GlobalClass.BTerminal = true;              // turn on global

                SerialRoutines.globalRef.OpenPort();           // open the port.
            }
        }

        /// <summary>
        /// Change setting in dictionary.  Config file is saved when app() is terminated
        /// and/or saved in dictionary when terminal is commanded to be disconnected...
        /// </summary>
        private void cbxPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GlobalClass.UtilityMode)
            {
                Console.WriteLine("COMport Dictionary Value 'Before Change': {0}", GlobalClass.GetCOMportSettings("COMport"));
            }
            
            // This only updates the dictionary on every change. The config file is written only by
            // UpdateConfigSettings.
            GlobalClass.SetCOMportSettings("COMport", cbxPorts.Text);
            if (GlobalClass.UtilityMode)
            {
                Console.WriteLine("COMport Dictionary Value 'After Change': {0}", GlobalClass.GetCOMportSettings("COMport"));
            }
        }



        private void btnRescan_Click(object sender, EventArgs e)
        {
            cbxPorts.Items.Clear();
            GetAvailableCOMs();
        }

        private void btnConsole_Click(object sender, EventArgs e)
        {
            console.Show();
        }

        /// <summary>
        /// The About form is closed before the question is asked, so it is gone even if the user
        /// then answers No.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // first check the global class instance to see if About form is open.
            // if so, close it properly so it can run the animation in a separate thread
            // that updates properly the GUI...

            if (AboutFormIsOpened)
            {
                AboutBox1.globalRef.CloseAboutBox();   // call function that properly disposes of the thread
                                                       // that was animating dots before exiting...
            }

            DialogResult result1 = MessageBox.Show("You chose to shutdown the AM43 Updating Utility.  Are you sure?"
                            , "Closing AM43 Updating Utility"
                            , MessageBoxButtons.YesNo
                            , MessageBoxIcon.Question); // Displays the MessageBox.

            // With YesNo buttons the result is always Yes or No, so exactly one of these two
            // branches runs.
            if (result1 == DialogResult.Yes)
            {
                // Settings are saved while the port is still open, before the toggle below closes
                // it.
                UpdateConfigSettings(); // store updated settings in config file before exiting...

                SerialRoutines.globalRef.ClosingApp = true; // set global boolean to true so that 'dataRecd_EventHandler'
                                                            // is disabled while closing the app...
                if (SerialRoutines.globalRef.comPort.IsOpen)
                {
                    // This is reached only while the port is open, so the toggle always closes it
                    // here.
                    btnConnect_Click(this, new EventArgs());  // close port if open like if the "Connect" button is pressed...
                }               
                e.Cancel = false;   // do not cancel and allow form to be shutdown
            }
            if (result1 == DialogResult.No)
            {
                SerialRoutines.globalRef.ClosingApp = false; // set global boolean to false so that 'dataRecd_EventHandler'
                                                             // does not get disabled and app operates normally...

                e.Cancel = true;    // cancel and do not shutdown the form
            }
        }

        /// <summary>
        /// Selected a command.
        /// Enable the 'Send Command' button...
        /// </summary>
        private void lbxControls_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enabling here as well as on Click covers selection changed from the keyboard.
            btnSendCommand.Enabled = true;
        }

        /// <summary>
        /// Double-clicked a command in the Command Listing.
        /// Send the command to the current terminal...
        /// </summary>
        private void lbxControls_DoubleClick(object sender, EventArgs e)
        {
            // This sends the selected command whether or not the Send button is currently enabled.
            btnSendCommand_Click(this, new EventArgs());    // send the command
        }

        /// <summary>
        /// Clicked a command in the Command Listing.
        /// Enable the 'Send Command' button...
        /// </summary>
        private void lbxControls_Click(object sender, EventArgs e)
        {
            // Clicking an item that is already selected raises no SelectedIndexChanged, so the
            // button is re-enabled here too.
            btnSendCommand.Enabled = true;
        }

        /// <summary>
        /// Catch the Enter (return) key presses by user while command list box has focus
        /// and send the command to the terminal...
        /// </summary>
        private void lbxControls_KeyPress(object sender, KeyPressEventArgs e)
        {
            // should check first if byte value = 0x0d , however this is "converted" to char inthis function
            // so the conversion is rather a character enter ('\r') that actually pertains to 0x0d value...

            if (e.KeyChar == '\r')  
            {
                // send focus to button so that command will then be sent when hit .. also.

                btnSendCommand.Focus();
            }
        }

        /// <summary>
        /// Select the command from the listing box
        /// and send it to the current terminal.
        /// </summary>
        private void CommandSendSelect()
        {
            // get current text value of listbox...so select is done with this number..

            string selText = lbxControls.GetItemText(lbxControls.SelectedItem);

            // Only items whose display text exactly matches one of these labels do anything. No
            // selection gives an empty string, which falls to default and sends nothing.
            switch (selText)
            {
                case "Stop Data":

                    CommandSendingRoutines.globalRef.StopCommand();
                    break;

                case "Help/Query":

                    CommandSendingRoutines.globalRef.QueryCommand();
                    break;

                case "Reset/Restart":

                    CommandSendingRoutines.globalRef.ResetCommand();
                    break;

                case "Error Reporting":

                    ErrorReportSetup();
                    break;

                case "(INh/OUTh) Baud":

                    HIGHBaudSetup();
                    break;

                case "In1 Baud":

                    InputBaudSetup();
                    break;

                case "OutTLK Switch":
                   
                    TalkOut();
                    break;

                default:
                    break;
            }
        }

        //***********************************
        // Error Reporting Command
        //***********************************
        private void ErrorReportSetup()
        {
            // A single instance is reused, so a visible form is only brought up once.
            if (!error.Visible)
            {
                error.Show();    // only one instance
            }
        }

        //***********************************
        // HIGH Baud Command
        //***********************************
        private void HIGHBaudSetup()
        {
            // Each call makes a new form, so several can be open at once. The earlier one is no
            // longer held in hiBaud.
            hiBaud = new HIGHBaud();    // instantiate a new object...
            hiBaud.Show();            
        }

        //***********************************
        // IN1 Baud Command
        //***********************************
        private void InputBaudSetup()
        {
            // Each call makes a new form, and in1Baud then refers only to the newest one.
            in1Baud = new INputBaudSet();    // instantiate a new object...
            in1Baud.Show();
        }

        //***********************************
        // OUT_TLK Switch Command
        //***********************************
        private void TalkOut()
        {
            // A single instance is reused, so a visible form is only brought up once.
            if (!talkOut.Visible)
            {
                talkOut.Show();             // only one instance
            }
        }



        #region Update Button Processing

        ///*********************************************************************************************
        /// <summary>
        /// Update button pressed for downloading new firmware into AM43.
        /// Set AM43 to Bootload Mode.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // change updating boolean to true so we can record the current settings...
            SetAM43BootLoadMode();
        }
        ///*********************************************************************************************
        /// <summary>
        /// Send HELP command, which will save current settings of AM43.
        /// </summary>
        private void SetAM43BootLoadMode()
        {
            // ***************************************
            // clear the text from the console...
            // ***************************************
            extConsole.globalRef.ClearConsole();

            // ***************************************
            // set boolean to true...
            // so that HELP QUERY command will record thecurrent settings...
            // ***************************************
            GlobalClass.SetStoreSettings = true;

            // These are the dictionary values from before the query, so the trace shows the
            // settings as they were before this update.
            if (GlobalClass.UtilityMode)
            {
                Console.WriteLine("Before Storing Query Settings:");
                foreach (KeyValuePair<string, string> item in GlobalClass.GetQuerySettingDictionary())
                {
                    Console.WriteLine("{0}, {1}", item.Key, item.Value);
                }
            }

            // ***************************************
            // send a HELP now and record the settings into 
            // a dictionary...
            // ***************************************
            CommandSendingRoutines.globalRef.QueryCommand();
        }
        ///*********************************************************************************************
        /// <summary>
        /// Send the HALT command to set the AM43 into Bootload mode and reset/power cycle.
        /// Launch the HID bootloader software.
        /// </summary>
        public void BootLoadCommandSend()
        {
            // This is set before the halt command "@*" is sent. It is cleared only in
            // ReloadSettings, and only if the port reopens there. UpdateConfigSettings saves it,
            // so closing the app before that point leaves True stored, and
            // UpdateSettingsDictionary reads it back on the next start.
            GlobalClass.UpdatingModeSet = true; // change to true..

           // ***************************************
           // send Halt Command....
           // ***************************************
            SerialRoutines.globalRef.SendData("@*");

            // *************************************************
            // insert 50 ms delay before proceeding
            // *************************************************
            System.Threading.Thread.Sleep(50);

            // ***************************************
            // now close Com Port...
            // ***************************************
            btnConnect_Click(this, new EventArgs());
            
            // ***************************************
            // now display message for user...
            // ***************************************
            MessageBox.Show("Remove DC power from AM43. Disconnect USB Cable from AM43 and then reconnect it."
                            , "Resetting AM43"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Asterisk); // Displays the MessageBox.

            // ***************************************
            // now launch HID bootloader program...
            // ***************************************
            LaunchAM43Hid();            
        }
        ///*********************************************************************************************
        /// <summary>
        /// Launch the HID (USB) Bootloader software - start and stop.
        /// </summary>
        private void LaunchAM43Hid()
        {
            // ***********************************************
            // have help file pop-up so there are
            // instructions available for working
            // the Bootload Utility...
            // ***********************************************
                                   
            // Mono's shell start of a document fails on Linux even where xdg-open is installed,
            // so under Mono the file goes to xdg-open itself.
            Process prcHidHelpFile = (Type.GetType("Mono.Runtime") != null)
                ? Process.Start("xdg-open", "\"am43FirmwareUpdaterUtilityHelp File.pdf\"")
                : Process.Start("am43FirmwareUpdaterUtilityHelp File.pdf");
                                   
            // ***********************************************
            // launch the HID utility and wait for the exit..
            // ***********************************************
            
            Process prcHidBootLoader = Process.Start(GlobalClass.am43HIDbootLoaderFolderPath);

            if (GlobalClass.UtilityMode)
            {
                Console.WriteLine("HID Bootloader Launched");
            }

            // This blocks the UI thread until the bootloader process exits, so the form does not
            // repaint or respond until then.
            prcHidBootLoader.WaitForExit();                            // should toggle and continue as message box closes.
            // Close only releases this process handle; it does not end the program.
            prcHidBootLoader.Close();
            // Starting a document goes through the shell association and may return null when an
            // already running viewer takes the file. Closing the handle does not close the viewer
            // window.
            if (prcHidHelpFile != null)
            {
                prcHidHelpFile.Close();
            }

            if (GlobalClass.UtilityMode)
            {
                Console.WriteLine("HID Bootloader Exited");                        
            }

            MessageBox.Show("AM43 Update was successful.  Please click OK to continue.");

            // ***********************************************************
            // finally, close and reopen Com Port so Reset can occur...
            // ***********************************************************
            btnConnect_Click(this, new EventArgs());

            // *************************************************
            // insert 50 ms delay before proceeding
            // *************************************************
            System.Threading.Thread.Sleep(50);

            // ***********************************************************
            // finally, reload the settings from Query into AM43.
            // ***********************************************************
            ReloadSettings();

        }
        ///*********************************************************************************************
        /// <summary>
        /// Reload settings back into AM43 after AM43 has been reset
        /// from the bootloader programming.
        /// </summary>
        public void ReloadSettings()
        {
            // The port was closed before the bootloader ran and reopened by the toggle just before
            // this call. If it is not open, nothing is restored and UpdatingModeSet stays true.
            // All sends and 50 ms pauses run on the calling thread.
            if (SerialRoutines.globalRef.comPort.IsOpen)
            {
                // ********************************
                // reload Serial Number...
                // ********************************
                CommandSendingRoutines.globalRef.SerialNOCommand(GlobalClass.GetQuerySettingData("SerialNo"));

                // *************************************************
                // insert 50 ms delay before proceeding
                // *************************************************
                Thread.Sleep(50);

                // ********************************
                // reload HIGH Baud...
                // ********************************
                string highBaud  = GlobalClass.GetQuerySettingData("HighBaud");
                // The comparisons are exact string matches: "4800" sends @B0, "9600" sends @B1,
                // and "19200" sends @B2. Any other text, including empty or a higher rate, sends
                // @B3.
                if (highBaud == "4800")
                {
                    SerialRoutines.globalRef.SendData("@B0");
                }
                else if (highBaud == "9600")
                {
                    SerialRoutines.globalRef.SendData("@B1");
                }
                else if (highBaud == "19200")
                {
                    SerialRoutines.globalRef.SendData("@B2");
                }
                else
                {
                    SerialRoutines.globalRef.SendData("@B3");
                }

                // *************************************************
                // insert 50 ms delay before proceeding
                // *************************************************
                Thread.Sleep(50);

                // ********************************
                // reload IN1 Baud...
                // ********************************
                string in1Baud = GlobalClass.GetQuerySettingData("IN1Baud");
                // Only "4800" sends @I0; every other value, including empty, sends @I1.
                if (in1Baud == "4800")
                {
                    SerialRoutines.globalRef.SendData("@I0");
                }
                else
                {
                    SerialRoutines.globalRef.SendData("@I1");
                }

                // *************************************************
                // insert 50 ms delay before proceeding
                // *************************************************
                Thread.Sleep(50);

                // ********************************
                // reload Talk_OUT...
                // ********************************
                bool talkType  = Convert.ToBoolean(GlobalClass.GetQuerySettingData("Out_Tlk"));
                // Convert.ToBoolean above throws FormatException unless the stored text is "true"
                // or "false" in any case; null reads as false. A stored true sends @T0 and false
                // sends @T1.
                if (talkType == true)
                {
                    SerialRoutines.globalRef.SendData("@T0");
                }
                else
                {
                    SerialRoutines.globalRef.SendData("@T1");
                }
                // *************************************************
                // insert 50 ms delay before proceeding
                // *************************************************
                Thread.Sleep(50);

                // ********************************
                // reload EnableErrorReports...
                // ********************************
                bool report = Convert.ToBoolean(GlobalClass.GetQuerySettingData("ErrorRpt"));
                // The same conversion rules apply as for Out_Tlk. A stored true sends @E1 and
                // false sends @E0.
                if (report == true)
                {
                    SerialRoutines.globalRef.SendData("@E1");
                }
                else
                {
                    SerialRoutines.globalRef.SendData("@E0");
                }

                // *************************************************
                // insert 50 ms delay before proceeding
                // *************************************************
                Thread.Sleep(50);

                // ***********************************************************
                // reset the boolean so AM43 is taken out of Program Mode
                // ***********************************************************
                GlobalClass.UpdatingModeSet = false; // change back to false..
                // The flag is cleared before "@>" is sent, so a config saved from here on stores
                // False.
                SerialRoutines.globalRef.SendData("@>");

                // *************************************************
                // insert 50 ms delay before proceeding
                // *************************************************
                Thread.Sleep(50);

                // ***********************************************************
                // call the command to finalize the AM43 display
                // ***********************************************************
                CommandSendingRoutines.globalRef.QueryCommand();         // do NOT perform quiet mode after Query command is finished
                                                                         // so AM43 is reset back to normal settings.

                // *************************************************
                // insert 50 ms delay before proceeding
                // *************************************************
                Thread.Sleep(50);
            }
        }
        #endregion

        /// <summary>
        /// Send terminal info to main form's terminal for flashing 
        /// during AM43 Updating...
        /// </summary>
        public void SendUpdateToTerminal(string text)
        {
            terminalControl1.updateTerminal(text);
        }

        public void QueryTimerStart(bool state)
        {
            // true starts the terminal's query timer and false stops it. Unlike EnableControls,
            // this does not switch to the UI thread.
            if (state)
            {
                terminalControl1.queryTimer.Start();            // terminal control is in main form1 window...
            }
            else
            {
                terminalControl1.queryTimer.Stop();
            }
        }




        private void btnSerialize_Click(object sender, EventArgs e)
        {
            SerialNoSet();
        }

        private void SerialNoSet()
        {
            // A new SerialNo replaces the field each time, so SetupGUI always runs on a fresh
            // form.
            serNo = new SerialNo();          // new object to clean out any prioir definitions...
            serNo.SetupGUI();
            serNo.Show();
        }

        /// <summary>
        /// Send the selected command in the list box to the current terminal
        /// </summary>
        private void btnSendCommand_Click(object sender, EventArgs e)
        {
            CommandSendSelect();
            // The button stays disabled until the list is clicked or its selection changes again.
            btnSendCommand.Enabled = false;
        }

        /// <summary>
        /// Flush/clear the text from the terminal...
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            terminalControl1.ClearTerminal();
        }

        /// <summary>
        /// Show the '"About' form if it's not already open...
        /// </summary>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            // Each click makes a new About form. The button is disabled below, so only one can be
            // opened from here until EnableAboutButton(false) is called.
            aboutFrm = new AboutBox1();     // new instance of the About form...         

            EnableAboutButton(true);        // disable the "About" button
                                            // in Form1..

            AboutFormIsOpened = true;       // set global boolean to true so when app exit is detected
                                            // in Form1_Closing event can close the About form properly if open 
                                            // on exit...

            aboutFrm.Show();                // finally, show the new instance's form...
        }

        /// <summary>
        /// The argument is the opened state, so true disables the button and false enables it.
        /// </summary>
        public void EnableAboutButton(bool aboutOpened)
        {
            // disable/enable the button...

            if (aboutOpened)
            {
                btnAbout.Enabled = false;
            }
            else
            {
                btnAbout.Enabled = true;
            }

        }


        /// <summary>
        /// Talk test button pressed - 
        /// transmit 3 lines of data to the AM43
        /// </summary>
        private void btnTalker_Click(object sender, EventArgs e)
        {
            TalkTimer.Start();
        }

        /// <summary>
        /// Utility to use and transmit some ascii data to interal serial 
        /// port of the AM43 at 250Kbaud. Useful for debugging the Error
        /// Reporting and transmit buffer of the AM43 code...
        /// </summary>
        private void TalkTimer_Tick(object sender, EventArgs e)
        {
            string stringToSend;    // temp var

            // All three lines go out within one tick, 500 ms apart, so the UI thread is held for
            // about 1.5 s. The timer is stopped at the end, so each Talk Test press sends the
            // three lines once.
            for (int x = 0; x <= 2; x++)     // send three lines...
            {
                switch (x)
                {
                    case 0:
                        // ****************************************************
                        // send the CR-LF, which will end the command...
                        // ****************************************************
                        stringToSend = ("$RRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRR");
                        stringToSend += "\r\n";
                        break;
                    case 1:
                        // ****************************************************
                        // send the CR-LF, which will end the command...
                        // ****************************************************
                        stringToSend = ("$EEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
                        stringToSend += "\r\n";
                        break;
                    case 2:
                        // ****************************************************
                        // send the CR-LF, which will end the command...
                        // ****************************************************
                        stringToSend = ("$TTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTT");
                        stringToSend += "\r\n";
                        break;
                    default:
                        // This is never reached for x in 0..2. The continue lets the compiler
                        // treat stringToSend as assigned before the send.
                        continue;
                }

                // ****************************************************
                // finally, send the line...
                // ****************************************************
                SerialRoutines.globalRef.SendData(stringToSend);
                Thread.Sleep(500);
            }

            TalkTimer.Stop();
        }



        private void btnHelp_Click(object sender, EventArgs e)
        {
            termControlHelp = new TerminalControlQuickHelp();   // new instance of the Quick Help form... 
            termControlHelp.SetupQuickHelp();                   // Set positions..

            // ***********************************************
            // Now place the terminal control box near that
            // of the docked units...
            // ***********************************************
            termControlHelp.StartPosition = FormStartPosition.Manual;
            int x, y;
            // x is the form's right edge plus 10 px, and y is its vertical middle. For example, a
            // form at (100, 50) that is 731 wide and 400 high gives (841, 250).
            x = this.Location.X + this.Width + 10;
            y = this.Location.Y + this.Height/2;
            termControlHelp.Location = new System.Drawing.Point(x, y);
            // ***********************************************

            EnableHelpButton(true);            // disable the "Help" button
                                                    // in Form1..

            QuickHelpIsOpened = true;          // set global boolean to true

            termControlHelp.Show();                 // finally, show the new instance's Quick help form...
        }

        /// <summary>
        /// As with EnableAboutButton, true disables the Help button and false enables it.
        /// </summary>
        public void EnableHelpButton(bool helpOpened)
        {
            // disable/enable the button...

            if (helpOpened)
            {
                btnHelp.Enabled = false;
            }
            else
            {
                btnHelp.Enabled = true;
            }
        }
    }
}

/*
 * A docked list box shows terminal lines, keeping only the newest 120, and any thread can write to
 * it through updateTerminal, which moves the work onto the UI thread. Two public one-shot timers,
 * started from other classes, drive the device handshake. deviceCheckTimer sends a query when
 * GlobalClass reports a connection. queryTimer later closes the query window and, when
 * SetStoreSettings is raised, stores the returned settings and starts the boot-load command on
 * Form1. The two timers share their state through GlobalClass flags.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AM43UpdatingUtility
{
    public partial class TerminalControl : UserControl
    {
        /// <summary>
        /// Each constructor run sets this, so it refers to the most recently created instance.
        /// </summary>
        public static TerminalControl globalRef;
        /// <summary>
        /// Created in the constructor, which also subscribes to its NewSerialDataReceived event.
        /// </summary>
        SerialRoutines serial;
        ProcessQueryCommand pqc = new ProcessQueryCommand();
        CommandSendingRoutines csr = new CommandSendingRoutines();

        public TerminalControl()
        {
            InitializeComponent();
            globalRef = this;
            serial = new SerialRoutines();
            serial.NewSerialDataReceived += new EventHandler<SerialDataEventArgs>(serial_NewSerialDataReceived);
        }

        void serial_NewSerialDataReceived(object sender, SerialDataEventArgs e)
        {
            // Serial events may arrive off the UI thread; in that case the call is queued back
            // onto the UI thread and this invocation returns.
            if (this.InvokeRequired)
            {
                // Using this.Invoke causes deadlock when closing serial port, and BeginInvoke is good practice anyway.
                this.BeginInvoke(new EventHandler<SerialDataEventArgs>(serial_NewSerialDataReceived),
                                 new object[] { sender, e });
                return;
            }
        }
        /// <summary>
        /// Keeps at most 120 items: when 120 are present the oldest is removed before the new one
        /// is added, so the count stays at 120. BeginUpdate and EndUpdate wrap the trim, add and
        /// scroll so the box repaints once.
        /// </summary>
        private void AddToListBox(ListBox listBox, string str)
        {
            listBox.BeginUpdate();

            // remove all but the last n entries from the list
            while (listBox.Items.Count >= 120)
            {
                listBox.Items.RemoveAt(0);
            }

            // add the new string
            listBox.Items.Add(str);

            this.ScrollToBottom(listBox);
            listBox.EndUpdate();
        }
        private void ScrollToBottom(ListBox listBox)
        {
            // select the last item, then de-select it (for visual aesthetics)
            listBox.SelectedIndex = listBox.Items.Count - 1;
            listBox.ClearSelected();
        }
        private delegate void updateTerminalWindowDelegate(string newText);
        /// <summary>
        /// Off the UI thread it calls itself again through Invoke, which is synchronous, so the
        /// caller waits until the line is added.
        /// </summary>
        public void updateTerminal(string newText)
        {
            if (this.lbxTerminal.InvokeRequired)
            {
                updateTerminalWindowDelegate d = new updateTerminalWindowDelegate(updateTerminal);

                this.lbxTerminal.Invoke(d, new object[] { newText });
            }
            else
            {
                this.AddToListBox(this.lbxTerminal, newText);
            }
        }
        /// <summary>
        /// This method does not marshal to the UI thread the way updateTerminal does, so it has to
        /// be called on the UI thread.
        /// </summary>
        public void ClearTerminal()
        {
            this.lbxTerminal.Items.Clear();
        }

        /// <summary>
        /// Fires 1000 ms after being started; stopping it first means each start produces a single
        /// tick.
        /// </summary>
        private void queryTimer_Tick(object sender, EventArgs e)
        {
            queryTimer.Stop();
            // Closes the query window that deviceCheckTimer_Tick opened.
            GlobalClass.QuerySent = false;
            if(GlobalClass.SetStoreSettings)
            {
                ProcessQueryCommand.globalRef.StoreCurrentQuerySettings();
                // Waits 50 ms on the UI thread after storing, before the stored dictionary is
                // printed to standard output.
                Thread.Sleep(50);
                Console.WriteLine("\r\n After Retrieving Query Settings:");
                foreach (KeyValuePair<string, string> pair in GlobalClass.GetQuerySettingDictionary())
                {
                    Console.WriteLine("{0}, {1}", pair.Key, pair.Value);
                }
                // Cleared before BootLoadCommandSend so that a later tick does not store the
                // settings and boot-load again.
                GlobalClass.SetStoreSettings = false;
                Form1.globalRef.BootLoadCommandSend();

            }
            
        }

        /// <summary>
        /// One-shot check 500 ms after start: with a connection it sends the query, and without one
        /// it only warns the user.
        /// </summary>
        private void deviceCheckTimer_Tick(object sender, EventArgs e)
        {
            deviceCheckTimer.Stop();
            if (GlobalClass.Connected)
            {
                // Raised before QueryCommand goes out, and cleared again by queryTimer_Tick.
                GlobalClass.QuerySent = true;
                CommandSendingRoutines.globalRef.QueryCommand();
                GlobalClass.SearchDevice = true;
                // Both branches reset FoundDevice to "none".
                GlobalClass.FoundDevice = "none";
            }
            else
            {
                GlobalClass.FoundDevice = "none";
                MessageBox.Show(" No device found.  Please check your that your RS11 is connected properly and is powered up.  Also verify that the correct COMport has been selected!");
          
            }        
               
        }
    }
}

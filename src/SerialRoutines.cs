/*
 * Owns a serial link: builds a port from stored settings, opens it, reads CRLF-terminated lines,
 * writes ASCII commands and closes the port on another thread. Each nonblank line read in
 * comPort_DataReceived, whether raised by SerialPort or by the polling thread used under Mono, is
 * raised through NewSerialDataReceived; building its SerialDataEventArgs calls ParseIncoming when
 * GlobalClass.BTerminal is set. ParseIncoming sends the line to the query processor while
 * GlobalClass.QuerySent is set, and otherwise to the terminal, but only while
 * GlobalClass.Connected is set. OpenPort has to run first, because SendData writes through
 * comPort.BaseStream.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO.Ports;
using System.IO;
using System.Threading;


namespace AM43UpdatingUtility
{
    public class SerialRoutines : IDisposable
    {


        #region  BUILD

         /// <summary>
         /// Set by the constructor to the newest instance; SerialDataEventArgs reaches
         /// ParseIncoming through it.
         /// </summary>
         public static SerialRoutines globalRef;

         public SerialRoutines()
         {
             globalRef = this;

            // These values apply only to the first port; PortSettingUP replaces comPort before
            // every open, so its values, such as the 2000 ms ReadTimeout, are the ones in force.
            comPort.DataBits = 8;
            comPort.Parity = Parity.None;
            comPort.StopBits = StopBits.One;
            comPort.Handshake = Handshake.None;
            comPort.ReadTimeout = 3000;
            comPort.NewLine = "\r\n";
         }

        #endregion

        #region SERIAL PORT DECLARATIONS
 

            /// <summary>
            /// Only the most recent error kind is kept; each ErrorReceived overwrites it.
            /// </summary>
            public SerialError spErr ;

             /// <summary>
             /// Raised once per nonblank line, on whichever thread is reading the port.
             /// </summary>
             public event EventHandler<SerialDataEventArgs> NewSerialDataReceived;

    #endregion

            #region GET/SET 

             public SerialPort comPort = new SerialPort();

           /// <summary>
           /// Query parsing in this class goes through ProcessQueryCommand.globalRef, not this
           /// field.
           /// </summary>
           private ProcessQueryCommand pqc = new ProcessQueryCommand();



        /// <summary>
        /// Picks the close path: a pool work item (AppCloseProc) when set, a dedicated thread
        /// (ThreadProc) otherwise.
        /// </summary>
        private bool applicationClosing = false;

        public bool ClosingApp
        {
            get
            {
                return applicationClosing;
            }
            set
            {
                applicationClosing = value;
            }
        }

        #endregion


        #region START THE SERIAL PORT  Read event & setup port parameters

        /// <summary>
        /// Processes Data when it is received via Serial Port.
        /// </summary> 
        void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string data = string.Empty; 
            // The Mono polling thread also calls this handler, passing the port and a null e; e is
            // never read.
            SerialPort sp = (SerialPort)sender;
            
            try
            {
                if (sp.IsOpen)
                {
                    // One event can bring several lines, so lines are read until none is waiting.
                    do
                    {
                        // Blocks up to ReadTimeout for "\r\n"; a line that never ends throws
                        // TimeoutException, which ends the loop and sets timeoutchk.
                        data = sp.ReadLine();   //Will wait for a '\r\n' ot timeout.
                        // A blank line is skipped before timeoutchk is cleared, so the flag keeps its
                        // previous value.
                        if (string.IsNullOrWhiteSpace(data)) { continue; } //We want Data.

                        // Cleared on every real line and set again only by a read timeout below.
                        GlobalClass.timeoutchk = false;

                        if (NewSerialDataReceived != null)
                        {
                            // The args are built only when a subscriber exists, so ParseIncoming
                            // runs only then.
                            NewSerialDataReceived(this, new SerialDataEventArgs(data));
                        }
                    } while (sp.IsOpen && sp.BytesToRead > 0);
                }    
                else
                {
                   string openErr = "Failed to read from " + sp.PortName + " because it is not open.";
                   extConsole.globalRef.Error(openErr,": DataReceived not Opened Error  :");
                }
            }
            catch (TimeoutException)
            {
                if (GlobalClass.UtilityMode)
                {
                    Console.WriteLine("Timeout Exception Thrown");
                }
                GlobalClass.timeoutchk = true;
            }
            catch (System.IO.IOException)
            {
                if (GlobalClass.UtilityMode)
                {
                    Console.WriteLine("IO Exception Thrown");
                }
            }
            catch (OverflowException)
            {
                if (GlobalClass.UtilityMode)
                {
                    Console.WriteLine("Overflow Exception Thrown");
                }
            }
            catch (IndexOutOfRangeException)
            {
                if (GlobalClass.UtilityMode)
                {
                    Console.WriteLine("Index Out of Range Exception Thrown");
                }
            }
            catch (InvalidOperationException)
            {
                 if (GlobalClass.UtilityMode)
                {
                Console.WriteLine("Invalid Operation Exception Thrown");
                    }
                // The port is closed from the reading thread, and ClosePort also sleeps 3000 ms on
                // that thread.
                ClosePort();// get this bastard closed.
            }
            catch (ArgumentOutOfRangeException)
            {
                if (GlobalClass.UtilityMode)
                {
                Console.WriteLine("Argument Out Of Range Exception Thrown");
                    }
            }
        }



        /// <summary>
        /// Records Error's occurring on port.
        /// </summary>  
        void comPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            spErr = e.EventType;
            
        }

        public void SendData(String cmdData)
        {
            try
            {
                // ASCII maps any character above 127 to '?'; no line ending is appended, so the
                // caller supplies it.
                byte[] WriteData = System.Text.Encoding.ASCII.GetBytes(cmdData);
                // BeginWrite returns at once, so the terminal echo below may appear before the
                // bytes are sent.
                comPort.BaseStream.BeginWrite(WriteData, 0,
                WriteData.Length, new AsyncCallback(ar =>
                {
                    // A write that fails after it started ends here, on a pool thread.
                    try
                    {
                        // EndWrite rethrows any failure that happened during the write.
                        comPort.BaseStream.EndWrite(ar);
                    }
                    catch (Exception exW)
                    {
                        Console.WriteLine(exW);
                        Form1.globalRef.SendUpdateToTerminal("  --> Exception Occurred.  Data stopped. <--   \r\n");
                    }
                }), new Object());
                
                Form1.globalRef.SendUpdateToTerminal(cmdData);
                if (GlobalClass.UtilityMode)
                {
                    Console.WriteLine("{0}\r\n", cmdData);
                }
                // Every call takes at least 100 ms, which spaces out back-to-back commands.
                Thread.Sleep(100);
            }
            catch (Exception exN)
            {
                // Catches failures raised before the write starts, such as reading BaseStream
                // while the port is closed.
                Console.WriteLine(exN);
                Form1.globalRef.SendUpdateToTerminal("  --> Exception Occurred.  Data stopped. <--   \r\n");
            }
        }
 
        public void setSerialNumber()
        {
           // Fetches the serial number from the query processor and stores it in the query
           // settings under "SerialNo".
           string sn = ProcessQueryCommand.globalRef.GetSerialNo();

            GlobalClass.SetQuerySettings("SerialNo",sn);

        }
         public void OpenPort()
        {
            // Controls are enabled before the open; both failure paths below disable them again.
            Form1.globalRef.EnableControls(true);
            OpeningPortRtn();
        }
        private void OpeningPortRtn()
        {
            try
            {
                // Creates a new SerialPort, so code still holding the earlier comPort keeps the
                // old object.
                PortSettingUP(); //Port setup with configuration file
                // With finalizers turned off, the port and its stream are released only through
                // the Close and Dispose calls in the close threads.
                GC.SuppressFinalize(comPort);
                comPort.Open();
                GC.SuppressFinalize(comPort.BaseStream);
                // Drops bytes that were waiting before the open, so the first line read is fresh.
                comPort.DiscardInBuffer();
                GlobalClass.Connected = true;
                comPort.DtrEnable = true;
                // Mono never raises DataReceived, so a background thread hands waiting bytes to
                // its handler instead.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    // The thread keeps its own reference, so it polls this port even after comPort
                    // is replaced.
                    SerialPort openedPort = comPort;
                    Thread reader = new Thread(() => ReadWhileOpen(openedPort));
                    reader.IsBackground = true;
                    reader.Start();
                }
                // Reached only when the open succeeded.
                TerminalControl.globalRef.deviceCheckTimer.Start();
            }
            catch (System.IO.IOException ioEx)
            {
                Console.WriteLine("Error opening my port: {0}", ioEx.Message);
                // Two dialogs: the failure, then a hint about another program holding the port.
                MessageBox.Show(String.Format("{0} cannot be opened", globalRef.comPort.PortName),
                "SerialPort.Open()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show(
                 "Ensure that no other devices are using selected comPort(ie Hyperterminal).",
                       "Tips for correction...", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                Form1.globalRef.btnConnect.Text = "Connect";
                Form1.globalRef.EnableControls(false);
            }
            catch (Exception initEx)
            {
                // Also catches a FormatException when the stored baud rate is not a number.
                Console.WriteLine("Error initializing my port: {0}", initEx.Message);
                MessageBox.Show(String.Format("{0} cannot be opened", globalRef.comPort.PortName),
                    "SerialPort.Open()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show(
                 "Ensure that no other devices are using selected comPort(ie Hyperterminal).",
                       "Tips for correction...", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                Form1.globalRef.btnConnect.Text = "Connect";
                Form1.globalRef.EnableControls(false);
            }
            finally
            {
                // Runs on success and failure alike, attaching both handlers to the comPort built
                // for this attempt; each attempt builds a new port, so no port gets them twice.
                comPort.DataReceived += new SerialDataReceivedEventHandler(comPort_DataReceived);
                comPort.ErrorReceived += new SerialErrorReceivedEventHandler(comPort_ErrorReceived);
            }
        }

        /// <summary>
        /// Calls comPort_DataReceived whenever bytes are waiting on port, for as long as it is
        /// open; ends quietly once it closes.
        /// </summary>
        private void ReadWhileOpen(SerialPort port)
        {
            try
            {
                // Ends once the port closes; with nothing waiting it polls every 20 ms.
                while (port.IsOpen)
                {
                    if (port.BytesToRead > 0)
                    {
                        comPort_DataReceived(port, null);
                    }
                    else
                    {
                        Thread.Sleep(20);
                    }
                }
            }
            catch (Exception)
            {
                // the port was closed while it was being read
            }
        }

        /// <summary>
        /// Int32.Parse throws on a non-numeric baud rate setting.
        /// </summary>
        public void PortSettingUP() //This call allows for changing setting on the fly.
        {
            comPort = new SerialPort();
            comPort.PortName = GlobalClass.GetCOMportSettings("COMport");
            comPort.BaudRate = Int32.Parse(GlobalClass.GetCOMportSettings("BaudRate"));
            comPort.DataBits = 8;
            comPort.Parity = Parity.None;
            comPort.StopBits = StopBits.One;
            comPort.Handshake = Handshake.None;
            comPort.ReadTimeout = 2000;
            comPort.DtrEnable = true;
            comPort.NewLine = "\r\n";
        }

        public void ClosePort()
        {
            try
            {
                // The 3000 ms sleep after queueing the close matches the 3000 ms wait in the close
                // threads.
                Form1.globalRef.EnableControls(false);
                ClosingPortRtn();
                Thread.Sleep(3000);
            }
            catch (Exception)
            {
                // Writes a timestamped stop marker to the terminal before closing.
                string outString = string.Format("  ========== Data stopped {0} ================ \r\n\r\n ",DateTime.Now.ToString());
                Form1.globalRef.SendUpdateToTerminal(outString);
                Form1.globalRef.EnableControls(false);
                // A device that is gone fails the discards, and the port is still closed.
                CloseSerialPortInWorkerThread();
            }
        }

        private void ClosingPortRtn()
        {
            comPort.DiscardOutBuffer();
            comPort.DiscardInBuffer();
            comPort.DtrEnable = false;
            CloseSerialPortInWorkerThread();
        }

        /// <summary>
        /// The close runs off the caller's thread, since both paths wait 3000 ms before closing.
        /// </summary>
        private void CloseSerialPortInWorkerThread()  //Close port separate.
        {
            if (applicationClosing)
                ThreadPool.QueueUserWorkItem(new WaitCallback(AppCloseProc));
            else
            {
                // A new Thread is foreground by default, so the process stays alive until this
                // close ends.
                Thread ct = new Thread(new ThreadStart(ThreadProc));
                ct.Start();
            }
        }

        private void ThreadProc()
        {
            try
            {
                Console.WriteLine("Made it to Threaded Close part...");
                // Held apart from comPort, so a port opened again during the wait below stays open.
                SerialPort port = comPort;
                if (port.IsOpen == true)
                {
                    // Connected is cleared before the wait, so ProcessIncoming stops echoing lines
                    // during those 3000 ms.
                    GlobalClass.Connected = false;
                    Thread.Sleep(3000);
                    port.Close();
                    port.Dispose();
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        private void AppCloseProc(object stateInfo)
        {
            Console.WriteLine("Made it to Threaded App Close part...");
            // Reads comPort when it runs, so it closes whatever port is current then.
            if (comPort.IsOpen == true)
            {
                GlobalClass.Connected = false;
                Thread.Sleep(3000);
                comPort.Close();
                comPort.Dispose();
            }
        }

        #endregion

        #region PROCESSING RECEIVED DATA

        /// <summary>
        /// Lines arriving while not Connected are dropped, not buffered.
        /// </summary>
        public void ProcessIncoming(string line)
        {
            //Displays the received line on the terminal.

            if (GlobalClass.Connected)
            {
                Form1.globalRef.SendUpdateToTerminal(line + "\r\n");
            }
          
        }

        public void ParseIncoming(string line)
        {
            // While QuerySent is set, every line goes to the query processor and none reaches the
            // terminal.
            if (GlobalClass.QuerySent)
            {
                ProcessQueryCommand.globalRef.ProcessQuery(line);
            }
            else
            {
                ProcessIncoming(line);
            }
        }

        /// <summary>
        /// Dispose does nothing; the port is released only by the close threads.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}

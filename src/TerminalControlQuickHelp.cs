/*
 * A help window whose label stays empty until SetupQuickHelp fills it, so a caller has to run that
 * before showing the window. The window sizes itself to the label: it grows and shrinks with the
 * text and keeps a 12-pixel margin on the right and bottom. Closing it reports back to the main
 * window.
 */
using System;
using System.Windows.Forms;

namespace AM43UpdatingUtility
{
    /// <summary>
    /// Quick help on the main window's controls and its commands. Closing it enables the "?"
    /// button again.
    /// </summary>
    public partial class TerminalControlQuickHelp : Form
    {
        public TerminalControlQuickHelp()
        {
            InitializeComponent();
        }

        public void SetupQuickHelp()
        {
            // Each help line ends in CRLF, so the auto-sized label takes one row per line and the
            // window grows to fit them.
            lblHelp.Text =
                "COM port: choose the AM43's port; Rescan lists the ports again.\r\n" +
                "Connect: opens the port and finds the AM43; Disconnect closes it.\r\n" +
                "Clear: empties the terminal.\r\n" +
                "Update: stores the AM43's settings, puts it in bootload mode, runs the\r\n" +
                "    HID bootloader and then restores the settings.\r\n" +
                "Console: shows the console, its log and the email to support.\r\n" +
                "\r\n" +
                "Commands (Send Command, a double-click, or Enter):\r\n" +
                "Stop Data: stops the AM43's data lines (@S).\r\n" +
                "Help/Query: shows the AM43's settings (@H).\r\n" +
                "Reset/Restart: restarts the AM43 and its data lines (@R).\r\n" +
                "Error Reporting: turns error reporting ON (@E1) or OFF (@E0).\r\n" +
                "(INh/OUTh) Baud: HIGH baud 4800, 9600, 19200 or 38400 (@B0-@B3).\r\n" +
                "In1 Baud: IN1 baud 4800 (@I0) or 9600 (@I1).\r\n" +
                "OutTLK Switch: OUT talk Enabled (@T0) or Disabled (@T1).";
        }

        private void TerminalControlQuickHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This window holds no reference to the main form, so both calls go through
            // Form1.globalRef.
            Form1.globalRef.EnableHelpButton(false);
            Form1.globalRef.QuickHelpIsOpened = false;
        }
    }
}

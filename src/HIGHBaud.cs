/*
 * Lets the user choose the HIGH baud and send it to the AM43. Each time the window is shown, the
 * list selects the baud stored from the last query, and Send turns the chosen list position into
 * the command digit.
 */
using System;
using System.Windows.Forms;

namespace AM43UpdatingUtility
{
    /// <summary>
    /// (INh/OUTh) Baud: 4800, 9600, 19200 and 38400 send @B0 to @B3, in the order of the list.
    /// </summary>
    public partial class HIGHBaud : Form
    {
        private Form1 _mainForm;

        public HIGHBaud()
        {
            InitializeComponent();
        }

        public Form1 MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        private void HIGHBaud_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // The stored text is matched against the list items, so only an equal string such
                // as "19200" selects an item.
                cbxHighBaud.SelectedItem = GlobalClass.GetQuerySettingData("HighBaud");
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // With nothing chosen, SelectedIndex is -1, so nothing is sent and the window stays
            // open.
            if (cbxHighBaud.SelectedIndex >= 0)
            {
                // The list position is the digit: 19200 is at index 2, so "@B2" is sent.
                SerialRoutines.globalRef.SendData("@B" + cbxHighBaud.SelectedIndex);
                Close();
            }
        }
    }
}

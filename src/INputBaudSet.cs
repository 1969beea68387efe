/*
 * Lets the user choose the IN1 baud and send it. When shown, the list selects the baud from the
 * last query, and Send sends the chosen list position as the command digit.
 */
using System;
using System.Windows.Forms;

namespace AM43UpdatingUtility
{
    /// <summary>
    /// In1 Baud: 4800 sends @I0 and 9600 sends @I1.
    /// </summary>
    public partial class INputBaudSet : Form
    {
        private Form1 _mainForm;

        public INputBaudSet()
        {
            InitializeComponent();
        }

        public Form1 MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        private void INputBaudSet_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Only a stored string equal to "4800" or "9600" selects an item.
                cbxIN1Baud.SelectedItem = GlobalClass.GetQuerySettingData("IN1Baud");
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 with no choice, which sends nothing and keeps the window open.
            if (cbxIN1Baud.SelectedIndex >= 0)
            {
                // 9600 sits at index 1 and gives "@I1".
                SerialRoutines.globalRef.SendData("@I" + cbxIN1Baud.SelectedIndex);
                Close();
            }
        }
    }
}

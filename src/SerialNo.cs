/*
 * Sends a serial number of at most four typed characters, the limit the text box sets. SetupGUI
 * has to run first to show the number from the last query.
 */
using System;
using System.Windows.Forms;

namespace AM43UpdatingUtility
{
    /// <summary>
    /// Serialize: sends the typed serial number with @N and closes.
    /// </summary>
    public partial class SerialNo : Form
    {
        private Form1 _mainForm;

        public SerialNo()
        {
            InitializeComponent();
        }

        public Form1 MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        public void SetupGUI()
        {
            // Fills the box with the serial number from the query settings.
            tbxSerialNo.Text = GlobalClass.GetQuerySettingData("SerialNo");
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // The text goes as typed through the last-made CommandSendingRoutines, which puts @N
            // in front; an empty box sends "@N" alone.
            CommandSendingRoutines.globalRef.SerialNOCommand(tbxSerialNo.Text);
            Close();
        }
    }
}

using System;
using System.Windows.Forms;

namespace AM43UpdatingUtility
{
    /// <summary>
    /// Error Reporting: ON sends @E1 and OFF sends @E0. Form1 shows the same instance again and
    /// again, so closing only hides it.
    /// </summary>
    public partial class ErrorReport : Form
    {
        private Form1 _mainForm;

        public ErrorReport()
        {
            InitializeComponent();
        }

        public Form1 MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        private void ErrorReport_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                cbxErrorReport.SelectedItem = Convert.ToBoolean(GlobalClass.GetQuerySettingData("ErrorRpt")) ? "ON" : "OFF";
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SerialRoutines.globalRef.SendData((string)cbxErrorReport.SelectedItem == "ON" ? "@E1" : "@E0");
            Close();
        }

        private void ErrorReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            e.Cancel = true;
        }
    }
}

using System;
using System.Windows.Forms;

namespace AM43UpdatingUtility
{
    /// <summary>
    /// OutTLK Switch: Enabled sends @T0 and Disabled sends @T1. Form1 shows the same instance again
    /// and again, so closing only hides it.
    /// </summary>
    public partial class Talk_OUT : Form
    {
        private Form1 _mainForm;

        public Talk_OUT()
        {
            InitializeComponent();
        }

        public Form1 MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        private void Talk_OUT_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                cbxTalkOut.SelectedItem = Convert.ToBoolean(GlobalClass.GetQuerySettingData("Out_Tlk")) ? "Enabled" : "Disabled";
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SerialRoutines.globalRef.SendData((string)cbxTalkOut.SelectedItem == "Enabled" ? "@T0" : "@T1");
            Close();
        }

        private void Talk_OUT_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            e.Cancel = true;
        }
    }
}

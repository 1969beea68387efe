using System;
using System.Windows.Forms;

namespace AM43UpdatingUtility
{
    /// <summary>
    /// The program's name and version. However it closes, the About button is enabled again.
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public static AboutBox1 globalRef;

        private Form1 _mainForm;

        public AboutBox1()
        {
            InitializeComponent();
            globalRef = this;
        }

        public Form1 MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        public void CloseAboutBox()
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AboutBox1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // btnAbout_Click makes instances without MainForm, so the main form is reached through
            // its globalRef.
            Form1.globalRef.EnableAboutButton(false);
            Form1.globalRef.AboutFormIsOpened = false;
        }
    }
}

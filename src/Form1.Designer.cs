namespace AM43UpdatingUtility
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AM43UpdatingUtility.Form1));
            this.gbxCOMs = new System.Windows.Forms.GroupBox();
            this.btnRescan = new System.Windows.Forms.Button();
            this.cbxPorts = new System.Windows.Forms.ComboBox();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.btnSendCommand = new System.Windows.Forms.Button();
            this.lbxControls = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUtility = new System.Windows.Forms.Panel();
            this.btnTalker = new System.Windows.Forms.Button();
            this.btnSerialize = new System.Windows.Forms.Button();
            this.btnConsole = new System.Windows.Forms.Button();
            this.TalkTimer = new System.Windows.Forms.Timer(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.terminalControl1 = new AM43UpdatingUtility.TerminalControl();
            this.gbxCOMs.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.pnlUtility.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxCOMs
            // 
            this.gbxCOMs.Controls.Add(this.btnRescan);
            this.gbxCOMs.Controls.Add(this.cbxPorts);
            this.gbxCOMs.Location = new System.Drawing.Point(17, 12);
            this.gbxCOMs.Name = "gbxCOMs";
            this.gbxCOMs.Size = new System.Drawing.Size(141, 51);
            this.gbxCOMs.TabIndex = 2;
            this.gbxCOMs.TabStop = false;
            this.gbxCOMs.Text = "COM port";
            // 
            // btnRescan
            // 
            this.btnRescan.Location = new System.Drawing.Point(77, 17);
            this.btnRescan.Name = "btnRescan";
            this.btnRescan.Size = new System.Drawing.Size(61, 23);
            this.btnRescan.TabIndex = 1;
            this.btnRescan.Text = "Rescan";
            this.btnRescan.UseVisualStyleBackColor = true;
            this.btnRescan.Click += new System.EventHandler(this.btnRescan_Click);
            // 
            // cbxPorts
            // 
            this.cbxPorts.FormattingEnabled = true;
            this.cbxPorts.Location = new System.Drawing.Point(3, 19);
            this.cbxPorts.Name = "cbxPorts";
            this.cbxPorts.Size = new System.Drawing.Size(68, 21);
            this.cbxPorts.TabIndex = 0;
            this.cbxPorts.Text = "COM33";
            this.cbxPorts.SelectedIndexChanged += new System.EventHandler(this.cbxPorts_SelectedIndexChanged);
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(104, 287);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(51, 23);
            this.btnAbout.TabIndex = 23;
            this.btnAbout.Text = "About";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(317, 335);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(71, 23);
            this.btnClear.TabIndex = 20;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(175, 335);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(71, 23);
            this.btnConnect.TabIndex = 18;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new System.Drawing.Point(451, 335);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(71, 23);
            this.btnUpdate.TabIndex = 24;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // pnlControls
            // 
            this.pnlControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlControls.Controls.Add(this.btnSendCommand);
            this.pnlControls.Controls.Add(this.lbxControls);
            this.pnlControls.Controls.Add(this.label1);
            this.pnlControls.Enabled = false;
            this.pnlControls.Location = new System.Drawing.Point(20, 80);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(126, 191);
            this.pnlControls.TabIndex = 26;
            // 
            // btnSendCommand
            // 
            this.btnSendCommand.Enabled = false;
            this.btnSendCommand.Location = new System.Drawing.Point(15, 153);
            this.btnSendCommand.Name = "btnSendCommand";
            this.btnSendCommand.Size = new System.Drawing.Size(90, 23);
            this.btnSendCommand.TabIndex = 2;
            this.btnSendCommand.Text = "Send Command";
            this.btnSendCommand.UseVisualStyleBackColor = true;
            this.btnSendCommand.Click += new System.EventHandler(this.btnSendCommand_Click);
            // 
            // lbxControls
            // 
            this.lbxControls.FormattingEnabled = true;
            this.lbxControls.Location = new System.Drawing.Point(8, 22);
            this.lbxControls.Name = "lbxControls";
            this.lbxControls.Size = new System.Drawing.Size(109, 121);
            this.lbxControls.TabIndex = 1;
            this.lbxControls.Click += new System.EventHandler(this.lbxControls_Click);
            this.lbxControls.SelectedIndexChanged += new System.EventHandler(this.lbxControls_SelectedIndexChanged);
            this.lbxControls.DoubleClick += new System.EventHandler(this.lbxControls_DoubleClick);
            this.lbxControls.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lbxControls_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Commands:";
            // 
            // pnlUtility
            // 
            this.pnlUtility.Controls.Add(this.btnTalker);
            this.pnlUtility.Controls.Add(this.btnSerialize);
            this.pnlUtility.Enabled = false;
            this.pnlUtility.Location = new System.Drawing.Point(3, 325);
            this.pnlUtility.Name = "pnlUtility";
            this.pnlUtility.Size = new System.Drawing.Size(155, 33);
            this.pnlUtility.TabIndex = 28;
            // 
            // btnTalker
            // 
            this.btnTalker.Location = new System.Drawing.Point(87, 5);
            this.btnTalker.Name = "btnTalker";
            this.btnTalker.Size = new System.Drawing.Size(61, 23);
            this.btnTalker.TabIndex = 1;
            this.btnTalker.Text = "Talk Test";
            this.btnTalker.UseVisualStyleBackColor = true;
            this.btnTalker.Click += new System.EventHandler(this.btnTalker_Click);
            // 
            // btnSerialize
            // 
            this.btnSerialize.Location = new System.Drawing.Point(6, 5);
            this.btnSerialize.Name = "btnSerialize";
            this.btnSerialize.Size = new System.Drawing.Size(61, 23);
            this.btnSerialize.TabIndex = 0;
            this.btnSerialize.Text = "Serialize";
            this.btnSerialize.UseVisualStyleBackColor = true;
            this.btnSerialize.Click += new System.EventHandler(this.btnSerialize_Click);
            // 
            // btnConsole
            // 
            this.btnConsole.Location = new System.Drawing.Point(31, 287);
            this.btnConsole.Name = "btnConsole";
            this.btnConsole.Size = new System.Drawing.Size(61, 23);
            this.btnConsole.TabIndex = 2;
            this.btnConsole.Text = "Console";
            this.btnConsole.UseVisualStyleBackColor = true;
            this.btnConsole.Click += new System.EventHandler(this.btnConsole_Click);
            // 
            // TalkTimer
            // 
            this.TalkTimer.Interval = 500;
            this.TalkTimer.Tick += new System.EventHandler(this.TalkTimer_Tick);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.AliceBlue;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SkyBlue;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Location = new System.Drawing.Point(3, 287);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(21, 21);
            this.btnHelp.TabIndex = 30;
            this.btnHelp.Text = "?";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // terminalControl1
            // 
            this.terminalControl1.Location = new System.Drawing.Point(164, 12);
            this.terminalControl1.MaximumSize = new System.Drawing.Size(616, 356);
            this.terminalControl1.Name = "terminalControl1";
            this.terminalControl1.Size = new System.Drawing.Size(549, 312);
            this.terminalControl1.TabIndex = 25;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 370);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnConsole);
            this.Controls.Add(this.pnlUtility);
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.terminalControl1);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.gbxCOMs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "AM43 Updating Utility v1.02";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.gbxCOMs.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.pnlUtility.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbxCOMs;
        private System.Windows.Forms.Button btnRescan;
        private System.Windows.Forms.ComboBox cbxPorts;
        public System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.Button btnClear;
        public System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.Button btnSendCommand;
        private System.Windows.Forms.ListBox lbxControls;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlUtility;
        private System.Windows.Forms.Button btnTalker;
        private System.Windows.Forms.Button btnSerialize;
        private System.Windows.Forms.Button btnConsole;
        private System.Windows.Forms.Timer TalkTimer;
        private System.Windows.Forms.Button btnHelp;
        private TerminalControl terminalControl1;
    }
}

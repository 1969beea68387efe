namespace AM43UpdatingUtility
{
    partial class TerminalControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbxTerminal = new System.Windows.Forms.ListBox();
            this.queryTimer = new System.Windows.Forms.Timer(this.components);
            this.deviceCheckTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbxTerminal
            // 
            this.lbxTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxTerminal.Font = new System.Drawing.Font("Lucida Console", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lbxTerminal.FormattingEnabled = true;
            this.lbxTerminal.HorizontalScrollbar = true;
            this.lbxTerminal.ItemHeight = 14;
            this.lbxTerminal.Location = new System.Drawing.Point(0, 0);
            this.lbxTerminal.Name = "lbxTerminal";
            this.lbxTerminal.Size = new System.Drawing.Size(616, 356);
            this.lbxTerminal.TabIndex = 3;
            // 
            // queryTimer
            // 
            this.queryTimer.Interval = 1000;
            this.queryTimer.Tick += new System.EventHandler(this.queryTimer_Tick);
            // 
            // deviceCheckTimer
            // 
            this.deviceCheckTimer.Interval = 500;
            this.deviceCheckTimer.Tick += new System.EventHandler(this.deviceCheckTimer_Tick);
            // 
            // TerminalControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbxTerminal);
            this.MaximumSize = new System.Drawing.Size(616, 356);
            this.Name = "TerminalControl";
            this.Size = new System.Drawing.Size(616, 356);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lbxTerminal;
        public System.Windows.Forms.Timer queryTimer;
        public System.Windows.Forms.Timer deviceCheckTimer;
    }
}

namespace AM43UpdatingUtility
{
    partial class INputBaudSet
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbxIN1Baud = new System.Windows.Forms.ComboBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "IN1 baud:";
            // 
            // cbxIN1Baud
            // 
            this.cbxIN1Baud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIN1Baud.Items.AddRange(new object[] { "4800", "9600" });
            this.cbxIN1Baud.Location = new System.Drawing.Point(110, 12);
            this.cbxIN1Baud.Name = "cbxIN1Baud";
            this.cbxIN1Baud.Size = new System.Drawing.Size(90, 21);
            this.cbxIN1Baud.TabIndex = 0;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(110, 45);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(90, 23);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // INputBaudSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(220, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxIN1Baud);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "INputBaudSet";
            this.Text = "In1 Baud";
            this.VisibleChanged += new System.EventHandler(this.INputBaudSet_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxIN1Baud;
        private System.Windows.Forms.Button btnSend;
    }
}

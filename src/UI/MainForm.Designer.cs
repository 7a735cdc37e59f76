namespace BingPaper.UI {
    partial class MainForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lstLog = new System.Windows.Forms.ListBox();
            this.butRun = new System.Windows.Forms.Button();
            this.butStop = new System.Windows.Forms.Button();
            this.butSetting = new System.Windows.Forms.Button();
            System.Windows.Forms.FlowLayoutPanel buttonsLayout = new System.Windows.Forms.FlowLayoutPanel();
            buttonsLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonsLayout
            // 
            buttonsLayout.Controls.Add(this.butRun);
            buttonsLayout.Controls.Add(this.butStop);
            buttonsLayout.Controls.Add(this.butSetting);
            buttonsLayout.Dock = System.Windows.Forms.DockStyle.Top;
            buttonsLayout.Location = new System.Drawing.Point(0, 0);
            buttonsLayout.Name = "buttonsLayout";
            buttonsLayout.Size = new System.Drawing.Size(584, 30);
            buttonsLayout.TabIndex = 0;
            // 
            // butRun
            // 
            this.butRun.Location = new System.Drawing.Point(3, 3);
            this.butRun.Name = "butRun";
            this.butRun.Size = new System.Drawing.Size(75, 23);
            this.butRun.TabIndex = 0;
            this.butRun.Text = "&Run";
            this.butRun.UseVisualStyleBackColor = true;
            this.butRun.Click += new System.EventHandler(this.butRun_Click);
            // 
            // butStop
            // 
            this.butStop.Location = new System.Drawing.Point(84, 3);
            this.butStop.Name = "butStop";
            this.butStop.Size = new System.Drawing.Size(75, 23);
            this.butStop.TabIndex = 1;
            this.butStop.Text = "S&top";
            this.butStop.UseVisualStyleBackColor = true;
            this.butStop.Click += new System.EventHandler(this.butStop_Click);
            // 
            // butSetting
            // 
            this.butSetting.Location = new System.Drawing.Point(165, 3);
            this.butSetting.Name = "butSetting";
            this.butSetting.Size = new System.Drawing.Size(75, 23);
            this.butSetting.TabIndex = 2;
            this.butSetting.Text = "&Setting";
            this.butSetting.UseVisualStyleBackColor = true;
            this.butSetting.Click += new System.EventHandler(this.butSetting_Click);
            // 
            // lstLog
            // 
            this.lstLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLog.HorizontalScrollbar = true;
            this.lstLog.IntegralHeight = false;
            this.lstLog.Location = new System.Drawing.Point(0, 30);
            this.lstLog.Name = "lstLog";
            this.lstLog.Size = new System.Drawing.Size(584, 331);
            this.lstLog.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.lstLog);
            this.Controls.Add(buttonsLayout);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BingPaper";
            buttonsLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lstLog;
        private System.Windows.Forms.Button butRun;
        private System.Windows.Forms.Button butStop;
        private System.Windows.Forms.Button butSetting;
    }
}

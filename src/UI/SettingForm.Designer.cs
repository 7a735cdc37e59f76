namespace BingPaper.UI {
    partial class SettingForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lstPriodType = new System.Windows.Forms.ComboBox();
            this.txtPriod = new System.Windows.Forms.TextBox();
            this.chkPreventBlackScreen = new System.Windows.Forms.CheckBox();
            this.butCancel = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.lstCountry = new System.Windows.Forms.ComboBox();
            this.chkRandomCountry = new System.Windows.Forms.CheckBox();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lstWpStyle = new System.Windows.Forms.ComboBox();
            this.chkAutoGlassColor = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.TableLayoutPanel tableLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label lblPeriodType = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblPeriod = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel buttonsLayout = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label lblCountryList = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblwpStyle = new System.Windows.Forms.Label();
            tableLayout.SuspendLayout();
            buttonsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            tableLayout.ColumnCount = 2;
            tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayout.Controls.Add(lblPeriodType, 0, 0);
            tableLayout.Controls.Add(this.lstPriodType, 1, 0);
            tableLayout.Controls.Add(lblPeriod, 0, 1);
            tableLayout.Controls.Add(this.txtPriod, 1, 1);
            tableLayout.Controls.Add(this.chkPreventBlackScreen, 1, 2);
            tableLayout.Controls.Add(buttonsLayout, 0, 7);
            tableLayout.Controls.Add(lblCountryList, 0, 3);
            tableLayout.Controls.Add(this.lstCountry, 1, 3);
            tableLayout.Controls.Add(this.chkRandomCountry, 1, 4);
            tableLayout.Controls.Add(lblwpStyle, 0, 5);
            tableLayout.Controls.Add(this.lstWpStyle, 1, 5);
            tableLayout.Controls.Add(this.chkAutoGlassColor, 1, 6);
            tableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayout.Location = new System.Drawing.Point(0, 0);
            tableLayout.Name = "tableLayout";
            tableLayout.RowCount = 8;
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayout.Size = new System.Drawing.Size(310, 236);
            tableLayout.TabIndex = 0;
            // 
            // lblPeriodType
            // 
            lblPeriodType.AutoSize = true;
            lblPeriodType.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPeriodType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblPeriodType.Location = new System.Drawing.Point(3, 0);
            lblPeriodType.Name = "lblPeriodType";
            lblPeriodType.Size = new System.Drawing.Size(100, 26);
            lblPeriodType.TabIndex = 0;
            lblPeriodType.Text = "Period &Type:";
            lblPeriodType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstPriodType
            // 
            this.lstPriodType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPriodType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstPriodType.FormattingEnabled = true;
            this.lstPriodType.Location = new System.Drawing.Point(109, 3);
            this.lstPriodType.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.lstPriodType.Name = "lstPriodType";
            this.lstPriodType.Size = new System.Drawing.Size(181, 20);
            this.lstPriodType.TabIndex = 1;
            // 
            // lblPeriod
            // 
            lblPeriod.AutoSize = true;
            lblPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPeriod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblPeriod.Location = new System.Drawing.Point(3, 26);
            lblPeriod.Name = "lblPeriod";
            lblPeriod.Size = new System.Drawing.Size(100, 27);
            lblPeriod.TabIndex = 2;
            lblPeriod.Text = "&Period:";
            lblPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPriod
            // 
            this.txtPriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPriod.Location = new System.Drawing.Point(109, 29);
            this.txtPriod.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.txtPriod.Name = "txtPriod";
            this.txtPriod.Size = new System.Drawing.Size(181, 21);
            this.txtPriod.TabIndex = 3;
            // 
            // chkPreventBlackScreen
            // 
            this.chkPreventBlackScreen.AutoSize = true;
            this.chkPreventBlackScreen.Location = new System.Drawing.Point(109, 56);
            this.chkPreventBlackScreen.Name = "chkPreventBlackScreen";
            this.chkPreventBlackScreen.Size = new System.Drawing.Size(144, 16);
            this.chkPreventBlackScreen.TabIndex = 4;
            this.chkPreventBlackScreen.Text = "Prevent &Black Screen";
            this.chkPreventBlackScreen.UseVisualStyleBackColor = true;
            // 
            // buttonsLayout
            // 
            tableLayout.SetColumnSpan(buttonsLayout, 2);
            buttonsLayout.Controls.Add(this.butCancel);
            buttonsLayout.Controls.Add(this.butOK);
            buttonsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonsLayout.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            buttonsLayout.Location = new System.Drawing.Point(3, 203);
            buttonsLayout.Name = "buttonsLayout";
            buttonsLayout.Size = new System.Drawing.Size(304, 30);
            buttonsLayout.TabIndex = 8;
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(226, 3);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(145, 3);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 0;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            // 
            // lblCountryList
            // 
            lblCountryList.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCountryList.Location = new System.Drawing.Point(3, 75);
            lblCountryList.Name = "lblCountryList";
            lblCountryList.Size = new System.Drawing.Size(100, 26);
            lblCountryList.TabIndex = 5;
            lblCountryList.Text = "&Country:";
            lblCountryList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstCountry
            // 
            this.lstCountry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstCountry.FormattingEnabled = true;
            this.lstCountry.Location = new System.Drawing.Point(109, 78);
            this.lstCountry.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.lstCountry.Name = "lstCountry";
            this.lstCountry.Size = new System.Drawing.Size(181, 20);
            this.lstCountry.TabIndex = 6;
            // 
            // chkRandomCountry
            // 
            this.chkRandomCountry.AutoSize = true;
            this.chkRandomCountry.Location = new System.Drawing.Point(109, 104);
            this.chkRandomCountry.Name = "chkRandomCountry";
            this.chkRandomCountry.Size = new System.Drawing.Size(108, 16);
            this.chkRandomCountry.TabIndex = 7;
            this.chkRandomCountry.Text = "&Random Country";
            this.chkRandomCountry.UseVisualStyleBackColor = true;
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // lblwpStyle
            // 
            lblwpStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            lblwpStyle.Location = new System.Drawing.Point(3, 123);
            lblwpStyle.Name = "lblwpStyle";
            lblwpStyle.Size = new System.Drawing.Size(100, 26);
            lblwpStyle.TabIndex = 9;
            lblwpStyle.Text = "&Wallpaper Style:";
            lblwpStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstWpStyle
            // 
            this.lstWpStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstWpStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstWpStyle.FormattingEnabled = true;
            this.lstWpStyle.Location = new System.Drawing.Point(109, 126);
            this.lstWpStyle.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.lstWpStyle.Name = "lstWpStyle";
            this.lstWpStyle.Size = new System.Drawing.Size(181, 20);
            this.lstWpStyle.TabIndex = 10;
            // 
            // chkAutoGlassColor
            // 
            this.chkAutoGlassColor.AutoSize = true;
            this.chkAutoGlassColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkAutoGlassColor.Location = new System.Drawing.Point(109, 152);
            this.chkAutoGlassColor.Name = "chkAutoGlassColor";
            this.chkAutoGlassColor.Size = new System.Drawing.Size(198, 45);
            this.chkAutoGlassColor.TabIndex = 11;
            this.chkAutoGlassColor.Text = "Set Windows Color based on Bing image (Vista and later)";
            this.chkAutoGlassColor.UseVisualStyleBackColor = true;
            // 
            // SettingForm
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(310, 236);
            this.Controls.Add(tableLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setting";
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            buttonsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chkAutoGlassColor;
        private System.Windows.Forms.ComboBox lstWpStyle;
        private System.Windows.Forms.CheckBox chkRandomCountry;
        private System.Windows.Forms.ComboBox lstCountry;
        private System.Windows.Forms.ErrorProvider errProvider;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.CheckBox chkPreventBlackScreen;
        private System.Windows.Forms.TextBox txtPriod;
        private System.Windows.Forms.ComboBox lstPriodType;
    }
}

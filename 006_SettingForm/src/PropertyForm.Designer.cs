namespace SettingForm {
    partial class PropertyForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyForm));
            this.IpaddressLabel = new System.Windows.Forms.Label();
            this.SirialNoLabel = new System.Windows.Forms.Label();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.IpaddressValue = new System.Windows.Forms.Label();
            this.SirialValue = new System.Windows.Forms.Label();
            this.DescriptionValue = new System.Windows.Forms.TextBox();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.line = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.UnSetWarnButton = new System.Windows.Forms.Button();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.StatusValue = new System.Windows.Forms.Label();
            this.HiddenStatus = new System.Windows.Forms.Label();
            this.HostNameLabel = new System.Windows.Forms.Label();
            this.HostNameText = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // IpaddressLabel
            // 
            resources.ApplyResources(this.IpaddressLabel, "IpaddressLabel");
            this.IpaddressLabel.Name = "IpaddressLabel";
            // 
            // SirialNoLabel
            // 
            resources.ApplyResources(this.SirialNoLabel, "SirialNoLabel");
            this.SirialNoLabel.Name = "SirialNoLabel";
            // 
            // DescriptionLabel
            // 
            resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
            this.DescriptionLabel.Name = "DescriptionLabel";
            // 
            // IpaddressValue
            // 
            resources.ApplyResources(this.IpaddressValue, "IpaddressValue");
            this.IpaddressValue.Name = "IpaddressValue";
            // 
            // SirialValue
            // 
            resources.ApplyResources(this.SirialValue, "SirialValue");
            this.SirialValue.Name = "SirialValue";
            // 
            // DescriptionValue
            // 
            resources.ApplyResources(this.DescriptionValue, "DescriptionValue");
            this.DescriptionValue.Name = "DescriptionValue";
            this.DescriptionValue.Validating += new System.ComponentModel.CancelEventHandler(this.DescriptionValue_Validating);
            this.DescriptionValue.Validated += new System.EventHandler(this.DescriptionValue_Validated);
            // 
            // UpdateButton
            // 
            resources.ApplyResources(this.UpdateButton, "UpdateButton");
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // line
            // 
            this.line.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            resources.ApplyResources(this.line, "line");
            this.line.Name = "line";
            // 
            // CloseButton
            // 
            this.CloseButton.CausesValidation = false;
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // UnSetWarnButton
            // 
            this.UnSetWarnButton.CausesValidation = false;
            resources.ApplyResources(this.UnSetWarnButton, "UnSetWarnButton");
            this.UnSetWarnButton.Name = "UnSetWarnButton";
            this.UnSetWarnButton.UseVisualStyleBackColor = true;
            this.UnSetWarnButton.Click += new System.EventHandler(this.UnSetWarnButton_Click);
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.StatusLabel, "StatusLabel");
            this.StatusLabel.Name = "StatusLabel";
            // 
            // StatusValue
            // 
            resources.ApplyResources(this.StatusValue, "StatusValue");
            this.StatusValue.Name = "StatusValue";
            // 
            // HiddenStatus
            // 
            resources.ApplyResources(this.HiddenStatus, "HiddenStatus");
            this.HiddenStatus.Name = "HiddenStatus";
            // 
            // HostNameLabel
            // 
            resources.ApplyResources(this.HostNameLabel, "HostNameLabel");
            this.HostNameLabel.Name = "HostNameLabel";
            // 
            // HostNameText
            // 
            resources.ApplyResources(this.HostNameText, "HostNameText");
            this.HostNameText.Name = "HostNameText";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // PropertyForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(this.HiddenStatus);
            this.Controls.Add(this.UnSetWarnButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.line);
            this.Controls.Add(this.UpdateButton);
            this.Controls.Add(this.DescriptionValue);
            this.Controls.Add(this.SirialValue);
            this.Controls.Add(this.IpaddressValue);
            this.Controls.Add(this.StatusValue);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.SirialNoLabel);
            this.Controls.Add(this.HostNameText);
            this.Controls.Add(this.HostNameLabel);
            this.Controls.Add(this.IpaddressLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertyForm";
            this.Load += new System.EventHandler(this.SetNasInfo);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label IpaddressLabel;
        private System.Windows.Forms.Label SirialNoLabel;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.Label IpaddressValue;
        private System.Windows.Forms.Label SirialValue;
        private System.Windows.Forms.TextBox DescriptionValue;
        private System.Windows.Forms.Button UpdateButton;
        private System.Windows.Forms.Label line;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button UnSetWarnButton;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Label StatusValue;
        private System.Windows.Forms.Label HiddenStatus;
        private System.Windows.Forms.Label HostNameLabel;
        private System.Windows.Forms.Label HostNameText;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}

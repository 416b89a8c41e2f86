namespace SettingForm {
    partial class PassCodeForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PassCodeForm));
            this.DecryptKeyLabel = new System.Windows.Forms.Label();
            this.DecryptKeyText = new System.Windows.Forms.TextBox();
            this.DecryptPassLabel = new System.Windows.Forms.Label();
            this.DecryptPassCodeResultLabel = new System.Windows.Forms.Label();
            this.DecryptButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.HiddenSirial = new System.Windows.Forms.Label();
            this.HostNameLabel = new System.Windows.Forms.Label();
            this.HostNameText = new System.Windows.Forms.Label();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.passCodeTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // DecryptKeyLabel
            // 
            resources.ApplyResources(this.DecryptKeyLabel, "DecryptKeyLabel");
            this.DecryptKeyLabel.Name = "DecryptKeyLabel";
            // 
            // DecryptKeyText
            // 
            resources.ApplyResources(this.DecryptKeyText, "DecryptKeyText");
            this.DecryptKeyText.Name = "DecryptKeyText";
            // 
            // DecryptPassLabel
            // 
            resources.ApplyResources(this.DecryptPassLabel, "DecryptPassLabel");
            this.DecryptPassLabel.Name = "DecryptPassLabel";
            // 
            // DecryptPassCodeResultLabel
            // 
            resources.ApplyResources(this.DecryptPassCodeResultLabel, "DecryptPassCodeResultLabel");
            this.DecryptPassCodeResultLabel.Name = "DecryptPassCodeResultLabel";
            // 
            // DecryptButton
            // 
            resources.ApplyResources(this.DecryptButton, "DecryptButton");
            this.DecryptButton.Name = "DecryptButton";
            this.DecryptButton.UseVisualStyleBackColor = true;
            this.DecryptButton.Click += new System.EventHandler(this.DecryptButton_Click);
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // HiddenSirial
            // 
            resources.ApplyResources(this.HiddenSirial, "HiddenSirial");
            this.HiddenSirial.Name = "HiddenSirial";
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
            // DescriptionLabel
            // 
            resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
            this.DescriptionLabel.Name = "DescriptionLabel";
            // 
            // passCodeTextBox
            // 
            resources.ApplyResources(this.passCodeTextBox, "passCodeTextBox");
            this.passCodeTextBox.Name = "passCodeTextBox";
            this.passCodeTextBox.ReadOnly = true;
            // 
            // PassCodeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.passCodeTextBox);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.DecryptButton);
            this.Controls.Add(this.DecryptPassCodeResultLabel);
            this.Controls.Add(this.HiddenSirial);
            this.Controls.Add(this.DecryptPassLabel);
            this.Controls.Add(this.DecryptKeyText);
            this.Controls.Add(this.HostNameText);
            this.Controls.Add(this.HostNameLabel);
            this.Controls.Add(this.DecryptKeyLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PassCodeForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label DecryptKeyLabel;
        private System.Windows.Forms.TextBox DecryptKeyText;
        private System.Windows.Forms.Label DecryptPassLabel;
        private System.Windows.Forms.Label DecryptPassCodeResultLabel;
        private System.Windows.Forms.Button DecryptButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label HiddenSirial;
        private System.Windows.Forms.Label HostNameLabel;
        private System.Windows.Forms.Label HostNameText;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.TextBox passCodeTextBox;
    }
}

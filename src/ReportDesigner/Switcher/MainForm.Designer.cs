namespace ReportDesigner.Switcher
{
    partial class MainForm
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
            this.captionLabel = new System.Windows.Forms.Label();
            this.rpxGroupBox = new System.Windows.Forms.GroupBox();
            this.rpxAr9RadioButton = new System.Windows.Forms.RadioButton();
            this.rpxAr10RadioButton = new System.Windows.Forms.RadioButton();
            this.rpxAr11RadioButton = new System.Windows.Forms.RadioButton();
            this.rdlxGroupBox = new System.Windows.Forms.GroupBox();
            this.rdlxAr9RadioButton = new System.Windows.Forms.RadioButton();
            this.rdlxAr10RadioButton = new System.Windows.Forms.RadioButton();
            this.rdlxAr11RadioButton = new System.Windows.Forms.RadioButton();
            this.detailsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.applyButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.rpxGroupBox.SuspendLayout();
            this.rdlxGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionLabel
            // 
            this.captionLabel.Location = new System.Drawing.Point(12, 9);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(356, 32);
            this.captionLabel.TabIndex = 0;
            // 
            // rpxGroupBox
            // 
            this.rpxGroupBox.Controls.Add(this.rpxAr9RadioButton);
            this.rpxGroupBox.Controls.Add(this.rpxAr10RadioButton);
            this.rpxGroupBox.Controls.Add(this.rpxAr11RadioButton);
            this.rpxGroupBox.Location = new System.Drawing.Point(12, 48);
            this.rpxGroupBox.Name = "rpxGroupBox";
            this.rpxGroupBox.Size = new System.Drawing.Size(175, 100);
            this.rpxGroupBox.TabIndex = 1;
            this.rpxGroupBox.TabStop = false;
            // 
            // rpxAr9RadioButton
            // 
            this.rpxAr9RadioButton.Location = new System.Drawing.Point(12, 20);
            this.rpxAr9RadioButton.Name = "rpxAr9RadioButton";
            this.rpxAr9RadioButton.Size = new System.Drawing.Size(150, 22);
            this.rpxAr9RadioButton.TabIndex = 0;
            // 
            // rpxAr10RadioButton
            // 
            this.rpxAr10RadioButton.Location = new System.Drawing.Point(12, 45);
            this.rpxAr10RadioButton.Name = "rpxAr10RadioButton";
            this.rpxAr10RadioButton.Size = new System.Drawing.Size(150, 22);
            this.rpxAr10RadioButton.TabIndex = 1;
            // 
            // rpxAr11RadioButton
            // 
            this.rpxAr11RadioButton.Location = new System.Drawing.Point(12, 70);
            this.rpxAr11RadioButton.Name = "rpxAr11RadioButton";
            this.rpxAr11RadioButton.Size = new System.Drawing.Size(150, 22);
            this.rpxAr11RadioButton.TabIndex = 2;
            // 
            // rdlxGroupBox
            // 
            this.rdlxGroupBox.Controls.Add(this.rdlxAr9RadioButton);
            this.rdlxGroupBox.Controls.Add(this.rdlxAr10RadioButton);
            this.rdlxGroupBox.Controls.Add(this.rdlxAr11RadioButton);
            this.rdlxGroupBox.Location = new System.Drawing.Point(193, 48);
            this.rdlxGroupBox.Name = "rdlxGroupBox";
            this.rdlxGroupBox.Size = new System.Drawing.Size(175, 100);
            this.rdlxGroupBox.TabIndex = 2;
            this.rdlxGroupBox.TabStop = false;
            // 
            // rdlxAr9RadioButton
            // 
            this.rdlxAr9RadioButton.Location = new System.Drawing.Point(12, 20);
            this.rdlxAr9RadioButton.Name = "rdlxAr9RadioButton";
            this.rdlxAr9RadioButton.Size = new System.Drawing.Size(150, 22);
            this.rdlxAr9RadioButton.TabIndex = 0;
            // 
            // rdlxAr10RadioButton
            // 
            this.rdlxAr10RadioButton.Location = new System.Drawing.Point(12, 45);
            this.rdlxAr10RadioButton.Name = "rdlxAr10RadioButton";
            this.rdlxAr10RadioButton.Size = new System.Drawing.Size(150, 22);
            this.rdlxAr10RadioButton.TabIndex = 1;
            // 
            // rdlxAr11RadioButton
            // 
            this.rdlxAr11RadioButton.Location = new System.Drawing.Point(12, 70);
            this.rdlxAr11RadioButton.Name = "rdlxAr11RadioButton";
            this.rdlxAr11RadioButton.Size = new System.Drawing.Size(150, 22);
            this.rdlxAr11RadioButton.TabIndex = 2;
            // 
            // detailsLinkLabel
            // 
            this.detailsLinkLabel.AutoSize = true;
            this.detailsLinkLabel.Location = new System.Drawing.Point(12, 163);
            this.detailsLinkLabel.Name = "detailsLinkLabel";
            this.detailsLinkLabel.TabIndex = 3;
            this.detailsLinkLabel.Visible = false;
            this.detailsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.detailsLinkLabel_LinkClicked);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(212, 185);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 4;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(293, 185);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 5;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // MainForm
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(380, 220);
            this.Controls.Add(this.captionLabel);
            this.Controls.Add(this.rpxGroupBox);
            this.Controls.Add(this.rdlxGroupBox);
            this.Controls.Add(this.detailsLinkLabel);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.rpxGroupBox.ResumeLayout(false);
            this.rdlxGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label captionLabel;
        private System.Windows.Forms.GroupBox rpxGroupBox;
        private System.Windows.Forms.RadioButton rpxAr9RadioButton;
        private System.Windows.Forms.RadioButton rpxAr10RadioButton;
        private System.Windows.Forms.RadioButton rpxAr11RadioButton;
        private System.Windows.Forms.GroupBox rdlxGroupBox;
        private System.Windows.Forms.RadioButton rdlxAr9RadioButton;
        private System.Windows.Forms.RadioButton rdlxAr10RadioButton;
        private System.Windows.Forms.RadioButton rdlxAr11RadioButton;
        private System.Windows.Forms.LinkLabel detailsLinkLabel;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button closeButton;
    }
}

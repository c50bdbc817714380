namespace TCSConfigurator.UI
{
    partial class MainForm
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
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonOpenSettings = new System.Windows.Forms.Button();
            this.buttonSaveSettings = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonUpdateFirmware = new System.Windows.Forms.Button();
            this.checkBoxEmptyUnit = new System.Windows.Forms.CheckBox();
            this.progressBarFirmware = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.generalSettings1 = new TCSConfigurator.UI.GeneralSettings();
            this.groupBoxFL = new System.Windows.Forms.GroupBox();
            this.wheelConfigFL = new TCSConfigurator.UI.WheelConfig();
            this.groupBoxFR = new System.Windows.Forms.GroupBox();
            this.wheelConfigFR = new TCSConfigurator.UI.WheelConfig();
            this.groupBoxRL = new System.Windows.Forms.GroupBox();
            this.wheelConfigRL = new TCSConfigurator.UI.WheelConfig();
            this.groupBoxRR = new System.Windows.Forms.GroupBox();
            this.wheelConfigRR = new TCSConfigurator.UI.WheelConfig();
            this.buttonCopyWheels = new System.Windows.Forms.Button();
            this.plot1 = new TCSConfigurator.UI.Plot();
            this.groupBoxFL.SuspendLayout();
            this.groupBoxFR.SuspendLayout();
            this.groupBoxRL.SuspendLayout();
            this.groupBoxRR.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(12, 12);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(100, 23);
            this.buttonRead.TabIndex = 0;
            this.buttonRead.Text = "Read from unit";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonWrite
            // 
            this.buttonWrite.Location = new System.Drawing.Point(118, 12);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Size = new System.Drawing.Size(100, 23);
            this.buttonWrite.TabIndex = 1;
            this.buttonWrite.Text = "Write to unit";
            this.buttonWrite.UseVisualStyleBackColor = true;
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // buttonOpenSettings
            // 
            this.buttonOpenSettings.Location = new System.Drawing.Point(224, 12);
            this.buttonOpenSettings.Name = "buttonOpenSettings";
            this.buttonOpenSettings.Size = new System.Drawing.Size(100, 23);
            this.buttonOpenSettings.TabIndex = 2;
            this.buttonOpenSettings.Text = "Open settings...";
            this.buttonOpenSettings.UseVisualStyleBackColor = true;
            this.buttonOpenSettings.Click += new System.EventHandler(this.buttonOpenSettings_Click);
            // 
            // buttonSaveSettings
            // 
            this.buttonSaveSettings.Location = new System.Drawing.Point(330, 12);
            this.buttonSaveSettings.Name = "buttonSaveSettings";
            this.buttonSaveSettings.Size = new System.Drawing.Size(100, 23);
            this.buttonSaveSettings.TabIndex = 3;
            this.buttonSaveSettings.Text = "Save settings...";
            this.buttonSaveSettings.UseVisualStyleBackColor = true;
            this.buttonSaveSettings.Click += new System.EventHandler(this.buttonSaveSettings_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(436, 12);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(100, 23);
            this.buttonReset.TabIndex = 4;
            this.buttonReset.Text = "Reset unit";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonUpdateFirmware
            // 
            this.buttonUpdateFirmware.Location = new System.Drawing.Point(542, 12);
            this.buttonUpdateFirmware.Name = "buttonUpdateFirmware";
            this.buttonUpdateFirmware.Size = new System.Drawing.Size(110, 23);
            this.buttonUpdateFirmware.TabIndex = 5;
            this.buttonUpdateFirmware.Text = "Update firmware...";
            this.buttonUpdateFirmware.UseVisualStyleBackColor = true;
            this.buttonUpdateFirmware.Click += new System.EventHandler(this.buttonUpdateFirmware_Click);
            // 
            // checkBoxEmptyUnit
            // 
            this.checkBoxEmptyUnit.AutoSize = true;
            this.checkBoxEmptyUnit.Location = new System.Drawing.Point(658, 16);
            this.checkBoxEmptyUnit.Name = "checkBoxEmptyUnit";
            this.checkBoxEmptyUnit.Size = new System.Drawing.Size(77, 17);
            this.checkBoxEmptyUnit.TabIndex = 6;
            this.checkBoxEmptyUnit.Text = "Empty unit";
            this.checkBoxEmptyUnit.UseVisualStyleBackColor = true;
            // 
            // progressBarFirmware
            // 
            this.progressBarFirmware.Location = new System.Drawing.Point(750, 12);
            this.progressBarFirmware.Name = "progressBarFirmware";
            this.progressBarFirmware.Size = new System.Drawing.Size(150, 23);
            this.progressBarFirmware.TabIndex = 7;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(906, 17);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(0, 13);
            this.labelStatus.TabIndex = 8;
            // 
            // generalSettings1
            // 
            this.generalSettings1.Location = new System.Drawing.Point(12, 48);
            this.generalSettings1.Name = "generalSettings1";
            this.generalSettings1.TabIndex = 9;
            // 
            // groupBoxFL
            // 
            this.groupBoxFL.Controls.Add(this.wheelConfigFL);
            this.groupBoxFL.Location = new System.Drawing.Point(180, 48);
            this.groupBoxFL.Name = "groupBoxFL";
            this.groupBoxFL.Size = new System.Drawing.Size(190, 100);
            this.groupBoxFL.TabIndex = 10;
            this.groupBoxFL.TabStop = false;
            this.groupBoxFL.Text = "Front left";
            // 
            // wheelConfigFL
            // 
            this.wheelConfigFL.Location = new System.Drawing.Point(8, 18);
            this.wheelConfigFL.Name = "wheelConfigFL";
            this.wheelConfigFL.TabIndex = 0;
            this.wheelConfigFL.WheelLocation = TCSConfigurator.Logic.WheelLocation.FL;
            // 
            // groupBoxFR
            // 
            this.groupBoxFR.Controls.Add(this.wheelConfigFR);
            this.groupBoxFR.Location = new System.Drawing.Point(180, 154);
            this.groupBoxFR.Name = "groupBoxFR";
            this.groupBoxFR.Size = new System.Drawing.Size(190, 100);
            this.groupBoxFR.TabIndex = 11;
            this.groupBoxFR.TabStop = false;
            this.groupBoxFR.Text = "Front right";
            // 
            // wheelConfigFR
            // 
            this.wheelConfigFR.Location = new System.Drawing.Point(8, 18);
            this.wheelConfigFR.Name = "wheelConfigFR";
            this.wheelConfigFR.TabIndex = 0;
            this.wheelConfigFR.WheelLocation = TCSConfigurator.Logic.WheelLocation.FR;
            // 
            // groupBoxRL
            // 
            this.groupBoxRL.Controls.Add(this.wheelConfigRL);
            this.groupBoxRL.Location = new System.Drawing.Point(180, 260);
            this.groupBoxRL.Name = "groupBoxRL";
            this.groupBoxRL.Size = new System.Drawing.Size(190, 100);
            this.groupBoxRL.TabIndex = 12;
            this.groupBoxRL.TabStop = false;
            this.groupBoxRL.Text = "Rear left";
            // 
            // wheelConfigRL
            // 
            this.wheelConfigRL.Location = new System.Drawing.Point(8, 18);
            this.wheelConfigRL.Name = "wheelConfigRL";
            this.wheelConfigRL.TabIndex = 0;
            this.wheelConfigRL.WheelLocation = TCSConfigurator.Logic.WheelLocation.RL;
            // 
            // groupBoxRR
            // 
            this.groupBoxRR.Controls.Add(this.wheelConfigRR);
            this.groupBoxRR.Location = new System.Drawing.Point(180, 366);
            this.groupBoxRR.Name = "groupBoxRR";
            this.groupBoxRR.Size = new System.Drawing.Size(190, 100);
            this.groupBoxRR.TabIndex = 13;
            this.groupBoxRR.TabStop = false;
            this.groupBoxRR.Text = "Rear right";
            // 
            // wheelConfigRR
            // 
            this.wheelConfigRR.Location = new System.Drawing.Point(8, 18);
            this.wheelConfigRR.Name = "wheelConfigRR";
            this.wheelConfigRR.TabIndex = 0;
            this.wheelConfigRR.WheelLocation = TCSConfigurator.Logic.WheelLocation.RR;
            // 
            // buttonCopyWheels
            // 
            this.buttonCopyWheels.Location = new System.Drawing.Point(180, 472);
            this.buttonCopyWheels.Name = "buttonCopyWheels";
            this.buttonCopyWheels.Size = new System.Drawing.Size(190, 23);
            this.buttonCopyWheels.TabIndex = 14;
            this.buttonCopyWheels.Text = "Copy front left to all wheels";
            this.buttonCopyWheels.UseVisualStyleBackColor = true;
            this.buttonCopyWheels.Click += new System.EventHandler(this.buttonCopyWheels_Click);
            // 
            // plot1
            // 
            this.plot1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plot1.Location = new System.Drawing.Point(384, 48);
            this.plot1.Name = "plot1";
            this.plot1.Size = new System.Drawing.Size(754, 580);
            this.plot1.TabIndex = 15;
            this.plot1.EnableLogChanged += new System.EventHandler(this.plot1_EnableLogChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1150, 640);
            this.Controls.Add(this.plot1);
            this.Controls.Add(this.buttonCopyWheels);
            this.Controls.Add(this.groupBoxRR);
            this.Controls.Add(this.groupBoxRL);
            this.Controls.Add(this.groupBoxFR);
            this.Controls.Add(this.groupBoxFL);
            this.Controls.Add(this.generalSettings1);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBarFirmware);
            this.Controls.Add(this.checkBoxEmptyUnit);
            this.Controls.Add(this.buttonUpdateFirmware);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonSaveSettings);
            this.Controls.Add(this.buttonOpenSettings);
            this.Controls.Add(this.buttonWrite);
            this.Controls.Add(this.buttonRead);
            this.Name = "MainForm";
            this.Text = "TCSConfigurator";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.groupBoxFL.ResumeLayout(false);
            this.groupBoxFR.ResumeLayout(false);
            this.groupBoxRL.ResumeLayout(false);
            this.groupBoxRR.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Button buttonWrite;
        private System.Windows.Forms.Button buttonOpenSettings;
        private System.Windows.Forms.Button buttonSaveSettings;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Button buttonUpdateFirmware;
        private System.Windows.Forms.CheckBox checkBoxEmptyUnit;
        private System.Windows.Forms.ProgressBar progressBarFirmware;
        private System.Windows.Forms.Label labelStatus;
        private TCSConfigurator.UI.GeneralSettings generalSettings1;
        private System.Windows.Forms.GroupBox groupBoxFL;
        private TCSConfigurator.UI.WheelConfig wheelConfigFL;
        private System.Windows.Forms.GroupBox groupBoxFR;
        private TCSConfigurator.UI.WheelConfig wheelConfigFR;
        private System.Windows.Forms.GroupBox groupBoxRL;
        private TCSConfigurator.UI.WheelConfig wheelConfigRL;
        private System.Windows.Forms.GroupBox groupBoxRR;
        private TCSConfigurator.UI.WheelConfig wheelConfigRR;
        private System.Windows.Forms.Button buttonCopyWheels;
        private TCSConfigurator.UI.Plot plot1;
    }
}

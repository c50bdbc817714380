namespace TCSConfigurator.UI
{
    partial class GeneralSettings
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettings));
            this.labelMinRpm = new System.Windows.Forms.Label();
            this.nudMinRPM = new System.Windows.Forms.NumericUpDown();
            this.nudLaunchRPM = new System.Windows.Forms.NumericUpDown();
            this.labelLaunchRpm = new System.Windows.Forms.Label();
            this.nudFSRPM = new System.Windows.Forms.NumericUpDown();
            this.labelFSRpm = new System.Windows.Forms.Label();
            this.nudEventsPerRev = new System.Windows.Forms.NumericUpDown();
            this.labelEventsPerRev = new System.Windows.Forms.Label();
            this.nudMinSpeed = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.nudMinSlip = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nudMaxSlip = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxEnableLC = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableFS = new System.Windows.Forms.CheckBox();
            this.nudAfterLaunchRPM = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cbInvertTcsOutput = new System.Windows.Forms.CheckBox();
            this.nudClutchReleaseDelay = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nudMaxTCSFuelCut = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.cbAntiTheftEnabled = new System.Windows.Forms.CheckBox();
            this.cbIsFrontWheelDrive = new System.Windows.Forms.CheckBox();
            this.cmbClutchConfig = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.nudIgnoreInj = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.cbOutputEmuPWM = new System.Windows.Forms.CheckBox();
            this.cbFSLCAlwaysOn = new System.Windows.Forms.CheckBox();
            this.nudMaxRPMFuelCut = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinRPM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLaunchRPM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFSRPM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEventsPerRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinSlip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSlip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAfterLaunchRPM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClutchReleaseDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTCSFuelCut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIgnoreInj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxRPMFuelCut)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMinRpm
            // 
            this.labelMinRpm.AutoSize = true;
            this.labelMinRpm.Location = new System.Drawing.Point(0, 2);
            this.labelMinRpm.Name = "labelMinRpm";
            this.labelMinRpm.Size = new System.Drawing.Size(81, 13);
            this.labelMinRpm.TabIndex = 0;
            this.labelMinRpm.Text = "Activation RPM";
            this.toolTip1.SetToolTip(this.labelMinRpm, "Minimum RPM, below which TCS is completely off");
            // 
            // nudMinRPM
            // 
            this.nudMinRPM.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudMinRPM.Location = new System.Drawing.Point(87, 0);
            this.nudMinRPM.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.nudMinRPM.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMinRPM.Name = "nudMinRPM";
            this.nudMinRPM.Size = new System.Drawing.Size(60, 20);
            this.nudMinRPM.TabIndex = 1;
            this.toolTip1.SetToolTip(this.nudMinRPM, "Minimum RPM, below which TCS is completely off");
            this.nudMinRPM.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // nudLaunchRPM
            // 
            this.nudLaunchRPM.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudLaunchRPM.Location = new System.Drawing.Point(87, 179);
            this.nudLaunchRPM.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.nudLaunchRPM.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLaunchRPM.Name = "nudLaunchRPM";
            this.nudLaunchRPM.Size = new System.Drawing.Size(60, 20);
            this.nudLaunchRPM.TabIndex = 3;
            this.toolTip1.SetToolTip(this.nudLaunchRPM, "RPM limit when LC active");
            this.nudLaunchRPM.Value = new decimal(new int[] {
            3500,
            0,
            0,
            0});
            // 
            // labelLaunchRpm
            // 
            this.labelLaunchRpm.AutoSize = true;
            this.labelLaunchRpm.Location = new System.Drawing.Point(1, 181);
            this.labelLaunchRpm.Name = "labelLaunchRpm";
            this.labelLaunchRpm.Size = new System.Drawing.Size(47, 13);
            this.labelLaunchRpm.TabIndex = 2;
            this.labelLaunchRpm.Text = "LC RPM";
            this.toolTip1.SetToolTip(this.labelLaunchRpm, "RPM limit when LC active");
            // 
            // nudFSRPM
            // 
            this.nudFSRPM.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudFSRPM.Location = new System.Drawing.Point(87, 226);
            this.nudFSRPM.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.nudFSRPM.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudFSRPM.Name = "nudFSRPM";
            this.nudFSRPM.Size = new System.Drawing.Size(60, 20);
            this.nudFSRPM.TabIndex = 5;
            this.toolTip1.SetToolTip(this.nudFSRPM, "RPM limit when FlatShift active");
            this.nudFSRPM.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // labelFSRpm
            // 
            this.labelFSRpm.AutoSize = true;
            this.labelFSRpm.Location = new System.Drawing.Point(1, 228);
            this.labelFSRpm.Name = "labelFSRpm";
            this.labelFSRpm.Size = new System.Drawing.Size(72, 13);
            this.labelFSRpm.TabIndex = 4;
            this.labelFSRpm.Text = "FlatShift RPM";
            this.toolTip1.SetToolTip(this.labelFSRpm, "RPM limit when FlatShift active");
            // 
            // nudEventsPerRev
            // 
            this.nudEventsPerRev.Location = new System.Drawing.Point(87, 80);
            this.nudEventsPerRev.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.nudEventsPerRev.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudEventsPerRev.Name = "nudEventsPerRev";
            this.nudEventsPerRev.Size = new System.Drawing.Size(60, 20);
            this.nudEventsPerRev.TabIndex = 7;
            this.toolTip1.SetToolTip(this.nudEventsPerRev, "For full sequential injection set 1, otherwise set so that calculated RPM matches" +
        " real value");
            this.nudEventsPerRev.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelEventsPerRev
            // 
            this.labelEventsPerRev.AutoSize = true;
            this.labelEventsPerRev.Location = new System.Drawing.Point(0, 82);
            this.labelEventsPerRev.Name = "labelEventsPerRev";
            this.labelEventsPerRev.Size = new System.Drawing.Size(65, 13);
            this.labelEventsPerRev.TabIndex = 6;
            this.labelEventsPerRev.Text = "RPM divider";
            this.toolTip1.SetToolTip(this.labelEventsPerRev, "For full sequential injection set 1, otherwise set so that calculated RPM matches" +
        " real value");
            // 
            // nudMinSpeed
            // 
            this.nudMinSpeed.Location = new System.Drawing.Point(101, 25);
            this.nudMinSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudMinSpeed.Name = "nudMinSpeed";
            this.nudMinSpeed.Size = new System.Drawing.Size(46, 20);
            this.nudMinSpeed.TabIndex = 9;
            this.toolTip1.SetToolTip(this.nudMinSpeed, "Below this speed (km/h) TCS is off. Only RPM limits (FS,LC,StartRPM) will be used" +
        ".");
            this.nudMinSpeed.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Activation speed";
            this.toolTip1.SetToolTip(this.label1, "Below this speed (km/h) TCS is off. Only RPM limits (FS,LC,StartRPM) will be used" +
        ".");
            // 
            // nudMinSlip
            // 
            this.nudMinSlip.Location = new System.Drawing.Point(97, 107);
            this.nudMinSlip.Name = "nudMinSlip";
            this.nudMinSlip.Size = new System.Drawing.Size(50, 20);
            this.nudMinSlip.TabIndex = 12;
            this.toolTip1.SetToolTip(this.nudMinSlip, "Minimum Slip where TCS will start working. To disable TCS select \"0\"");
            this.nudMinSlip.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudMinSlip.ValueChanged += new System.EventHandler(this.nudMinSlip_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 109);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Activation Slip (%)";
            this.toolTip1.SetToolTip(this.label2, "Minimum Slip where TCS will start working. To disable TCS select \"0\"");
            // 
            // nudMaxSlip
            // 
            this.nudMaxSlip.Location = new System.Drawing.Point(97, 132);
            this.nudMaxSlip.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxSlip.Name = "nudMaxSlip";
            this.nudMaxSlip.Size = new System.Drawing.Size(50, 20);
            this.nudMaxSlip.TabIndex = 14;
            this.toolTip1.SetToolTip(this.nudMaxSlip, "Maximum allowable slip. When this slip is reached, all injections will be cut.");
            this.nudMaxSlip.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 134);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Max. Slip (%)";
            this.toolTip1.SetToolTip(this.label3, "Maximum allowable slip. When this slip is reached, all injections will be cut.");
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // checkBoxEnableLC
            // 
            this.checkBoxEnableLC.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxEnableLC.Location = new System.Drawing.Point(0, 158);
            this.checkBoxEnableLC.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.checkBoxEnableLC.Name = "checkBoxEnableLC";
            this.checkBoxEnableLC.Size = new System.Drawing.Size(147, 17);
            this.checkBoxEnableLC.TabIndex = 18;
            this.checkBoxEnableLC.Text = "Enable LC      ";
            this.toolTip1.SetToolTip(this.checkBoxEnableLC, "Enable LaunchControl");
            this.checkBoxEnableLC.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableFS
            // 
            this.checkBoxEnableFS.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxEnableFS.Location = new System.Drawing.Point(0, 205);
            this.checkBoxEnableFS.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.checkBoxEnableFS.Name = "checkBoxEnableFS";
            this.checkBoxEnableFS.Size = new System.Drawing.Size(147, 17);
            this.checkBoxEnableFS.TabIndex = 19;
            this.checkBoxEnableFS.Text = "Enable FS";
            this.toolTip1.SetToolTip(this.checkBoxEnableFS, "Enable FlatShit");
            this.checkBoxEnableFS.UseVisualStyleBackColor = true;
            // 
            // nudAfterLaunchRPM
            // 
            this.nudAfterLaunchRPM.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudAfterLaunchRPM.Location = new System.Drawing.Point(87, 53);
            this.nudAfterLaunchRPM.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.nudAfterLaunchRPM.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudAfterLaunchRPM.Name = "nudAfterLaunchRPM";
            this.nudAfterLaunchRPM.Size = new System.Drawing.Size(60, 20);
            this.nudAfterLaunchRPM.TabIndex = 21;
            this.toolTip1.SetToolTip(this.nudAfterLaunchRPM, "RPM limit before reaching activation speed");
            this.nudAfterLaunchRPM.Value = new decimal(new int[] {
            3500,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Start RPM";
            this.toolTip1.SetToolTip(this.label4, "RPM limit before reaching activation speed");
            // 
            // cbInvertTcsOutput
            // 
            this.cbInvertTcsOutput.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbInvertTcsOutput.Location = new System.Drawing.Point(0, 276);
            this.cbInvertTcsOutput.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbInvertTcsOutput.Name = "cbInvertTcsOutput";
            this.cbInvertTcsOutput.Size = new System.Drawing.Size(147, 17);
            this.cbInvertTcsOutput.TabIndex = 23;
            this.cbInvertTcsOutput.Text = "Invert LED output";
            this.toolTip1.SetToolTip(this.cbInvertTcsOutput, "Invert LED output");
            this.cbInvertTcsOutput.UseVisualStyleBackColor = true;
            // 
            // nudClutchReleaseDelay
            // 
            this.nudClutchReleaseDelay.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudClutchReleaseDelay.Location = new System.Drawing.Point(87, 296);
            this.nudClutchReleaseDelay.Maximum = new decimal(new int[] {
            2550,
            0,
            0,
            0});
            this.nudClutchReleaseDelay.Name = "nudClutchReleaseDelay";
            this.nudClutchReleaseDelay.Size = new System.Drawing.Size(60, 20);
            this.nudClutchReleaseDelay.TabIndex = 25;
            this.toolTip1.SetToolTip(this.nudClutchReleaseDelay, "TCS will be inactive for number of [ms] after clutch release");
            this.nudClutchReleaseDelay.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 298);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "Clutch Delay ms";
            this.toolTip1.SetToolTip(this.label5, "TCS will be inactive for number of [ms] after clutch release");
            // 
            // nudMaxTCSFuelCut
            // 
            this.nudMaxTCSFuelCut.Location = new System.Drawing.Point(87, 348);
            this.nudMaxTCSFuelCut.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxTCSFuelCut.Name = "nudMaxTCSFuelCut";
            this.nudMaxTCSFuelCut.Size = new System.Drawing.Size(60, 20);
            this.nudMaxTCSFuelCut.TabIndex = 27;
            this.toolTip1.SetToolTip(this.nudMaxTCSFuelCut, "Maximum % fuel cut for slip control");
            this.nudMaxTCSFuelCut.Value = new decimal(new int[] {
            73,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0, 350);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 13);
            this.label6.TabIndex = 26;
            this.label6.Text = "Max slip fuel cut";
            this.toolTip1.SetToolTip(this.label6, "Maximum % fuel cut for slip control");
            // 
            // cbAntiTheftEnabled
            // 
            this.cbAntiTheftEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbAntiTheftEnabled.Location = new System.Drawing.Point(-1, 399);
            this.cbAntiTheftEnabled.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbAntiTheftEnabled.Name = "cbAntiTheftEnabled";
            this.cbAntiTheftEnabled.Size = new System.Drawing.Size(147, 17);
            this.cbAntiTheftEnabled.TabIndex = 28;
            this.cbAntiTheftEnabled.Text = "AntiTheftEnabled";
            this.toolTip1.SetToolTip(this.cbAntiTheftEnabled, "If enabled, then clutch has to be pressed 3 times in 3seconds after ignition is s" +
        "tarted. Otherwise injectors won\'t be working");
            this.cbAntiTheftEnabled.UseVisualStyleBackColor = true;
            // 
            // cbIsFrontWheelDrive
            // 
            this.cbIsFrontWheelDrive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbIsFrontWheelDrive.Location = new System.Drawing.Point(-1, 422);
            this.cbIsFrontWheelDrive.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbIsFrontWheelDrive.Name = "cbIsFrontWheelDrive";
            this.cbIsFrontWheelDrive.Size = new System.Drawing.Size(147, 17);
            this.cbIsFrontWheelDrive.TabIndex = 29;
            this.cbIsFrontWheelDrive.Text = "Is FWD";
            this.toolTip1.SetToolTip(this.cbIsFrontWheelDrive, "Select for Front Wheel Drive cars, leave empty for Rear Wheel Drive cars");
            this.cbIsFrontWheelDrive.UseVisualStyleBackColor = true;
            // 
            // cmbClutchConfig
            // 
            this.cmbClutchConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClutchConfig.FormattingEnabled = true;
            this.cmbClutchConfig.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cmbClutchConfig.Location = new System.Drawing.Point(88, 321);
            this.cmbClutchConfig.Name = "cmbClutchConfig";
            this.cmbClutchConfig.Size = new System.Drawing.Size(59, 21);
            this.cmbClutchConfig.TabIndex = 30;
            this.toolTip1.SetToolTip(this.cmbClutchConfig, resources.GetString("cmbClutchConfig.ToolTip"));
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 324);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 13);
            this.label7.TabIndex = 31;
            this.label7.Text = "Clutch config";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // nudIgnoreInj
            // 
            this.nudIgnoreInj.DecimalPlaces = 1;
            this.nudIgnoreInj.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudIgnoreInj.Location = new System.Drawing.Point(87, 442);
            this.nudIgnoreInj.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudIgnoreInj.Name = "nudIgnoreInj";
            this.nudIgnoreInj.Size = new System.Drawing.Size(60, 20);
            this.nudIgnoreInj.TabIndex = 33;
            this.toolTip1.SetToolTip(this.nudIgnoreInj, "Ignore injections shorter than indicated time for RPM calculation");
            this.nudIgnoreInj.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(1, 444);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 13);
            this.label8.TabIndex = 32;
            this.label8.Text = "Ignore inj. [ms]";
            this.toolTip1.SetToolTip(this.label8, "Ignore injections shorter than indicated time for RPM calculation");
            // 
            // cbOutputEmuPWM
            // 
            this.cbOutputEmuPWM.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbOutputEmuPWM.Location = new System.Drawing.Point(-1, 468);
            this.cbOutputEmuPWM.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbOutputEmuPWM.Name = "cbOutputEmuPWM";
            this.cbOutputEmuPWM.Size = new System.Drawing.Size(147, 17);
            this.cbOutputEmuPWM.TabIndex = 34;
            this.cbOutputEmuPWM.Text = "Output for EMU";
            this.toolTip1.SetToolTip(this.cbOutputEmuPWM, "Configures clutch input as output for EMU signal. Allows to use EMU built in tract" +
        "ion control");
            this.cbOutputEmuPWM.UseVisualStyleBackColor = true;
            // 
            // cbFSLCAlwaysOn
            // 
            this.cbFSLCAlwaysOn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbFSLCAlwaysOn.Location = new System.Drawing.Point(0, 252);
            this.cbFSLCAlwaysOn.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cbFSLCAlwaysOn.Name = "cbFSLCAlwaysOn";
            this.cbFSLCAlwaysOn.Size = new System.Drawing.Size(147, 17);
            this.cbFSLCAlwaysOn.TabIndex = 35;
            this.cbFSLCAlwaysOn.Text = "LS/FS always on";
            this.toolTip1.SetToolTip(this.cbFSLCAlwaysOn, "FlatShift and LaunchControl will be always on (even with TCS pot in off position)" +
        "");
            this.cbFSLCAlwaysOn.UseVisualStyleBackColor = true;
            // 
            // nudMaxRPMFuelCut
            // 
            this.nudMaxRPMFuelCut.Location = new System.Drawing.Point(87, 373);
            this.nudMaxRPMFuelCut.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxRPMFuelCut.Name = "nudMaxRPMFuelCut";
            this.nudMaxRPMFuelCut.Size = new System.Drawing.Size(60, 20);
            this.nudMaxRPMFuelCut.TabIndex = 37;
            this.toolTip1.SetToolTip(this.nudMaxRPMFuelCut, "Maximum % fuel cut for RPM control");
            this.nudMaxRPMFuelCut.Value = new decimal(new int[] {
            85,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0, 375);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(92, 13);
            this.label9.TabIndex = 36;
            this.label9.Text = "Max RPM fuel cut";
            this.toolTip1.SetToolTip(this.label9, "Maximum % fuel cut for RPM control");
            // 
            // GeneralSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nudMaxRPMFuelCut);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cbFSLCAlwaysOn);
            this.Controls.Add(this.cbOutputEmuPWM);
            this.Controls.Add(this.nudIgnoreInj);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbClutchConfig);
            this.Controls.Add(this.cbIsFrontWheelDrive);
            this.Controls.Add(this.cbAntiTheftEnabled);
            this.Controls.Add(this.nudMaxTCSFuelCut);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.nudClutchReleaseDelay);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbInvertTcsOutput);
            this.Controls.Add(this.nudAfterLaunchRPM);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.checkBoxEnableFS);
            this.Controls.Add(this.checkBoxEnableLC);
            this.Controls.Add(this.nudMaxSlip);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudMinSlip);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudMinSpeed);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudEventsPerRev);
            this.Controls.Add(this.labelEventsPerRev);
            this.Controls.Add(this.nudFSRPM);
            this.Controls.Add(this.labelFSRpm);
            this.Controls.Add(this.nudLaunchRPM);
            this.Controls.Add(this.labelLaunchRpm);
            this.Controls.Add(this.nudMinRPM);
            this.Controls.Add(this.labelMinRpm);
            this.Name = "GeneralSettings";
            this.Size = new System.Drawing.Size(154, 504);
            ((System.ComponentModel.ISupportInitialize)(this.nudMinRPM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLaunchRPM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFSRPM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEventsPerRev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinSlip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSlip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAfterLaunchRPM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClutchReleaseDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTCSFuelCut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIgnoreInj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxRPMFuelCut)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelMinRpm;
        private System.Windows.Forms.NumericUpDown nudMinRPM;
        private System.Windows.Forms.NumericUpDown nudLaunchRPM;
        private System.Windows.Forms.Label labelLaunchRpm;
        private System.Windows.Forms.NumericUpDown nudFSRPM;
        private System.Windows.Forms.Label labelFSRpm;
        private System.Windows.Forms.NumericUpDown nudEventsPerRev;
        private System.Windows.Forms.Label labelEventsPerRev;
        private System.Windows.Forms.NumericUpDown nudMinSpeed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudMinSlip;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudMaxSlip;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxEnableLC;
        private System.Windows.Forms.CheckBox checkBoxEnableFS;
        private System.Windows.Forms.NumericUpDown nudAfterLaunchRPM;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbInvertTcsOutput;
        private System.Windows.Forms.NumericUpDown nudClutchReleaseDelay;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudMaxTCSFuelCut;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbAntiTheftEnabled;
        private System.Windows.Forms.CheckBox cbIsFrontWheelDrive;
        private System.Windows.Forms.ComboBox cmbClutchConfig;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudIgnoreInj;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox cbOutputEmuPWM;
        private System.Windows.Forms.CheckBox cbFSLCAlwaysOn;
        private System.Windows.Forms.NumericUpDown nudMaxRPMFuelCut;
        private System.Windows.Forms.Label label9;
    }
}

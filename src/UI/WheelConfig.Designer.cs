namespace TCSConfigurator.UI
{
    partial class WheelConfig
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
            this.labelSize = new System.Windows.Forms.Label();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.nudProfile = new System.Windows.Forms.NumericUpDown();
            this.nudDiameter = new System.Windows.Forms.NumericUpDown();
            this.labelRollout = new System.Windows.Forms.Label();
            this.textBoxRollout = new System.Windows.Forms.TextBox();
            this.labelAbsToothCount = new System.Windows.Forms.Label();
            this.nudToothCount = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToothCount)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSize
            // 
            this.labelSize.AutoSize = true;
            this.labelSize.Location = new System.Drawing.Point(0, 0);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(27, 13);
            this.labelSize.TabIndex = 0;
            this.labelSize.Text = "Size";
            // 
            // nudWidth
            // 
            this.nudWidth.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudWidth.Location = new System.Drawing.Point(34, 0);
            this.nudWidth.Maximum = new decimal(new int[] { 355, 0, 0, 0 });
            this.nudWidth.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(42, 20);
            this.nudWidth.TabIndex = 1;
            this.nudWidth.Value = new decimal(new int[] { 195, 0, 0, 0 });
            this.nudWidth.ValueChanged += new System.EventHandler(this.nudWidth_ValueChanged);
            // 
            // nudProfile
            // 
            this.nudProfile.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudProfile.Location = new System.Drawing.Point(82, 0);
            this.nudProfile.Maximum = new decimal(new int[] { 105, 0, 0, 0 });
            this.nudProfile.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudProfile.Name = "nudProfile";
            this.nudProfile.Size = new System.Drawing.Size(42, 20);
            this.nudProfile.TabIndex = 2;
            this.nudProfile.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.nudProfile.ValueChanged += new System.EventHandler(this.nudProfile_ValueChanged);
            // 
            // nudDiameter
            // 
            this.nudDiameter.Location = new System.Drawing.Point(130, 0);
            this.nudDiameter.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            this.nudDiameter.Minimum = new decimal(new int[] { 12, 0, 0, 0 });
            this.nudDiameter.Name = "nudDiameter";
            this.nudDiameter.Size = new System.Drawing.Size(42, 20);
            this.nudDiameter.TabIndex = 3;
            this.nudDiameter.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.nudDiameter.ValueChanged += new System.EventHandler(this.nudDiameter_ValueChanged);
            // 
            // labelRollout
            // 
            this.labelRollout.AutoSize = true;
            this.labelRollout.Location = new System.Drawing.Point(0, 28);
            this.labelRollout.Name = "labelRollout";
            this.labelRollout.Size = new System.Drawing.Size(63, 13);
            this.labelRollout.TabIndex = 4;
            this.labelRollout.Text = "Rollout (cm)";
            // 
            // textBoxRollout
            // 
            this.textBoxRollout.Location = new System.Drawing.Point(70, 28);
            this.textBoxRollout.Name = "textBoxRollout";
            this.textBoxRollout.ReadOnly = true;
            this.textBoxRollout.Size = new System.Drawing.Size(99, 20);
            this.textBoxRollout.TabIndex = 5;
            // 
            // labelAbsToothCount
            // 
            this.labelAbsToothCount.AutoSize = true;
            this.labelAbsToothCount.Location = new System.Drawing.Point(3, 58);
            this.labelAbsToothCount.Name = "labelAbsToothCount";
            this.labelAbsToothCount.Size = new System.Drawing.Size(85, 13);
            this.labelAbsToothCount.TabIndex = 6;
            this.labelAbsToothCount.Text = "ABS tooth count";
            // 
            // nudToothCount
            // 
            this.nudToothCount.Location = new System.Drawing.Point(94, 54);
            this.nudToothCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudToothCount.Name = "nudToothCount";
            this.nudToothCount.Size = new System.Drawing.Size(42, 20);
            this.nudToothCount.TabIndex = 7;
            this.nudToothCount.Value = new decimal(new int[] { 29, 0, 0, 0 });
            // 
            // WheelConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nudToothCount);
            this.Controls.Add(this.labelAbsToothCount);
            this.Controls.Add(this.textBoxRollout);
            this.Controls.Add(this.labelRollout);
            this.Controls.Add(this.nudDiameter);
            this.Controls.Add(this.nudProfile);
            this.Controls.Add(this.nudWidth);
            this.Controls.Add(this.labelSize);
            this.Name = "WheelConfig";
            this.Size = new System.Drawing.Size(172, 79);
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToothCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.NumericUpDown nudProfile;
        private System.Windows.Forms.NumericUpDown nudDiameter;
        private System.Windows.Forms.Label labelRollout;
        private System.Windows.Forms.TextBox textBoxRollout;
        private System.Windows.Forms.Label labelAbsToothCount;
        private System.Windows.Forms.NumericUpDown nudToothCount;
    }
}

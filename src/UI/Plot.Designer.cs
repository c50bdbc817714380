using System.Windows.Forms;
namespace TCSConfigurator.UI
{
    partial class Plot
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The logger outlives this control, so it must not keep calling it.
            TCSConfigurator.Logic.Logger.Instance.EnableLoggingChanged -= Instance_EnableLoggingChanged;
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Plot));
          this.hScrollBar1 = new HScrollBar();
          this.graphControls = new System.Windows.Forms.Panel();
          this.buttonEnableLogging = new System.Windows.Forms.Button();
          this.imageList1 = new System.Windows.Forms.ImageList(this.components);
          this.buttonOpenLog = new System.Windows.Forms.Button();
          this.buttonZoomIn = new System.Windows.Forms.Button();
          this.buttonZoomOut = new System.Windows.Forms.Button();
          this.plotInner1 = new TCSConfigurator.UI.PlotInner();
          this.graphControls.SuspendLayout();
          this.SuspendLayout();
          // 
          // hScrollBar1
          // 
          this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.hScrollBar1.Location = new System.Drawing.Point(0, 559);
          this.hScrollBar1.Maximum = 1000;
          this.hScrollBar1.Name = "hScrollBar1";
          this.hScrollBar1.Size = new System.Drawing.Size(946, 17);
          this.hScrollBar1.TabIndex = 0;
          this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
          // 
          // graphControls
          // 
          this.graphControls.Controls.Add(this.buttonEnableLogging);
          this.graphControls.Controls.Add(this.buttonOpenLog);
          this.graphControls.Controls.Add(this.buttonZoomIn);
          this.graphControls.Controls.Add(this.buttonZoomOut);
          this.graphControls.Dock = System.Windows.Forms.DockStyle.Top;
          this.graphControls.Location = new System.Drawing.Point(0, 0);
          this.graphControls.Name = "graphControls";
          this.graphControls.Size = new System.Drawing.Size(946, 35);
          this.graphControls.TabIndex = 2;
          // 
          // buttonEnableLogging
          // 
          this.buttonEnableLogging.BackgroundImage = global::TCSConfigurator.Properties.Resources.Folder;
          this.buttonEnableLogging.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
          this.buttonEnableLogging.ImageIndex = 0;
          this.buttonEnableLogging.ImageList = this.imageList1;
          this.buttonEnableLogging.Location = new System.Drawing.Point(128, 0);
          this.buttonEnableLogging.Name = "buttonEnableLogging";
          this.buttonEnableLogging.Size = new System.Drawing.Size(36, 36);
          this.buttonEnableLogging.TabIndex = 5;
          this.buttonEnableLogging.UseVisualStyleBackColor = true;
          this.buttonEnableLogging.Click += new System.EventHandler(this.buttonEnableLogging_Click);
          // 
          // imageList1
          // 
          this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
          this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
          this.imageList1.Images.SetKeyName(0, "Play.png");
          this.imageList1.Images.SetKeyName(1, "Stop.png");
          // 
          // buttonOpenLog
          // 
          this.buttonOpenLog.BackgroundImage = global::TCSConfigurator.Properties.Resources.Folder;
          this.buttonOpenLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
          this.buttonOpenLog.Location = new System.Drawing.Point(86, 0);
          this.buttonOpenLog.Name = "buttonOpenLog";
          this.buttonOpenLog.Size = new System.Drawing.Size(36, 36);
          this.buttonOpenLog.TabIndex = 4;
          this.buttonOpenLog.UseVisualStyleBackColor = true;
          this.buttonOpenLog.Click += new System.EventHandler(this.buttonOpenLog_Click);
          // 
          // buttonZoomIn
          // 
          this.buttonZoomIn.BackgroundImage = global::TCSConfigurator.Properties.Resources.ZoomIn;
          this.buttonZoomIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
          this.buttonZoomIn.Location = new System.Drawing.Point(44, 0);
          this.buttonZoomIn.Name = "buttonZoomIn";
          this.buttonZoomIn.Size = new System.Drawing.Size(36, 36);
          this.buttonZoomIn.TabIndex = 3;
          this.buttonZoomIn.UseVisualStyleBackColor = true;
          this.buttonZoomIn.Click += new System.EventHandler(this.buttonPlus_Click);
          // 
          // buttonZoomOut
          // 
          this.buttonZoomOut.BackgroundImage = global::TCSConfigurator.Properties.Resources.ZoomOut;
          this.buttonZoomOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
          this.buttonZoomOut.Location = new System.Drawing.Point(2, 0);
          this.buttonZoomOut.Name = "buttonZoomOut";
          this.buttonZoomOut.Size = new System.Drawing.Size(36, 36);
          this.buttonZoomOut.TabIndex = 0;
          this.buttonZoomOut.UseVisualStyleBackColor = true;
          this.buttonZoomOut.Click += new System.EventHandler(this.buttonMin_Click);
          // 
          // plotInner1
          // 
          this.plotInner1.CurrentLog = null;
          this.plotInner1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.plotInner1.HPosition = 0;
          this.plotInner1.Location = new System.Drawing.Point(0, 35);
          this.plotInner1.Name = "plotInner1";
          this.plotInner1.Size = new System.Drawing.Size(946, 524);
          this.plotInner1.TabIndex = 1;
          this.plotInner1.TimeBase = 1;
          this.plotInner1.HPositionChanged += new System.EventHandler(this.plotInner1_HPositionChanged);
          // 
          // Plot
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.plotInner1);
          this.Controls.Add(this.hScrollBar1);
          this.Controls.Add(this.graphControls);
          this.Name = "Plot";
          this.Size = new System.Drawing.Size(946, 576);
          this.graphControls.ResumeLayout(false);
          this.ResumeLayout(false);

        }

        #endregion

        private HScrollBar hScrollBar1;
        private PlotInner plotInner1;
        private System.Windows.Forms.Panel graphControls;
        private System.Windows.Forms.Button buttonZoomOut;
        private System.Windows.Forms.Button buttonZoomIn;
        private System.Windows.Forms.Button buttonOpenLog;
        private System.Windows.Forms.Button buttonEnableLogging;
        private System.Windows.Forms.ImageList imageList1;
    }
}

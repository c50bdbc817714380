namespace TCSConfigurator.UI
{
    partial class PlotInner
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
          this.timerRedraw = new System.Windows.Forms.Timer(this.components);
          this.SuspendLayout();
          // 
          // timerRedraw
          // 
          this.timerRedraw.Enabled = true;
          this.timerRedraw.Interval = 50;
          this.timerRedraw.Tick += new System.EventHandler(this.timerRedraw_Tick);
          // 
          // PlotInner
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.DoubleBuffered = true;
          this.Name = "PlotInner";
          this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PlotInner_MouseClick);
          this.MouseLeave += new System.EventHandler(this.PlotInner_MouseLeave);
          this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PlotInner_MouseMove);
          this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timerRedraw;
    }
}

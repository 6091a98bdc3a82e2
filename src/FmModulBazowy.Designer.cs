namespace SelroTro.ModulBazowy
{
    partial class FmModulBazowy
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmModulBazowy));
            this.SuspendLayout();
            // 
            // FmModulBazowy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(288, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FmModulBazowy";
            this.Text = "FmBazowy";
            this.Load += new System.EventHandler(this.FmModulBazowy_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FmModulBazowy_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

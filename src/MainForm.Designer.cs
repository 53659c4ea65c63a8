namespace CookieMonster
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
            this.CurrentLBL = new System.Windows.Forms.Label();
            this.CurrentLB = new CookieMonster.CurrentCookiesListBox();
            this.QuarantinedLBL = new System.Windows.Forms.Label();
            this.QuarantinedLB = new CookieMonster.QuarantinedCookiesListBox();
            this.AllowSelectedBTN = new System.Windows.Forms.Button();
            this.AllowAllBTN = new System.Windows.Forms.Button();
            this.SpywareScanBTN = new System.Windows.Forms.Button();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.PathLBL = new System.Windows.Forms.ToolStripStatusLabel();
            this.DeletedCaptionLBL = new System.Windows.Forms.ToolStripStatusLabel();
            this.DeletedCountLBL = new LexunDesigns.Controls.ldToolStripStatusLabel();
            this.StatusBar.SuspendLayout();
            this.SuspendLayout();
            //
            // CurrentLBL
            //
            this.CurrentLBL.AutoSize = true;
            this.CurrentLBL.Location = new System.Drawing.Point(12, 9);
            this.CurrentLBL.Name = "CurrentLBL";
            this.CurrentLBL.Text = "Current cookies (Delete quarantines):";
            //
            // CurrentLB
            //
            this.CurrentLB.Location = new System.Drawing.Point(12, 28);
            this.CurrentLB.Name = "CurrentLB";
            this.CurrentLB.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.CurrentLB.Size = new System.Drawing.Size(280, 290);
            this.CurrentLB.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CookieLB_KeyUp);
            //
            // QuarantinedLBL
            //
            this.QuarantinedLBL.AutoSize = true;
            this.QuarantinedLBL.Location = new System.Drawing.Point(310, 9);
            this.QuarantinedLBL.Name = "QuarantinedLBL";
            this.QuarantinedLBL.Text = "Quarantined cookies (Delete restores):";
            //
            // QuarantinedLB
            //
            this.QuarantinedLB.Location = new System.Drawing.Point(310, 28);
            this.QuarantinedLB.Name = "QuarantinedLB";
            this.QuarantinedLB.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.QuarantinedLB.Size = new System.Drawing.Size(280, 290);
            this.QuarantinedLB.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CookieLB_KeyUp);
            //
            // AllowSelectedBTN
            //
            this.AllowSelectedBTN.Location = new System.Drawing.Point(12, 328);
            this.AllowSelectedBTN.Name = "AllowSelectedBTN";
            this.AllowSelectedBTN.Size = new System.Drawing.Size(180, 25);
            this.AllowSelectedBTN.Text = "Allow selected";
            this.AllowSelectedBTN.Click += new System.EventHandler(this.AllowSelectedBTN_Click);
            //
            // AllowAllBTN
            //
            this.AllowAllBTN.Location = new System.Drawing.Point(200, 328);
            this.AllowAllBTN.Name = "AllowAllBTN";
            this.AllowAllBTN.Size = new System.Drawing.Size(200, 25);
            this.AllowAllBTN.Text = "Allow all current cookies";
            this.AllowAllBTN.Click += new System.EventHandler(this.AllowAllBTN_Click);
            //
            // SpywareScanBTN
            //
            this.SpywareScanBTN.Location = new System.Drawing.Point(410, 328);
            this.SpywareScanBTN.Name = "SpywareScanBTN";
            this.SpywareScanBTN.Size = new System.Drawing.Size(180, 25);
            this.SpywareScanBTN.Text = "Spyware scan...";
            this.SpywareScanBTN.Click += new System.EventHandler(this.SpywareScanBTN_Click);
            //
            // StatusBar
            //
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PathLBL,
            this.DeletedCaptionLBL,
            this.DeletedCountLBL});
            this.StatusBar.Name = "StatusBar";
            //
            // PathLBL
            //
            this.PathLBL.Name = "PathLBL";
            this.PathLBL.Spring = true;
            this.PathLBL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // DeletedCaptionLBL
            //
            this.DeletedCaptionLBL.Name = "DeletedCaptionLBL";
            this.DeletedCaptionLBL.Text = "Returned cookies deleted:";
            //
            // DeletedCountLBL
            //
            this.DeletedCountLBL.Name = "DeletedCountLBL";
            this.DeletedCountLBL.Text = "";
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(602, 390);
            this.Controls.Add(this.CurrentLBL);
            this.Controls.Add(this.CurrentLB);
            this.Controls.Add(this.QuarantinedLBL);
            this.Controls.Add(this.QuarantinedLB);
            this.Controls.Add(this.AllowSelectedBTN);
            this.Controls.Add(this.AllowAllBTN);
            this.Controls.Add(this.SpywareScanBTN);
            this.Controls.Add(this.StatusBar);
            this.Name = "MainForm";
            this.Text = "Cookie Monster";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label CurrentLBL;
        private CookieMonster.CurrentCookiesListBox CurrentLB;
        private System.Windows.Forms.Label QuarantinedLBL;
        private CookieMonster.QuarantinedCookiesListBox QuarantinedLB;
        private System.Windows.Forms.Button AllowSelectedBTN;
        private System.Windows.Forms.Button AllowAllBTN;
        private System.Windows.Forms.Button SpywareScanBTN;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.ToolStripStatusLabel PathLBL;
        private System.Windows.Forms.ToolStripStatusLabel DeletedCaptionLBL;
        private LexunDesigns.Controls.ldToolStripStatusLabel DeletedCountLBL;
    }
}

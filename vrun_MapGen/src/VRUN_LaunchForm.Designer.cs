namespace VRUN
{
    partial class VRUN_LaunchForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VRUN_LaunchForm));
            this.btnOffline = new System.Windows.Forms.Button();
            this.btnDesign = new System.Windows.Forms.Button();
            this.lbRSMedia = new System.Windows.Forms.Label();
            this.btnVisitVirusRun = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOffline
            // 
            this.btnOffline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnOffline.FlatAppearance.BorderSize = 0;
            this.btnOffline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOffline.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.btnOffline.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnOffline.Location = new System.Drawing.Point(143, 308);
            this.btnOffline.Name = "btnOffline";
            this.btnOffline.Size = new System.Drawing.Size(232, 42);
            this.btnOffline.TabIndex = 2;
            this.btnOffline.Text = "Start game";
            this.btnOffline.UseVisualStyleBackColor = false;
            this.btnOffline.Click += new System.EventHandler(this.btnOffline_Click);
            // 
            // btnDesign
            // 
            this.btnDesign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnDesign.FlatAppearance.BorderSize = 0;
            this.btnDesign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesign.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesign.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnDesign.Location = new System.Drawing.Point(143, 365);
            this.btnDesign.Name = "btnDesign";
            this.btnDesign.Size = new System.Drawing.Size(232, 42);
            this.btnDesign.TabIndex = 3;
            this.btnDesign.Text = "Map designer";
            this.btnDesign.UseVisualStyleBackColor = false;
            this.btnDesign.Click += new System.EventHandler(this.btnDesign_Click);
            // 
            // lbRSMedia
            // 
            this.lbRSMedia.AutoSize = true;
            this.lbRSMedia.ForeColor = System.Drawing.Color.Silver;
            this.lbRSMedia.Location = new System.Drawing.Point(182, 499);
            this.lbRSMedia.Name = "lbRSMedia";
            this.lbRSMedia.Size = new System.Drawing.Size(130, 13);
            this.lbRSMedia.TabIndex = 4;
            this.lbRSMedia.Text = "2020 - Tordavik Media";
            this.lbRSMedia.Click += new System.EventHandler(this.lbRSMedia_Click);
            // 
            // btnVisitVirusRun
            // 
            this.btnVisitVirusRun.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnVisitVirusRun.FlatAppearance.BorderSize = 0;
            this.btnVisitVirusRun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVisitVirusRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnVisitVirusRun.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnVisitVirusRun.Location = new System.Drawing.Point(143, 423);
            this.btnVisitVirusRun.Name = "btnVisitVirusRun";
            this.btnVisitVirusRun.Size = new System.Drawing.Size(232, 29);
            this.btnVisitVirusRun.TabIndex = 5;
            this.btnVisitVirusRun.Text = "Visit VIRUS.EXAMPLE for more VRUN games";
            this.btnVisitVirusRun.UseVisualStyleBackColor = false;
            this.btnVisitVirusRun.Click += new System.EventHandler(this.btnVisitVirusRun_Click);
            // 
            // VRUN_LaunchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(495, 525);
            this.Controls.Add(this.btnVisitVirusRun);
            this.Controls.Add(this.lbRSMedia);
            this.Controls.Add(this.btnDesign);
            this.Controls.Add(this.btnOffline);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VRUN_LaunchForm";
            this.Text = "VRUN : Corrupt the World";
            this.Load += new System.EventHandler(this.VRUN_LaunchForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOffline;
        private System.Windows.Forms.Button btnDesign;
        private System.Windows.Forms.Label lbRSMedia;
        private System.Windows.Forms.Button btnVisitVirusRun;
    }
}

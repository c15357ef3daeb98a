namespace Gui
{
    partial class AuctionForm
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
            this.components = new System.ComponentModel.Container();
            this.MoneyB = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.AuctionB = new System.Windows.Forms.RichTextBox();
            this.MoneyLabelB = new System.Windows.Forms.Label();
            this.AuctionLabelB = new System.Windows.Forms.Label();
            this.OKB = new System.Windows.Forms.Button();
            this.FoldB = new System.Windows.Forms.Button();
            this.passB = new System.Windows.Forms.Button();
            this.ShowB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MoneyB
            // 
            this.MoneyB.Location = new System.Drawing.Point(18, 32);
            this.MoneyB.Multiline = false;
            this.MoneyB.Name = "MoneyB";
            this.MoneyB.ReadOnly = true;
            this.MoneyB.Size = new System.Drawing.Size(95, 21);
            this.MoneyB.TabIndex = 0;
            this.MoneyB.Text = "";
            this.toolTip1.SetToolTip(this.MoneyB, "Money available");
            // 
            // AuctionB
            // 
            this.AuctionB.Location = new System.Drawing.Point(144, 32);
            this.AuctionB.Multiline = false;
            this.AuctionB.Name = "AuctionB";
            this.AuctionB.Size = new System.Drawing.Size(95, 22);
            this.AuctionB.TabIndex = 0;
            this.AuctionB.Text = "";
            this.toolTip1.SetToolTip(this.AuctionB, "Amount to Auction");
            this.AuctionB.Leave += new System.EventHandler(this.AuctionB_Leave);
            // 
            // MoneyLabelB
            // 
            this.MoneyLabelB.AutoSize = true;
            this.MoneyLabelB.Location = new System.Drawing.Point(15, 16);
            this.MoneyLabelB.Name = "MoneyLabelB";
            this.MoneyLabelB.Size = new System.Drawing.Size(84, 13);
            this.MoneyLabelB.TabIndex = 1;
            this.MoneyLabelB.Text = "Money available";
            // 
            // AuctionLabelB
            // 
            this.AuctionLabelB.AutoSize = true;
            this.AuctionLabelB.Location = new System.Drawing.Point(141, 16);
            this.AuctionLabelB.Name = "AuctionLabelB";
            this.AuctionLabelB.Size = new System.Drawing.Size(43, 13);
            this.AuctionLabelB.TabIndex = 1;
            this.AuctionLabelB.Text = "Auction";
            // 
            // OKB
            // 
            this.OKB.Location = new System.Drawing.Point(144, 78);
            this.OKB.Name = "OKB";
            this.OKB.Size = new System.Drawing.Size(94, 34);
            this.OKB.TabIndex = 2;
            this.OKB.Text = "Auction";
            this.OKB.UseVisualStyleBackColor = true;
            this.OKB.Click += new System.EventHandler(this.OKB_Click);
            // 
            // FoldB
            // 
            this.FoldB.Location = new System.Drawing.Point(18, 78);
            this.FoldB.Name = "FoldB";
            this.FoldB.Size = new System.Drawing.Size(94, 34);
            this.FoldB.TabIndex = 2;
            this.FoldB.Text = "Fold";
            this.FoldB.UseVisualStyleBackColor = true;
            this.FoldB.Click += new System.EventHandler(this.FoldB_Click);
            // 
            // passB
            // 
            this.passB.Location = new System.Drawing.Point(19, 118);
            this.passB.Name = "passB";
            this.passB.Size = new System.Drawing.Size(94, 34);
            this.passB.TabIndex = 2;
            this.passB.Text = "Pass";
            this.passB.UseVisualStyleBackColor = true;
            this.passB.Click += new System.EventHandler(this.passB_Click);
            // 
            // ShowB
            // 
            this.ShowB.Location = new System.Drawing.Point(145, 120);
            this.ShowB.Name = "ShowB";
            this.ShowB.Size = new System.Drawing.Size(94, 34);
            this.ShowB.TabIndex = 2;
            this.ShowB.Text = "ShowAll";
            this.ShowB.UseVisualStyleBackColor = true;
            this.ShowB.Click += new System.EventHandler(this.ShowB_Click);
            // 
            // AuctionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 166);
            this.Controls.Add(this.ShowB);
            this.Controls.Add(this.passB);
            this.Controls.Add(this.FoldB);
            this.Controls.Add(this.OKB);
            this.Controls.Add(this.AuctionLabelB);
            this.Controls.Add(this.MoneyLabelB);
            this.Controls.Add(this.AuctionB);
            this.Controls.Add(this.MoneyB);
            this.Name = "AuctionForm";
            this.Text = "Auction";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RichTextBox MoneyB;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label MoneyLabelB;
        private System.Windows.Forms.RichTextBox AuctionB;
        private System.Windows.Forms.Label AuctionLabelB;
        private System.Windows.Forms.Button OKB;
        private System.Windows.Forms.Button FoldB;
        private System.Windows.Forms.Button passB;
        private System.Windows.Forms.Button ShowB;
    }
}

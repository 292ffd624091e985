namespace belmevel
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem sisestusTSMI;
        private System.Windows.Forms.ToolStripMenuItem arvedTSMI;
        private System.Windows.Forms.ToolStripMenuItem lõppTSMI;
        private System.Windows.Forms.ToolStripMenuItem väljuTSMI;
        private System.Windows.Forms.StatusStrip statusStrip;
        public System.Windows.Forms.ToolStripProgressBar toolStripProgBar;
        public System.Windows.Forms.ToolStripStatusLabel toolStripLabel;
        private System.Windows.Forms.ToolStripMenuItem debugTSMI;
        private System.Windows.Forms.ToolStripMenuItem isikToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arvedRPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kontoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kanneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pARAMVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seadistusTSMI;
        private System.Windows.Forms.ToolStripMenuItem seadistaTSMI;
        private System.Windows.Forms.ToolStripMenuItem xarveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aostjaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xabi6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xarvedTSMI;

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.sisestusTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.arvedTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.arvedRPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xarvedTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.lõppTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.väljuTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.isikToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kontoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kanneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pARAMVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xarveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aostjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xabi6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seadistusTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.seadistaTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sisestusTSMI,
            this.lõppTSMI,
            this.debugTSMI,
            this.seadistusTSMI});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(725, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // sisestusTSMI
            // 
            this.sisestusTSMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.arvedTSMI,
            this.arvedRPToolStripMenuItem,
            this.xarvedTSMI});
            this.sisestusTSMI.Name = "sisestusTSMI";
            this.sisestusTSMI.Size = new System.Drawing.Size(58, 20);
            this.sisestusTSMI.Text = "Sisestus";
            // 
            // arvedTSMI
            // 
            this.arvedTSMI.Name = "arvedTSMI";
            this.arvedTSMI.Size = new System.Drawing.Size(152, 22);
            this.arvedTSMI.Text = "Arved";
            this.arvedTSMI.Click += new System.EventHandler(this.arvedTSMI_Click);
            // 
            // arvedRPToolStripMenuItem
            // 
            this.arvedRPToolStripMenuItem.Name = "arvedRPToolStripMenuItem";
            this.arvedRPToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.arvedRPToolStripMenuItem.Text = "Arved RP";
            this.arvedRPToolStripMenuItem.Click += new System.EventHandler(this.arvedRPToolStripMenuItem_Click);
            // 
            // xarvedTSMI
            // 
            this.xarvedTSMI.Name = "xarvedTSMI";
            this.xarvedTSMI.Size = new System.Drawing.Size(152, 22);
            this.xarvedTSMI.Text = "Xarved";
            this.xarvedTSMI.Click += new System.EventHandler(this.xarvedTSMI_Click);
            // 
            // lõppTSMI
            // 
            this.lõppTSMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.väljuTSMI});
            this.lõppTSMI.Name = "lõppTSMI";
            this.lõppTSMI.Size = new System.Drawing.Size(42, 20);
            this.lõppTSMI.Text = "Lõpp";
            // 
            // väljuTSMI
            // 
            this.väljuTSMI.Name = "väljuTSMI";
            this.väljuTSMI.Size = new System.Drawing.Size(159, 22);
            this.väljuTSMI.Text = "Välju programmist";
            this.väljuTSMI.Click += new System.EventHandler(this.väljuTSMI_Click);
            // 
            // debugTSMI
            // 
            this.debugTSMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.isikToolStripMenuItem,
            this.kontoToolStripMenuItem,
            this.kanneToolStripMenuItem,
            this.pARAMVToolStripMenuItem,
            this.xarveToolStripMenuItem,
            this.aostjaToolStripMenuItem,
            this.xabi6ToolStripMenuItem});
            this.debugTSMI.Name = "debugTSMI";
            this.debugTSMI.Size = new System.Drawing.Size(50, 20);
            this.debugTSMI.Text = "Debug";
            // 
            // isikToolStripMenuItem
            // 
            this.isikToolStripMenuItem.Name = "isikToolStripMenuItem";
            this.isikToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.isikToolStripMenuItem.Text = "ISIK";
            this.isikToolStripMenuItem.Click += new System.EventHandler(this.isikToolStripMenuItem_Click);
            // 
            // kontoToolStripMenuItem
            // 
            this.kontoToolStripMenuItem.Name = "kontoToolStripMenuItem";
            this.kontoToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.kontoToolStripMenuItem.Text = "KONTO";
            this.kontoToolStripMenuItem.Click += new System.EventHandler(this.kontoToolStripMenuItem_Click);
            // 
            // kanneToolStripMenuItem
            // 
            this.kanneToolStripMenuItem.Name = "kanneToolStripMenuItem";
            this.kanneToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.kanneToolStripMenuItem.Text = "KANNE";
            this.kanneToolStripMenuItem.Click += new System.EventHandler(this.kanneToolStripMenuItem_Click);
            // 
            // pARAMVToolStripMenuItem
            // 
            this.pARAMVToolStripMenuItem.Name = "pARAMVToolStripMenuItem";
            this.pARAMVToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pARAMVToolStripMenuItem.Text = "PARAMV";
            this.pARAMVToolStripMenuItem.Click += new System.EventHandler(this.pARAMVToolStripMenuItem_Click);
            // 
            // xarveToolStripMenuItem
            // 
            this.xarveToolStripMenuItem.Name = "xarveToolStripMenuItem";
            this.xarveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.xarveToolStripMenuItem.Text = "xarve";
            this.xarveToolStripMenuItem.Click += new System.EventHandler(this.xarveToolStripMenuItem_Click);
            // 
            // aostjaToolStripMenuItem
            // 
            this.aostjaToolStripMenuItem.Name = "aostjaToolStripMenuItem";
            this.aostjaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aostjaToolStripMenuItem.Text = "aostja";
            this.aostjaToolStripMenuItem.Click += new System.EventHandler(this.aostjaToolStripMenuItem_Click);
            // 
            // xabi6ToolStripMenuItem
            // 
            this.xabi6ToolStripMenuItem.Name = "xabi6ToolStripMenuItem";
            this.xabi6ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.xabi6ToolStripMenuItem.Text = "xabi6";
            this.xabi6ToolStripMenuItem.Click += new System.EventHandler(this.xabi6ToolStripMenuItem_Click);
            // 
            // seadistusTSMI
            // 
            this.seadistusTSMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seadistaTSMI});
            this.seadistusTSMI.Name = "seadistusTSMI";
            this.seadistusTSMI.Size = new System.Drawing.Size(65, 20);
            this.seadistusTSMI.Text = "Seadistus";
            // 
            // seadistaTSMI
            // 
            this.seadistaTSMI.Name = "seadistaTSMI";
            this.seadistaTSMI.Size = new System.Drawing.Size(152, 22);
            this.seadistaTSMI.Text = "Seadista";
            this.seadistaTSMI.Click += new System.EventHandler(this.seadistaTSMI_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgBar,
            this.toolStripLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 508);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(725, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip";
            // 
            // toolStripProgBar
            // 
            this.toolStripProgBar.Name = "toolStripProgBar";
            this.toolStripProgBar.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripLabel
            // 
            this.toolStripLabel.Name = "toolStripLabel";
            this.toolStripLabel.Size = new System.Drawing.Size(16, 17);
            this.toolStripLabel.Text = "   ";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 530);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RP Dorvalix";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

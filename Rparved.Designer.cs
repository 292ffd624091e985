namespace belmevel
{
    partial class Rparved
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.esimeneButton = new System.Windows.Forms.Button();
            this.eelmineButton = new System.Windows.Forms.Button();
            this.mitmesTextBox = new System.Windows.Forms.TextBox();
            this.järgmineButton = new System.Windows.Forms.Button();
            this.viimaneButton = new System.Windows.Forms.Button();
            this.kokkuLabel = new System.Windows.Forms.Label();
            this.arveNrTB = new System.Windows.Forms.TextBox();
            this.arveNrLabel = new System.Windows.Forms.Label();
            this.kuupLabel = new System.Windows.Forms.Label();
            this.kuupPicker = new System.Windows.Forms.DateTimePicker();
            this.isikLabel = new System.Windows.Forms.Label();
            this.isikTB = new System.Windows.Forms.TextBox();
            this.arveEelvaade = new System.Windows.Forms.WebBrowser();
            this.näitaButton = new System.Windows.Forms.Button();
            this.prindiButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // esimeneButton
            // 
            this.esimeneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.esimeneButton.Location = new System.Drawing.Point(262, 537);
            this.esimeneButton.Name = "esimeneButton";
            this.esimeneButton.Size = new System.Drawing.Size(29, 23);
            this.esimeneButton.TabIndex = 1;
            this.esimeneButton.Text = "|<";
            this.esimeneButton.UseVisualStyleBackColor = true;
            this.esimeneButton.Click += new System.EventHandler(this.esimeneButton_Click);
            // 
            // eelmineButton
            // 
            this.eelmineButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.eelmineButton.Location = new System.Drawing.Point(297, 537);
            this.eelmineButton.Name = "eelmineButton";
            this.eelmineButton.Size = new System.Drawing.Size(29, 23);
            this.eelmineButton.TabIndex = 2;
            this.eelmineButton.Text = "<";
            this.eelmineButton.UseVisualStyleBackColor = true;
            this.eelmineButton.Click += new System.EventHandler(this.eelmineButton_Click);
            // 
            // mitmesTextBox
            // 
            this.mitmesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mitmesTextBox.Location = new System.Drawing.Point(332, 538);
            this.mitmesTextBox.Name = "mitmesTextBox";
            this.mitmesTextBox.Size = new System.Drawing.Size(61, 20);
            this.mitmesTextBox.TabIndex = 3;
            this.mitmesTextBox.TextChanged += new System.EventHandler(this.mitmesTextBox_TextChanged);
            // 
            // järgmineButton
            // 
            this.järgmineButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.järgmineButton.Location = new System.Drawing.Point(444, 537);
            this.järgmineButton.Name = "järgmineButton";
            this.järgmineButton.Size = new System.Drawing.Size(24, 23);
            this.järgmineButton.TabIndex = 5;
            this.järgmineButton.Text = ">";
            this.järgmineButton.UseVisualStyleBackColor = true;
            this.järgmineButton.Click += new System.EventHandler(this.järgmineButton_Click);
            // 
            // viimaneButton
            // 
            this.viimaneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.viimaneButton.Location = new System.Drawing.Point(474, 537);
            this.viimaneButton.Name = "viimaneButton";
            this.viimaneButton.Size = new System.Drawing.Size(29, 23);
            this.viimaneButton.TabIndex = 4;
            this.viimaneButton.Text = ">|";
            this.viimaneButton.UseVisualStyleBackColor = true;
            this.viimaneButton.Click += new System.EventHandler(this.viimaneButton_Click);
            // 
            // kokkuLabel
            // 
            this.kokkuLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.kokkuLabel.AutoSize = true;
            this.kokkuLabel.Location = new System.Drawing.Point(399, 543);
            this.kokkuLabel.Name = "kokkuLabel";
            this.kokkuLabel.Size = new System.Drawing.Size(0, 13);
            this.kokkuLabel.TabIndex = 6;
            // 
            // arveNrTB
            // 
            this.arveNrTB.BackColor = System.Drawing.SystemColors.Window;
            this.arveNrTB.Location = new System.Drawing.Point(85, 9);
            this.arveNrTB.Name = "arveNrTB";
            this.arveNrTB.ReadOnly = true;
            this.arveNrTB.Size = new System.Drawing.Size(206, 20);
            this.arveNrTB.TabIndex = 7;
            // 
            // arveNrLabel
            // 
            this.arveNrLabel.AutoSize = true;
            this.arveNrLabel.Location = new System.Drawing.Point(12, 12);
            this.arveNrLabel.Name = "arveNrLabel";
            this.arveNrLabel.Size = new System.Drawing.Size(67, 13);
            this.arveNrLabel.TabIndex = 8;
            this.arveNrLabel.Text = "Arve number";
            // 
            // kuupLabel
            // 
            this.kuupLabel.AutoSize = true;
            this.kuupLabel.Location = new System.Drawing.Point(301, 12);
            this.kuupLabel.Name = "kuupLabel";
            this.kuupLabel.Size = new System.Drawing.Size(50, 13);
            this.kuupLabel.TabIndex = 9;
            this.kuupLabel.Text = "Kuupäev";
            // 
            // kuupPicker
            // 
            this.kuupPicker.Location = new System.Drawing.Point(373, 9);
            this.kuupPicker.Name = "kuupPicker";
            this.kuupPicker.Size = new System.Drawing.Size(200, 20);
            this.kuupPicker.TabIndex = 10;
            // 
            // isikLabel
            // 
            this.isikLabel.AutoSize = true;
            this.isikLabel.Location = new System.Drawing.Point(590, 12);
            this.isikLabel.Name = "isikLabel";
            this.isikLabel.Size = new System.Drawing.Size(23, 13);
            this.isikLabel.TabIndex = 11;
            this.isikLabel.Text = "Isik";
            // 
            // isikTB
            // 
            this.isikTB.BackColor = System.Drawing.SystemColors.Window;
            this.isikTB.Location = new System.Drawing.Point(619, 9);
            this.isikTB.Name = "isikTB";
            this.isikTB.ReadOnly = true;
            this.isikTB.Size = new System.Drawing.Size(257, 20);
            this.isikTB.TabIndex = 12;
            // 
            // arveEelvaade
            // 
            this.arveEelvaade.AllowWebBrowserDrop = false;
            this.arveEelvaade.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.arveEelvaade.Location = new System.Drawing.Point(12, 35);
            this.arveEelvaade.MinimumSize = new System.Drawing.Size(20, 20);
            this.arveEelvaade.Name = "arveEelvaade";
            this.arveEelvaade.Size = new System.Drawing.Size(861, 495);
            this.arveEelvaade.TabIndex = 13;
            // 
            // näitaButton
            // 
            this.näitaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.näitaButton.Location = new System.Drawing.Point(533, 536);
            this.näitaButton.Name = "näitaButton";
            this.näitaButton.Size = new System.Drawing.Size(75, 23);
            this.näitaButton.TabIndex = 14;
            this.näitaButton.Text = "Näita arvet";
            this.näitaButton.UseVisualStyleBackColor = true;
            this.näitaButton.Click += new System.EventHandler(this.näitaButton_Click);
            // 
            // prindiButton
            // 
            this.prindiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.prindiButton.Location = new System.Drawing.Point(614, 537);
            this.prindiButton.Name = "prindiButton";
            this.prindiButton.Size = new System.Drawing.Size(75, 23);
            this.prindiButton.TabIndex = 15;
            this.prindiButton.Text = "Prindi";
            this.prindiButton.UseVisualStyleBackColor = true;
            this.prindiButton.Click += new System.EventHandler(this.prindiButton_Click);
            // 
            // Rparved
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(888, 572);
            this.Controls.Add(this.prindiButton);
            this.Controls.Add(this.näitaButton);
            this.Controls.Add(this.arveEelvaade);
            this.Controls.Add(this.isikTB);
            this.Controls.Add(this.isikLabel);
            this.Controls.Add(this.kuupPicker);
            this.Controls.Add(this.kuupLabel);
            this.Controls.Add(this.arveNrLabel);
            this.Controls.Add(this.arveNrTB);
            this.Controls.Add(this.kokkuLabel);
            this.Controls.Add(this.järgmineButton);
            this.Controls.Add(this.viimaneButton);
            this.Controls.Add(this.mitmesTextBox);
            this.Controls.Add(this.eelmineButton);
            this.Controls.Add(this.esimeneButton);
            this.Name = "Rparved";
            this.Text = "rparved";
            this.Load += new System.EventHandler(this.Rparved_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button esimeneButton;
        private System.Windows.Forms.Button eelmineButton;
        private System.Windows.Forms.TextBox mitmesTextBox;
        private System.Windows.Forms.Button järgmineButton;
        private System.Windows.Forms.Button viimaneButton;
        private System.Windows.Forms.Label kokkuLabel;
        private System.Windows.Forms.TextBox arveNrTB;
        private System.Windows.Forms.Label arveNrLabel;
        private System.Windows.Forms.Label kuupLabel;
        private System.Windows.Forms.DateTimePicker kuupPicker;
        private System.Windows.Forms.Label isikLabel;
        private System.Windows.Forms.TextBox isikTB;
        private System.Windows.Forms.WebBrowser arveEelvaade;
        private System.Windows.Forms.Button näitaButton;
        private System.Windows.Forms.Button prindiButton;

    }
}

namespace belmevel
{
    partial class Seadistus
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label asukohtLabel;
        private System.Windows.Forms.TextBox asukohtTextBox;
        private System.Windows.Forms.Button salvestaButton;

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
            this.asukohtLabel = new System.Windows.Forms.Label();
            this.asukohtTextBox = new System.Windows.Forms.TextBox();
            this.salvestaButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // asukohtLabel
            // 
            this.asukohtLabel.AutoSize = true;
            this.asukohtLabel.Location = new System.Drawing.Point(9, 17);
            this.asukohtLabel.Name = "asukohtLabel";
            this.asukohtLabel.Size = new System.Drawing.Size(96, 13);
            this.asukohtLabel.TabIndex = 0;
            this.asukohtLabel.Text = "Andmete asukoht";
            // 
            // asukohtTextBox
            // 
            this.asukohtTextBox.Location = new System.Drawing.Point(12, 33);
            this.asukohtTextBox.Name = "asukohtTextBox";
            this.asukohtTextBox.Size = new System.Drawing.Size(380, 20);
            this.asukohtTextBox.TabIndex = 1;
            // 
            // salvestaButton
            // 
            this.salvestaButton.Location = new System.Drawing.Point(317, 59);
            this.salvestaButton.Name = "salvestaButton";
            this.salvestaButton.Size = new System.Drawing.Size(75, 23);
            this.salvestaButton.TabIndex = 2;
            this.salvestaButton.Text = "Salvesta";
            this.salvestaButton.UseVisualStyleBackColor = true;
            this.salvestaButton.Click += new System.EventHandler(this.salvestaButton_Click);
            // 
            // Seadistus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 94);
            this.Controls.Add(this.salvestaButton);
            this.Controls.Add(this.asukohtTextBox);
            this.Controls.Add(this.asukohtLabel);
            this.Name = "Seadistus";
            this.Text = "Seadistus";
            this.Load += new System.EventHandler(this.Seadistus_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

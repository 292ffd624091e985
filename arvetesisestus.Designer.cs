namespace belmevel
{
    partial class ArveteSisestus
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label arveNrLabel;
        private System.Windows.Forms.Label kuuLabel;
        private System.Windows.Forms.DateTimePicker kuupTimePicker;
        private System.Windows.Forms.Label arveSaajaLabel;
        private System.Windows.Forms.ComboBox isikComboBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button printButton;
        private System.Windows.Forms.Button loobuButton;
        private System.Windows.Forms.DataGridView dataGridView;
        public System.Windows.Forms.TextBox arvenrTextBox;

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
            this.arveNrLabel = new System.Windows.Forms.Label();
            this.arvenrTextBox = new System.Windows.Forms.TextBox();
            this.kuuLabel = new System.Windows.Forms.Label();
            this.kuupTimePicker = new System.Windows.Forms.DateTimePicker();
            this.arveSaajaLabel = new System.Windows.Forms.Label();
            this.isikComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.loobuButton = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // arveNrLabel
            // 
            this.arveNrLabel.AutoSize = true;
            this.arveNrLabel.Location = new System.Drawing.Point(9, 17);
            this.arveNrLabel.Name = "arveNrLabel";
            this.arveNrLabel.Size = new System.Drawing.Size(41, 13);
            this.arveNrLabel.TabIndex = 0;
            this.arveNrLabel.Text = "Arve nr";
            // 
            // arvenrTextBox
            // 
            this.arvenrTextBox.Location = new System.Drawing.Point(12, 33);
            this.arvenrTextBox.Name = "arvenrTextBox";
            this.arvenrTextBox.Size = new System.Drawing.Size(215, 20);
            this.arvenrTextBox.TabIndex = 1;
            // 
            // kuuLabel
            // 
            this.kuuLabel.AutoSize = true;
            this.kuuLabel.Location = new System.Drawing.Point(253, 17);
            this.kuuLabel.Name = "kuuLabel";
            this.kuuLabel.Size = new System.Drawing.Size(50, 13);
            this.kuuLabel.TabIndex = 2;
            this.kuuLabel.Text = "Kuupäev";
            // 
            // kuupTimePicker
            // 
            this.kuupTimePicker.Location = new System.Drawing.Point(256, 33);
            this.kuupTimePicker.Name = "kuupTimePicker";
            this.kuupTimePicker.Size = new System.Drawing.Size(215, 20);
            this.kuupTimePicker.TabIndex = 3;
            // 
            // arveSaajaLabel
            // 
            this.arveSaajaLabel.AutoSize = true;
            this.arveSaajaLabel.Location = new System.Drawing.Point(497, 17);
            this.arveSaajaLabel.Name = "arveSaajaLabel";
            this.arveSaajaLabel.Size = new System.Drawing.Size(57, 13);
            this.arveSaajaLabel.TabIndex = 4;
            this.arveSaajaLabel.Text = "Arve saaja";
            // 
            // isikComboBox
            // 
            this.isikComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.isikComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.isikComboBox.Location = new System.Drawing.Point(500, 32);
            this.isikComboBox.Name = "isikComboBox";
            this.isikComboBox.Size = new System.Drawing.Size(215, 21);
            this.isikComboBox.TabIndex = 5;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(12, 518);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "Sisesta";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(326, 518);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(75, 23);
            this.printButton.TabIndex = 7;
            this.printButton.Text = "Prindi";
            this.printButton.UseVisualStyleBackColor = true;
            // 
            // loobuButton
            // 
            this.loobuButton.Location = new System.Drawing.Point(640, 518);
            this.loobuButton.Name = "loobuButton";
            this.loobuButton.Size = new System.Drawing.Size(75, 23);
            this.loobuButton.TabIndex = 8;
            this.loobuButton.Text = "Loobu";
            this.loobuButton.UseVisualStyleBackColor = true;
            // 
            // dataGridView
            // 
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(12, 59);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(703, 453);
            this.dataGridView.TabIndex = 9;
            // 
            // ArveteSisestus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 553);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.loobuButton);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.isikComboBox);
            this.Controls.Add(this.arveSaajaLabel);
            this.Controls.Add(this.kuupTimePicker);
            this.Controls.Add(this.kuuLabel);
            this.Controls.Add(this.arvenrTextBox);
            this.Controls.Add(this.arveNrLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArveteSisestus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Arvete sisestus";
            this.Load += new System.EventHandler(this.ArveteSisestus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Lists invoices from the arvep table and shows the details of the selected invoice, with the
 * recipient's name looked up in the ISIK table. It also opens the ArveteSisestus dialog, either
 * empty or with the selected invoice number locked. Arved_Load creates arvep and binds the list to
 * it. Every other handler then indexes arvep.DT.Rows by the list's SelectedIndex, so those
 * handlers depend on Load having succeeded and on the rows keeping their table order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace belmevel
{
	/// <summary>
	/// Arvete nimekirja vaatamise ja haldamise vorm.
	/// </summary>
	public class Arved : System.Windows.Forms.Form
	{
		/// <summary>
		/// Invoice table wrapper created in Arved_Load; column 0 is the list value, column 1 the
		/// invoice number, column 2 the date and column 3 the recipient code.
		/// </summary>
		private CyvoVo arvep;
		private CyvoVo isik; 
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox arvedListBox;
		private System.Windows.Forms.Label arvedLabel;
		private System.Windows.Forms.Button uusButton;
		private System.Windows.Forms.Button muudaButton;
		private System.Windows.Forms.Button kustutaButton;
		private System.Windows.Forms.Button prindiButton;
		private System.Windows.Forms.TextBox arveSaajaTextBox;
		private System.Windows.Forms.Label arveSaajaLabel;
		private System.Windows.Forms.Label idLabel;
		private System.Windows.Forms.TextBox idTextBox;
		private System.Windows.Forms.Label kuupäevLabel;
		private System.Windows.Forms.TextBox kuupäevTextBox;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Read on every use, so the tables opened in Load and the ISIK lookup made on each
		/// selection all use the currently configured location.
		/// </summary>
		private static string dbPath { get { return DorvalixConf.ABAsukoht; } }

		public Arved()
		{
			//
			// Windows Form Designeri poolt toodetud komponentide väljakutse.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Avab andmetabelid ja seob arvete nimekirja.
		/// </summary>
		private void Arved_Load(object sender, System.EventArgs e)
		{
			// Both tables are opened in one try block. If either fails, the message is shown and
			// binding is skipped, so the list stays empty.
			try
			{
				arvep = new CyvoVo(dbPath, "arvep");
				isik = new CyvoVo(dbPath, "isik");
			}
			catch(Exception a)
			{
				MessageBox.Show((a.ToString() + " while connecting to data."), this.Text);
				return;
			}
			arvedListBox.DataSource = arvep.DT;
			// Column 1 is displayed, and muudaButton and prindiButton also read it as the invoice
			// number. Column 0 is the selected value.
			arvedListBox.DisplayMember = arvep.DT.Columns[1].ToString();
			arvedListBox.ValueMember = arvep.DT.Columns[0].ToString();
		}

		/// <summary>
		/// Avab uue arve sisestamise dialoogi.
		/// </summary>
		private void uusButton_Click(object sender, System.EventArgs e)
		{
			ArveteSisestus arvesisetsus = new ArveteSisestus();
			// ShowDialog blocks until the dialog closes; its result is only reported here, and the
			// list is not reloaded.
			DialogResult dr = arvesisetsus.ShowDialog();
			if(dr == DialogResult.OK)
			{
				MessageBox.Show("OK");
			}
			else
			{
				MessageBox.Show("Cacnel");
			}
			// A form shown with ShowDialog is not disposed on close, so it is disposed here.
			arvesisetsus.Dispose();
			arvesisetsus = null;
		}

		/// <summary>
		/// Laeb arvete tabeli uuesti, kui see on tühi.
		/// </summary>
		private void uuendaArveid()
		{
			// Refills from the adapter only when the table is empty, so existing rows are not
			// loaded twice.
			if(arvep.DT.Rows.Count == 0)
			{
				arvep.DA.Fill(arvep.DS);
			}
		}

		/// <summary>
		/// Näitab valitud arve andmeid ja arve saaja nime.
		/// </summary>
		private void arvedListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This relies on the list showing DT rows in table order. A SelectedIndex of -1, when
			// nothing is selected, shows nothing.
			if (arvedListBox.SelectedIndex < 0) { return; }
			DataRow rida = arvep.DT.Rows[arvedListBox.SelectedIndex];
			// Column 3 of the invoice row holds the recipient code used in the ISIK lookup.
			string isiku_kood = "KOOD=";
			// For example, a column 3 value of K17 gives the filter text KOOD=K17, which is passed
			// to the ISIK lookup below.
			isiku_kood += rida[3].ToString();
			idTextBox.Text = rida[0].ToString();
			kuupäevTextBox.Text = rida[2].ToString();
			// This is overwritten below. If the lookup throws, rida is still the invoice row,
			// so its column 1 is shown instead.
			arveSaajaTextBox.Text = rida[0].ToString();
			try
			{
				// A new filtered table is opened on each selection change. Rows[0] takes the first
				// matching person, and when nothing matches, indexing the empty Rows throws, so
				// the catch shows that message.
				CyvoVo andmed = new CyvoVo(dbPath, "ISIK", isiku_kood);
				rida = andmed.DT.Rows[0];
				andmed = null;
			}
			catch(Exception a)
			{
				MessageBox.Show(a.Message, this.Text);
			}
			arveSaajaTextBox.Text = rida[1].ToString();
		}

		private void prindiButton_Click(object sender, System.EventArgs e)
		{
			// Without this guard, SelectedIndex -1 would index Rows[-1] and throw.
			if (arvedListBox.SelectedIndex < 0) { return; }
			// For an invoice number of A17, the finished text ends in WHERE ARVENR='A17'.
			string SQL_Tekst="SELECT * FROM ARVES WHERE ARVENR='";
			DataRow arveRida = arvep.DT.Rows[arvedListBox.SelectedIndex];
			// Doubling single quotes keeps the value inside the quoted literal, so A'B becomes
			// 'A''B'.
			SQL_Tekst += arveRida[1].ToString().Replace("'", "''") + "'";
			MessageBox.Show("Siin pole midagi näha, liigu edasi!", this.Text);
		}

		private void muudaButton_Click(object sender, System.EventArgs e)
		{
			if (arvedListBox.SelectedIndex < 0) { return; }
			// The same dialog as uusButton, but it is preloaded with the selected invoice before
			// it is shown.
			ArveteSisestus arvesisestus = new ArveteSisestus();
			DataRow arveRida = arvep.DT.Rows[arvedListBox.SelectedIndex];
			// ArvepID takes column 1, the invoice number, not column 0, which idTextBox shows.
			arvesisestus.ArvepID = arveRida[1].ToString();
			MessageBox.Show(arvesisestus.ArvepID);
			// Set before ShowDialog so the dialog opens with the invoice number filled in and
			// locked.
			arvesisestus.arvenrTextBox.Text = arvesisestus.ArvepID;
			arvesisestus.arvenrTextBox.ReadOnly = true;
			DialogResult dr = arvesisestus.ShowDialog();
			if(dr == DialogResult.OK)
			{
				MessageBox.Show("OK");
			}
			else
			{
				MessageBox.Show("Cacnel");
			}
			arvesisestus.Dispose();
			arvesisestus = null;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up active resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, so the designer components are
			// released only then, while base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designeri hallatud protseduurid visuaalkomponentide sihipäraseks üles ehitamiseks.
		/// </summary>
		private void InitializeComponent()
		{
			this.arvedListBox = new System.Windows.Forms.ListBox();
			this.arvedLabel = new System.Windows.Forms.Label();
			this.uusButton = new System.Windows.Forms.Button();
			this.muudaButton = new System.Windows.Forms.Button();
			this.kustutaButton = new System.Windows.Forms.Button();
			this.prindiButton = new System.Windows.Forms.Button();
			this.arveSaajaTextBox = new System.Windows.Forms.TextBox();
			this.arveSaajaLabel = new System.Windows.Forms.Label();
			this.idLabel = new System.Windows.Forms.Label();
			this.idTextBox = new System.Windows.Forms.TextBox();
			this.kuupäevLabel = new System.Windows.Forms.Label();
			this.kuupäevTextBox = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// arvedListBox
			// 
			this.arvedListBox.FormattingEnabled = true;
			this.arvedListBox.Location = new System.Drawing.Point(12, 25);
			this.arvedListBox.Name = "arvedListBox";
			this.arvedListBox.Size = new System.Drawing.Size(180, 394);
			this.arvedListBox.TabIndex = 0;
			this.arvedListBox.SelectedIndexChanged += new System.EventHandler(this.arvedListBox_SelectedIndexChanged);
			// 
			// arvedLabel
			// 
			this.arvedLabel.AutoSize = true;
			this.arvedLabel.Location = new System.Drawing.Point(9, 9);
			this.arvedLabel.Name = "arvedLabel";
			this.arvedLabel.Size = new System.Drawing.Size(72, 13);
			this.arvedLabel.TabIndex = 1;
			this.arvedLabel.Text = "Arve numbrid:";
			// 
			// uusButton
			// 
			this.uusButton.Location = new System.Drawing.Point(208, 399);
			this.uusButton.Name = "uusButton";
			this.uusButton.Size = new System.Drawing.Size(98, 22);
			this.uusButton.TabIndex = 2;
			this.uusButton.Text = "Lisa uus";
			this.uusButton.UseVisualStyleBackColor = true;
			this.uusButton.Click += new System.EventHandler(this.uusButton_Click);
			// 
			// muudaButton
			// 
			this.muudaButton.Location = new System.Drawing.Point(312, 399);
			this.muudaButton.Name = "muudaButton";
			this.muudaButton.Size = new System.Drawing.Size(98, 22);
			this.muudaButton.TabIndex = 3;
			this.muudaButton.Text = "Muuda/paranda";
			this.muudaButton.UseVisualStyleBackColor = true;
			this.muudaButton.Click += new System.EventHandler(this.muudaButton_Click);
			// 
			// kustutaButton
			// 
			this.kustutaButton.Location = new System.Drawing.Point(510, 399);
			this.kustutaButton.Name = "kustutaButton";
			this.kustutaButton.Size = new System.Drawing.Size(88, 22);
			this.kustutaButton.TabIndex = 4;
			this.kustutaButton.Text = "Kustuta";
			this.kustutaButton.UseVisualStyleBackColor = true;
			// 
			// prindiButton
			// 
			this.prindiButton.Location = new System.Drawing.Point(416, 399);
			this.prindiButton.Name = "prindiButton";
			this.prindiButton.Size = new System.Drawing.Size(88, 22);
			this.prindiButton.TabIndex = 5;
			this.prindiButton.Text = "Prindi";
			this.prindiButton.UseVisualStyleBackColor = true;
			this.prindiButton.Click += new System.EventHandler(this.prindiButton_Click);
			// 
			// arveSaajaTextBox
			// 
			this.arveSaajaTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.arveSaajaTextBox.Location = new System.Drawing.Point(289, 51);
			this.arveSaajaTextBox.Name = "arveSaajaTextBox";
			this.arveSaajaTextBox.ReadOnly = true;
			this.arveSaajaTextBox.Size = new System.Drawing.Size(309, 20);
			this.arveSaajaTextBox.TabIndex = 6;
			// 
			// arveSaajaLabel
			// 
			this.arveSaajaLabel.AutoSize = true;
			this.arveSaajaLabel.Location = new System.Drawing.Point(226, 58);
			this.arveSaajaLabel.Name = "arveSaajaLabel";
			this.arveSaajaLabel.Size = new System.Drawing.Size(57, 13);
			this.arveSaajaLabel.TabIndex = 7;
			this.arveSaajaLabel.Text = "Arve saaja";
			// 
			// idLabel
			// 
			this.idLabel.AutoSize = true;
			this.idLabel.Location = new System.Drawing.Point(226, 32);
			this.idLabel.Name = "idLabel";
			this.idLabel.Size = new System.Drawing.Size(18, 13);
			this.idLabel.TabIndex = 8;
			this.idLabel.Text = "ID";
			// 
			// idTextBox
			// 
			this.idTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.idTextBox.Location = new System.Drawing.Point(289, 25);
			this.idTextBox.Name = "idTextBox";
			this.idTextBox.ReadOnly = true;
			this.idTextBox.Size = new System.Drawing.Size(309, 20);
			this.idTextBox.TabIndex = 9;
			// 
			// kuupäevLabel
			// 
			this.kuupäevLabel.AutoSize = true;
			this.kuupäevLabel.Location = new System.Drawing.Point(226, 84);
			this.kuupäevLabel.Name = "kuupäevLabel";
			this.kuupäevLabel.Size = new System.Drawing.Size(50, 13);
			this.kuupäevLabel.TabIndex = 10;
			this.kuupäevLabel.Text = "Kuupäev";
			// 
			// kuupäevTextBox
			// 
			this.kuupäevTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.kuupäevTextBox.Location = new System.Drawing.Point(289, 77);
			this.kuupäevTextBox.Name = "kuupäevTextBox";
			this.kuupäevTextBox.ReadOnly = true;
			this.kuupäevTextBox.Size = new System.Drawing.Size(309, 20);
			this.kuupäevTextBox.TabIndex = 11;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(612, 433);
			this.panel1.TabIndex = 12;
			// 
			// Arved
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(612, 433);
			this.Controls.Add(this.kuupäevTextBox);
			this.Controls.Add(this.kuupäevLabel);
			this.Controls.Add(this.idTextBox);
			this.Controls.Add(this.idLabel);
			this.Controls.Add(this.arveSaajaLabel);
			this.Controls.Add(this.arveSaajaTextBox);
			this.Controls.Add(this.prindiButton);
			this.Controls.Add(this.kustutaButton);
			this.Controls.Add(this.muudaButton);
			this.Controls.Add(this.uusButton);
			this.Controls.Add(this.arvedLabel);
			this.Controls.Add(this.arvedListBox);
			this.Controls.Add(this.panel1);
			this.MinimumSize = new System.Drawing.Size(620, 460);
			this.Name = "Arved";
			this.Text = "Arved";
			this.Load += new System.EventHandler(this.Arved_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

			}
		#endregion
		#endregion
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;
using Microsoft.Win32;
using summasonadega;

/**
*
* Klass Xarved on dialoogivorm uue arve avamiseks ja vaatamiseks.
*
**/
namespace belmevel
{
	/// <summary>
	/// Dialoogivorm on loodud arvete koostamiseks ja väljaprintimiseks,
	/// samuti eelvaateks prindist enne selle teostamist.
	/// </summary>
	public class Xarved : System.Windows.Forms.Form
	{
		/// <summary>
		/// Containeri muutuja loomiseks elemendile Arve Eelvaade.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Nupp2 arvevormi printimiseks.
		/// </summary>
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// Nupp1 andmestiku lokaadi näitamiseks. Peidetakse vormi laadimisel.
		/// </summary>
		private System.Windows.Forms.Button button1;

		/// <summary>
		/// Brauser arvevormi kuvandi näitamiseks.
		/// </summary>
		private System.Windows.Forms.WebBrowser arveEelvaade;

		/// <summary>
		/// Globaalsed muutujad arve ridade ja ostja andmete sissevõtmiseks.
		/// </summary>
		private static CyvoVo xarve, xostja;

		#region Initialization.
		/// <summary> 
		/// Vabastab kasutatud ressursid.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// Designeri poolt genereeritud vormi ülesehitus.
		/// </summary>
		private void InitializeComponent()
		{
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.arveEelvaade = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.button2.Location = new System.Drawing.Point(461, 525);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 30;
			this.button2.Text = "Prindi";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.button1.Location = new System.Drawing.Point(380, 524);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 29;
			this.button1.Text = "Näita arvet";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// arveEelvaade
			// 
			this.arveEelvaade.AllowWebBrowserDrop = false;
			this.arveEelvaade.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.arveEelvaade.Location = new System.Drawing.Point(12, 12);
			this.arveEelvaade.MinimumSize = new System.Drawing.Size(20, 20);
			this.arveEelvaade.Name = "arveEelvaade";
			this.arveEelvaade.Size = new System.Drawing.Size(893, 501);
			this.arveEelvaade.TabIndex = 28;
			// 
			// Xarved
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(917, 560);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.arveEelvaade);
			this.Name = "Xarved";
			this.Text = "Xarved";
			this.Load += new System.EventHandler(this.Xarved_Load);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		
		#region Logic
		/// <summary>
		/// Vormi konstruktor.
		/// </summary>
		public Xarved()
		{
			//
			// Windows Form Designeri poolt toodetud komponentide väljakutse.
			//
			InitializeComponent();

			this.Text = "Arve vorm";
		}
		
		/// <summary>
		/// Arvevormi koostamiseks vajalike andmete sissevõtmine
		/// ja arvevormi loomine pärast vormi laadimist.
		/// </summary>
		private void Xarved_Load(object sender, System.EventArgs e)
		{
			// The button is hidden at load, so its locale message is reachable only if Visible is
			// set again.
			button1.Visible = false;
			try
			{
				xarve = new CyvoVo(DorvalixConf.ABAsukoht, "xarve");
				xostja = new CyvoVo(DorvalixConf.ABAsukoht, "xostja");
			}
			catch(Exception ex)
			{
				// Without both tables no invoice can be built, so the form stays open with an
				// empty browser.
				MessageBox.Show(ex.Message, this.Text);
				return;
			}

			if(Loo_Arve())
			{
				// The page is loaded only when Loo_Arve succeeded. On failure the browser stays
				// blank and the message has already been shown.
				arveEelvaade.Url = new System.Uri(Application.StartupPath + @"\out.html");
			}
		}

		/// <summary>
		/// Loeb arve malli failist arve.html, asendab selles muutujad ("@<muutuja>")
		/// andmebaasi väärtustega, eemaldab mittevajalikud osad ja kirjutab
		/// tulemuse faili out.html.
		/// </summary>
		private bool Loo_Arve()
		{
			/// Arve mall ja selle täidetud sisu.
			string Arve_ande = "";
			/// Malli poolitamise tulemus: [0] väljalõigatud osa, [1] ülejäänud tekst.
			string[] kasutajalt_dubleeriv_string;
			/// Arve ridade kogutud sisu.
			string jaoks_mungale             = "";
			/// Ajutised väärtused.
			string ost = "", pra = "", pre = "", jaatis = "", jaanuar = "", kevad = "", suvi = "", sygis = "";
			/// Ostja rida ja arve rida.
			DataRow m_nrreaga_analoog, sisu_rida;
			/// Maksetähtaeg.
			DateTime mta_tahtaeg;
			/// Arve ridade arv.
			int hereva1 = 0;
			#region Ridade loendur.
			int ridade_ule = 0;
			/// Malli faili lugeja.
			System.IO.StreamReader OOB_Code = null;
			#endregion
			#region Malli sisselugemine.
			try
			{
				// The path is relative to the current directory, while out.html is written under
				// Application.StartupPath. Encoding.Default is the system ANSI code page, so the
				// template must be saved in it for the letter replacements below to match.
				OOB_Code = new StreamReader("arve.html", System.Text.Encoding.Default);
				Arve_ande = OOB_Code.ReadToEnd();
				OOB_Code.Close();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, this.Text);
				return false;
			}
			#endregion
			#region HTMLi encode
			Arve_ande = Arve_ande.Replace(@"ö", "&ouml;");
			Arve_ande = Arve_ande.Replace(@"Ö", "&Ouml;");
			Arve_ande = Arve_ande.Replace(@"ä", "&auml;");
			Arve_ande = Arve_ande.Replace(@"Ä", "&Auml;");
			Arve_ande = Arve_ande.Replace(@"ü", "&uuml;");
			Arve_ande = Arve_ande.Replace(@"Ü", "&Uuml;");
			Arve_ande = Arve_ande.Replace(@"õ", "&otilde;");
			Arve_ande = Arve_ande.Replace(@"Õ", "&Otilde;");
			#endregion
			try
			{
				// Only the first row is used. An empty table throws here and the catch returns
				// false, so no out.html is written.
				m_nrreaga_analoog = xostja.DT.Rows[0];
				Arve_ande = asenda(Arve_ande, "ARVENR", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "KUUPAEV", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "S_NIMI", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "S_1AADRESS", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "S_2AADRESS", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "S_VIITENR", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "S_REGNR", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "S_KMKR", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "T_NIMI", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "T_1AADRESS", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "T_2AADRESS", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "T_REGNR", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "T_KMKR", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "S_PNIMI", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "S_AARVE", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "S_PKOOD", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "S_KARVE", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "T_PANK1", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "T_PANK2", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "T_PANK3", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "T_PANK4", m_nrreaga_analoog, xostja);
				pra = m_nrreaga_analoog[xostja.Positsioon("SAATEL1")].ToString();
				pre = m_nrreaga_analoog[xostja.Positsioon("SAATEL2")].ToString();
				///
				/// Saatelehe osa eemaldatakse, kui saatelehe andmed puuduvad.
				///
				if(pra == "" && pre == "")
				{
					// Both SAATEL fields must be empty for the block to go. One filled value keeps
					// the block and fills both placeholders.
					kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@saateleht-->", "<!--@saatelopp-->", "");
					Arve_ande = kasutajalt_dubleeriv_string[1];
				}
				else
				{
					Arve_ande = asenda(Arve_ande, "SAATEL1", m_nrreaga_analoog, xostja);
					Arve_ande = asenda(Arve_ande, "SAATEL2", m_nrreaga_analoog, xostja);
				}
				// The row template is cut out, and @SISUKOHT marks where the finished rows go.
				// Element [0] is reused unchanged for every row.
				kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@sisu-->", "<!--@sisulopp-->", "@SISUKOHT");
				Arve_ande = kasutajalt_dubleeriv_string[1];
				hereva1 = xarve.DT.Rows.Count;
				for(ridade_ule = 0; ridade_ule < hereva1; ridade_ule++)
				{
					sisu_rida = xarve.DT.Rows[ridade_ule];
					jaoks_mungale += asenda_sisu_rida(kasutajalt_dubleeriv_string[0], sisu_rida, xarve);
				}
				///
				/// Kui ridu on vähem kui 8, täidetakse ülejäänud tühjade ridadega.
				///
				if(ridade_ule < 8)
				{
					for( ; ridade_ule < 8; ridade_ule++)
					{
						jaoks_mungale += kasutajalt_dubleeriv_string[0];
						jaoks_mungale = jaoks_mungale.Replace("@NIMETUS1", "");
						jaoks_mungale = jaoks_mungale.Replace("@NIMETUS2", "");
						jaoks_mungale = jaoks_mungale.Replace("@KOGUS", "");
						jaoks_mungale = jaoks_mungale.Replace("@MY", "");
						jaoks_mungale = jaoks_mungale.Replace("@HINDKMTA", "");
						jaoks_mungale = jaoks_mungale.Replace("@SUMMA", "");
						jaoks_mungale = jaoks_mungale.Replace("@ARVELISA1", "");
						jaoks_mungale = jaoks_mungale.Replace("@ARVELISA2", "");
						jaoks_mungale = jaoks_mungale.Replace("@ARVELISA3", "");
					}
				}
				Arve_ande = Arve_ande.Replace("@SISUKOHT", jaoks_mungale);
				// Only the exact text "0" removes the block; any other form of zero is printed.
				if(m_nrreaga_analoog[xostja.Positsioon("L_KOGUSK")].ToString() == "0")
				{
					kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@l_kogusk-->", "<!--@l_kogusk_lopp-->", "");
					Arve_ande = kasutajalt_dubleeriv_string[1];
				}
				else
				{
					Arve_ande = asenda(Arve_ande, "L_KOGUSK", m_nrreaga_analoog, xostja);
				}
				///
				/// Käibemaksu osad:
				///
				jaanuar = m_nrreaga_analoog[xostja.Positsioon("KMTEXT")].ToString();
				// An empty KMTEXT shows the breakdown per field. Each block whose field is empty
				// is removed, and the others are filled as money.
				if(jaanuar == "")
				{
					jaatis = m_nrreaga_analoog[xostja.Positsioon("ASUMKMTA")].ToString();
					kevad = m_nrreaga_analoog[xostja.Positsioon("YN_KMVABA")].ToString();
					suvi = m_nrreaga_analoog[xostja.Positsioon("KM18PRGA")].ToString();
					sygis = m_nrreaga_analoog[xostja.Positsioon("KM05PRGA")].ToString();
					if(kevad == "")
					{
						kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@km00algus-->", "<!--@km00lopp-->", "");
						Arve_ande = kasutajalt_dubleeriv_string[1];
					}
					else
					{
						Arve_ande = asenda_raha(Arve_ande, "YN_KMVABA", m_nrreaga_analoog, xostja);
					}
					if(suvi == "")
					{
						kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@km18algus-->", "<!--@km18lopp-->", "");
						Arve_ande = kasutajalt_dubleeriv_string[1];
					}
					else
					{
						Arve_ande = asenda_raha(Arve_ande, "KM18PRGA", m_nrreaga_analoog, xostja);
					}
					if(sygis == "")
					{
						kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@km05algus-->", "<!--@km05lopp-->", "");
						Arve_ande = kasutajalt_dubleeriv_string[1];
					}
					else
					{
						Arve_ande = asenda_raha(Arve_ande, "KM05PRGA", m_nrreaga_analoog, xostja);
					}
				}
				else
				{
					// With KMTEXT filled, the KM18PRGA block stays only when that value differs
					// from ASUMKMTA as text. The KM05PRGA block is always removed.
					jaatis = m_nrreaga_analoog[xostja.Positsioon("ASUMKMTA")].ToString();
					suvi = m_nrreaga_analoog[xostja.Positsioon("KM18PRGA")].ToString();
					if(jaatis == suvi)
					{
						kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@km18algus-->", "<!--@km18lopp-->", "");
						Arve_ande = kasutajalt_dubleeriv_string[1];
					}
					else
					{
						Arve_ande = asenda_raha(Arve_ande, "KM18PRGA", m_nrreaga_analoog, xostja);
					}
					kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@km05algus-->", "<!--@km05lopp-->", "");
					Arve_ande = kasutajalt_dubleeriv_string[1];
					// kevad is not read in this branch and is still empty here, so the km00 block
					// is removed as well.
					if(kevad == "")
					{
						kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@km00algus-->", "<!--@km00lopp-->", "");
						Arve_ande = kasutajalt_dubleeriv_string[1];
					}
				}
				Arve_ande = asenda_raha(Arve_ande, "ASUMKMTA", m_nrreaga_analoog, xostja);
				Arve_ande = asenda(Arve_ande, "KMTEXT", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_raha(Arve_ande, "KMSUMMA", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_raha(Arve_ande, "ARVESUM", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_raha(Arve_ande, "ARVEEUR", m_nrreaga_analoog, xostja);
				// Arve summa sõnadega.
				raha rahasumm = new raha();
				ost = rahasumm.RahaSumma(Convert.ToDouble(m_nrreaga_analoog[xostja.Positsioon("ARVESUM")]));
				// @SUMMASONADEGA starts with @SUMMA. They do not clash because @SUMMA is replaced
				// only inside the row text, never on the whole page.
				Arve_ande = Arve_ande.Replace("@SUMMASONADEGA", ost);
				if(m_nrreaga_analoog[xostja.Positsioon("MTAHTAEG")].ToString() != "")
				{
					// With a due date the block is kept: it is cut out, @MTAHTAEG is filled in the
					// cut part, and the part is put back at @MTAASENDUS. Without one, the block is
					// removed.
					kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@mta-agus-->", "<!--@mta-lopp-->", "@MTAASENDUS");
					Arve_ande = kasutajalt_dubleeriv_string[1];
					///
					/// Maksetähtaeg lühikeses kuupäevaformaadis.
					///
					mta_tahtaeg = Convert.ToDateTime(m_nrreaga_analoog[xostja.Positsioon("MTAHTAEG")]);
					kasutajalt_dubleeriv_string[0] = kasutajalt_dubleeriv_string[0].Replace("@MTAHTAEG", mta_tahtaeg.ToShortDateString());
					Arve_ande = Arve_ande.Replace("@MTAASENDUS", kasutajalt_dubleeriv_string[0]);
				}
				else
				{
					kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@mta-agus-->", "<!--@mta-lopp-->", "");
					Arve_ande = kasutajalt_dubleeriv_string[1];
				}
				Arve_ande = asenda_tyhi(Arve_ande, "ARVERIDA1", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "ARVERIDA2", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "ARVERIDA3", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "KOOSTAJA1", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "KOOSTAJA2", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "KOOSTAJA3", m_nrreaga_analoog, xostja);
				Arve_ande = asenda_tyhi(Arve_ande, "KOOSTAJA4", m_nrreaga_analoog, xostja);
				// An "E" in either case removes the block. The same rule applies to ARVEP_KOO
				// below.
				if(m_nrreaga_analoog[xostja.Positsioon("ARVEP_KAU")].ToString().ToUpper() == "E")
				{
					kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@kau_val-->", "<!--@kau_val_lopp-->", "");
					Arve_ande = kasutajalt_dubleeriv_string[1];
				}
				if(m_nrreaga_analoog[xostja.Positsioon("ARVEP_KOO")].ToString().ToUpper() == "E")
				{
					kasutajalt_dubleeriv_string = sisu_poolitus(Arve_ande, "<!--@ak_allkiri-->", "<!--@ak_allkiri_lopp-->", "");
					Arve_ande = kasutajalt_dubleeriv_string[1];
				}
				///
				/// HTMLi encode otsast lõpuni.
				///
				Arve_ande = Arve_ande.Replace(@"ö", "&ouml;");
				Arve_ande = Arve_ande.Replace(@"Ö", "&Ouml;");
				Arve_ande = Arve_ande.Replace(@"ä", "&auml;");
				Arve_ande = Arve_ande.Replace(@"Ä", "&Auml;");
				Arve_ande = Arve_ande.Replace(@"ü", "&uuml;");
				Arve_ande = Arve_ande.Replace(@"Ü", "&Uuml;");
				Arve_ande = Arve_ande.Replace(@"õ", "&otilde;");
				Arve_ande = Arve_ande.Replace(@"Õ", "&Otilde;");
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, this.Text);
				return false;
			}
			try
			{
				// StreamWriter without an encoding writes UTF-8 and replaces any earlier out.html.
				// The Estonian letters are already entities by now.
				StreamWriter fail = new StreamWriter(Application.StartupPath + @"\out.html");
				fail.Write(Arve_ande);
				fail.Close();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, this.Text);
				return false;
			}
			
			return true;
		}

		// Asendab muutuja väärtusega; tühi väärtus asendatakse tühikuga (&nbsp;).
		private string asenda(string tekst, string asendus, DataRow andmerida, CyvoVo tabel)
		{
			string asendustekst, asendaja, muudetav_string, liigse_tühiku_lahutus;

			asendustekst = "@" + asendus;
			asendaja = muudetav_string = liigse_tühiku_lahutus = "";
			if(tabel.TabeliNimi.ToUpper() == "XARVE")
			{
				liigse_tühiku_lahutus = andmerida[tabel.Positsioon("ARVELISA1")].ToString();
				liigse_tühiku_lahutus = andmerida[tabel.Positsioon("ARVELISA2")].ToString();
				liigse_tühiku_lahutus = andmerida[tabel.Positsioon("ARVELISA3")].ToString();
			}
			switch (asendus)
			{
					// Kuupäev trükitakse pikas formaadis.
				case "KUUPAEV":
					// DBNull or an unparseable value throws here. The long date, like the short
					// due date, follows the current culture.
					DateTime kuupäev = Convert.ToDateTime(andmerida[tabel.Positsioon(asendus)]);
					asendaja = kuupäev.ToLongDateString();
					break;
				default:
					asendaja = andmerida[tabel.Positsioon(asendus)].ToString();
					break;
			}
			// An empty value becomes &nbsp; so the spot in the page is not left empty, whereas
			// asenda_tyhi leaves it empty.
			if(asendaja == "")
			{
				asendaja = @"&nbsp;";
			}
			// Replace changes every occurrence, so a placeholder may appear several times in the
			// template.
			muudetav_string = tekst.Replace(asendustekst, asendaja);
			return muudetav_string;
		}

		// Asendab muutuja väärtusega, tühja väärtust ei täideta.
		private string asenda_tyhi(string tekst, string asendus, DataRow andmerida, CyvoVo tabel)
		{
			string asendustekst, asendaja, muudetav_string;
			asendustekst = "@" + asendus;
			asendaja = muudetav_string = "";
			asendaja = andmerida[tabel.Positsioon(asendus)].ToString();
			muudetav_string = tekst.Replace(asendustekst, asendaja);
			return muudetav_string;
		}

		// Asendab muutuja rahasummaga kahe komakohaga.
		private string asenda_raha(string tekst, string asendus, DataRow andmerida, CyvoVo tabel)
		{
			string asendustekst, muudetav_string;

			asendustekst = "@" + asendus;
			muudetav_string = "";
			// Two decimals in the current culture, so 1234.5 gives "1234.50"; DBNull gives empty
			// text.
			muudetav_string = tekst.Replace(asendustekst, String.Format("{0:0.00}", andmerida[tabel.Positsioon(asendus)]));
			return muudetav_string;
		}

		// Täidab ühe arve rea malli.
		private string asenda_sisu_rida(string tekst, DataRow andmerida, CyvoVo tabel)
		{
			string muudetav_string, tyhi , nimetus1, nimetus2, kogus, my, hindkmta, summa, lisa1, lisa2, lisa3;
			int i;

			muudetav_string = tekst;
			tyhi = @"";
			// i ends up as the number of extra text lines beside NIMETUS1. Each one adds an empty
			// div to the quantity, unit, price and sum columns so that they line up. With NIMETUS2
			// set and all three ARVELISA empty, i is 5 - 3 - 1 = 1. With NIMETUS2 and ARVELISA1
			// set, it is 5 - 2 - 1 = 2. When everything is empty, i reaches -1 and the loop runs
			// zero times.
			i = 5;
			nimetus1 = andmerida[tabel.Positsioon("NIMETUS1")].ToString();
			nimetus2 = andmerida[tabel.Positsioon("NIMETUS2")].ToString();
			kogus = andmerida[tabel.Positsioon("KOGUS")].ToString();
			my = andmerida[tabel.Positsioon("MY")].ToString();
			hindkmta = andmerida[tabel.Positsioon("HINDKMTA")].ToString();
			summa = andmerida[tabel.Positsioon("SUMMA")].ToString();
			lisa1 = andmerida[tabel.Positsioon("ARVELISA1")].ToString();
			lisa2 = andmerida[tabel.Positsioon("ARVELISA2")].ToString();
			lisa3 = andmerida[tabel.Positsioon("ARVELISA3")].ToString();
			// An empty ARVELISA line becomes an HTML comment only when every later line is empty
			// too, so a filled lower line keeps the empty ones above it. The commented-out
			// placeholders are no longer matched by the Replace calls at the end.
			if(lisa3 == "")
			{
				i--;
				muudetav_string = muudetav_string.Replace("@ARVELISA3", "<!--arvelisa3-->");
			}
			if(lisa3 == "" && lisa2 == "")
			{
				i--;
				muudetav_string = muudetav_string.Replace("@ARVELISA2", "<!--arvelisa2-->");
			}
			if(lisa3 == "" && lisa2 == "" && lisa1 == "")
			{
				i--;
				muudetav_string = muudetav_string.Replace("@ARVELISA1", "<!--arvelisa1-->");
			}
			if(lisa3 == "" && lisa2 == "" && lisa1 == "" && nimetus2 == "")
			{
				i--;
				muudetav_string = muudetav_string.Replace("@NIMETUS2", "<!--nimetus2-->");
			}
			if(nimetus1 == "")
			{
				nimetus1 = "&nbsp;";
			}
			if(nimetus2 == "")
			{
				i--;
			}
			if(my == "")
			{
				my = "&nbsp;";
			}
			if(kogus == "")
			{
				kogus = "&nbsp;";
			}
			if(hindkmta == "")
			{
				hindkmta = "&nbsp;";
			}
			if(summa == "")
			{
				summa = "&nbsp;";
			}
			i--;
			///
			/// Lisaridade jaoks tühjad read ülejäänud veergudesse.
			///
			for(int o = 0; o < i; o++)
			{
				tyhi += "</div><div>&nbsp;";
			}
			muudetav_string = muudetav_string.Replace("@NIMETUS1", nimetus1);
			muudetav_string = muudetav_string.Replace("@NIMETUS2", nimetus2);
			muudetav_string = muudetav_string.Replace("@KOGUS", kogus + tyhi);
			muudetav_string = muudetav_string.Replace("@MY", my + tyhi);
			// Price and sum are formatted from the raw field to two decimals with the current
			// culture's separator, so 12.5 gives "12.50". A DBNull value formats as empty text.
			string hind = String.Format("{0:0.00}", andmerida[tabel.Positsioon("HINDKMTA")]);
			muudetav_string = muudetav_string.Replace("@HINDKMTA", hind + tyhi);
			hind = String.Format("{0:0.00}", andmerida[tabel.Positsioon("SUMMA")]);
			muudetav_string = muudetav_string.Replace("@SUMMA", hind + tyhi);
			muudetav_string = muudetav_string.Replace("@ARVELISA1", @"&nbsp;&nbsp;" + lisa1);
			muudetav_string = muudetav_string.Replace("@ARVELISA2", @"&nbsp;&nbsp;" + lisa2);
			muudetav_string = muudetav_string.Replace("@ARVELISA3", @"&nbsp;&nbsp;" + lisa3);
			return muudetav_string;
		}

		// Lõikab tekstist välja märgendite vahelise osa ja asendab selle antud tekstiga.
		private string[] sisu_poolitus(string sisend, string algus, string lõpp, string asendus)
		{
			string[] varuosa;
			varuosa = new string[2];
			// Märgendite asukohad.
			int esimene = sisend.IndexOf(algus);
			int teine = sisend.IndexOf(lõpp);
			// Both markers must be present, and IndexOf finds only the first occurrence of each.
			// The exception is caught in Loo_Arve, which shows its message and returns false.
			if(esimene == -1 || teine == -1)
			{
				throw new Exception ("Ei leitud vastavaid märke!\n" + algus + "\n" + lõpp);
			}
			// Märgendite vaheline osa.
			varuosa[0] = sisend.Substring(esimene + algus.Length);
			// The cut part runs from the end of the start marker to the start of the end marker.
			// With esimene 10, a 12-character start marker and teine 40, it starts at 22 and is 40
			// - 12 - 10 = 18 characters long. The end marker must come after the start marker;
			// otherwise the length is negative and Substring throws.
			varuosa[0] = varuosa[0].Substring(0, teine - algus.Length - esimene);
			varuosa[1] = sisend.Substring(0, esimene);
			// Ülejäänud tekst koos asendusega.
			varuosa[1] = varuosa[1] + asendus + sisend.Substring(teine + lõpp.Length);
			return varuosa;
		}

		/// <summary>
		/// Avab brauseri printimise dialoogi.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			arveEelvaade.ShowPrintDialog();
		}

		/// <summary>
		/// Näitab arve andmestiku lokaadi.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(xarve.DS.Locale.ToString(), this.Text);
		}
		#endregion
	}
}

/*
 * Builds an invoice as an HTML page and shows it in an embedded browser for preview and printing.
 * On load the form fills two static data holders. The first row of one carries the header, totals
 * and option fields, and the rows of the other are the invoice lines. Loo_Arve then reads the
 * arve.html template, fills its @-prefixed placeholders through the asenda helpers, keeps or cuts
 * out marked sections with sisu_poolitus, and writes the result to out.html. The browser is
 * pointed at that file only when the build succeeds. Any failure is shown in a message box and
 * stops the build.
 */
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
			// Only managed disposal releases the designer container; base disposal runs in both
			// cases.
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

			// Replaces the "Xarved" title set by the designer; this title is also the caption of
			// every message box shown by the form.
			this.Text = "Arve vorm";
		}
		
		/// <summary>
		/// Arvevormi koostamiseks vajalike andmete sissevõtmine
		/// ja arvevormi loomine pärast vormi laadimist.
		/// </summary>
		private void Xarved_Load(object sender, System.EventArgs e)
		{
			// Hidden on every load, so the user has no way to reach its click handler unless the
			// button is made visible again.
			button1.Visible = false;
			// Both holders are created before any template work. If either throws, the message is
			// shown and the form stays open with an empty browser.
			try
			{
				// These are static fields, so each load of any instance of this form replaces the
				// holders for all instances.
				xarve = new CyvoVo(DorvalixConf.ABAsukoht, "xarve");
				xostja = new CyvoVo(DorvalixConf.ABAsukoht, "xostja");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, this.Text);
				return;
			}

			// Loo_Arve reports its own errors, so a false result just leaves the preview empty.
			if(Loo_Arve())
			{
				// Same path that Loo_Arve writes to, so the browser shows and prints the page
				// generated just now.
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
			string arve_tekst = "";
			/// Malli poolitamise tulemus: [0] väljalõigatud osa, [1] ülejäänud tekst.
			string[] tykid;
			/// Arve ridade kogutud sisu.
			string sisu = "";
			/// Ajutised väärtused.
			string summa_sonadega = "", saatel1 = "", saatel2 = "", asumkmta = "", kmtext = "", kmvaba = "", km18prga = "", km05prga = "";
			/// Ostja rida ja arve rida.
			DataRow ostja_rida, sisu_rida;
			/// Maksetähtaeg.
			DateTime mta_tahtaeg;
			/// Arve ridade arv.
			int ridade_arv = 0;
			#region Ridade loendur.
			// Declared outside the loop because afterwards it holds the number of rows written,
			// which decides how many blank rows are padded.
			int ridade_ule = 0;
			/// Malli faili lugeja.
			System.IO.StreamReader malli_lugeja = null;
			#endregion
			#region Malli sisselugemine.
			try
			{
				// Relative path, so the template is read from the current working directory while
				// the output goes under Application.StartupPath. Encoding.Default decodes the file
				// with the system ANSI code page.
				malli_lugeja = new StreamReader("arve.html", System.Text.Encoding.Default);
				arve_tekst = malli_lugeja.ReadToEnd();
				malli_lugeja.Close();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, this.Text);
				return false;
			}
			#endregion
			#region HTMLi encode
			// Estonian letters in the template become HTML entities before substitution. The same
			// replacements run again at the end, so letters that come from database values are
			// encoded too.
			arve_tekst = arve_tekst.Replace(@"ö", "&ouml;");
			arve_tekst = arve_tekst.Replace(@"Ö", "&Ouml;");
			arve_tekst = arve_tekst.Replace(@"ä", "&auml;");
			arve_tekst = arve_tekst.Replace(@"Ä", "&Auml;");
			arve_tekst = arve_tekst.Replace(@"ü", "&uuml;");
			arve_tekst = arve_tekst.Replace(@"Ü", "&Uuml;");
			arve_tekst = arve_tekst.Replace(@"õ", "&otilde;");
			arve_tekst = arve_tekst.Replace(@"Õ", "&Otilde;");
			#endregion
			try
			{
				// The first buyer row holds all header fields. If the table has no rows, indexing
				// throws and the catch below aborts the build.
				ostja_rida = xostja.DT.Rows[0];
				// asenda puts &nbsp; for an empty value, while asenda_tyhi (from S_PNIMI on) puts
				// nothing, which suits optional fields such as bank details.
				arve_tekst = asenda(arve_tekst, "ARVENR", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "KUUPAEV", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "S_NIMI", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "S_1AADRESS", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "S_2AADRESS", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "S_VIITENR", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "S_REGNR", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "S_KMKR", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "T_NIMI", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "T_1AADRESS", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "T_2AADRESS", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "T_REGNR", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "T_KMKR", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "S_PNIMI", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "S_AARVE", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "S_PKOOD", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "S_KARVE", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "T_PANK1", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "T_PANK2", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "T_PANK3", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "T_PANK4", ostja_rida, xostja);
				// Read as values rather than substituted, because together they decide whether the
				// cover sheet section is kept.
				saatel1 = ostja_rida[xostja.Positsioon("SAATEL1")].ToString();
				saatel2 = ostja_rida[xostja.Positsioon("SAATEL2")].ToString();
				///
				/// Saatelehe osa eemaldatakse, kui saatelehe andmed puuduvad.
				///
				if(saatel1 == "" && saatel2 == "")
				{
					// Removes the cover sheet markers and everything between them; the empty
					// replacement leaves no placeholder behind.
					tykid = sisu_poolitus(arve_tekst, "<!--@saateleht-->", "<!--@saatelopp-->", "");
					arve_tekst = tykid[1];
				}
				else
				{
					arve_tekst = asenda(arve_tekst, "SAATEL1", ostja_rida, xostja);
					arve_tekst = asenda(arve_tekst, "SAATEL2", ostja_rida, xostja);
				}
				// Cuts the single-row pattern out of the page and leaves @SISUKOHT in its place;
				// tykid[0] is reused for every line. For example, 3 line rows give three filled
				// copies followed by five blank ones.
				tykid = sisu_poolitus(arve_tekst, "<!--@sisu-->", "<!--@sisulopp-->", "@SISUKOHT");
				arve_tekst = tykid[1];
				ridade_arv = xarve.DT.Rows.Count;
				// Each line row fills its own copy of the pattern, and the copies are joined in
				// table order.
				for(ridade_ule = 0; ridade_ule < ridade_arv; ridade_ule++)
				{
					sisu_rida = xarve.DT.Rows[ridade_ule];
					sisu += asenda_sisu_rida(tykid[0], sisu_rida, xarve);
				}
				///
				/// Kui ridu on vähem kui 8, täidetakse ülejäänud tühjade ridadega.
				///
				if(ridade_ule < 8)
				{
					// Pads up to eight rows, emptying the placeholders of each blank copy. With
					// eight or more rows nothing is added, and the table simply grows.
					for( ; ridade_ule < 8; ridade_ule++)
					{
						sisu += tykid[0];
						sisu = sisu.Replace("@NIMETUS1", "");
						sisu = sisu.Replace("@NIMETUS2", "");
						sisu = sisu.Replace("@KOGUS", "");
						sisu = sisu.Replace("@MY", "");
						sisu = sisu.Replace("@HINDKMTA", "");
						sisu = sisu.Replace("@SUMMA", "");
						sisu = sisu.Replace("@ARVELISA1", "");
						sisu = sisu.Replace("@ARVELISA2", "");
						sisu = sisu.Replace("@ARVELISA3", "");
					}
				}
				// All collected rows are inserted in one step where the pattern was cut out.
				arve_tekst = arve_tekst.Replace("@SISUKOHT", sisu);
				// The quantity total is compared as text, so only a value whose string form is
				// exactly "0" removes its section; a value such as "0.00" keeps it.
				if(ostja_rida[xostja.Positsioon("L_KOGUSK")].ToString() == "0")
				{
					tykid = sisu_poolitus(arve_tekst, "<!--@l_kogusk-->", "<!--@l_kogusk_lopp-->", "");
					arve_tekst = tykid[1];
				}
				else
				{
					arve_tekst = asenda(arve_tekst, "L_KOGUSK", ostja_rida, xostja);
				}
				///
				/// Käibemaksu osad:
				///
				kmtext = ostja_rida[xostja.Positsioon("KMTEXT")].ToString();
				// An empty KMTEXT selects the itemized tax layout. Each rate section (km00, km18,
				// km05) is kept only if its own amount field is non-empty.
				if(kmtext == "")
				{
					asumkmta = ostja_rida[xostja.Positsioon("ASUMKMTA")].ToString();
					kmvaba = ostja_rida[xostja.Positsioon("YN_KMVABA")].ToString();
					km18prga = ostja_rida[xostja.Positsioon("KM18PRGA")].ToString();
					km05prga = ostja_rida[xostja.Positsioon("KM05PRGA")].ToString();
					if(kmvaba == "")
					{
						tykid = sisu_poolitus(arve_tekst, "<!--@km00algus-->", "<!--@km00lopp-->", "");
						arve_tekst = tykid[1];
					}
					else
					{
						arve_tekst = asenda_raha(arve_tekst, "YN_KMVABA", ostja_rida, xostja);
					}
					if(km18prga == "")
					{
						tykid = sisu_poolitus(arve_tekst, "<!--@km18algus-->", "<!--@km18lopp-->", "");
						arve_tekst = tykid[1];
					}
					else
					{
						arve_tekst = asenda_raha(arve_tekst, "KM18PRGA", ostja_rida, xostja);
					}
					if(km05prga == "")
					{
						tykid = sisu_poolitus(arve_tekst, "<!--@km05algus-->", "<!--@km05lopp-->", "");
						arve_tekst = tykid[1];
					}
					else
					{
						arve_tekst = asenda_raha(arve_tekst, "KM05PRGA", ostja_rida, xostja);
					}
				}
				else
				{
					asumkmta = ostja_rida[xostja.Positsioon("ASUMKMTA")].ToString();
					km18prga = ostja_rida[xostja.Positsioon("KM18PRGA")].ToString();
					// When a KMTEXT is given, the km18 section is dropped if the amount without
					// tax equals the km18 amount as text. The km05 section is always dropped in
					// this branch.
					if(asumkmta == km18prga)
					{
						tykid = sisu_poolitus(arve_tekst, "<!--@km18algus-->", "<!--@km18lopp-->", "");
						arve_tekst = tykid[1];
					}
					else
					{
						arve_tekst = asenda_raha(arve_tekst, "KM18PRGA", ostja_rida, xostja);
					}
					tykid = sisu_poolitus(arve_tekst, "<!--@km05algus-->", "<!--@km05lopp-->", "");
					arve_tekst = tykid[1];
					// kmvaba is not read in this branch and is still empty here, so the km00 block
					// is removed as well.
					if(kmvaba == "")
					{
						tykid = sisu_poolitus(arve_tekst, "<!--@km00algus-->", "<!--@km00lopp-->", "");
						arve_tekst = tykid[1];
					}
				}
				// Substituted in every case; if a section was removed, its placeholders are
				// already gone and Replace finds nothing.
				arve_tekst = asenda_raha(arve_tekst, "ASUMKMTA", ostja_rida, xostja);
				arve_tekst = asenda(arve_tekst, "KMTEXT", ostja_rida, xostja);
				arve_tekst = asenda_raha(arve_tekst, "KMSUMMA", ostja_rida, xostja);
				arve_tekst = asenda_raha(arve_tekst, "ARVESUM", ostja_rida, xostja);
				arve_tekst = asenda_raha(arve_tekst, "ARVEEUR", ostja_rida, xostja);
				// Arve summa sõnadega.
				raha rahasumm = new raha();
				// The amount in words is built from ARVESUM converted to double. A value that
				// cannot be converted throws, and the catch below aborts the build.
				summa_sonadega = rahasumm.RahaSumma(Convert.ToDouble(ostja_rida[xostja.Positsioon("ARVESUM")]));
				arve_tekst = arve_tekst.Replace("@SUMMASONADEGA", summa_sonadega);
				if(ostja_rida[xostja.Positsioon("MTAHTAEG")].ToString() != "")
				{
					// The due-date section is cut out and replaced by @MTAASENDUS. Its @MTAHTAEG
					// is then filled in the current culture's short date format, and the filled
					// section is put back in the same place.
					tykid = sisu_poolitus(arve_tekst, "<!--@mta-agus-->", "<!--@mta-lopp-->", "@MTAASENDUS");
					arve_tekst = tykid[1];
					///
					/// Maksetähtaeg lühikeses kuupäevaformaadis.
					///
					mta_tahtaeg = Convert.ToDateTime(ostja_rida[xostja.Positsioon("MTAHTAEG")]);
					tykid[0] = tykid[0].Replace("@MTAHTAEG", mta_tahtaeg.ToShortDateString());
					arve_tekst = arve_tekst.Replace("@MTAASENDUS", tykid[0]);
				}
				else
				{
					// Without a due date the whole section is removed.
					tykid = sisu_poolitus(arve_tekst, "<!--@mta-agus-->", "<!--@mta-lopp-->", "");
					arve_tekst = tykid[1];
				}
				arve_tekst = asenda_tyhi(arve_tekst, "ARVERIDA1", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "ARVERIDA2", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "ARVERIDA3", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "KOOSTAJA1", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "KOOSTAJA2", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "KOOSTAJA3", ostja_rida, xostja);
				arve_tekst = asenda_tyhi(arve_tekst, "KOOSTAJA4", ostja_rida, xostja);
				// An "E" or "e" removes the section between the kau_val markers, and any other
				// value keeps it; ARVEP_KOO and the signature section below follow the same rule.
				if(ostja_rida[xostja.Positsioon("ARVEP_KAU")].ToString().ToUpper() == "E")
				{
					tykid = sisu_poolitus(arve_tekst, "<!--@kau_val-->", "<!--@kau_val_lopp-->", "");
					arve_tekst = tykid[1];
				}
				if(ostja_rida[xostja.Positsioon("ARVEP_KOO")].ToString().ToUpper() == "E")
				{
					tykid = sisu_poolitus(arve_tekst, "<!--@ak_allkiri-->", "<!--@ak_allkiri_lopp-->", "");
					arve_tekst = tykid[1];
				}
				///
				/// HTMLi encode otsast lõpuni.
				///
				arve_tekst = arve_tekst.Replace(@"ö", "&ouml;");
				arve_tekst = arve_tekst.Replace(@"Ö", "&Ouml;");
				arve_tekst = arve_tekst.Replace(@"ä", "&auml;");
				arve_tekst = arve_tekst.Replace(@"Ä", "&Auml;");
				arve_tekst = arve_tekst.Replace(@"ü", "&uuml;");
				arve_tekst = arve_tekst.Replace(@"Ü", "&Uuml;");
				arve_tekst = arve_tekst.Replace(@"õ", "&otilde;");
				arve_tekst = arve_tekst.Replace(@"Õ", "&Otilde;");
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, this.Text);
				return false;
			}
			try
			{
				// Overwrites any earlier out.html next to the executable. StreamWriter writes
				// UTF-8 by default, and the Estonian letters have already been turned into
				// entities.
				StreamWriter fail = new StreamWriter(Application.StartupPath + @"\out.html");
				fail.Write(arve_tekst);
				fail.Close();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, this.Text);
				return false;
			}
			
			// True only after the file is written, which tells the load handler to navigate.
			return true;
		}

		// Asendab muutuja väärtusega; tühi väärtus asendatakse tühikuga (&nbsp;).
		private string asenda(string tekst, string asendus, DataRow andmerida, CyvoVo tabel)
		{
			string asendustekst, asendaja, muudetav_string;

			// A placeholder is the field name with an "@" prefix, and Replace changes every
			// occurrence of it in the text.
			asendustekst = "@" + asendus;
			asendaja = muudetav_string = "";
			switch (asendus)
			{
					// Kuupäev trükitakse pikas formaadis.
				case "KUUPAEV":
					// KUUPAEV is the only field converted first, into the current culture's long
					// date format; every other field is inserted through ToString.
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
			muudetav_string = tekst.Replace(asendustekst, asendaja);
			return muudetav_string;
		}

		// Asendab muutuja väärtusega, tühja väärtust ei täideta.
		private string asenda_tyhi(string tekst, string asendus, DataRow andmerida, CyvoVo tabel)
		{
			string asendustekst, asendaja, muudetav_string;
			asendustekst = "@" + asendus;
			asendaja = muudetav_string = "";
			// A DBNull cell gives an empty string here, so its placeholder simply disappears.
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
			// The "0.00" format applies only when the cell holds a numeric type. For example, 12.5
			// becomes "12.50" with the current culture's decimal separator, while a string cell is
			// inserted as it is.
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
			// i counts the extra lines the name column takes below NIMETUS1. The quantity, unit
			// and price columns get the same number of blank lines so that the cells stay aligned.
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
			// The cascade hides only trailing empty extra lines: lisa2 is hidden only when lisa3
			// is empty too, and so on, so an empty line between filled ones keeps its place. A
			// hidden placeholder becomes an HTML comment.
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
			// Example: nimetus2 and lisa1 are filled, lisa2 and lisa3 are empty. i drops from 5 to
			// 3 for the two hidden lines, nothing is taken here, and the final decrement gives 2,
			// matching the nimetus2 and lisa1 lines. With every extra field empty, i ends at -1
			// and no padding is added.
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
				// Each step closes the current line of the cell and opens a blank one, so the row
				// pattern is expected to wrap these values in a div.
				tyhi += "</div><div>&nbsp;";
			}
			muudetav_string = muudetav_string.Replace("@NIMETUS1", nimetus1);
			muudetav_string = muudetav_string.Replace("@NIMETUS2", nimetus2);
			muudetav_string = muudetav_string.Replace("@KOGUS", kogus + tyhi);
			muudetav_string = muudetav_string.Replace("@MY", my + tyhi);
			// Prices are formatted with two decimals from the raw cell values, in the same way as
			// asenda_raha.
			string hind = String.Format("{0:0.00}", andmerida[tabel.Positsioon("HINDKMTA")]);
			muudetav_string = muudetav_string.Replace("@HINDKMTA", hind + tyhi);
			hind = String.Format("{0:0.00}", andmerida[tabel.Positsioon("SUMMA")]);
			muudetav_string = muudetav_string.Replace("@SUMMA", hind + tyhi);
			// Extra lines are indented with two non-breaking spaces. Placeholders already turned
			// into comments above are no longer found here.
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
			if(esimene == -1 || teine == -1)
			{
				throw new Exception ("Ei leitud vastavaid märke!\n" + algus + "\n" + lõpp);
			}
			// Märgendite vaheline osa.
			varuosa[0] = sisend.Substring(esimene + algus.Length);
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
			// Prints whatever page the browser has loaded, which is out.html after a successful
			// build.
			arveEelvaade.ShowPrintDialog();
		}

		/// <summary>
		/// Näitab arve andmestiku lokaadi.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Shows the Locale of the line-item holder's DS in a message box.
			MessageBox.Show(xarve.DS.Locale.ToString(), this.Text);
		}
		#endregion
	}
}

/*
 * Shows one invoice at a time from entry rows whose DOKLIIK is 'ARVE' and AASTA is above 2005, and
 * renders it as HTML for preview and printing. Load counts the invoices by changes in DOKNR. Every
 * navigation control sets pos and calls uuenda, which finds the first row of that invoice and
 * fills the number, date and person fields along with DR_isik. LooArve reads those fields, fills a
 * template's placeholders, repeats its marked row block once per line item, adds totals, writes
 * the result to a file and points the browser at it. uuenda must run before LooArve, since LooArve
 * depends on DR_isik and arveNrTB.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace belmevel
{
    /// <summary>
    /// Kuvab arve eelvaate
    /// </summary>
    public partial class Rparved : Form
    {
        /// <summary>
        /// Invoice entry rows. DT holds the rows, and Positsioon gives the value used to index a
        /// named column in each row.
        /// </summary>
        CyvoVo kanded;
        CyvoVo isik;
        CyvoVo konto;
        /// <summary>
        /// Zero-based index of the invoice shown. Every handler that changes it keeps it within
        /// 0..arveid.
        /// </summary>
        int pos; // järjekorranumber
        /// <summary>
        /// Rows of the invoice being built by LooArve. It is shared across calls and emptied at the
        /// end of each build.
        /// </summary>
        List<DataRow> DR_arvesisu = new List<DataRow>();
        // määrata rida
        DataRow DR_kanded;
        DataRow DR_dkonto;
        DataRow DR_kkonto;
        /// <summary>
        /// Person row for the current invoice, or a detached blank row when no person applies.
        /// </summary>
        DataRow DR_isik;
        DataRow DR_owner;

        /// <summary>
        /// Highest valid position, not the invoice count: DOKNR values A,A,B,C give 2, because
        /// there are three invoices at positions 0 to 2.
        /// </summary>
        int arveid=0; // arvete arv

        public Rparved()
        {
            InitializeComponent();
        }

        private void Rparved_Load(object sender, EventArgs e)
        {
            // Printing stays off until näitaButton has produced a preview.
            prindiButton.Enabled = false;
            kanded = new CyvoVo(DorvalixConf.ABAsukoht, "KANNE", "DOKLIIK='ARVE' AND AASTA > 2005");

            isik = new CyvoVo(DorvalixConf.ABAsukoht, "ISIK");
            konto = new CyvoVo(DorvalixConf.ABAsukoht, "KONTO");

            DataRow esimeneRida;
            String doknr;
            // At least one matching entry row is required, since Rows[0] throws on an empty table.
            esimeneRida = kanded.DT.Rows[0];
            doknr = esimeneRida[kanded.Positsioon("doknr")].ToString();
            // A new invoice is counted each time DOKNR differs from the previous row's, so rows of
            // one invoice must be adjacent. With A,B,A, A is counted twice.
            foreach (DataRow rida in kanded.DT.Rows)
            {
                if (rida[kanded.Positsioon("DOKNR")].ToString()!=doknr)
                {
                    arveid++;
                    doknr = rida[kanded.Positsioon("doknr")].ToString();
                }
            }
            kokkuLabel.Text = arveid.ToString();
            // pos is 0 here. uuenda writes "0" into mitmesTextBox, which raises TextChanged and
            // runs uuenda once more.
            uuenda(pos);
        }

        private void järgmineButton_Click(object sender, EventArgs e)
        {
            pos++;
            // Stops at the last invoice instead of wrapping.
            if (pos > arveid) { pos = arveid; }
            uuenda(pos);
        }

        /// <summary>
        /// Runs on every edit. Empty or non-numeric text shows the error and keeps the previous
        /// position.
        /// </summary>
        private void mitmesTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                pos = Convert.ToInt32(mitmesTextBox.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
            }
            // Out-of-range numbers are clamped. Typing 50 when arveid is 12 shows invoice 12, and
            // uuenda rewrites the box to "12".
            if (pos > arveid) { pos = arveid; }
            if (pos < 0) { pos = 0; }
            uuenda(pos);
        }

        private void eelmineButton_Click(object sender, EventArgs e)
        {
            pos--;
            // Stays at the first invoice instead of wrapping.
            if (pos < 0) { pos = 0; }
            uuenda(pos);
        }

        private void viimaneButton_Click(object sender, EventArgs e)
        {
            pos = arveid;
            uuenda(pos);
        }

        private void esimeneButton_Click(object sender, EventArgs e)
        {
            pos = 0;
            uuenda(pos);
        }

        private void näitaButton_Click(object sender, EventArgs e)
        {
            LooArve(arveNrTB.Text);
            // Print becomes available once the preview control reports document text, and stays
            // enabled afterwards.
            if (arveEelvaade.DocumentText != "" && !prindiButton.Enabled) { prindiButton.Enabled = true; }
        }

        private void prindiButton_Click(object sender, EventArgs e)
        {
            // Rebuilds the file from the current fields before the print dialog opens.
            LooArve(arveNrTB.Text);
            arveEelvaade.ShowPrintDialog();
        }

        /// <summary>
        /// Builds the HTML invoice for doknr from the template, DR_isik and the header fields.
        /// doknr must match at least one entry row, otherwise DR_arvesisu[0] throws.
        /// </summary>
        void LooArve(String doknr)
        {
            // The template and output paths are relative to the current directory, while the
            // preview loads from Application.StartupPath, so both must be the same directory.
            StreamReader SR = new StreamReader("arve_old.html");
            string arv = SR.ReadToEnd();
            SR.Close();
            // algandmed
            arv = arv.Replace("@ARVENR", arveNrTB.Text);
            arv = arv.Replace("@KUUPAEV", kuupPicker.Value.ToLongDateString());
            arv = arv.Replace("@ONIMI1", isikTB.Text);
            string s;
            // For a person shown as NOT SUPPORTED, DR_isik is a fresh NewRow, so these lookups
            // read its unset values.
            s = DR_isik[isik.Positsioon("aadress1")].ToString();
            arv = arv.Replace("@OADDR1", s);
            s = DR_isik[isik.Positsioon("aadress2")].ToString();
            if (s == "") { s = "<br>"; }
            arv = arv.Replace("@OADDR2", s);
            s = DR_isik[isik.Positsioon("pangaly")].ToString();
            if (s == "") { s = "<br>"; }
            arv = arv.Replace("@OPANGALY", s);
            s = DR_isik[isik.Positsioon("aarve")].ToString();
            if (s == "") { s = "<br>"; }
            arv = arv.Replace("@OAARVE", s);
            s = DR_isik[isik.Positsioon("regnr_kood")].ToString();
            if (s == "") { s = "<br>"; }
            arv = arv.Replace("@OREGNR_KOOD", s);
            // The @M placeholders are filled from the person row with code 1255, whatever the
            // invoice.
            DR_owner = isik.Rida("KOOD", 1255);
            arv = arv.Replace("@MNIMI1", DR_owner[isik.Positsioon("nimi")].ToString());
            arv = arv.Replace("@MADDR1", DR_owner[isik.Positsioon("aadress1")].ToString());
            s = DR_owner[isik.Positsioon("aadress2")].ToString();
            if (s == "") { s = "<br>"; }
            arv = arv.Replace("@MADDR2", s);
            arv = arv.Replace("@MPANGALY", DR_owner[isik.Positsioon("pangaly")].ToString());
            arv = arv.Replace("@MAARVE", DR_owner[isik.Positsioon("aarve")].ToString());
            arv = arv.Replace("@MREGNR_KOOD", DR_owner[isik.Positsioon("regnr_kood")].ToString());
            // sisu koostamine
            int tsykkel = 0;

            // Each line item takes two consecutive rows and only the first of each pair is read.
            // Six matching rows give three items from indexes 0, 2 and 4, and a fifth, unpaired
            // row would be dropped.
            foreach (DataRow DR_rida in kanded.DT.Rows)
            {
                if (DR_rida[kanded.Positsioon("DOKNR")].ToString() == doknr)
                {
                    DR_arvesisu.Add(DR_rida);
                    tsykkel++;
                }
            }
            if (tsykkel!=0) tsykkel /= 2;
                
            // The cover-letter fields come only from the first row's markus.
            string kirjeldus = DR_arvesisu[0][kanded.Positsioon("markus")].ToString();
            string kirjeldus2 = DR_arvesisu[0][kanded.Positsioon("markus2")].ToString();
            string[] tykid;
            string[] eemaldan;
            string saateleht="";
            string saatelopp="";


            // The markus text is read as fixed-width fields. Characters 0–24 are the description,
            // 25–28 the unit, and 29–38 and 39–48 the two cover-letter values. A shorter text is
            // padded with blanks to 49 characters.
            if (kirjeldus.Length > 25)
            {

                saateleht = kirjeldus.PadRight(49).Substring(29, 10);
                saatelopp = kirjeldus.PadRight(49).Substring(39, 10);
                if (saatelopp == "          " && saateleht == "          ")
                {

                    // When both cover-letter fields are blank, the marked block is removed instead
                    // of filled.
                    eemaldan = sisu_poolitus(arv, "<!--@saateleht-->", "<!--@saatelopp-->", "");
                    arv = eemaldan[1];
                }
                else
                {
                    // Spaces become &nbsp; so HTML does not collapse the padding.
                    saateleht = saateleht.Replace(" ", "&nbsp;");
                    saatelopp = saatelopp.Replace(" ", "&nbsp;");
                    arv = arv.Replace("@SAATELEHT", saateleht);
                    arv = arv.Replace("@SAATELKUUP", saatelopp);
                }
            }
            else
            {
                // A text of 25 characters or fewer has no cover-letter fields, so the block is
                // dropped.
                eemaldan = sisu_poolitus(arv, "<!--@saateleht-->", "<!--@saatelopp-->", "");
                arv = eemaldan[1];
            }
            // tykid[0] is the one-row HTML template, and arv keeps @SISUKOHT where the built rows
            // will go.
            tykid = sisu_poolitus(arv, "<!--@sisu-->", "<!--@sisulopp-->", "@SISUKOHT");
            arv = tykid[1];
 
            string sisu = "";

            double SUM = 0;

            for (int i = 0; i < tsykkel; i++)
            {
                // Each Replace below scans all of sisu, but earlier copies have no placeholders
                // left, so only the copy just appended is filled.
                sisu += tykid[0];
                DataRow DR_kanderida1 = DR_arvesisu[i * 2];
                // The item's KKONTO selects the account row that supplies the fallback description
                // and unit.
                DataRow DR_kontorida = konto.Rida("kontonr", Convert.ToInt32(DR_kanderida1[kanded.Positsioon("kkonto")]));

                    bool lisark=false;
                    kirjeldus = DR_kanderida1[kanded.Positsioon("markus")].ToString();
                    kirjeldus2 = DR_kanderida1[kanded.Positsioon("markus2")].ToString();
                string kirjeldusRida1 = "";
                    // The description is the first 25 characters of markus. Exactly 25 blanks fall
                    // back to the account's kontonimi, while a shorter text is used as it is.
                    if (kirjeldus.Length < 25)
                    {
                        kirjeldusRida1 = kirjeldus;
                    }
                    else
                    {
                        kirjeldusRida1 = kirjeldus.Substring(0, 25);
                    }
                    if (kirjeldusRida1 == "                         ")
                    {
                        kirjeldusRida1 = DR_kontorida[konto.Positsioon("kontonimi")].ToString();
                    }
                    string kirjeldusRida2 = "";
                    if (kirjeldus2.Length < 25)
                    {
                        kirjeldusRida2 = kirjeldus2;
                    }
                    else
                    {
                        kirjeldusRida2 = kirjeldus2.Substring(0, 25);
                    }
                    // Any markus2 other than exactly 25 blanks, an empty one included, adds a
                    // second line. "0" still adds that line but shows nothing in it.
                    if (kirjeldusRida2 != "                         ")
                    {
                        lisark = true;
                    }
                    if (kirjeldusRida2 == "0")
                    {
                        kirjeldusRida2 = "";
                    }
                    string strkirjeldus = kirjeldusRida1;
                    if (lisark == true)
                    {
                        strkirjeldus = strkirjeldus + "<br>" + kirjeldusRida2;
                    }
                    sisu = sisu.Replace("@KIRJELDUS", strkirjeldus);
                    string strmyhik = "";
                    // The unit is characters 25–28 of markus. A text under 25 characters, or four
                    // blanks there, takes the account's my value. Padding to 29 keeps Substring in
                    // range for texts of 25 to 28 characters.
                    if (kirjeldus.Length < 25)
                    {
                        strmyhik = "    ";
                    }
                    else
                    {
                        strmyhik = kirjeldus.PadRight(29).Substring(25, 4);
                    }
                    if (strmyhik=="    ")
                    {
                        strmyhik = DR_kontorida[konto.Positsioon("my")].ToString();
                    }
                    // With a second description line, each value cell gets a trailing <br>, so
                    // every cell of the row has two lines.
                    if (lisark == true)
                    {
                        strmyhik = strmyhik + "<br>";
                    }
                    sisu = sisu.Replace("@MYHIK", strmyhik);
                    // @=kogused ja summad
                    double kogus=Convert.ToDouble(DR_kanderida1[kanded.Positsioon("kogus")]);
                    string strkogus = kogus.ToString();
                    if (lisark == true)
                    {
                        strkogus = strkogus + "<br>";
                    }
                    sisu = sisu.Replace("@KOGUS", strkogus);
                    double summa = Convert.ToDouble(DR_kanderida1[kanded.Positsioon("summa")]);
                    SUM = SUM + summa;
                    // The unit price is derived from the row, not stored: summa 100 and kogus 3
                    // give 33.33. A kogus of 0 does not throw, because double division yields
                    // infinity or NaN.
                    double hind = summa / kogus; hind = Math.Round(hind, 2);
                    strkogus = String.Format("{0:0.00}", hind);
                    if (lisark == true)
                    {
                        strkogus = strkogus + "<br>";
                    }
                    sisu = sisu.Replace("@HINDKMTA", strkogus);
                    strkogus = string.Format("{0:0.00}", summa);
                    if (lisark == true)
                    {
                        strkogus = strkogus + "<br>";
                    }
                    sisu = sisu.Replace("@REASUMMA", strkogus);
            }
            // Pads the table to 9 rows with &nbsp; cells so the layout keeps a fixed height. With
            // 9 or more items nothing is added.
            if (tsykkel < 9)
            {
                for (int k = tsykkel; k < 9; k++)
                {
                    sisu += tykid[0];
                    sisu = sisu.Replace("@KIRJELDUS", "&nbsp;");
                    sisu = sisu.Replace("@MYHIK", "&nbsp;");
                    sisu = sisu.Replace("@KOGUS", "&nbsp;");
                    sisu = sisu.Replace("@HINDKMTA", "&nbsp;");
                    sisu = sisu.Replace("@REASUMMA", "&nbsp;");
                }
            }
            arv = arv.Replace("@SISUKOHT", sisu);
            // summa osad
            double sumgrid;

            // The net, the 18% tax and the gross are each rounded from the unrounded SUM. SUM 100
            // gives 100.00, 18.00 and 118.00.
            sumgrid = Math.Round(SUM, 2);
            arv = arv.Replace("@SUMMAKMTA", string.Format("{0:0.00}", sumgrid));
            sumgrid = Math.Round(SUM * 1.18-SUM, 2);
            arv = arv.Replace("@18KM", string.Format("{0:0.00}", sumgrid));
            sumgrid = Math.Round(SUM * 1.18, 2);
            arv = arv.Replace("@SUMMAKOKKU", string.Format("{0:0.00}", sumgrid));
            // sumgrid holds the gross total at this point, so RahaSumma receives the same amount
            // shown in @SUMMAKOKKU.
            summasonadega.raha suma = new summasonadega.raha();
            arv = arv.Replace("@SUMMASONADEGA", suma.RahaSumma(sumgrid).ToUpper());
            // kirjuta tulemus faili
            StreamWriter SW = new StreamWriter("out_old.html");
            SW.Write(arv);
            SW.Close();
            arveEelvaade.Url = new Uri(Application.StartupPath + "\\out_old.html");
            DR_arvesisu.Clear();
        }

        /// <summary>
        /// Finds the first row of invoice nr by the same DOKNR-change counting as Load, then fills
        /// the header fields and DR_isik. nr must be within 0..arveid. A larger value finds no row,
        /// and DR_kanded keeps its previous value.
        /// </summary>
        void uuenda(int nr)
        {
            String doknr;
            doknr = kanded.DT.Rows[0].ItemArray[kanded.Positsioon("DOKNR")].ToString();
            int k = 0; 
            foreach (DataRow rida in kanded.DT.Rows)
            {
                if (nr == 0)
                {
                    DR_kanded = kanded.DT.Rows[0];
                    break;
                }
                if (rida[kanded.Positsioon("doknr")].ToString() != doknr)
                {
                    k++;
                    doknr = rida[kanded.Positsioon("doknr")].ToString();
                    if (k == nr)
                    {
                        DR_kanded = rida;
                        break;
                    }
                }
            }

            String dkonto = DR_kanded[kanded.Positsioon("DKONTO")].ToString();
            DR_dkonto = konto.Rida("KONTONR", dkonto);
            int isikInt;
            // Account "98" has no person attached, so the name shows a placeholder and the person's
            // details are blank.
            if (dkonto == "98")
            {
                isikInt = 0;
            }
            else
            {
                isikInt = Convert.ToInt32(DR_dkonto[konto.Positsioon("IKOOD")]);
            }
            string isikuNimi; 
            if (isikInt != 0)
            {
                DR_isik = isik.Rida("KOOD", isikInt);
                isikuNimi = DR_isik[isik.Positsioon("NIMI")].ToString();
            }
            else
            {
                isikuNimi = "NOT SUPPORTED";
                // A detached blank row lets LooArve index DR_isik without a real person.
                DR_isik = isik.DT.NewRow();
            }

            arveNrTB.Text = DR_kanded.ItemArray[kanded.Positsioon("DOKNR")].ToString();
            // Writing pos raises TextChanged when the text differs, which calls uuenda once more.
            // The second pass writes the same text, so the chain stops there.
            mitmesTextBox.Text = pos.ToString();
            kuupPicker.Value = Convert.ToDateTime(DR_kanded[kanded.Positsioon("KUUP")]);
            isikTB.Text = isikuNimi;

            string kkonto = DR_kanded[kanded.Positsioon("KKONTO")].ToString();
            DR_kkonto = konto.Rida("kontonr", kkonto);
            if (kkonto == "98")
            {
                return;
            }
            Convert.ToInt32(DR_kkonto[konto.Positsioon("ikood")]);
        }

        /// <summary>
        /// Returns [0], the text between the algus and lõpp markers, and [1], the input with the whole
        /// marked span replaced by asendus. Throws if either marker is absent.
        /// </summary>
        private string[] sisu_poolitus(string sisend, string algus, string lõpp, string asendus)
        {

            string[] tykid = new string[2];
            int start = sisend.IndexOf(algus);
            int finish = sisend.IndexOf(lõpp);
            if (start == -1 || finish == -1)
            {
                throw new System.Exception("Ei leitud vastavaid märke!");
            }
            // Only the first occurrence of each marker counts. The end marker must follow the
            // start, or the length goes negative and Substring throws. Example:
            // "a<!--@sisu-->R<!--@sisulopp-->b" with asendus X gives "R" and "aXb".
            tykid[0] = sisend.Substring(start + algus.Length);
            tykid[0] = tykid[0].Substring(0, finish - start - algus.Length);
            tykid[1] = sisend.Substring(0, start);
            tykid[1] += asendus + sisend.Substring(finish + lõpp.Length);
            return tykid;
        }
    }
}

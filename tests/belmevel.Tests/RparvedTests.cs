/*
 * Steps through stored invoices in the old-invoice window and checks the pages it writes to
 * out_old.html. Shown packs the window's visible fields into one string, so a whole navigation
 * sequence can be compared in a single assertion. Kanne replaces the ledger file with a small
 * hand-built dBase table, so a test can supply its own rows before opening the window. Each test
 * first prepares the data folder, then runs its clicks inside Gui.Run and checks the files
 * afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using belmevel;
using Xunit;

namespace belmevel.Tests
{
    public class RparvedTests
    {
        private static Rparved Open()
        {
            Rparved rparved = new Rparved();
            rparved.Show();
            Gui.Pump();
            return rparved;
        }

        private static string Shown(Rparved rparved)
        {
            // Index, trimmed invoice number, trimmed person and the date in yyyy-MM-dd, separated
            // by spaces, for example "0 101 Ostja AS 2007-03-15".
            return Gui.Find<TextBox>(rparved, "mitmesTextBox").Text + " " + Gui.Find<TextBox>(rparved, "arveNrTB").Text.TrimEnd()
                + " " + Gui.Find<TextBox>(rparved, "isikTB").Text.TrimEnd() + " " + Gui.Find<DateTimePicker>(rparved, "kuupPicker").Value.ToString("yyyy-MM-dd");
        }

        [Fact]
        public void ButtonsAndNumberBoxMoveBetweenInvoices()
        {
            Gui.Data();
            string[] seen = new string[8];
            var messages = Gui.Run(() =>
            {
                Rparved rparved = Open();
                Assert.Equal("1", Gui.Find<Label>(rparved, "kokkuLabel").Text);
                seen[0] = Shown(rparved);
                // With two invoices, next moves from index 0 to 1; the second click leaves it at
                // 1, so navigation stops at the end and does not wrap.
                Gui.Click(rparved, "järgmineButton");
                seen[1] = Shown(rparved);
                Gui.Click(rparved, "järgmineButton");
                seen[2] = Shown(rparved);
                Gui.Click(rparved, "eelmineButton");
                seen[3] = Shown(rparved);
                Gui.Click(rparved, "viimaneButton");
                seen[4] = Shown(rparved);
                Gui.Click(rparved, "esimeneButton");
                seen[5] = Shown(rparved);
                TextBox number = Gui.Find<TextBox>(rparved, "mitmesTextBox");
                number.Text = "1";
                // No pump is needed before reading, so typing the number moves the window as soon
                // as the text changes.
                seen[6] = Shown(rparved);
                number.Text = "x";
                Gui.Pump();
                // A non-number keeps the second invoice and produces the one message Assert.Single
                // expects.
                seen[7] = Shown(rparved);
            });
            string first = "0 101 Ostja AS 2007-03-15", second = "1 102 Klient OÜ 2008-01-10";
            Assert.Equal(new[] { first, second, second, first, second, first, second, second }, seen);
            Assert.Single(messages);
        }

        [Fact]
        public void ShowInvoiceWritesThePageFromTheLedger()
        {
            string folder = Gui.Data();
            Gui.Run(() => Gui.Click(Open(), "näitaButton"));
            string page = File.ReadAllText(Path.Combine(folder, "out_old.html"));
            // Row cells are description padded to 25 (this one to 30), unit, quantity, price and
            // total: 2 × 150.00 = 300.00 here and 3 × 50.00 = 150.00 below.
            Assert.Contains("<tr><td>" + "Laud".PadRight(25) + "<br>" + "tammepuust".PadRight(25) + "</td><td>tk  <br></td><td class=\"arv\">2<br></td>"
                + "<td class=\"arv\">150.00<br></td><td class=\"arv\">300.00<br></td></tr>", page);
            Assert.Contains("<tr><td>" + "Paigaldustööd".PadRight(30) + "<br>" + "kohaletoomisega".PadRight(25) + "</td><td>h   <br></td><td class=\"arv\">3<br></td>"
                + "<td class=\"arv\">50.00<br></td><td class=\"arv\">150.00<br></td></tr>", page);
            Assert.Contains("<b>Müüja</b><br>" + "Müüja OÜ".PadRight(40) + "<br>", page);
            Assert.Contains("<b>Ostja</b><br>" + "Ostja AS".PadRight(40) + "<br>", page);
            Assert.Contains("Saateleht nr SL-17&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; kuupäev 15.03.2007", page);
            // 300.00 + 150.00 = 450.00 net, 81.00 tax (18 % of 450.00) and 531.00 total, which the
            // amount in words repeats in capitals.
            Assert.Contains("\">450.00</td>", page);
            Assert.Contains("\">81.00</td>", page);
            Assert.Contains("<b>531.00</b>", page);
            Assert.Contains("VIISSADA KOLMKÜMMEND ÜKS KROONI 00 SENTI", page);
        }

        /// <summary>Writes KANNE.dbf with MARKUS 27 characters wide. Each row gives DOKNR, DKONTO, KKONTO,
        /// MARKUS, KOGUS and SUMMA of an ARVE of 1.1.2009.</summary>
        private static void Kanne(string folder, params string[][] rows)
        {
            string[] names = { "DOKNR", "DOKLIIK", "AASTA", "KUUP", "DKONTO", "KKONTO", "MARKUS", "MARKUS2", "KOGUS", "SUMMA" };
            int[] widths = { 10, 6, 4, 8, 6, 6, 27, 30, 10, 12 };
            using (BinaryWriter dbf = new BinaryWriter(File.Create(Path.Combine(folder, "KANNE.dbf"))))
            {
                // The fixed header is 32 bytes: these 4, the 4-byte record count, two 2-byte
                // lengths and 20 zero bytes.
                dbf.Write(new byte[] { 3, 109, 1, 1 });
                dbf.Write(rows.Length);
                // Header length is 32 header bytes, 32 per field descriptor and 1 terminator: 33 +
                // 32 × 10 = 353.
                dbf.Write((short)(33 + 32 * names.Length));
                // Record length is one flag byte plus all field widths: 1 + 119 = 120.
                dbf.Write((short)(1 + widths.Sum()));
                dbf.Write(new byte[20]);
                for (int i = 0; i < names.Length; i++)
                {
                    // Each descriptor starts with the name NUL-padded to 11 bytes and the field's
                    // type letter from the string, giving 32 bytes with the following 4 + 1 + 15.
                    dbf.Write(Encoding.ASCII.GetBytes(names[i].PadRight(11, '\0') + "CCNDNNCCNN"[i]));
                    dbf.Write(new byte[4]);
                    dbf.Write((byte)widths[i]);
                    dbf.Write(new byte[15]);
                }
                dbf.Write((byte)13);
                foreach (string[] row in rows)
                {
                    // Document type, year and date are the same in every row; only the six given
                    // values vary, and MARKUS2 stays blank.
                    string[] values = { row[0], "ARVE", "2009", "20090101", row[1], row[2], row[3], "", row[4], row[5] };
                    dbf.Write((byte)' ');
                    // Values are space-padded to the field width; a value longer than its width
                    // would push every later field out of place.
                    for (int i = 0; i < names.Length; i++) { dbf.Write(Encoding.ASCII.GetBytes(values[i].PadRight(widths[i]))); }
                }
                dbf.Write((byte)26);
            }
        }

        [Fact]
        public void ShortDescriptionsAndAnInvoiceWithoutAPersonMakeTheirPages()
        {
            string folder = Gui.Data();
            // Invoice 101 puts the unit "tk" at the end of its 27-wide MARKUS, and its tax row is
            // 18 % of 300. Invoice 103 has debit account 98 and tax 18 % of 100.
            Kanne(folder, new[] { "101", "1211", "3110", "Laud                     tk", "2", "300" }, new[] { "101", "1211", "2410", "Km", "2", "54" },
                new[] { "103", "98", "3110", "Tool", "1", "100" }, new[] { "103", "98", "2410", "Km", "1", "18" });
            string[] pages = new string[2];
            Gui.Run(() =>
            {
                Rparved rparved = Open();
                Gui.Click(rparved, "näitaButton");
                pages[0] = File.ReadAllText(Path.Combine(folder, "out_old.html"));
                Gui.Click(rparved, "järgmineButton");
                Gui.Click(rparved, "näitaButton");
                pages[1] = File.ReadAllText(Path.Combine(folder, "out_old.html"));
            });
            // The unit is taken from the tail of MARKUS, not from a separate column.
            Assert.Contains("<td>tk  <br></td>", pages[0]);
            Assert.DoesNotContain("Saateleht nr", pages[0]);
            Assert.Contains("Tartu mnt 5", pages[0]);
            // The second invoice's page shows NOT SUPPORTED and leaves out the address that the
            // first page has.
            Assert.Contains("NOT SUPPORTED", pages[1]);
            Assert.DoesNotContain("Tartu mnt 5", pages[1]);
        }

        [Fact]
        public void PrintRebuildsThePage()
        {
            string folder = Gui.Data();
            // Under Mono the button stays disabled (the browser's DocumentText stays empty) and the
            // browser has no print dialog: ShowPrintDialog throws NotImplementedException.
            Exception error = Record.Exception(() => Gui.Run(() =>
            {
                Rparved rparved = Open();
                Gui.Click(rparved, "järgmineButton");
                // Forcing the button on lets the click reach the print code even when the browser
                // never loads a page.
                Gui.Find<Button>(rparved, "prindiButton").Enabled = true;
                Gui.Click(rparved, "prindiButton");
            }));
            Assert.True(error == null || error.StackTrace.Contains("ShowPrintDialog"), "" + error);
            // The page holds 118.00 although only Next and Print were clicked, so printing rewrote
            // out_old.html for the invoice now shown.
            Assert.Contains("<b>118.00</b>", File.ReadAllText(Path.Combine(folder, "out_old.html")));
        }
    }
}

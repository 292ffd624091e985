using System;
using System.IO;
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
                seen[6] = Shown(rparved);
                number.Text = "x";
                Gui.Pump();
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
            Gui.Run(() => Gui.Click(Open(), "button1"));
            string page = File.ReadAllText(Path.Combine(folder, "out_old.html"));
            Assert.Contains("<tr><td>" + "Laud".PadRight(25) + "<br>" + "tammepuust".PadRight(25) + "</td><td>tk  <br></td><td class=\"arv\">2<br></td>"
                + "<td class=\"arv\">150.00<br></td><td class=\"arv\">300.00<br></td></tr>", page);
            Assert.Contains("<tr><td>" + "Paigaldustööd".PadRight(30) + "<br>" + "kohaletoomisega".PadRight(25) + "</td><td>h   <br></td><td class=\"arv\">3<br></td>"
                + "<td class=\"arv\">50.00<br></td><td class=\"arv\">150.00<br></td></tr>", page);
            Assert.Contains("<b>Müüja</b><br>" + "Müüja OÜ".PadRight(40) + "<br>", page);
            Assert.Contains("<b>Ostja</b><br>" + "Ostja AS".PadRight(40) + "<br>", page);
            Assert.Contains("Saateleht nr SL-17&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; kuupäev 15.03.2007", page);
            Assert.Contains("\">450.00</td>", page);
            Assert.Contains("\">81.00</td>", page);
            Assert.Contains("<b>531.00</b>", page);
            Assert.Contains("VIISSADA KOLMKÜMMEND ÜKS KROONI 00 SENTI", page);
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
                Gui.Find<Button>(rparved, "button2").Enabled = true;
                Gui.Click(rparved, "button2");
            }));
            Assert.True(error == null || error.StackTrace.Contains("ShowPrintDialog"), "" + error);
            Assert.Contains("<b>118.00</b>", File.ReadAllText(Path.Combine(folder, "out_old.html")));
        }
    }
}

/*
 * Drives the main window and the invoice window through their menus and buttons and checks the
 * HTML pages they write and the money-to-words conversion. The start test runs the real executable
 * under Mono in its own process. The other tests build forms in-process inside Gui.Run on a copied
 * data folder and read the results back afterwards. Tests that leave out.html in the start folder
 * delete it, so each run begins without a stale page.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using belmevel;
using summasonadega;
using Xunit;

namespace belmevel.Tests
{
    public class MainFormTests
    {
        private static ToolStripMenuItem Menu(Form main, string menu, string item)
        {
            // Single throws if no menu or item carries the text, or if more than one does, so a
            // renamed or duplicated entry fails the test here.
            ToolStripMenuItem top = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == menu);
            return top.DropDownItems.Cast<ToolStripMenuItem>().Single(i => i.Text == item);
        }

        /// <summary>MainForm makes the program's start folder the data folder; here it is pointed at a copy.</summary>
        private static MainForm Open(string folder)
        {
            MainForm main = new MainForm();
            // The folder is assigned between construction and Show, so the form's own start-folder
            // setting is overridden before the window opens.
            DorvalixConf.ABAsukoht = folder;
            main.Show();
            Gui.Pump();
            return main;
        }

        [Fact]
        public void StartOpensTheInvoiceWindowWhichWritesOutHtml()
        {
            string folder = Gui.Data();
            // The copy sits next to the test data, so the started program treats that folder as
            // its start and data folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "belmevel.exe"), Path.Combine(folder, "belmevel.exe"));
            ProcessStartInfo start = new ProcessStartInfo("mono", "belmevel.exe") { WorkingDirectory = folder, UseShellExecute = false };
            // MONO_IOMAP=all makes Mono match file names without regard to case.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            string outHtml = Path.Combine(folder, "out.html");
            using (Process program = Process.Start(start))
            {
                // Polls every 100 ms for up to 600 tries (60 s) until the program has written its
                // page.
                for (int i = 0; i < 600 && !File.Exists(outHtml); i++) { System.Threading.Thread.Sleep(100); }
                // The extra second gives the write time to finish and shows the program is still
                // running, not exiting right after output.
                System.Threading.Thread.Sleep(1000);
                Assert.False(program.HasExited, "the program ended");
                program.Kill();
            }
            string page = File.ReadAllText(outHtml);
            Assert.Contains("<h2>ARVE nr X-15      </h2>", page);
            Assert.Contains("<b>Ostja</b><br>Ostja AS", page);
            Assert.Contains("<b>M&uuml;&uuml;ja</b><br>M&uuml;&uuml;ja O&Uuml;", page);
            Assert.Contains("<tr><td><div>Laud", page);
            Assert.Contains("<div>&nbsp;&nbsp;kohaletoomisega", page);
            // Splitting on the row prefix gives one more piece than there are matches, so the
            // minus one counts the table rows; eight are expected.
            Assert.Equal(8, page.Split(new[] { "<tr><td><div>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("<div>150.00</div>", page);
            Assert.Contains("<b>590.00</b>", page);
            // The words match the 590.00 total above.
            Assert.Contains("viissada &uuml;heksak&uuml;mmend krooni 00 senti", page);
            Assert.Contains("Makset&auml;htaeg", page);
            Assert.DoesNotMatch("@[A-Z]", page);
            Assert.DoesNotContain("saateleht", page);
            Assert.DoesNotContain("km05algus", page);
            Assert.DoesNotContain("allkiri", page);
        }

        [Fact]
        public void SisestusXarvedOpensAFurtherInvoiceWindow()
        {
            string folder = Gui.Data();
            string outHtml = Path.Combine(Application.StartupPath, "out.html");
            int windows = 0;
            var messages = Gui.Run(() =>
            {
                MainForm main = Open(folder);
                // Deleting the page after the start window wrote it means the page read at the end
                // can only come from the menu's window.
                File.Delete(outHtml);
                Menu(main, "Sisestus", "Xarved").PerformClick();
                Gui.Pump();
                windows = main.MdiChildren.OfType<Xarved>().Count();
            });
            Assert.Empty(messages);
            // Two windows are expected: the one the start opens and the one the menu adds.
            Assert.Equal(2, windows);
            Assert.Contains("<b>590.00</b>", File.ReadAllText(outHtml));
            File.Delete(outHtml);
        }

        [Fact]
        public void XarvedPrintOpensTheBrowsersPrintDialog()
        {
            Gui.Data();
            // Mono's WebBrowser has no print dialog: ShowPrintDialog throws NotImplementedException.
            Exception error = Record.Exception(() => Gui.Run(() =>
            {
                Xarved xarved = new Xarved();
                xarved.Show();
                Gui.Pump();
                Gui.Click(xarved, "button2");
            }));
            File.Delete(Path.Combine(Application.StartupPath, "out.html"));
            // Finding ShowPrintDialog in the trace shows the click got as far as the print call.
            Assert.Contains("ShowPrintDialog", error.StackTrace);
        }

        [Fact]
        public void ExitClosesTheProgramsWindows()
        {
            string folder = Gui.Data();
            bool closed = false;
            Gui.Run(() =>
            {
                MainForm main = Open(folder);
                Menu(main, "Lõpp", "Välju programmist").PerformClick();
                Gui.Pump();
                // Passes only if every form, including the main one, has closed.
                closed = Application.OpenForms.Count == 0;
            });
            File.Delete(Path.Combine(Application.StartupPath, "out.html"));
            Assert.True(closed);
        }

        [Fact]
        public void SumInWords()
        {
            raha raha = new raha();
            Assert.Equal("null krooni 00 senti", raha.RahaSumma(0));
            Assert.Equal("ükssada kaheksateist krooni 00 senti", raha.RahaSumma(118));
            // A half kroon comes out as two-digit 50 senti.
            Assert.Equal("üks tuhat kakssada kolmkümmend neli krooni 50 senti", raha.RahaSumma(1234.5));
            // Cents are padded to two digits, and two million takes the plural "miljonit".
            Assert.Equal("kaks miljonit krooni 07 senti", raha.RahaSumma(2000000.07));
            // One million takes the singular "miljon".
            Assert.Equal("üks miljon kümme tuhat üksteist krooni 99 senti", raha.RahaSumma(1010011.99));
            Assert.Equal("üheksasada üheksakümmend üheksa tuhat kakskümmend krooni 01 senti", raha.RahaSumma(999020.01));
        }
    }
}

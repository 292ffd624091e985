/*
 * Drives the Arved invoice window on fresh copies of the shipped tables through Gui. Each test
 * opens the window on Run's thread and works its controls by name. It then checks what those
 * controls show, the message box texts that Run returns, or the ARVES table read back through
 * CyvoVo.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using belmevel;
using Xunit;

namespace belmevel.Tests
{
    public class ArvedTests
    {
        /// <summary>
        /// Shows the window, lets it load and picks the first invoice; it must run inside Gui.Run,
        /// on the thread that owns the forms.
        /// </summary>
        private static Arved Open()
        {
            Arved arved = new Arved();
            arved.Show();
            Gui.Pump();
            Gui.Find<ListBox>(arved, "arvedListBox").SelectedIndex = 0;
            return arved;
        }

        [Fact]
        public void ListsInvoicesAndLooksUpThePickedOnesRecipient()
        {
            Gui.Data();
            var messages = Gui.Run(() =>
            {
                Arved arved = Open();
                ListBox list = Gui.Find<ListBox>(arved, "arvedListBox");
                // The list holds one DataRowView per invoice; ARVENR comes padded, hence the
                // TrimEnd, and A'3 checks a quote inside a number.
                Assert.Equal(new[] { "A1", "A2", "A'3" }, list.Items.Cast<DataRowView>().Select(r => r["ARVENR"].ToString().TrimEnd()));
                list.SelectedIndex = 1;
                Gui.Pump();
                // Picking the second invoice fills the detail boxes from it, including its
                // recipient's name.
                Assert.Equal("2", Gui.Find<TextBox>(arved, "idTextBox").Text);
                Assert.StartsWith("Klient OÜ", Gui.Find<TextBox>(arved, "arveSaajaTextBox").Text);
                Assert.Contains("2008", Gui.Find<TextBox>(arved, "kuupäevTextBox").Text);
            });
            Assert.Empty(messages);
        }
    
        [Fact]
        public void WithoutItsTableTheListShowsTheErrorAndItsButtonsWaitForAPick()
        {
            // Without ARVEP.dbf the window cannot load its list.
            File.Delete(Path.Combine(Gui.Data(), "ARVEP.dbf"));
            var messages = Gui.Run(() =>
            {
                Arved arved = new Arved();
                arved.Show();
                Gui.Pump();
                Gui.Click(arved, "muudaButton");
                Gui.Click(arved, "prindiButton");
            });
            // Only the load error is shown; the two clicks made with nothing picked add no
            // message.
            Assert.EndsWith(" while connecting to data.", Assert.Single(messages));
        }

        [Fact]
        public void NewInvoiceDialogShowsPersonsLinesAndTheInsertCommand()
        {
            Gui.Data();
            int persons = 0, lines = 0;
            // The dialog callback gets the modal ArveteSisestus while uusButton's handler waits in
            // ShowDialog; clicking OK there closes it.
            var messages = Gui.Run(() => Gui.Click(Open(), "uusButton"), dialog =>
            {
                ArveteSisestus sisestus = (ArveteSisestus)dialog;
                persons = Gui.Find<ComboBox>(sisestus, "isikComboBox").Items.Count;
                lines = ((DataTable)Gui.Find<DataGridView>(sisestus, "dataGridView").DataSource).Rows.Count;
                Gui.Click(sisestus, "okButton");
            });
            Assert.Equal(3, persons);
            Assert.Equal(4, lines);
            // The dialog reports the insert command built over all the ARVES columns, then OK.
            Assert.Equal(new[] { "INSERT INTO ARVES (ID, ARVENR, NIMETUS, KOGUS, HIND) VALUES (?, ?, ?, ?, ?)", "OK" }, messages);
        }

        [Fact]
        public void EditedLinesAreWrittenBackToArves()
        {
            string folder = Gui.Data();
            string number = null;
            var messages = Gui.Run(() => Gui.Click(Open(), "muudaButton"), dialog =>
            {
                ArveteSisestus sisestus = (ArveteSisestus)dialog;
                number = sisestus.arvenrTextBox.Text;
                Assert.True(sisestus.arvenrTextBox.ReadOnly);
                DataTable lines = sisestus.ArvesTabel.DT;
                Assert.Equal(2, lines.Rows.Count);
                // Delete the first line, change the second and add one; Rows.Add takes its values
                // in the column order ID, ARVENR, NIMETUS, KOGUS, HIND.
                lines.Rows[0].Delete();
                lines.Rows[1]["HIND"] = 22.5;
                lines.Rows.Add(5.0, "A1", "Kapp", 1.0, 99.0);
                Gui.Click(sisestus, "okButton");
            });
            Assert.Equal("A1", number.TrimEnd());
            Assert.Equal("OK", messages.Last());
            DataTable arves = new CyvoVo(folder, "ARVES").DT;
            // The deleted line, ID 1, is gone from the file; the changed line is now first and the
            // added one comes last.
            Assert.Equal(new[] { 2.0, 3.0, 4.0, 5.0 }, arves.Rows.Cast<DataRow>().Select(r => (double)r["ID"]));
            Assert.Equal(22.5, arves.Rows[0]["HIND"]);
            Assert.Equal("Kapp", arves.Rows[3]["NIMETUS"].ToString().TrimEnd());
        }

        [Fact]
        public void PrintShowsItsMessage()
        {
            Gui.Data();
            var messages = Gui.Run(() => Gui.Click(Open(), "prindiButton"));
            Assert.Equal(new[] { "Siin pole midagi näha, liigu edasi!" }, messages);
        }
    }
}

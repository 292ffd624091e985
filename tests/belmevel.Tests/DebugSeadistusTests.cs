/*
 * Checks the two small windows: debugForm loads the table named in TabName into its grid and uses
 * that name as its title, and a folder saved in Seadistus is the one the next window reads.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using belmevel;
using Xunit;

namespace belmevel.Tests
{
    public class DebugSeadistusTests
    {
        [Fact]
        public void DebugWindowShowsItsTable()
        {
            Gui.Data();
            string title = null;
            int rows = 0;
            var messages = Gui.Run(() =>
            {
                debugForm debug = new debugForm();
                debug.TabName = "KANNE";
                debug.Show();
                Gui.Pump();
                title = debug.Text;
                rows = ((DataTable)Gui.Find<DataGridView>(debug, "dataGridView").DataSource).Rows.Count;
            });
            Assert.Empty(messages);
            Assert.Equal("KANNE", title);
            // The whole KANNE table is shown with no filter: eight rows in the shipped copy.
            Assert.Equal(8, rows);
        }

        [Fact]
        public void FolderSetInSeadistusIsReadByTheNextWindow()
        {
            string data = Gui.Data();
            string empty = Directory.CreateDirectory(Path.Combine(data, "tyhi")).FullName;
            // Starting from an empty folder means the text box must show it, and Arved would find
            // no tables unless the save takes effect.
            DorvalixConf.ABAsukoht = empty;
            string shown = null;
            int invoices = 0;
            var messages = Gui.Run(() =>
            {
                Seadistus seadistus = new Seadistus();
                seadistus.Show();
                Gui.Pump();
                TextBox folder = Gui.Find<TextBox>(seadistus, "asukohtTextBox");
                shown = folder.Text;
                folder.Text = data;
                Gui.Click(seadistus, "salvestaButton");
                Arved arved = new Arved();
                arved.Show();
                Gui.Pump();
                invoices = Gui.Find<ListBox>(arved, "arvedListBox").Items.Count;
            });
            Assert.Empty(messages);
            Assert.Equal(empty, shown);
            // Three invoices show that Arved read the copied tables from the folder saved through
            // the button.
            Assert.Equal(3, invoices);
        }
    }
}

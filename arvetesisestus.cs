/*
 * Loads the person, invoice-header and invoice-row tables when the form opens, binds persons to
 * the recipient combo box and rows to the grid, and on OK either writes edited rows back or only
 * shows the generated insert command. Whether rows are loaded for a new or an existing invoice
 * depends on ArvepID being set before Load runs.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace belmevel
{
    public partial class ArveteSisestus : Form
    {
        #region Private Fields

        /// <summary>
        /// Table wrappers created in Load, which replaces any value assigned earlier through the
        /// properties.
        /// </summary>
        private CyvoVo isik;
        private CyvoVo arvep;
        private CyvoVo arves;
        private string arvepID;
        /// <summary>
        /// Load sets this true only in edit mode; okButton_Click clears it before calling Update,
        /// so a second click writes nothing until the form is loaded again.
        /// </summary>
        private bool muuda;

        #endregion Private Fields

        #region Public Properties

        public CyvoVo IsikTabel
        {
            get { return isik; }
            set { isik = value; }
        }

        public CyvoVo ArvepTabel
        {
            get { return arvep; }
            set { arvep = value; }
        }

        public CyvoVo ArvesTabel
        {
            get { return arves; }
            set { arves = value; }
        }

        /// <summary>
        /// Null means a new invoice; any other value is the invoice number whose rows Load fetches,
        /// so it must be set before the form is shown.
        /// </summary>
        public string ArvepID
        {
            get { return arvepID; }
            set { arvepID = value; }
        }

        #endregion Public Properties

        #region Public Constructors

        public ArveteSisestus()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Each table load is followed by an early return on failure, so later steps never bind a
        /// table that was not created; persons load first because the combo box binding reads their
        /// columns.
        /// </summary>
        private void ArveteSisestus_Load(object sender, EventArgs e)
        {
            //Reset DialogResult
            okButton.DialogResult = DialogResult.OK;
            loobuButton.DialogResult = DialogResult.Cancel;


            //Lae isikud
            try
            {
                isik = new CyvoVo(DorvalixConf.ABAsukoht, "ISIK");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
                this.Close();
                return;
            }

            //isikComboBoxi definitsioon
            isikComboBox.DataSource = isik.DT;
            // Column 1 is displayed and column 0 is the selected value, so the ISIK table needs at
            // least two columns.
            isikComboBox.DisplayMember = isik.DT.Columns[1].ToString();
            isikComboBox.ValueMember = isik.DT.Columns[0].ToString();
            isikComboBox.Refresh();

            //lae arvepäised
            try
            {
                arvep = new CyvoVo(DorvalixConf.ABAsukoht, "ARVEP");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
                this.Close();
                return;
            }
            //Kui on vaja lisada uus arve
            if (arvepID == null)
            {
                //Lae arvesisud
                try
                {
                    // No filter is given, so for a new invoice the grid shows the whole row table.
                    arves = new CyvoVo(DorvalixConf.ABAsukoht, "arves");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.Text);
                    this.Close();
                    return;
                }
                dataGridView.DataSource = arves.DT;
            }
            else //arve muutmine
            {
                //lae sisu
                try
                {
                    string sqlWhereString = "ARVENR='";
                    // Single quotes are doubled so the number stays one SQL string literal: 12'3
                    // becomes ARVENR='12''3'.
                    sqlWhereString += arvepID.Replace("'", "''");
                    sqlWhereString += "'";

                    //Lae arvesisu
                    arves = new CyvoVo(DorvalixConf.ABAsukoht, "ARVES", sqlWhereString);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.Text);
                    this.Close();
                    return;
                }

                dataGridView.DataSource = arves.DT;
                muuda = true;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The builder derives SQL from the adapter's select command; only the insert text is
            // shown, and in new-invoice mode nothing else happens.
            OleDbCommandBuilder OCB = new OleDbCommandBuilder(arves.DA);

            OleDbCommand insertCmd = OCB.GetInsertCommand();
            MessageBox.Show(insertCmd.CommandText);

            if (muuda)
            {
                muuda = false;
                arves.Update();
            }
        }

        #endregion Private Methods
    }
}

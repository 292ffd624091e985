/*
 * Shows one table of the data folder in a grid, with the table's name as the window title. TabName
 * must be set before the form loads, because Load builds a CyvoVo from DorvalixConf.ABAsukoht and
 * that name, then binds its DT to the grid. If reading fails, the error is shown and the grid
 * stays empty.
 */
using System;
using System.Windows.Forms;

namespace belmevel
{
    public partial class debugForm : Form
    {
        #region Private Fields

        private CyvoVo tabel;
        private string tabName;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// The table of the data folder that the window shows. Set it before the form is shown.
        /// </summary>
        public string TabName
        {
            get { return tabName; }
            set { tabName = value; }
        }

        #endregion Public Properties

        #region Public Constructors

        public debugForm()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Private Methods

        private void debugForm_Load(object sender, EventArgs e)
        {
            this.Text = tabName;
            try
            {
                tabel = new CyvoVo(DorvalixConf.ABAsukoht, tabName);
            }
            catch (Exception ex)
            {
                // The message box is titled with the window's title, which was set to the table
                // name just above.
                MessageBox.Show(ex.Message, this.Text);
                return;
            }
            dataGridView.DataSource = tabel.DT;
        }

        #endregion Private Methods
    }
}

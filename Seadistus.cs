using System;
using System.Windows.Forms;

namespace belmevel
{
    /// <summary>
    /// The program's one setting: the data folder ABAsukoht that the windows opened after it read
    /// their tables from.
    /// </summary>
    public partial class Seadistus : Form
    {
        #region Public Constructors

        public Seadistus()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Private Methods

        private void Seadistus_Load(object sender, EventArgs e)
        {
            asukohtTextBox.Text = DorvalixConf.ABAsukoht;
        }

        private void salvestaButton_Click(object sender, EventArgs e)
        {
            DorvalixConf.ABAsukoht = asukohtTextBox.Text;
        }

        #endregion Private Methods
    }
}

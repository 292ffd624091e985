/*
 * Sets up the main MDI window and the shared data path. Constructing MainForm creates a
 * DorvalixConf, which stores the start-up folder in the static ABAsukoht that other forms read;
 * this happens before Load, which opens an Xarved window. Each menu handler creates a new child
 * window, makes this form its MDI parent and shows it, so repeated clicks open further instances.
 */
using System;
using System.Windows.Forms;

namespace belmevel
{
    #region Public Classes

    /// <summary>
    /// Configuration is static, so one value is shared by every caller and stays null until an
    /// instance is first constructed.
    /// </summary>
    public class DorvalixConf
    {
        #region Public Fields

        public static string ABAsukoht;

        #endregion Public Fields

        #region Public Constructors

        public DorvalixConf()
        {
            //Siit algab raamatupidamisprogramm
            //Panna paika Application path

            try
            {
                // Every new instance reassigns the path; MainForm creates one in its constructor.
                ABAsukoht = Application.StartupPath;
            }
            catch (Exception ex)
            {
                // The exception goes on to the caller, which leaves KC null in MainForm.
                throw ex;
            }
        }

        #endregion Public Constructors
    }

    #endregion Public Classes

    #region Public Classes

    public partial class MainForm : Form
    {
        #region Public Fields

        public DorvalixConf KC;

        #endregion Public Fields

        #region Public Constructors

        public MainForm()
        {
            InitializeComponent();

            try
            {
                KC = new DorvalixConf();
            }
            catch (Exception ex)
            {
                // The error is only shown and start-up continues, so child forms can open with no
                // data path set.
                MessageBox.Show(ex.Message, this.Text);
            }
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Disposes the designer's component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        private void arvedRPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Rparved ridaArveAken = new Rparved();
            ridaArveAken.MdiParent = this;
            ridaArveAken.Show();
        }

        /// <summary>
        /// The Debug menu items differ only in the table name each one assigns to TabName.
        /// </summary>
        private void kanneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debugForm Debug = new debugForm();
            Debug.TabName = "KANNE";
            Debug.MdiParent = this;
            Debug.Show();
        }

        private void kontoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debugForm Debug = new debugForm();
            Debug.TabName = "KONTO";
            Debug.MdiParent = this;
            Debug.Show();
        }

        /// <summary>
        /// Opens at start-up the same Xarved window that the Xarved menu item opens.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Xarved xarvedAsi = new Xarved();
            xarvedAsi.MdiParent = this;
            xarvedAsi.Show();
        }

        private void pARAMVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debugForm Debug = new debugForm();
            Debug.TabName = "PARAMV";
            Debug.MdiParent = this;
            Debug.Show();
        }

        private void seadistaTSMI_Click(object sender, EventArgs e)
        {
            Seadistus seadistus = new Seadistus();
            seadistus.MdiParent = this;
            seadistus.Show();
        }

        private void väljuTSMI_Click(object sender, EventArgs e)
        {
            // Closes every open window, MDI children included, and ends the message loop.
            Application.Exit();
        }

        private void arvedTSMI_Click(object sender, EventArgs e)
        {
            Arved arvedForm = new Arved();
            arvedForm.MdiParent = this;
            arvedForm.Show();
        }

        private void isikToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debugForm Debug = new debugForm();
            Debug.TabName = "ISIK";
            Debug.MdiParent = this;
            Debug.Show();
        }

        private void xarvedTSMI_Click(object sender, EventArgs e)
        {
            Xarved xarvedAsi = new Xarved();
            xarvedAsi.MdiParent = this;
            xarvedAsi.Show();
        }

        private void xarveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debugForm Debug = new debugForm();
            Debug.TabName = "XARVE";
            Debug.MdiParent = this;
            Debug.Show();
        }

        private void aostjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debugForm Debug = new debugForm();
            // The item labelled aostja passes XOSTJA.
            Debug.TabName = "XOSTJA";
            Debug.MdiParent = this;
            Debug.Show();
        }

        private void xabi6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debugForm Debug = new debugForm();
            Debug.TabName = "XABI6";
            Debug.MdiParent = this;
            Debug.Show();
        }

        #endregion Private Methods
    }

    #endregion Public Classes
}

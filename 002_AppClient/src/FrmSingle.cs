/*
 * Hosts another form inside its panel as a borderless child filling it, and on closing stops VU
 * reading and closes and disposes that child unless it is a FrmPeqList.
 */
using System;
using System.Windows.Forms;
using DevOperate;

namespace AppClient
{
    public partial class FrmSingle : AppControl.Win8Form
    {
        public FrmSingle()
        {
            InitializeComponent();
        }

        private Form _openForm;

        public Form OpenForm
        {
            get { return _openForm; }
            set { _openForm = value; }
        }

        /// <summary>
        /// OpenForm must be set before loading; making it non-top-level lets the panel contain it.
        /// </summary>
        private void FrmSingle_Load(object sender, EventArgs e)
        {
            this.OpenForm.TopLevel = false;
            this.OpenForm.FormBorderStyle = FormBorderStyle.None;
            this.OpenForm.Dock = DockStyle.Fill;
            this.pnl.Controls.Add(this.OpenForm);
            this.OpenForm.Show();
        }

        private void FrmSingle_FormClosing(object sender, FormClosingEventArgs e)
        {
            CSysMess.IsReadVu = false;
            if (!(this.OpenForm is FrmPeqList))
            {
                this.OpenForm.Close();
                this.OpenForm.Dispose();
            }
        }
    }
}

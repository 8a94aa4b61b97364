/*
 * Each button hands its work to the static IOCtrl or a helper and shows the outcome on the form:
 * Open, Write and Close go to IOCtrl and report in lbStatus, the QR button fills pbQRCode, and the
 * network button opens AutoIPSetting. Because IOCtrl is called statically, every click works on
 * one shared device, which Open must reach before Write.
 */
using Configuration_Utility;
using P038_ODM_utility;
using System;
using System.Text;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Pixel size of each module of the QR code image.
        /// </summary>
        internal const int pixelsPerModule = 4;

        public MainForm()
        {
            InitializeComponent();
            // Index 0 is USB, so Open always has an item to cast to IOCtrl.IOType.
            cbIOType.SelectedIndex = 0;
        }

        private void btOpen_Click(object sender, EventArgs e)
        {
            // The items stand in the order of IOCtrl.IOType.
            lbStatus.Text = IOCtrl.Open((IOCtrl.IOType)cbIOType.SelectedIndex, tbPort.Text) ? "Open" : "Open failed";
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            IOCtrl.Close();
            lbStatus.Text = "Closed";
        }

        private void btWrite_Click(object sender, EventArgs e)
        {
            // The count shown is IOCtrl.Write's return, -1 when nothing is open.
            lbStatus.Text = "Written: " + IOCtrl.Write(Encoding.Default.GetBytes(tbData.Text));
        }

        private void btQRCode_Click(object sender, EventArgs e)
        {
            pbQRCode.Image = GetQRCodeImage.Generator(tbQRText.Text, pixelsPerModule);
        }

        private void btNetSetting_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is not disposed on closing, so using disposes it.
            using (AutoIPSetting form = new AutoIPSetting())
                form.ShowDialog(this);
        }
    }
}

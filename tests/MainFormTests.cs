/*
 * Find fetches a control by name anywhere in a form, throwing when none matches or the type
 * differs. Both tests show a MainForm and click its buttons. One checks the QR image's size and
 * pixels, and the other opens the default USB device, writes text to it, then closes it. The file
 * that the device writes to is then read back.
 */
using P038_ODM_utility;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WindowsFormsApp1;
using Xunit;

// The tests share IOCtrl's one open device and the forms' one message loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class MainFormTests
    {
        internal static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find with true also searches nested controls.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void QRCodeButtonShowsTheCodeBlackOnWhite()
        {
            using (MainForm form = new MainForm())
            {
                // PerformClick raises Click only when the button can be selected, which needs the
                // form shown.
                form.Show();
                Find<TextBox>(form, "tbQRText").Text = "Hello";
                Find<Button>(form, "btQRCode").PerformClick();

                Bitmap image = (Bitmap)Find<PictureBox>(form, "pbQRCode").Image;
                // "Hello" at level Q is a version 1 code: 21 modules, and 4 quiet-zone modules a side.
                Assert.Equal(new Size(29 * MainForm.pixelsPerModule, 29 * MainForm.pixelsPerModule), image.Size);
                // Pixel (0, 0) lies in the quiet zone.
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(0, 0).ToArgb());
                // The top left finder pattern's corner.
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(4 * MainForm.pixelsPerModule, 4 * MainForm.pixelsPerModule).ToArgb());
            }
        }

        [Fact]
        public void UsbOpenWriteAndCloseDeliverTheText()
        {
            File.Delete("USB");
            using (MainForm form = new MainForm())
            {
                form.Show();
                Label status = Find<Label>(form, "lbStatus");
                // The constructor selected USB, so this opens USB.
                Find<Button>(form, "btOpen").PerformClick();
                Assert.Equal("Open", status.Text);
                Find<TextBox>(form, "tbData").Text = "Hello printer";
                Find<Button>(form, "btWrite").PerformClick();
                // "Hello printer" is 13 ASCII characters, one byte each.
                Assert.Equal("Written: 13", status.Text);
                Find<Button>(form, "btClose").PerformClick();
            }
            // Checked after disposal: the Close click, not the disposal, is what closed the
            // device.
            Assert.False(IOCtrl.isOpen);
            Assert.Equal("Hello printer", File.ReadAllText("USB"));
        }
    }
}

/*
 * Builds a QR code bitmap with QRCoder from a string, black modules on white at the given pixels
 * per module, error correction Q unless another level is passed.
 */
using QRCoder;
using System.Drawing;

namespace P038_ODM_utility
{
    class GetQRCodeImage
    {
        public static Bitmap Generator(string data, int pixelsPerModule,QRCodeGenerator.ECCLevel eCCLevel = QRCodeGenerator.ECCLevel.Q)
        {
            var qrGenerator = new QRCodeGenerator();
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(data, eCCLevel);
            QRCode qrCode = new QRCode(qrCodeData);
            return qrCode.GetGraphic(pixelsPerModule, Color.Black, Color.White,null);
        }
    }
}

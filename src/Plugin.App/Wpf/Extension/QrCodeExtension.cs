using QRCoder;
using System.Windows.Media;

namespace Plugin.App.Wpf.Extension
{
    /// <summary>
    /// Расширения для QR-кода
    /// </summary>
    public static class QrCodeExtension
    {
        /// <summary>
        /// QR-код текста
        /// </summary>
        /// <param name="text">Текст</param>
        /// <param name="pixelsPerModule">Размер модуля в пикселях</param>
        public static DrawingImage GetQrCode(this string text, int pixelsPerModule)
        {
            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q))
            using (var qrCode = new XamlQRCode(data))
            {
                return qrCode.GetGraphic(pixelsPerModule);
            }
        }
    }
}

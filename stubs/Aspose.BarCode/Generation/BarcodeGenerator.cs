// Stand-in for Aspose.BarCode: draws a QR code (ZXing.Net encodes it) into an image file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZXing;
using ZXing.QrCode.Internal;

namespace Aspose.BarCode.Generation
{
    public class BarcodeGenerator : IDisposable
    {
        private const float ModuleMillimetres = 0.5f;
        private const int QuietZoneModules = 4;

        private readonly EncodeTypes _type;
        private readonly string _codeText;

        public BarcodeGenerator(EncodeTypes type, string codeText)
        {
            _type = type;
            _codeText = codeText ?? string.Empty;
        }

        public BaseGenerationParameters Parameters { get; } = new BaseGenerationParameters();

        /// <summary>
        /// Writes the code as an image; the format follows the extension (.png, .jpg/.jpeg, .bmp,
        /// .gif, .tif/.tiff).
        /// </summary>
        public void Save(string fileName)
        {
            var format = Format(Path.GetExtension(fileName));
            var matrix = Encode();
            var dpi = Parameters.Resolution > 0 ? Parameters.Resolution : 96;
            var module = Math.Max(1, (int)Math.Round(ModuleMillimetres / 25.4f * dpi));
            var codeSize = (matrix.Width + 2 * QuietZoneModules) * module;
            var caption = Parameters.CaptionAbove.Text;

            using (var font = new Font(FontFamily.GenericSansSerif, 10f, GraphicsUnit.Point))
            {
                var captionHeight = 0;
                var width = codeSize;
                if (!string.IsNullOrEmpty(caption))
                {
                    using (var measure = new Bitmap(1, 1))
                    {
                        measure.SetResolution(dpi, dpi);
                        using (var graphics = Graphics.FromImage(measure))
                        {
                            var size = graphics.MeasureString(caption, font);
                            captionHeight = (int)Math.Ceiling(size.Height) + module;
                            width = Math.Max(width, (int)Math.Ceiling(size.Width) + 2 * module);
                        }
                    }
                }

                using (var bitmap = new Bitmap(width, captionHeight + codeSize, PixelFormat.Format24bppRgb))
                {
                    bitmap.SetResolution(dpi, dpi);
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.Clear(Color.White);
                        if (captionHeight > 0)
                        {
                            using (var centred = new StringFormat { Alignment = StringAlignment.Center })
                            {
                                graphics.DrawString(caption, font, Brushes.Black, new RectangleF(0, module, width, captionHeight), centred);
                            }
                        }

                        var left = (width - codeSize) / 2 + QuietZoneModules * module;
                        var top = captionHeight + QuietZoneModules * module;
                        for (var y = 0; y < matrix.Height; y++)
                        {
                            for (var x = 0; x < matrix.Width; x++)
                            {
                                if (matrix[x, y] == 1)
                                {
                                    graphics.FillRectangle(Brushes.Black, left + x * module, top + y * module, module, module);
                                }
                            }
                        }
                    }

                    if (format.Guid == ImageFormat.Png.Guid)
                    {
                        using (var png = new MemoryStream())
                        {
                            bitmap.Save(png, format);
                            File.WriteAllBytes(fileName, PngWithResolution(png.ToArray(), dpi));
                        }
                    }
                    else
                    {
                        bitmap.Save(fileName, format);
                    }
                }
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The PNG with its resolution recorded (a pHYs chunk after IHDR) where the encoder left it
        /// out, as Mono's libgdiplus does.
        /// </summary>
        private static byte[] PngWithResolution(byte[] png, float dpi)
        {
            const int headerEnd = 8 + 4 + 4 + 13 + 4;
            if (png.Length < headerEnd || System.Text.Encoding.ASCII.GetString(png).Contains("pHYs"))
            {
                return png;
            }

            var pixelsPerMetre = (uint)Math.Round(dpi / 0.0254);
            var chunk = new byte[4 + 4 + 9 + 4];
            WriteBigEndian(chunk, 0, 9);
            System.Text.Encoding.ASCII.GetBytes("pHYs").CopyTo(chunk, 4);
            WriteBigEndian(chunk, 8, pixelsPerMetre);
            WriteBigEndian(chunk, 12, pixelsPerMetre);
            chunk[16] = 1;
            WriteBigEndian(chunk, 17, Crc32(chunk, 4, 4 + 9));

            var result = new byte[png.Length + chunk.Length];
            Buffer.BlockCopy(png, 0, result, 0, headerEnd);
            Buffer.BlockCopy(chunk, 0, result, headerEnd, chunk.Length);
            Buffer.BlockCopy(png, headerEnd, result, headerEnd + chunk.Length, png.Length - headerEnd);
            return result;
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint Crc32(byte[] buffer, int offset, int count)
        {
            var crc = 0xFFFFFFFFu;
            for (var i = offset; i < offset + count; i++)
            {
                crc ^= buffer[i];
                for (var bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }

            return ~crc;
        }

        private ByteMatrix Encode()
        {
            // Any type but QR throws in this stub, whereas the Aspose library encodes many linear
            // and two-dimensional symbologies.
            if (_type != EncodeTypes.QR)
            {
                throw new NotSupportedException("The stand-in draws QR codes only.");
            }

            var hints = new Dictionary<EncodeHintType, object>
            {
                // QREncodeMode.Auto: ZXing picks the mode. UTF-8 is declared for text outside ISO-8859-1.
                { EncodeHintType.CHARACTER_SET, "UTF-8" }
            };
            return ZXing.QrCode.Internal.Encoder.encode(_codeText, Level(Parameters.Barcode.QR.QrErrorLevel), hints).Matrix;
        }

        private static ErrorCorrectionLevel Level(QRErrorLevel level)
        {
            // Only LevelH is mapped here, and LevelL, LevelM and LevelQ throw, unlike Aspose,
            // which accepts all four QR error levels.
            switch (level)
            {
                case QRErrorLevel.LevelH:
                    return ErrorCorrectionLevel.H;
                default:
                    throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }

        private static ImageFormat Format(string extension)
        {
            switch ((extension ?? string.Empty).ToLowerInvariant())
            {
                case ".png":
                    return ImageFormat.Png;
                case ".jpg":
                case ".jpeg":
                    return ImageFormat.Jpeg;
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".gif":
                    return ImageFormat.Gif;
                case ".tif":
                case ".tiff":
                    return ImageFormat.Tiff;
                default:
                    throw new NotSupportedException("The stand-in cannot tell the image format of \"" + extension + "\".");
            }
        }
    }
}

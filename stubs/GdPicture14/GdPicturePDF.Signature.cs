// Stand-in for GdPicture14: GdPicturePDF's digital signature, made by PDFsharp's signer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using PdfSharp.Drawing;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace GdPicture14
{
    public partial class GdPicturePDF
    {
        private readonly Dictionary<string, byte[]> _images = new Dictionary<string, byte[]>();
        private byte[] _signatureImage;
        private XRect _signatureArea;
        private X509Certificate2 _certificate;
        private string _signerName;
        private string _reason;
        private string _location;
        private string _contact;
        private Uri _timestampServer;

        /// <summary>
        /// Keeps the JPEG image for a later call and returns the key it is kept under.
        /// </summary>
        public string AddJpegImageFromStream(Stream stream)
        {
            var content = new MemoryStream();
            stream.CopyTo(content);
            stream.Position = 0;
            var key = "Image" + (_images.Count + 1);
            _images[key] = content.ToArray();
            _status = GdPictureStatus.OK;
            return key;
        }

        public GdPictureStatus SetSignatureStampImage(string imageKey)
        {
            if (imageKey == null || !_images.TryGetValue(imageKey, out _signatureImage))
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// The visible signature's place on the selected page, in the measurement unit from the bottom
        /// left corner.
        /// </summary>
        public GdPictureStatus SetSignaturePos(float left, float bottom, float width, float height)
        {
            _signatureArea = new XRect(ToPoints(left), ToPoints(bottom), ToPoints(width), ToPoints(height));
            return _status = GdPictureStatus.OK;
        }

        public GdPictureStatus SetSignatureCertificateFromP12(Stream stream, string password)
        {
            try
            {
                var content = new MemoryStream();
                stream.CopyTo(content);
                _certificate = new X509Certificate2(content.ToArray(), password, X509KeyStorageFlags.Exportable);
                return _status = _certificate.HasPrivateKey ? GdPictureStatus.OK : GdPictureStatus.InvalidParameter;
            }
            catch (CryptographicException)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }
        }

        public GdPictureStatus SetSignatureInfo(string name, string reason, string location, string contact)
        {
            _signerName = name;
            _reason = reason;
            _location = location;
            _contact = contact;
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// Signatures are approval signatures; a certification level is not set here.
        /// </summary>
        public GdPictureStatus SetSignatureCertificationLevel(PdfSignatureCertificationLevel level)
        {
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// The time stamp authority's URL; its user name and password are not sent.
        /// </summary>
        public GdPictureStatus SetSignatureTimestampInfo(string url, string userName, string password)
        {
            _timestampServer = new Uri(url);
            return _status = GdPictureStatus.OK;
        }

        /// <summary>
        /// Writes the document signed (PKCS#7 detached, SHA-256) to the file. The signature shows on the
        /// selected page where SetSignaturePos put it, with the stamp image if one was set. The mode and
        /// the flag are not used here.
        /// </summary>
        public GdPictureStatus ApplySignature(string filePath, PdfSignatureMode mode, bool option)
        {
            if (_document == null || _certificate == null || SelectedPage() == null)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            try
            {
                using (var document = PdfReader.Open(new MemoryStream(Content()), PdfDocumentOpenMode.Modify))
                {
                    var options = new DigitalSignatureOptions
                    {
                        ContactInfo = _contact,
                        Location = _location,
                        Reason = _reason,
                        AppName = _signerName,
                        Rectangle = _signatureArea,
                        PageIndex = _pageNumber - 1,
                        AppearanceHandler = new StampAppearance(_signatureImage)
                    };
                    DigitalSignatureHandler.ForDocument(document, new PdfSharpDefaultSigner(_certificate, PdfMessageDigestType.SHA256, _timestampServer), options);
                    document.Save(filePath);
                }

                return _status = GdPictureStatus.OK;
            }
            catch (Exception)
            {
                return _status = GdPictureStatus.GenericError;
            }
        }

        /// <summary>
        /// Shows the stamp image in the signature's box, or leaves the box empty.
        /// </summary>
        private class StampAppearance : IAnnotationAppearanceHandler
        {
            private readonly byte[] _image;

            public StampAppearance(byte[] image)
            {
                _image = image;
            }

            public void DrawAppearance(XGraphics gfx, XRect rect)
            {
                if (_image != null)
                {
                    gfx.DrawImage(XImage.FromStream(new MemoryStream(_image)), 0, 0, rect.Width, rect.Height);
                }
            }
        }
    }
}

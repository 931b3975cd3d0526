// Stand-in for GdPicture14: GdPictureImaging's multi-page TIFF calls, read and written with LibTiff.NET.
using System;
using System.Collections.Generic;
using System.Drawing;
using BitMiracle.LibTiff.Classic;

namespace GdPicture14
{
    public partial class GdPictureImaging
    {
        /// <summary>
        /// The TIFF file each image loaded from one was read from, so its other pages can be selected.
        /// </summary>
        private static readonly Dictionary<int, string> TiffSources = new Dictionary<int, string>();

        /// <summary>
        /// The multi-page files being written, by the id of the image that started them.
        /// </summary>
        private readonly Dictionary<int, MultiPageTiff> _tiffFiles = new Dictionary<int, MultiPageTiff>();

        public int TiffGetPageCount(int imageId)
        {
            var path = TiffSource(imageId);
            if (path == null)
            {
                return 0;
            }

            using (var tiff = Tiff.Open(path, "r"))
            {
                return tiff.NumberOfDirectories();
            }
        }

        /// <summary>
        /// Replaces the image's pixels with those of the given page (1-based) of its TIFF file.
        /// </summary>
        public GdPictureStatus TiffSelectPage(int imageId, int pageNumber)
        {
            var path = TiffSource(imageId);
            if (path == null)
            {
                return _status;
            }

            try
            {
                ImageStore.Replace(imageId, ReadTiffPage(path, pageNumber));
                return _status = GdPictureStatus.OK;
            }
            catch (Exception)
            {
                return _status = GdPictureStatus.InvalidParameter;
            }
        }

        public GdPictureStatus TiffSaveAsMultiPageFile(int imageId, string filePath, TiffCompression compression)
        {
            return StartTiff(imageId, filePath, compression, 75);
        }

        public GdPictureStatus TiffSaveAsMultiPageFile(int imageId, string filePath, TiffCompression compression, int jpegQuality)
        {
            return StartTiff(imageId, filePath, compression, jpegQuality);
        }

        /// <summary>
        /// Appends the page to the file that the first image started.
        /// </summary>
        public GdPictureStatus TiffAddToMultiPageFile(int imageId, int addedImageId)
        {
            var bitmap = Find(addedImageId);
            if (bitmap == null || !_tiffFiles.TryGetValue(imageId, out var file))
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            return _status = file.Write(bitmap) ? GdPictureStatus.OK : GdPictureStatus.GenericError;
        }

        public GdPictureStatus TiffCloseMultiPageFile(int imageId)
        {
            if (!_tiffFiles.TryGetValue(imageId, out var file))
            {
                return _status = GdPictureStatus.InvalidParameter;
            }

            _tiffFiles.Remove(imageId);
            file.Tiff.Dispose();
            return _status = GdPictureStatus.OK;
        }

        private string TiffSource(int imageId)
        {
            lock (TiffSources)
            {
                TiffSources.TryGetValue(imageId, out var path);
                _status = path == null ? GdPictureStatus.InvalidParameter : GdPictureStatus.OK;
                return path;
            }
        }

        private GdPictureStatus StartTiff(int imageId, string filePath, TiffCompression compression, int jpegQuality)
        {
            var bitmap = Find(imageId);
            if (bitmap == null)
            {
                return _status;
            }

            var tiff = Tiff.Open(filePath, "w");
            if (tiff == null)
            {
                return _status = GdPictureStatus.GenericError;
            }

            var file = new MultiPageTiff(tiff, compression, jpegQuality);
            _tiffFiles[imageId] = file;
            return _status = file.Write(bitmap) ? GdPictureStatus.OK : GdPictureStatus.GenericError;
        }

        private class MultiPageTiff
        {
            private readonly Compression _compression;
            private readonly bool _blackAndWhite;
            private readonly int _jpegQuality;

            public MultiPageTiff(Tiff tiff, TiffCompression compression, int jpegQuality)
            {
                Tiff = tiff;
                _jpegQuality = jpegQuality;
                switch (compression)
                {
                    case TiffCompression.TiffCompressionNONE: _compression = Compression.NONE; break;
                    case TiffCompression.TiffCompressionRLE: _compression = Compression.CCITTRLE; break;
                    case TiffCompression.TiffCompressionCCITT3: _compression = Compression.CCITTFAX3; break;
                    case TiffCompression.TiffCompressionCCITT4: _compression = Compression.CCITTFAX4; break;
                    case TiffCompression.TiffCompressionCCITTRLEW: _compression = Compression.CCITTRLEW; break;
                    case TiffCompression.TiffCompressionOJPEG:
                    case TiffCompression.TiffCompressionJPEG: _compression = Compression.JPEG; break;
                    case TiffCompression.TiffCompressionADOBE_DEFLATE: _compression = Compression.ADOBE_DEFLATE; break;
                    case TiffCompression.TiffCompressionDEFLATE: _compression = Compression.DEFLATE; break;
                    case TiffCompression.TiffCompressionPACKBITS: _compression = Compression.PACKBITS; break;
                    default: _compression = Compression.LZW; break;
                }

                _blackAndWhite = _compression == Compression.CCITTRLE || _compression == Compression.CCITTFAX3
                    || _compression == Compression.CCITTFAX4 || _compression == Compression.CCITTRLEW;
            }

            public Tiff Tiff { get; }

            /// <summary>
            /// Writes the bitmap as the next page: 24-bit RGB, or 1 bit (black below mid grey) for the CCITT
            /// compressions.
            /// </summary>
            public bool Write(Bitmap bitmap)
            {
                var width = bitmap.Width;
                var height = bitmap.Height;
                var pixels = ImageStore.Pixels(bitmap);

                Tiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
                Tiff.SetField(TiffTag.IMAGEWIDTH, width);
                Tiff.SetField(TiffTag.IMAGELENGTH, height);
                Tiff.SetField(TiffTag.COMPRESSION, _compression);
                Tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                Tiff.SetField(TiffTag.ROWSPERSTRIP, height);
                Tiff.SetField(TiffTag.XRESOLUTION, (double)bitmap.HorizontalResolution);
                Tiff.SetField(TiffTag.YRESOLUTION, (double)bitmap.VerticalResolution);
                Tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);

                byte[] strip;
                if (_blackAndWhite)
                {
                    Tiff.SetField(TiffTag.BITSPERSAMPLE, 1);
                    Tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                    Tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
                    var rowLength = (width + 7) / 8;
                    strip = new byte[rowLength * height];
                    for (var y = 0; y < height; y++)
                    {
                        for (var x = 0; x < width; x++)
                        {
                            var i = (y * width + x) * 3;
                            if (pixels[i] * 114 + pixels[i + 1] * 587 + pixels[i + 2] * 299 < 128000)
                            {
                                strip[y * rowLength + x / 8] |= (byte)(0x80 >> (x % 8));
                            }
                        }
                    }
                }
                else
                {
                    Tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                    Tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
                    Tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
                    if (_compression == Compression.JPEG)
                    {
                        Tiff.SetField(TiffTag.JPEGQUALITY, _jpegQuality);
                    }

                    strip = new byte[pixels.Length];
                    for (var i = 0; i < pixels.Length; i += 3)
                    {
                        strip[i] = pixels[i + 2];
                        strip[i + 1] = pixels[i + 1];
                        strip[i + 2] = pixels[i];
                    }
                }

                return Tiff.WriteEncodedStrip(0, strip, strip.Length) >= 0 && Tiff.WriteDirectory();
            }
        }
    }
}

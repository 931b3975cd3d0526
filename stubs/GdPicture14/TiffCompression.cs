// Stand-in for GdPicture14: the compressions of multi-page TIFF files.
namespace GdPicture14
{
    /// <summary>
    /// AUTO writes LZW. CCITT3, CCITT4, RLE and CCITTRLEW
    /// store black and white; NEXT, THUNDERSCAN and OJPEG, which LibTiff reads but does not write, are
    /// written as LZW, LZW and JPEG.
    /// </summary>
    public enum TiffCompression
    {
        TiffCompressionAUTO,
        TiffCompressionNONE,
        TiffCompressionRLE,
        TiffCompressionCCITT3,
        TiffCompressionCCITT4,
        TiffCompressionLZW,
        TiffCompressionOJPEG,
        TiffCompressionJPEG,
        TiffCompressionADOBE_DEFLATE,
        TiffCompressionNEXT,
        TiffCompressionCCITTRLEW,
        TiffCompressionPACKBITS,
        TiffCompressionTHUNDERSCAN,
        TiffCompressionDEFLATE
    }
}

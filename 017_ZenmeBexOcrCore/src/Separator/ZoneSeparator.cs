using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Ocr.Core.Export;
using ZenmeBex.Ocr.Core.Utils;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Separator
{
    /// <summary>
    /// A page on which any of the separation-sheet zones reads a value (text, or a barcode, matching
    /// the zone's regex if it has one) is a separator.
    /// </summary>
    public class ZoneSeparator : ISeparator
    {
        private readonly ZoneReader _zoneReader;
        private readonly IList<ZoneSettings> _zones;

        public ZoneSeparator(ZoneReader zoneReader, IList<ZoneSettings> zones, SeparatorPlacement placement)
        {
            _zoneReader = zoneReader;
            _zones = zones;
            Placement = placement;
        }

        public SeparatorPlacement Placement { get; }

        public bool IsSeparator(GdPicturePage page)
        {
            return _zones.Any(z => _zoneReader.Read(page, z).Count > 0);
        }
    }
}

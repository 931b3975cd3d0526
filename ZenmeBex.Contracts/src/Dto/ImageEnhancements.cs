/*
 * Groups the clean-up switches for scanned pages; texture filtering defaults to blue stamps.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Dto
{
    public class ImageEnhancements
    {
        public bool OrientationDetection { get; set; }

        public bool SplittingPages { get; set; }

        public bool Deskewing { get; set; }

        public bool Despeckling { get; set; }

        public bool TextureFiltering { get; set; }

        public TextureColors TextureColor { get; set; }

        public TextureTypes TextureType { get; set; }

        public RemoveBlankPagesType RemoveBlankPages { get; set; }

        public bool RemoveBorders { get; set; }

        public bool RemovePunchHoles { get; set; }

        public ImageEnhancements()
        {
            TextureColor = TextureColors.Blue;
            TextureType = TextureTypes.Stamp;
        }

        public bool HasImageEnhancement()
        {
            // Only the five boolean switches named here count, so blank-page, border or punch-hole
            // removal alone leaves this false.
            return OrientationDetection || SplittingPages || Deskewing || Despeckling || TextureFiltering;
        }
    }
}

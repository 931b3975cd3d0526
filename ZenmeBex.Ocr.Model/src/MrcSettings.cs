/*
 * Settings with PreserveSmoothing on by default and an optional BackgroundResolution, null when
 * unset.
 */
namespace ZenmeBex.Ocr.Model
{
    public class MrcSettings
    {
        public MrcSettings()
        {
            PreserveSmoothing = true;
        }

        public bool PreserveSmoothing { set; get; }

        public int? BackgroundResolution { set; get; }
    }
}

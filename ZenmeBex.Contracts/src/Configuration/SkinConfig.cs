namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Look of the web interface: welcome text, number format and theme colours.
    /// </summary>
    public class SkinConfig
    {
        public string WelcomeMessage { get; set; }

        public int DecimalPlaces { get; set; } = 2;

        public string DarkColor { get; set; }

        public string LightColor { get; set; }

        public string TextColor { get; set; }

        public string MenuColor { get; set; }
    }
}

using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Card readers and the conversion applied to the card numbers they read.
    /// </summary>
    public class AuthenticationConfig
    {
        public string CardConversion { get; set; }

        public CardReaderType ReaderType { get; set; }

        public int CardType1 { get; set; }

        public int CardType2 { get; set; }
    }
}

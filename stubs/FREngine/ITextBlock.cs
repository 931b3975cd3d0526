// Stand-in for ABBYY FineReader Engine: a text block, its recognized paragraphs and its recognition
// settings.
namespace FREngine
{
    public interface ITextBlock : IBlock
    {
        IText Text { get; }

        IRecognizerParams RecognizerParams { get; }
    }

    public interface IText
    {
        IParagraphs Paragraphs { get; }
    }

    public interface IParagraphs
    {
        int Count { get; }

        IParagraph this[int index] { get; }
    }

    public interface IParagraph
    {
        string Text { get; }
    }

    public interface IRecognizerParams
    {
        void SetPredefinedTextLanguage(string language);

        int TextTypes { get; set; }

        WritingStyleEnum WritingStyle { get; set; }

        FieldMarkingTypeEnum FieldMarkingType { get; set; }
    }

    /// <summary>
    /// Only WS_Auto is defined here; FineReader Engine's enum has further writing styles.
    /// </summary>
    public enum WritingStyleEnum
    {
        WS_Auto
    }
}

/*
 * Declares the enums shared by the IPP code: user-facing job options (colour, finishing, sides)
 * marked LocalizableEnum, the IPP attribute group and value-syntax codes, a parser state, and the
 * kinds of PJL lines and SET properties. The option enums give zero to NotSelected, so an unset
 * field means no choice was made.
 */
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Ipp

{
    [LocalizableEnum]
    public enum ColorOption
    {
        /// <summary>
        /// Zero is NotSelected, so a default-initialised field of this type reads as no choice, not
        /// as Monochrome.
        /// </summary>
        NotSelected = 0,
        Monochrome,
        Color
    }

    [LocalizableEnum]
    public enum FinishingOption
    {
        /// <summary>
        /// NotSelected (zero) means no choice was made, while None is an explicit request for no
        /// finishing.
        /// </summary>
        NotSelected = 0,
        None,
        Staple,
        Punch,
        Cover,
        Bind,
        SaddleStitch,
        EdgeStitch,
        Fold,
        Trim,
        Bale,
        BookletMaker,

        // The panels' print release (016 Mfp Print/ForceButtons).
        Any,
        CoverBack,
        CoverFront,
        CoverNone,
        CoverBoth,

        // The Xerox print ticket (016 Helpers/Xerox/XeroxProxy).
        StapleFold,
        StapleRightTop,
        StapleDoubleLeft
    }

    /// <summary>
    /// Members take the implicit values 0 to 15 in declaration order, so a member's position is its
    /// numeric code; inserting or reordering a member shifts every later value.
    /// </summary>
    public enum IppAttributeGroup
    {
        Unassigned0,
        Operation,
        Job,
        EndOfAttributes,
        Printer,
        Unsupported,
        Subscription,
        EventNotification,
        Reserved,
        Document,
        Unassigned1,
        Unassigned2,
        Unassigned3,
        Unassigned4,
        Unassigned5,
        Unassigned6
    }

    public enum IppAttributeSyntax
    {
        /// <summary>
        /// The explicit values are the one-byte IPP value tags, so they can be cast to and from
        /// wire bytes; BegCollection and EndCollection bracket the members of a collection value.
        /// </summary>
        Unassigned               = 0x20,
        Integer                  = 0x21,
        Boolean                  = 0x22,
        Enum                     = 0x23,
        OctetString              = 0x30,
        DateTime                 = 0x31,
        Resolution               = 0x32,
        RangeOfInteger           = 0x33,
        BegCollection            = 0x34,
        TextWithLanguage         = 0x35,
        NameWithLanguage         = 0x36,
        EndCollection            = 0x37,
        TextWithoutLanguage      = 0x41,
        NameWithoutLanguage      = 0x42,
        Keyword                  = 0x44,
        Uri                      = 0x45,
        UriScheme                = 0x46,
        Charset                  = 0x47,
        NaturalLanguage          = 0x48,
        MimeMediaType            = 0x49,
        MemberAttrName           = 0x4a
    }

    /// <summary>
    /// Unlike the other enums here, this one is internal; NotInitialized is zero, the value of an
    /// unset field.
    /// </summary>
    enum ParserState
    {
        NotInitialized = 0,
        Header,
        Job,
        End
    }

    public enum PjlSetProperty
    {
        Qty,
        Copies,
        Duplex,
        Planesinuse,
        Rendermode,
        Grayscale,
        Finishing,
        Binding,
        Folding,
        Punch,
        Other,
        Orientation
    }

    public enum PjlType
    {
        Set,
        Comment,
        Job,
        Xcpt,
        Enter,
        Other
    }

    [LocalizableEnum]
    public enum SidesOption
    {
        /// <summary>
        /// Pcl5Stream and PclxlStream leave the sides setting in the data unchanged for
        /// NotSelected, but PostScriptStream treats NotSelected like TwoSidedLongEdge.
        /// </summary>
        NotSelected = 0,
        OneSided,
        TwoSidedLongEdge,
        TwoSidedShortEdge
    }
}

using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Enums
{
    [LocalizableEnum]
    public enum NodeType
    {
        /// <summary>
        /// Whether a node is the main server or a node that only prints.
        /// </summary>
        Server,

        PrintingNode,

        Converter = 2,

        KonicaMinolta = 3,

        Windows = 4,

        // A device as the source of a job (016 Helpers/Xerox/XeroxProxy).
        Mfp = 5
    }
}

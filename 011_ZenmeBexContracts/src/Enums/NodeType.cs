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

        PrintingNode
    }
}

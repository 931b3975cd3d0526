namespace ZenmeBex.Contracts.Enums
{
    public enum CardReaderType
    {
        /// <summary>
        /// Card reader models; Other covers any reader not listed.
        /// </summary>
        Other,

        CZ208A,

        CE931A,

        CE983A,

        // Names the HP card agent (016 hp/CardAgent) uses.
        HPCZ208A = CZ208A,

        HPISC2 = 4
    }
}

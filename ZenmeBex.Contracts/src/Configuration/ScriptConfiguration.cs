namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// Settings of the script destination: the program and its arguments ([filename] and
    /// [metadata] are replaced).
    /// </summary>
    public class ScriptConfiguration
    {
        public string Script { get; set; }

        public string Arguments { get; set; }
    }
}

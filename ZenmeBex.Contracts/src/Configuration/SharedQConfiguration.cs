namespace ZenmeBex.Contracts.Configuration
{
    /// <summary>
    /// The settings of a SharedQ (my documents spool) destination, kept as JSON in its connection
    /// string; the web application (016) reads and writes it, and it has no settings of its own.
    /// </summary>
    public class SharedQConfiguration
    {
    }
}

namespace ZenmeBex.Web.Models
{
    /// <summary>
    /// Used for JSON parsing
    /// </summary>
    public class LocalDevice
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}

/*
 * Holds one string Id, set by constructor or property.
 */
namespace ZenmeBex.Web.Models
{
    public class IdResponse
    {
        public string Id { get; set; }

        /// <summary>
        /// Leaves Id null.
        /// </summary>
        public IdResponse()
        {
        }

        public IdResponse(string id)
        {
            Id = id;
        }
    }
}

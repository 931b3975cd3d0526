// Stand-in for Microsoft.SharePoint.Client: a site, held as a local folder.
namespace Microsoft.SharePoint.Client
{
    public class Web
    {
        internal Web(ClientContext context, string folder)
        {
            Folder = folder;
            Lists = new ListCollection(context, this);
        }

        internal string Folder { get; private set; }

        public ListCollection Lists { get; private set; }
    }

    public class ListCollection
    {
        private readonly ClientContext _context;
        private readonly Web _web;

        internal ListCollection(ClientContext context, Web web)
        {
            _context = context;
            _web = web;
        }

        /// <summary>The list is the folder of that title in the site's folder.</summary>
        public List GetByTitle(string title)
        {
            return new List(_context, _web, title);
        }
    }
}

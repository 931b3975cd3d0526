namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AddUnauthorizedAccesses : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddUnauthorizedAccesses));
        
        string IMigrationMetadata.Id
        {
            get { return "201311120955498_AddUnauthorizedAccesses"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}

namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AddConnectorToDestination : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddConnectorToDestination));
        
        string IMigrationMetadata.Id
        {
            get { return "201411162136579_AddConnectorToDestination"; }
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

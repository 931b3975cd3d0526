namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AddDeviceToUnauthorizedAccesses : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddDeviceToUnauthorizedAccesses));
        
        string IMigrationMetadata.Id
        {
            get { return "201602220806445_AddDeviceToUnauthorizedAccesses"; }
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

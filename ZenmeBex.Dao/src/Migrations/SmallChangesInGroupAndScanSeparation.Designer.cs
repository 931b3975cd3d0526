namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SmallChangesInGroupAndScanSeparation : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SmallChangesInGroupAndScanSeparation));
        
        string IMigrationMetadata.Id
        {
            get { return "201506091329089_SmallChangesInGroupAndScanSeparation"; }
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

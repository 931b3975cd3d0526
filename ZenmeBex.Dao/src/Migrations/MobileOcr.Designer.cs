namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class MobileOcr : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MobileOcr));
        
        string IMigrationMetadata.Id
        {
            get { return "201612131755295_MobileOcr"; }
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

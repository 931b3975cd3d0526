namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SupportForJbaOnbox : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SupportForJbaOnbox));
        
        string IMigrationMetadata.Id
        {
            get { return "201708071213427_SupportForJbaOnbox"; }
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

namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AddAutomaticReports : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddAutomaticReports));
        
        string IMigrationMetadata.Id
        {
            get { return "201504020958033_AddAutomaticReports"; }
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

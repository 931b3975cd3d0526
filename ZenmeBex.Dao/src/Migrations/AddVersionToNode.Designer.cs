namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AddVersionToNode : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddVersionToNode));
        
        string IMigrationMetadata.Id
        {
            get { return "201710231226389_AddVersionToNode"; }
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

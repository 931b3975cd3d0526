namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AddRemoveBlankPages : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddRemoveBlankPages));
        
        string IMigrationMetadata.Id
        {
            get { return "201402061142461_AddRemoveBlankPages"; }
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

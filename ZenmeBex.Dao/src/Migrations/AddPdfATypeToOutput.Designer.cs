namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AddPdfATypeToOutput : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddPdfATypeToOutput));
        
        string IMigrationMetadata.Id
        {
            get { return "201405020802063_AddPdfATypeToOutput"; }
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

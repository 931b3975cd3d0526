namespace ZenmeBex.Dao.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class ScanFlowRedesign : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ScanFlowRedesign));
        
        string IMigrationMetadata.Id
        {
            get { return "202104061039467_ScanFlowRedesign"; }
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

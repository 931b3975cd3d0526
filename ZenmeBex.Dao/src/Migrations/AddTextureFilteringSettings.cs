/*
 * Adds two required integer columns, Output_TextureColor and Output_TextureType, to dbo.ScanFlows
 * for texture filtering settings, and rollback removes them. Its Id sorts after that of
 * ScanFlowSettings, so these join the Output_ columns that migration creates.
 */
namespace ZenmeBex.Dao.Migrations {
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class AddTextureFilteringSettings : DbMigration, IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddTextureFilteringSettings));
        
        string IMigrationMetadata.Id {
            get { return "201301040932445_AddTextureFilteringSettings"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up() {
            AddColumn("dbo.ScanFlows", "Output_TextureColor", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_TextureType", c => c.Int(nullable: false));
        }
        
        public override void Down() {
            // Columns are dropped in the reverse order of Up, so rolling back leaves dbo.ScanFlows
            // as it was before this step.
            DropColumn("dbo.ScanFlows", "Output_TextureType");
            DropColumn("dbo.ScanFlows", "Output_TextureColor");
        }
    }
}

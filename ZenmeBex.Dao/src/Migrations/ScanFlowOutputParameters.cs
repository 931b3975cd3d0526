/*
 * Adds two required integer columns, XSeparation and XBarcode, to dbo.ScanFlows and drops them on
 * rollback. ScanFlowSettings later copies them into Output_Separation and Output_Barcode before
 * dropping them, so that migration relies on this one having run first.
 */
namespace ZenmeBex.Dao.Migrations {
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class ScanFlowOutputParameters : DbMigration, IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ScanFlowOutputParameters));
        
        string IMigrationMetadata.Id {
            get { return "201212301111386_ScanFlowOutputParameters"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up() {
            AddColumn("dbo.ScanFlows", "XSeparation", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "XBarcode", c => c.Int(nullable: false));
        }
        
        public override void Down() {
            // Dropped in the reverse order of Up, so rollback mirrors the forward step.
            DropColumn("dbo.ScanFlows", "XBarcode");
            DropColumn("dbo.ScanFlows", "XSeparation");
        }
    }
}

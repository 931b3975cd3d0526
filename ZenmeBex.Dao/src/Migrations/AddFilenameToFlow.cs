/*
 * Adds a nullable Filename text column of up to 4000 characters to dbo.ScanFlows and drops it on
 * rollback, while Entity Framework reads the Id and Target members to order this step and check
 * the model. ScanFlowSettings later copies this column into Output_Filename and drops it.
 */
namespace ZenmeBex.Dao.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class AddFilenameToFlow : DbMigration, IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddFilenameToFlow));
        
        string IMigrationMetadata.Id {
            get { return "201212270000384_AddFilenameToFlow"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up() {
            AddColumn("dbo.ScanFlows", "Filename", c => c.String(maxLength: 4000));
        }
        
        public override void Down() {
            DropColumn("dbo.ScanFlows", "Filename");
        }
    }
}

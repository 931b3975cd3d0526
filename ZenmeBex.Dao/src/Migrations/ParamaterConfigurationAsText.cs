/*
 * Widens dbo.ScanParameters.Configuration from a 4000-character string to one with no length
 * limit, so longer parameter configurations fit, and rollback puts the 4000-character limit back.
 */
namespace ZenmeBex.Dao.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class ParamaterConfigurationAsText : DbMigration, IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ParamaterConfigurationAsText));
        
        string IMigrationMetadata.Id {
            get { return "201302011032458_ParamaterConfigurationAsText"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up() {
            // String() with no maxLength maps to the provider's maximum-length text type,
            // nvarchar(max) on SQL Server.
            AlterColumn("dbo.ScanParameters", "Configuration", c => c.String());
        }
        
        public override void Down() {
            // Narrowing back only goes through cleanly while no stored Configuration is longer
            // than 4000 characters.
            AlterColumn("dbo.ScanParameters", "Configuration", c => c.String(maxLength: 4000));
        }
    }
}

/*
 * Adds a page-count setting to ScanFlows and an optional Location string to Groups, and removes
 * both on rollback.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SmallChangesInGroupAndScanSeparation : DbMigration
    {
        public override void Up()
        {
            // Scan flows that already exist get 1 as their separation page count.
            AddColumn("dbo.ScanFlows", "Output_SeparationNumberOfPages", c => c.Int(nullable: false, defaultValue: 1));
            AddColumn("dbo.Groups", "Location", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Groups", "Location");
            DropColumn("dbo.ScanFlows", "Output_SeparationNumberOfPages");
        }
    }
}

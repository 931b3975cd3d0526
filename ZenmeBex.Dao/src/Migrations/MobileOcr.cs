/*
 * Up replaces the IsConnector flag on Destinations with an integer Processing column and adds a
 * nullable Model string to Devices.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MobileOcr : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Destinations", "Processing", c => c.Int(nullable: false));
            AddColumn("dbo.Devices", "Model", c => c.String());
            // This must run before IsConnector is dropped, because it reads that column to map
            // connector destinations to Processing 1.
            Sql("UPDATE dbo.Destinations SET Processing = 1 WHERE IsConnector = 1");
            DropColumn("dbo.Destinations", "IsConnector");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Destinations", "IsConnector", c => c.Boolean(nullable: false));
            DropColumn("dbo.Devices", "Model");
            DropColumn("dbo.Destinations", "Processing");
        }
    }
}

/*
 * Adds a non-nullable IsConnector flag to Destinations, and Down drops it again; rows already
 * present must receive a value when it is added.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddConnectorToDestination : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Destinations", "IsConnector", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Destinations", "IsConnector");
        }
    }
}

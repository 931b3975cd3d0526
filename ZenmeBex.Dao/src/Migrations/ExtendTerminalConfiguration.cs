/*
 * Adds three required settings to Devices and drops them in reverse order on rollback.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ExtendTerminalConfiguration : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Devices", "CardAssignmentMethod", c => c.Int(nullable: false));
            // PrintAll is the only one with an explicit default, so existing device rows receive
            // true for it.
            AddColumn("dbo.Devices", "PrintAll", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Devices", "SeparateApplicationRegistration", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping these columns discards the stored settings.
            DropColumn("dbo.Devices", "SeparateApplicationRegistration");
            DropColumn("dbo.Devices", "PrintAll");
            DropColumn("dbo.Devices", "CardAssignmentMethod");
        }
    }
}

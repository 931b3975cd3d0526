/*
 * Up creates the SnmpConfigs table and gives each device an optional reference to one of its rows,
 * and Down removes the reference first, then the table.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddSnmpConfiguration : DbMigration
    {
        public override void Up()
        {
            // Only Id, TonerLowThreshold, AuthenticationSets and MaxUnauthorizedAccesses are
            // non-nullable, and the name and message strings accept null.
            CreateTable(
                "dbo.SnmpConfigs",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        Name = c.String(),
                        TonerLowThreshold = c.Int(nullable: false),
                        TonerLowMessage = c.String(),
                        PaperOutMessage = c.String(),
                        PaperJamMessage = c.String(),
                        OutputTrayFullMessage = c.String(),
                        OffHookMessage = c.String(),
                        MultiPaperFeedMessage = c.String(),
                        AuthenticationSets = c.Int(nullable: false),
                        MaxUnauthorizedAccesses = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // The column is nullable, so existing device rows need no value when it is added, and
            // several devices may point at the same config.
            AddColumn("dbo.Devices", "SnmpConfig_Id", c => c.Long());
            AddForeignKey("dbo.Devices", "SnmpConfig_Id", "dbo.SnmpConfigs", "Id");
            CreateIndex("dbo.Devices", "SnmpConfig_Id");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Devices", new[] { "SnmpConfig_Id" });
            DropForeignKey("dbo.Devices", "SnmpConfig_Id", "dbo.SnmpConfigs");
            DropColumn("dbo.Devices", "SnmpConfig_Id");
            // The table is dropped last because the Devices foreign key that still referenced it
            // would block the drop.
            DropTable("dbo.SnmpConfigs");
        }
    }
}

/*
 * Creates two tables. In DeviceConditions, each row holds a status, a message and a timestamp, and
 * may point at a Devices row. DeviceMonitorNotifications stands alone and holds recipient lists
 * and integer settings. Down removes both tables, clearing the index and foreign key first.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class DevMonitorInit : DbMigration
    {
        public override void Up()
        {
            // Device_Id is nullable, so a condition row can exist without a device, and the index
            // covers that foreign-key column.
            CreateTable(
                "dbo.DeviceConditions",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        Status = c.Int(nullable: false),
                        Message = c.String(),
                        Timestamp = c.DateTime(nullable: false),
                        Device_Id = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Devices", t => t.Device_Id)
                .Index(t => t.Device_Id);
            
            // This table has no foreign keys, so dropping it does not depend on the other table.
            CreateTable(
                "dbo.DeviceMonitorNotifications",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        FixedRecipients = c.String(),
                        IntervalRecipients = c.String(),
                        AdventRecipients = c.String(),
                        TestMode = c.Int(nullable: false),
                        EscalationLevel = c.Int(nullable: false),
                        Threshhold = c.Int(nullable: false),
                        LastThreshhold = c.Int(nullable: false),
                        DeviceActiveThreshhold = c.Int(nullable: false),
                        MonitorActiveThreshhold = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
        }
        
        public override void Down()
        {
            // The index and foreign key are removed before DeviceConditions is dropped, because
            // that table still references dbo.Devices.
            DropIndex("dbo.DeviceConditions", new[] { "Device_Id" });
            DropForeignKey("dbo.DeviceConditions", "Device_Id", "dbo.Devices");
            DropTable("dbo.DeviceMonitorNotifications");
            DropTable("dbo.DeviceConditions");
        }
    }
}

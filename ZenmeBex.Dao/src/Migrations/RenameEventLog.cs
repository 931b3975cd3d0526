/*
 * Replaces the UnauthorizedAccesses table with an EventLogs table that adds an EventId and an
 * optional User_Id link to Users; Down rebuilds the old table. No rows are copied in either
 * direction.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class RenameEventLog : DbMigration
    {
        public override void Up()
        {
            // The old table's key and index are removed before the table itself is dropped at the
            // end of Up.
            DropForeignKey("dbo.UnauthorizedAccesses", "Device_Id", "dbo.Devices");
            DropIndex("dbo.UnauthorizedAccesses", new[] { "Device_Id" });
            // Device_Id and User_Id are nullable, and their keys carry no cascade delete, so a
            // device or user still referenced by an event log row cannot be deleted.
            CreateTable(
                "dbo.EventLogs",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        TransactionId = c.String(maxLength: 64, fixedLength: true, unicode: false),
                        EventId = c.Int(nullable: false),
                        Result = c.Int(nullable: false),
                        Timestamp = c.DateTime(nullable: false),
                        Device_Id = c.Long(),
                        User_Id = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Devices", t => t.Device_Id)
                .ForeignKey("dbo.Users", t => t.User_Id)
                .Index(t => t.Device_Id)
                .Index(t => t.User_Id);
            
            DropTable("dbo.UnauthorizedAccesses");
        }
        
        public override void Down()
        {
            // The old table is recreated with only its primary key. Its Device_Id index and
            // foreign key are restored at the end, after EventLogs is dropped.
            CreateTable(
                "dbo.UnauthorizedAccesses",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        TransactionId = c.String(maxLength: 50, fixedLength: true, unicode: false),
                        Result = c.Int(nullable: false),
                        Timestamp = c.DateTime(nullable: false),
                        Device_Id = c.Long(),
                    })
                .PrimaryKey(t => t.Id);
            
            DropIndex("dbo.EventLogs", new[] { "User_Id" });
            DropIndex("dbo.EventLogs", new[] { "Device_Id" });
            DropForeignKey("dbo.EventLogs", "User_Id", "dbo.Users");
            DropForeignKey("dbo.EventLogs", "Device_Id", "dbo.Devices");
            DropTable("dbo.EventLogs");
            CreateIndex("dbo.UnauthorizedAccesses", "Device_Id");
            AddForeignKey("dbo.UnauthorizedAccesses", "Device_Id", "dbo.Devices", "Id");
        }
    }
}

/*
 * Creates a Tags table and a TagDevices join table that links tags to devices many-to-many; Down
 * drops both.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class AddTag : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.Tags",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        Name = c.String(),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // The composite key allows each tag-device pair only once. Cascade delete on both keys
            // removes a pair when its tag or its device is deleted.
            CreateTable(
                "dbo.TagDevices",
                c => new
                    {
                        Tag_Id = c.Long(nullable: false),
                        Device_Id = c.Long(nullable: false),
                    })
                .PrimaryKey(t => new { t.Tag_Id, t.Device_Id })
                .ForeignKey("dbo.Tags", t => t.Tag_Id, cascadeDelete: true)
                .ForeignKey("dbo.Devices", t => t.Device_Id, cascadeDelete: true)
                .Index(t => t.Tag_Id)
                .Index(t => t.Device_Id);
        }
        
        public override void Down()
        {
            // The join table's indexes and keys go first, and TagDevices is dropped before Tags
            // because it references Tags.
            DropIndex("dbo.TagDevices", new[] { "Device_Id" });
            DropIndex("dbo.TagDevices", new[] { "Tag_Id" });
            DropForeignKey("dbo.TagDevices", "Device_Id", "dbo.Devices");
            DropForeignKey("dbo.TagDevices", "Tag_Id", "dbo.Tags");
            DropTable("dbo.TagDevices");
            DropTable("dbo.Tags");
        }
    }
}

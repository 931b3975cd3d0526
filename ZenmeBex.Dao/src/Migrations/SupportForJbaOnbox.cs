/*
 * Up creates JbaOnboxConfigurations, with each row optionally tied to one device and one group,
 * and adds a required UpdatedAt timestamp to Users, and Down removes both.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SupportForJbaOnbox : DbMigration
    {
        public override void Up()
        {
            // Both foreign keys are nullable and indexed, so a row may reference a device, a
            // group, both or neither.
            CreateTable(
                "dbo.JbaOnboxConfigurations",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        CreatedAt = c.DateTime(),
                        Device_Id = c.Long(),
                        Group_Id = c.Long(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Devices", t => t.Device_Id)
                .ForeignKey("dbo.Groups", t => t.Group_Id)
                .Index(t => t.Device_Id)
                .Index(t => t.Group_Id);
            
            // The GETDATE() default lets this non-nullable column be added to existing users, who
            // get the time the migration runs.
            AddColumn("dbo.Users", "UpdatedAt", c => c.DateTime(nullable: false, defaultValueSql: "GETDATE()"));
        }
        
        public override void Down()
        {
            // The indexes and foreign keys are dropped before DropTable so that nothing still
            // depends on the table's columns.
            DropIndex("dbo.JbaOnboxConfigurations", new[] { "Group_Id" });
            DropIndex("dbo.JbaOnboxConfigurations", new[] { "Device_Id" });
            DropForeignKey("dbo.JbaOnboxConfigurations", "Group_Id", "dbo.Groups");
            DropForeignKey("dbo.JbaOnboxConfigurations", "Device_Id", "dbo.Devices");
            DropColumn("dbo.Users", "UpdatedAt");
            DropTable("dbo.JbaOnboxConfigurations");
        }
    }
}

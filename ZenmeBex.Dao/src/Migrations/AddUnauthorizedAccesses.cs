/*
 * Creates an UnauthorizedAccesses table and adds two required Boolean columns, DefaultApplication
 * and UseAccounting, to Devices. Down removes the columns and then the table.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddUnauthorizedAccesses : DbMigration
    {
        public override void Up()
        {
            // DeviceId is a plain integer with no foreign key, so no constraint ties these rows to
            // Devices, and Down can drop the table without first removing a key.
            CreateTable(
                "dbo.UnauthorizedAccesses",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        DeviceId = c.Int(nullable: false),
                        UserName = c.String(maxLength: 50),
                        Time = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.Devices", "DefaultApplication", c => c.Boolean(nullable: false));
            AddColumn("dbo.Devices", "UseAccounting", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Devices", "UseAccounting");
            DropColumn("dbo.Devices", "DefaultApplication");
            DropTable("dbo.UnauthorizedAccesses");
        }
    }
}

/*
 * Up links each unauthorized-access row to an optional device through a nullable Device_Id foreign
 * key with an index, and Down undoes this in reverse.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddDeviceToUnauthorizedAccesses : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.UnauthorizedAccesses", "Device_Id", c => c.Long());
            AddForeignKey("dbo.UnauthorizedAccesses", "Device_Id", "dbo.Devices", "Id");
            CreateIndex("dbo.UnauthorizedAccesses", "Device_Id");
        }
        
        public override void Down()
        {
            // The index and foreign key are removed first because the column cannot be dropped
            // while they depend on it.
            DropIndex("dbo.UnauthorizedAccesses", new[] { "Device_Id" });
            DropForeignKey("dbo.UnauthorizedAccesses", "Device_Id", "dbo.Devices");
            DropColumn("dbo.UnauthorizedAccesses", "Device_Id");
        }
    }
}

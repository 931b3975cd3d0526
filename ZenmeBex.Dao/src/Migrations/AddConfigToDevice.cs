/*
 * Adds a Config text column to Devices, moving DevicePassword into it where Vendor is 9; Down
 * reverses this.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddConfigToDevice : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Devices", "Config", c => c.String());
            Sql("UPDATE Devices SET Config=DevicePassword, DevicePassword=NULL WHERE Vendor=9;");
        }
        
        public override void Down()
        {
            // Runs before the drop, or the values would be lost.
            Sql("UPDATE Devices SET DevicePassword=Config WHERE Vendor=9;");
            DropColumn("dbo.Devices", "Config");
        }
    }
}

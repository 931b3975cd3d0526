/*
 * Adds two required columns to Devices and removes them again on rollback.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddDeviceConfiguration : DbMigration
    {
        public override void Up()
        {
            // The default of true is written into every device row that already exists when the
            // column is added.
            AddColumn("dbo.Devices", "UsePreauthorization", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.Devices", "DeliveryType", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Devices", "DeliveryType");
            DropColumn("dbo.Devices", "UsePreauthorization");
        }
    }
}

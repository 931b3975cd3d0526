/*
 * Adds nullable Name, Description and Location text columns to DeviceMonitorNotifications, and
 * existing rows get null in each.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class ExtendNotifications : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.DeviceMonitorNotifications", "Name", c => c.String());
            AddColumn("dbo.DeviceMonitorNotifications", "Description", c => c.String());
            AddColumn("dbo.DeviceMonitorNotifications", "Location", c => c.String());
        }
        
        /// <summary>
        /// Drops the three columns in the reverse of the order Up added them, and any data stored
        /// in them is lost.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.DeviceMonitorNotifications", "Location");
            DropColumn("dbo.DeviceMonitorNotifications", "Description");
            DropColumn("dbo.DeviceMonitorNotifications", "Name");
        }
    }
}

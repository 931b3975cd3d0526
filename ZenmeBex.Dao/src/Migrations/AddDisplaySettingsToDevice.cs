/*
 * Adds a required integer DisplaySetting column to Devices; Down removes it, discarding whatever
 * values were stored.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddDisplaySettingsToDevice : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Devices", "DisplaySetting", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Devices", "DisplaySetting");
        }
    }
}

/*
 * Adds a TerminalLayout integer column to Devices; Down drops it.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddTerminalLayout : DbMigration
    {
        public override void Up()
        {
            // Not nullable, so every existing row must hold a value.
            AddColumn("dbo.Devices", "TerminalLayout", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Devices", "TerminalLayout");
        }
    }
}

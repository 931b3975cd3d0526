/*
 * Adds a required integer Output_RemoveBlankPages column to ScanFlows; Down drops it, so any
 * values set since Up are lost.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddRemoveBlankPages : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ScanFlows", "Output_RemoveBlankPages", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ScanFlows", "Output_RemoveBlankPages");
        }
    }
}

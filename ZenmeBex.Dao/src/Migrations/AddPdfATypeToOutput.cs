/*
 * Adds a required integer PdfaType column to ScanFlows, and Down drops it along with any stored
 * values.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddPdfATypeToOutput : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ScanFlows", "PdfaType", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ScanFlows", "PdfaType");
        }
    }
}

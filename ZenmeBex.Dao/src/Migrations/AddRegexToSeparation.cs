/*
 * Adds a nullable string column Output_RegEx to the ScanFlows table; Down drops it again, losing
 * any values stored there.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class AddRegexToSeparation : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ScanFlows", "Output_RegEx", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ScanFlows", "Output_RegEx");
        }
    }
}

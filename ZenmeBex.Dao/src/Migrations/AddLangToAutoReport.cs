/*
 * Adds a nullable Language column of at most two characters to AutomaticReports, the table created
 * by AddAutomaticReports, and removes it on rollback.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddLangToAutoReport : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AutomaticReports", "Language", c => c.String(maxLength: 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AutomaticReports", "Language");
        }
    }
}

/*
 * Adds a required integer Source column to Credentials, and Down removes it together with its
 * stored values.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddSourceToCredentials : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Credentials", "Source", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Credentials", "Source");
        }
    }
}

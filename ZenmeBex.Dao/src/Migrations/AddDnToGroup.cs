/*
 * Adds an optional string column Dn with no length limit to Groups. Rollback drops it together
 * with any values stored in it.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddDnToGroup : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Groups", "Dn", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Groups", "Dn");
        }
    }
}

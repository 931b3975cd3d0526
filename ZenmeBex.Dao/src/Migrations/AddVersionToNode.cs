/*
 * Up adds a nullable text Version column to ClusterNodes and leaves existing rows null, and Down
 * drops it together with any stored values.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddVersionToNode : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ClusterNodes", "Version", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ClusterNodes", "Version");
        }
    }
}

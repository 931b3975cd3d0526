/*
 * Adds two required flags and two nullable timestamps to ClusterNodes, and on rollback drops them
 * in reverse order along with their data.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class ChangeNodeToActiveEntityAndAddMaster : DbMigration
    {
        public override void Up()
        {
            // Nodes that already exist get Active set to true, while Master has no explicit
            // default.
            AddColumn("dbo.ClusterNodes", "Active", c => c.Boolean(nullable: false, defaultValue: true));
            AddColumn("dbo.ClusterNodes", "Master", c => c.Boolean(nullable: false));
            // Rbe and Config accept null, so existing rows need no value.
            AddColumn("dbo.ClusterNodes", "Rbe", c => c.DateTime());
            AddColumn("dbo.ClusterNodes", "Config", c => c.DateTime());
        }

        public override void Down()
        {
            DropColumn("dbo.ClusterNodes", "Config");
            DropColumn("dbo.ClusterNodes", "Rbe");
            DropColumn("dbo.ClusterNodes", "Master");
            DropColumn("dbo.ClusterNodes", "Active");
        }
    }
}

/*
 * Gives event logs an optional link to a cluster node: a nullable Node_Id column, a foreign key to
 * ClusterNodes.Id, and an index.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddNodeToEvent : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.EventLogs", "Node_Id", c => c.Long());
            AddForeignKey("dbo.EventLogs", "Node_Id", "dbo.ClusterNodes", "Id");
            CreateIndex("dbo.EventLogs", "Node_Id");
        }
        
        public override void Down()
        {
            // Index and key are dropped before the column they depend on.
            DropIndex("dbo.EventLogs", new[] { "Node_Id" });
            DropForeignKey("dbo.EventLogs", "Node_Id", "dbo.ClusterNodes");
            DropColumn("dbo.EventLogs", "Node_Id");
        }
    }
}

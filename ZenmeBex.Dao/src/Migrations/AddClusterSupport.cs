/*
 * Creates the ClusterNodes table and links each Jobs row to an optional node through a Source_Id
 * foreign key. Down undoes Up in reverse order.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddClusterSupport : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.ClusterNodes",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        GroupId = c.Int(nullable: false),
                        FriendlyName = c.String(maxLength: 128),
                        InstanceUrl = c.String(maxLength: 64),
                        LastHeartBeat = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Nullable, so Jobs rows already in the table stay valid without pointing at any node.
            AddColumn("dbo.Jobs", "Source_Id", c => c.Long());
            AddForeignKey("dbo.Jobs", "Source_Id", "dbo.ClusterNodes", "Id");
            CreateIndex("dbo.Jobs", "Source_Id");
        }
        
        public override void Down()
        {
            // The index and foreign key depend on Source_Id, so both are dropped before the
            // column, and the column before the ClusterNodes table it references.
            DropIndex("dbo.Jobs", new[] { "Source_Id" });
            DropForeignKey("dbo.Jobs", "Source_Id", "dbo.ClusterNodes");
            DropColumn("dbo.Jobs", "Source_Id");
            DropTable("dbo.ClusterNodes");
        }
    }
}

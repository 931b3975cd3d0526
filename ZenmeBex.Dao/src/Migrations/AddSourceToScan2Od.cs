/*
 * Links Scan2ZenmeBex rows to an optional ClusterNodes row through a nullable Source_Id, so
 * ClusterNodes must already exist when Up runs.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddSourceToScan2Od : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Scan2ZenmeBex", "Source_Id", c => c.Long());
            AddForeignKey("dbo.Scan2ZenmeBex", "Source_Id", "dbo.ClusterNodes", "Id");
            CreateIndex("dbo.Scan2ZenmeBex", "Source_Id");
        }
        
        /// <summary>
        /// ClusterNodes is left in place here, since AddClusterSupport creates it and drops it in
        /// its own Down.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.Scan2ZenmeBex", new[] { "Source_Id" });
            DropForeignKey("dbo.Scan2ZenmeBex", "Source_Id", "dbo.ClusterNodes");
            DropColumn("dbo.Scan2ZenmeBex", "Source_Id");
        }
    }
}

/*
 * Adds a nullable Queue_Id column to Jobs that points at a Destinations row; Down reverses this.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class AddQueueToJob : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Jobs", "Queue_Id", c => c.Long());
            AddForeignKey("dbo.Jobs", "Queue_Id", "dbo.Destinations", "Id");
            CreateIndex("dbo.Jobs", "Queue_Id");
        }
        
        /// <summary>
        /// Reverses Up in the opposite order, removing the index and foreign key before the column
        /// they depend on.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.Jobs", new[] { "Queue_Id" });
            DropForeignKey("dbo.Jobs", "Queue_Id", "dbo.Destinations");
            DropColumn("dbo.Jobs", "Queue_Id");
        }
    }
}

/*
 * Creates a PriceLists table and gives each Devices row an optional reference to one through
 * PriceList_Id, with an index on that column. Down reverses these steps.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddPriceListAsPersistedEntity : DbMigration
    {
        public override void Up()
        {
            // Both per-page prices are string columns with no maximum length.
            CreateTable(
                "dbo.PriceLists",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        BlackPricePerPage = c.String(),
                        ColorPricePerPage = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.Devices", "PriceList_Id", c => c.Long());
            AddForeignKey("dbo.Devices", "PriceList_Id", "dbo.PriceLists", "Id");
            CreateIndex("dbo.Devices", "PriceList_Id");
        }
        
        public override void Down()
        {
            // Steps run in the reverse of Up's order: the index and foreign key must go before the
            // column, and the column before PriceLists can be dropped.
            DropIndex("dbo.Devices", new[] { "PriceList_Id" });
            DropForeignKey("dbo.Devices", "PriceList_Id", "dbo.PriceLists");
            DropColumn("dbo.Devices", "PriceList_Id");
            DropTable("dbo.PriceLists");
        }
    }
}

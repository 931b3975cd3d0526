/*
 * Widens Accountings.Price from 3 to 8 decimal places at precision 18; Down narrows it back.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ExtendDecimalPlacesInPrices : DbMigration
    {
        public override void Up()
        {
            // Integer digits drop from 15 to 10.
            AlterColumn("dbo.Accountings", "Price", c => c.Decimal(nullable: false, precision: 18, scale: 8));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Accountings", "Price", c => c.Decimal(nullable: false, precision: 18, scale: 3));
        }
    }
}

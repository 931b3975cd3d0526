/*
 * Changes Accountings.Price from two to three decimal places at precision 18, and restores two
 * places on rollback.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Add3ScaleInPrice : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Accountings", "Price", c => c.Decimal(nullable: false, precision: 18, scale: 3));
        }
        
        public override void Down()
        {
            // At scale 2 a value such as 12.345 cannot be stored exactly any more.
            AlterColumn("dbo.Accountings", "Price", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
    }
}

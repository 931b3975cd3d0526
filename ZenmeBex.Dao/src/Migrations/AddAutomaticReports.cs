namespace ZenmeBex.Dao.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddAutomaticReports : DbMigration
    {
        public override void Up()
        {
            // Only Id and the three period columns are required. Scheduled and every string column
            // accept null, and the strings have no length limit.
            CreateTable(
                "dbo.AutomaticReports",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        ReportName = c.String(),
                        Scheduled = c.DateTime(),
                        ReportingPeriod = c.Long(nullable: false),
                        DocumentPeriodFrom = c.Long(nullable: false),
                        DocumentPeriodTo = c.Long(nullable: false),
                        To = c.String(),
                        Cc = c.String(),
                        Subject = c.String(),
                        Body = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.AutomaticReports");
        }
    }
}

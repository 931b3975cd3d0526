/*
 * Adds the SecondaryDestinations table. Each row ties an optional Destinations row to an optional
 * ScanFlows row, with an Order position, three Boolean flags and an optional fixed code. Entity
 * Framework runs Up to apply the change and Down to undo it. It uses the Id to place the migration
 * in sequence and to record it in the migrations history.
 */
namespace ZenmeBex.Dao.Migrations
{
	using System;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	public sealed class AddMultipleDestinationsRemoveLinkToDepartments : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(AddMultipleDestinationsRemoveLinkToDepartments));
		
		string IMigrationMetadata.Id
		{
			// Entity Framework sorts migrations by this Id and stores it in the history table once
			// Up has run.
			get { return "201509242248257_AddMultipleDestinationsRemoveLinkToDepartments"; }
		}
		
		string IMigrationMetadata.Source
		{
			get { return null; }
		}
		
		string IMigrationMetadata.Target
		{
			get { return Resources.GetString("Target"); }
		}
		
		public override void Up()
		{
			CreateTable(
				"dbo.SecondaryDestinations",
				c => new
					{
						Id = c.Long(nullable: false, identity: true),
						CodeSupportsArrayData = c.Boolean(nullable: false),
						TextSupportsArrayData = c.Boolean(nullable: false),
						PrintBarcode = c.Boolean(nullable: false),
						Order = c.Int(nullable: false),
						Fixed_Code = c.String(),
						Destination_Id = c.Long(),
						ScanFlow_Id = c.Long(),
					})
				.PrimaryKey(t => t.Id)
				.ForeignKey("dbo.Destinations", t => t.Destination_Id)
				.ForeignKey("dbo.ScanFlows", t => t.ScanFlow_Id)
				.Index(t => t.Destination_Id)
				.Index(t => t.ScanFlow_Id);
			
		}
		
		public override void Down()
		{
			// Indexes and foreign keys are removed before the table, which is the reverse of the
			// order in which Up created them.
			DropIndex("dbo.SecondaryDestinations", new[] { "ScanFlow_Id" });
			DropIndex("dbo.SecondaryDestinations", new[] { "Destination_Id" });
			DropForeignKey("dbo.SecondaryDestinations", "ScanFlow_Id", "dbo.ScanFlows");
			DropForeignKey("dbo.SecondaryDestinations", "Destination_Id", "dbo.Destinations");
			DropTable("dbo.SecondaryDestinations");
		}
	}
}

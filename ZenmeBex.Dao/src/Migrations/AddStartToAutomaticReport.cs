/*
 * Adds a required integer Start column to AutomaticReports and removes it again in Down.
 */
namespace ZenmeBex.Dao.Migrations
{
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	public sealed class AddStartToAutomaticReport : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(AddStartToAutomaticReport));
		
		string IMigrationMetadata.Id
		{
			get { return "201512091937016_AddStartToAutomaticReport"; }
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
		    // The column is non-nullable, so the default of 1 fills it in for every report that
		    // already exists when the column is added.
		    AddColumn("dbo.AutomaticReports", "Start", c => c.Int(nullable: false, defaultValue: 1));
		}

		public override void Down()
		{
		    DropColumn("dbo.AutomaticReports", "Start");
		}
	}
}

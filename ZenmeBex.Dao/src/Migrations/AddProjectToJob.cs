/*
 * Links jobs to projects through a new nullable Project_Id column on Jobs, with a foreign key to
 * Projects and an index; Down removes them in reverse order.
 */
namespace ZenmeBex.Dao.Migrations
{
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	public sealed class AddProjectToJob : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(AddProjectToJob));
		
		string IMigrationMetadata.Id
		{
			get { return "201509070951324_AddProjectToJob"; }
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
			// The column is nullable, so existing jobs stay without a project.
			AddColumn("dbo.Jobs", "Project_Id", c => c.Long());
			AddForeignKey("dbo.Jobs", "Project_Id", "dbo.Projects", "Id");
			CreateIndex("dbo.Jobs", "Project_Id");
		}
		
		public override void Down()
		{
			// The index and the key go before the column, because the column cannot be dropped
			// while they depend on it.
			DropIndex("dbo.Jobs", new[] { "Project_Id" });
			DropForeignKey("dbo.Jobs", "Project_Id", "dbo.Projects");
			DropColumn("dbo.Jobs", "Project_Id");
		}
	}
}

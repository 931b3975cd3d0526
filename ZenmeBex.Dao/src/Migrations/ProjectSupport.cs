/*
 * Introduces projects: a Projects table, a ProjectGroups join table linking projects to groups
 * many-to-many, an optional project on each copy, and a project filter on automatic reports. Up
 * creates Projects first because the join table and the Copies foreign key refer to it. Down drops
 * indexes and keys before the columns and tables they depend on, and drops Projects last.
 */
namespace ZenmeBex.Dao.Migrations
{
	using System;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	public sealed class ProjectSupport : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(ProjectSupport));
		
		string IMigrationMetadata.Id
		{
			get { return "201508270938527_ProjectSupport"; }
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
				"dbo.Projects",
				c => new
					{
						Id = c.Long(nullable: false, identity: true),
						ExternalId = c.String(maxLength: 16),
						Code = c.String(),
						Name = c.String(),
						Closed = c.Boolean(nullable: false),
					})
				.PrimaryKey(t => t.Id);
			
			// The composite key on both ids stops the same project and group being linked twice,
			// and cascade delete removes the links when either side is deleted.
			CreateTable(
				"dbo.ProjectGroups",
				c => new
					{
						Project_Id = c.Long(nullable: false),
						Group_Id = c.Long(nullable: false),
					})
				.PrimaryKey(t => new { t.Project_Id, t.Group_Id })
				.ForeignKey("dbo.Projects", t => t.Project_Id, cascadeDelete: true)
				.ForeignKey("dbo.Groups", t => t.Group_Id, cascadeDelete: true)
				.Index(t => t.Project_Id)
				.Index(t => t.Group_Id);
			
			AddColumn("dbo.Copies", "Project_Id", c => c.Long());
			// Filter_ProjectId is a plain column with no foreign key to Projects.
			AddColumn("dbo.AutomaticReports", "Filter_ProjectId", c => c.Long(nullable: false));
			AddForeignKey("dbo.Copies", "Project_Id", "dbo.Projects", "Id");
			CreateIndex("dbo.Copies", "Project_Id");
		}
		
		public override void Down()
		{
			DropIndex("dbo.ProjectGroups", new[] { "Group_Id" });
			DropIndex("dbo.ProjectGroups", new[] { "Project_Id" });
			DropIndex("dbo.Copies", new[] { "Project_Id" });
			DropForeignKey("dbo.ProjectGroups", "Group_Id", "dbo.Groups");
			DropForeignKey("dbo.ProjectGroups", "Project_Id", "dbo.Projects");
			DropForeignKey("dbo.Copies", "Project_Id", "dbo.Projects");
			DropColumn("dbo.AutomaticReports", "Filter_ProjectId");
			DropColumn("dbo.Copies", "Project_Id");
			DropTable("dbo.ProjectGroups");
			DropTable("dbo.Projects");
		}
	}
}

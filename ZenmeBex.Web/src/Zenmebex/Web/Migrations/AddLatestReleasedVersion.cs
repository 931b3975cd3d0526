/*
 * Entity Framework migration: Up adds two columns to "dbo.Configuration_ (1)" and a date column to
 * hst_Device, and Down drops all three in reverse order.
 */
namespace ZenmeBex.Web.Migrations {
	using System;
	using System.Data.Entity.Migrations;
	
	public partial class AddLatestReleasedVersion : DbMigration {
		public override void Up() {
			// The integer column is non-nullable with default 0, so existing rows get a value.
			AddColumn("dbo.Configuration_ (1)", "LatestReleasedVersion", c => c.Int(nullable: false, defaultValue: (int)0));
			AddColumn("dbo.Configuration_ (1)", "LatestReleasedVersionUpdated", c => c.DateTime(nullable: false));
			AddColumn("dbo.hst_Device", "Date", c => c.DateTime(storeType: "date"));
		}
		
		public override void Down() {
			DropColumn("dbo.hst_Device", "Date");
			DropColumn("dbo.Configuration_ (1)", "LatestReleasedVersionUpdated");
			DropColumn("dbo.Configuration_ (1)", "LatestReleasedVersion");
		}
	}
}

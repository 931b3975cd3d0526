/*
 * Adds a nullable SerialNumber text column to Devices and drops it again in Down, so any serial
 * numbers stored are lost on rollback.
 */
namespace ZenmeBex.Dao.Migrations
{
	using System;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	public sealed class AddSerialNumberToDevice : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(AddSerialNumberToDevice));
		
		string IMigrationMetadata.Id
		{
			get { return "201510130522066_AddSerialNumberToDevice"; }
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
			// There is no maxLength and the column is nullable, so existing devices start with a
			// null serial number.
			AddColumn("dbo.Devices", "SerialNumber", c => c.String());
		}
		
		public override void Down()
		{
			DropColumn("dbo.Devices", "SerialNumber");
		}
	}
}

/*
 * Entity Framework migration that makes Credentials.Value an unbounded string column, copying
 * existing data through a temporary Value2 column so rows keep their values.
 */
using System;
using System.Data.Entity.Migrations;
using System.Resources;
using System.Data.Entity.Migrations.Infrastructure;

namespace ZenmeBex.Dao.Migrations
{
    public sealed class UnlimitedCredentialValue : DbMigration, IMigrationMetadata
    {
        string IMigrationMetadata.Id
        {
            get { return "202108111127569_UnlimitedCredentialValue"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // The model snapshot is read from the resource named Target embedded alongside this
            // type.
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(UnlimitedCredentialValue));
        
        public override void Up()
        {
            AddColumn("dbo.Credentials", "Value2", c => c.String());
            // The copy must run after the add and before the drop, or existing values are lost.
            Sql("UPDATE Credentials SET Value2 = Value");
            DropColumn("dbo.Credentials", "Value");
            // Renaming restores the original column name, now with the new string type.
            RenameColumn("dbo.Credentials", "Value2", "Value");
        }
        
        public override void Down()
        {
        }
    }
}

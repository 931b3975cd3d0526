/*
 * Adds a nullable Input_Id link from ScanFlows to Destinations, then fills it with two cursor
 * scripts. Type-1 scan flows each get a new Destination, and type-8 destinations with Processing 2
 * are tied back to the scan flow named in their connection string. Down reverts only the schema.
 */
namespace ZenmeBex.Dao.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.SqlClient;
    using NLog;

    public sealed partial class AddInputToScanFlow : DbMigration
    {
        public override void Up()
        {
            // The column, its key and its index must exist before the scripts below run, because
            // those scripts write Input_Id.
            AddColumn("dbo.ScanFlows", "Input_Id", c => c.Long());
            AddForeignKey("dbo.ScanFlows", "Input_Id", "dbo.Destinations", "Id");
            CreateIndex("dbo.ScanFlows", "Input_Id");

            try
            {
                // The insert must come before the update, since @@IDENTITY then yields the new
                // Destination's Id. Backslashes in the icon path are doubled so the value stays
                // valid JSON.
                this.Sql(@"
DECLARE @hotfolders CURSOR
DECLARE @id bigint
DECLARE @icon varchar(50)
DECLARE @name varchar(50)
DECLARE @destId bigint

BEGIN
  SET @hotfolders = CURSOR FOR
	select id, icon, [name] from ScanFlows where [type]=1;

  OPEN @hotfolders
  FETCH NEXT FROM @hotfolders INTO @id, @icon, @name

  WHILE @@FETCH_STATUS = 0
  BEGIN
	  insert into Destinations (Type, Name, ConnectionString, Processing)	values (1, 'HF ' + @name, '{""Path"":""' + REPLACE(@icon, '\', '\\') + '""}',  2);
    update ScanFlows set icon = 'Blank', Input_Id =@@IDENTITY where id = @id
    FETCH NEXT FROM @hotfolders INTO @id, @icon, @name
  END;
CLOSE @hotfolders;
DEALLOCATE @hotfolders;
END; ");

                // For a connection string holding "FlowId":"42", @idx + 9 skips the nine
                // characters FlowId":" to land on 4. The cut at the next quote leaves 42, and scan
                // flow 42 gets this destination and Type 4.
                this.Sql(@"DECLARE @mobileocr CURSOR
DECLARE @id bigint
DECLARE @connection nvarchar(1024)
DECLARE @flow nvarchar(10)
DECLARE @flowId bigint
DECLARE @idx int

BEGIN
  SET @mobileocr = CURSOR FOR
	select id, connectionString from Destinations where Processing=2 and Type=8;

  OPEN @mobileocr
  FETCH NEXT FROM @mobileocr INTO @id, @connection

  WHILE @@FETCH_STATUS = 0
  BEGIN
	  SET @idx = CHARINDEX('FlowId', @connection)
	  SET @flow = SUBSTRING(@connection, @idx + 9, 10)
	  SET @idx = CHARINDEX('""', @flow)
    SET @flow = SUBSTRING(@flow, 1, @idx - 1)
    SET @flowId = CONVERT(BIGINT, @flow)
    update ScanFlows set Input_Id = @id, Type = 4 where id = @flowId
  FETCH NEXT FROM @mobileocr INTO @id, @connection
  END;
CLOSE @mobileocr;
DEALLOCATE @mobileocr;
END; ");
            }
            catch (SqlException e)
            {
                LogManager.GetCurrentClassLogger().Warn("Unable to migrate HotFolders and Mobile OCR. Manual migration is necessary. Error: {0}", e.Message);
            }
        }
        
        public override void Down()
        {
            DropIndex("dbo.ScanFlows", new[] { "Input_Id" });
            DropForeignKey("dbo.ScanFlows", "Input_Id", "dbo.Destinations");
            DropColumn("dbo.ScanFlows", "Input_Id");
        }
    }
}

/*
 * Seeds and repairs the database after Entity Framework migrations run. Seed makes sure the
 * Everyone group, default department, administrator, scan parameters, price list and SNMP
 * configuration with Id 1 exist, then points rows with missing references at those defaults. Each
 * record is looked up before it is added, so seeding can run on every update without creating
 * duplicates. After the tracked entities are saved, raw SQL fills null foreign keys, rewrites one
 * set of credential rows, creates a quota index if it is absent and removes duplicated accounting
 * records through a cursor script kept in a static field.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Configuration;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Dao.Migrations
{
    /// <summary>
    /// Migration settings for ZenmeBexDbContext, with Seed holding the data that every migration
    /// run restores.
    /// </summary>
    public sealed class Configuration : DbMigrationsConfiguration<ZenmeBexDbContext>
    {
        public Configuration()
        {
            // With automatic migrations on, EF brings the schema in line with the current model
            // itself instead of needing an explicit migration for each change.
            AutomaticMigrationsEnabled = true;
            // The explicit migrations below lack their model snapshots and the first migration,
            // so they can't be replayed: EF looks for them in a namespace that holds none, and a
            // new database gets its schema from the model.
            MigrationsNamespace = "ZenmeBex.Dao.Migrations.None";
        }

        /// <summary>
        ///     This code fixes invalid records in Accounting table.
        /// </summary>
        internal static string _accountingCorrection = @"
      DECLARE @invalidData CURSOR
      DECLARE @fin DATETIME
      DECLARE @dev bigint
      DECLARE @usr bigint
      DECLARE @format int

      DECLARE @job bigint
      DECLARE @copy bigint

      BEGIN
	      SET @invalidData = CURSOR FOR 
		      SELECT c.Finished, Device_Id, User_Id, Format
		      FROM Accountings ac
		      INNER JOIN Copies c ON ac.Copy_Id = c.Id
		      INNER JOIN Jobs j ON c.Job_Id = j.Id
		      WHERE c.Type != 3 AND Name is null
		      GROUP BY Finished, Device_Id, User_Id, Format
		      HAVING COUNT(*) >= 2
		      ORDER BY Finished;

	      OPEN @invalidData
	      FETCH NEXT FROM @invalidData
	      INTO @fin, @dev, @usr, @format

	      WHILE @@FETCH_STATUS = 0
	      BEGIN
		      SELECT TOP 1 @copy = c.Id, @job = j.Id
			      FROM Accountings ac
			      INNER JOIN Copies c ON ac.Copy_Id = c.Id
			      INNER JOIN Jobs j ON c.Job_Id = j.Id
			      WHERE c.Type != 3 AND Name is null AND Finished = @fin AND Device_Id = @dev AND User_Id = @usr AND ac.Format = @format
			      ORDER BY Copy_Id DESC;
		      DELETE FROM Accountings WHERE Copy_Id = @copy;
		      DELETE FROM Copies WHERE Id = @copy;
		      DELETE FROM Jobs WHERE Id = @job;

		      -- TODO
		      FETCH NEXT FROM @invalidData
		      INTO @fin, @dev, @usr, @format
	      END;

	      CLOSE @invalidData;
	      DEALLOCATE @invalidData;
      END;";

        /// <summary>
        /// EF calls Seed after migrating, so every step here has to be harmless when repeated on a
        /// database that already holds its data.
        /// </summary>
        protected override void Seed(ZenmeBexDbContext context)
        {
            // The key is cast to long because Find matches the argument against the key's type,
            // and an int argument would not match it.
            var everyoneGroup = context.Groups.Find((long)1);
            if (everyoneGroup == null)
            {
                everyoneGroup = new Group()
                {
                    Id = 1,
                    Name = "Everyone",
                    Interface = WebInterface.User,
                    Operations = 15
                };
                context.Groups.Add(everyoneGroup);
            }

            var defaultDepartment = context.Departments.Find((long)1);
            if (defaultDepartment == null)
            {
                defaultDepartment = new Department(1, "Default department");
                context.Departments.Add(defaultDepartment);
            }

            var administrator = context.Users.Find((long)1);
            if (administrator == null)
            {
                administrator = new User(1, "ZenmeBex", "Administrator")
                {
                    Department = defaultDepartment,
                    UpdatedAt = DateTime.Now
                };
                administrator.Credentials.Add(new Credential(CredentialType.PIN, "admin"));
                administrator.Credentials.Add(new Credential(CredentialType.Login, "admin"));
                // The administration's sign-in (016 AuthenticationController) asks for the password.
                administrator.Credentials.Add(new Credential(CredentialType.Password, "admin"));
                // The web administration takes a user's role from the interface of the user's
                // groups, so the administrator gets a group with the Admin interface. The everyone
                // group is saved first, so that it keeps Id 1.
                context.SaveChanges();
                // Its operations are none: a group's operation flips the everyone group's
                // (016 GroupEvaluate), so the administrator keeps everyone's on the panels.
                administrator.Groups.Add(new Group { Name = "Administrators", Interface = WebInterface.Admin, Operations = 0 });
                // The user, its credentials and the new Administrators group stay pending until
                // the save after the seed data below, which inserts them together.
                context.Users.Add(administrator);
            }

            // Resolution
            ScanParameter resolution = new ScanParameter()
            {
                Id = 1,
                Title = "Resolution",
                Key = ScanFlow.Resolution,
                Type = ScanParameterType.List,
                Required = true,
                System = true,
                DefaultValue = "300",
                Configuration = @"{ ""72"": ""72dpi"", ""100"": ""100dpi"", ""200"": ""200dpi"", ""300"": ""300dpi"", ""400"": ""400dpi"", ""600"": ""600dpi"" }"
            };

            // Sides
            ScanParameter sides = new ScanParameter()
            {
                Id = 2,
                Title = "Sides",
                Key = ScanFlow.Sides,
                Type = ScanParameterType.List,
                Required = true,
                System = true,
                DefaultValue = "simplex",
                Configuration = @"{ ""simplex"": ""Simplex"", ""duplex"": ""Duplex"" }"
            };

            // Color
            ScanParameter color = new ScanParameter()
            {
                Id = 3,
                Title = "Color",
                Key = ScanFlow.Color,
                Type = ScanParameterType.List,
                Required = true,
                System = true,
                DefaultValue = "full",
                Configuration = @"{ ""full"": ""Full color"", ""one"": ""One color"", ""bw"": ""Grayscale"", ""auto"": ""Autocolor"" }"
            };

            // Each Configuration is a JSON object mapping a stored value to the text shown for it,
            // and DefaultValue is one of those keys, for example "Auto" here.
            ScanParameter size = new ScanParameter()
            {
                Id = 4,
                Title = "InputMediaSize",
                Key = ScanFlow.Size,
                Type = ScanParameterType.List,
                Required = true,
                System = true,
                DefaultValue = "Auto",
                Configuration = @"{ ""Auto"": ""Automatic"", ""Letter"": ""Letter"", ""Legal"": ""Legal"", ""A3"": ""A3"", ""A4"": ""A4"", ""A4R"": ""A4R"", "
                                + @"""A5"": ""A5"", ""A5R"": ""A5R"", ""A6"": ""A6"", ""A6R"": ""A6R"", ""B5"": ""B5"", ""B6"": ""B6"", ""B6R"": ""B6R"" }"
            };

            ScanParameter separateScan = new ScanParameter()
            {
                Id = 5,
                Title = "Separate scan",
                Key = ScanFlow.SeparateScan,
                Type = ScanParameterType.List,
                Required = true,
                System = true,
                DefaultValue = "false",
                Configuration = @"{ ""true"": ""Yes"", ""false"": ""No""}"
            };

            // AddOrUpdate matches on Id, so rows 1 to 5 are inserted when missing and otherwise
            // overwritten with these values on every seed, which resets any edits made to them in
            // the database.
            context.ScanParameters.AddOrUpdate(x => x.Id, resolution, sides, color, size, separateScan);

            var defaultPriceList = context.PriceLists.Find((long) 1);
            if (defaultPriceList == null)
            {
                defaultPriceList = new PriceList() {Id = 1, Name = "Default pricelist"};
                context.PriceLists.Add(defaultPriceList);
            }

            var defaultSnmpConfig = context.SnmpConfigs.Find((long) 1);
            if (defaultSnmpConfig == null)
            {
                defaultSnmpConfig = new SnmpConfig() {Id = 1, Name = "Default SNMP", Version = SnmpVersions.v1, GetCommunity = "public", SetCommunity = "private"};
                context.SnmpConfigs.Add(defaultSnmpConfig);
            }

            // Saving here makes the default rows with Id 1 exist before the raw updates below
            // point foreign keys at them; ExecuteSqlCommand bypasses the change tracker and runs
            // at once.
            context.SaveChanges();
            // Devices, copies and jobs left without a price list, SNMP configuration, user or
            // owner get the Id 1 defaults; for example, a copy with a null User_Id then belongs to
            // the administrator.
            context.Database.ExecuteSqlCommand("UPDATE Devices SET PriceList_Id = 1 WHERE PriceList_Id IS NULL");
            context.Database.ExecuteSqlCommand("UPDATE Devices SET SnmpConfig_Id = 1 WHERE SnmpConfig_Id IS NULL");
            context.Database.ExecuteSqlCommand("UPDATE Copies SET User_Id = 1 WHERE User_Id IS NULL");
            context.Database.ExecuteSqlCommand("UPDATE Jobs SET Owner_Id = 1 WHERE Owner_Id IS NULL");
            // Only rows matching both conditions change, so a second run finds nothing more to
            // update.
            context.Database.ExecuteSqlCommand("UPDATE Credentials SET Source = 2 WHERE Source = 0 AND Type = 5");
            context.SaveChanges();

            // The IF NOT EXISTS check on sys.indexes keeps repeated seeding from failing once
            // copies_quota exists. The index serves lookups of a user's copies by type and
            // includes Id and Finished.
            context.Database.ExecuteSqlCommand(@"IF NOT EXISTS(SELECT * FROM sys.indexes WHERE name = 'copies_quota' AND object_id = OBJECT_ID('Copies'))
        BEGIN
		    CREATE NONCLUSTERED INDEX [copies_quota] ON [dbo].[Copies]
		    (
			    [User_Id] ASC,
			    [Type] ASC
		    )
		    INCLUDE ( 	[Id],
			    [Finished]) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)
        END");

            // The script groups copies whose Type is not 3 and whose Name is null by finish time,
            // device, user and format. For every group with two or more rows it deletes only the
            // row with the highest Copy_Id, together with its accounting row and job, removing
            // referencing rows before the rows they point to. A group with copies 10 and 11 loses
            // copy 11 and keeps 10; a group of three still holds two after one run, and each later
            // seed removes one more.
            context.Database.ExecuteSqlCommand(_accountingCorrection);
            context.SaveChanges();
        }
    }
}

/*
 * Drives the administration controllers against the shared database: scan destinations, storage
 * and mobile OCR connectors, scan parameters, scan flows, hot folders, zonal OCR and mailboxes.
 * Admin attaches each form to its controller before the action is called, so an action reads its
 * fields from the form as well as from the model argument. Most tests check through a new
 * ZenmeBexDbContext, so what they assert is what was saved, not what one context tracks. The
 * Database collection makes xUnit run these tests one after another with the collection's other
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Newtonsoft.Json;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.ScanBackend;
using ZenmeBex.Storage.Helpers;
using ZenmeBex.Tests.ScanBackend;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using static ZenmeBex.Tests.Web.ControllerContextFactory;

namespace ZenmeBex.Tests.Web
{
    /// <summary>
    /// The Scan section and the print connectors of the administration: destinations, connectors,
    /// flows and their editors, scan parameters. The forms are posted as a browser sends them.
    /// </summary>
    [Collection("Database")]
    public class ScanPagesTests
    {
        /// <summary>
        /// A six-character suffix drawn once for the class, e.g. "FTP 3fa2c1", so each Single
        /// lookup by name or key matches only this run's rows even if the database keeps rows from
        /// other runs.
        /// </summary>
        private static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        [Fact]
        public void AnFtpDestinationIsMadeFromItsTypeFieldsTestedAndEdited()
        {
            StaticHolder.Configuration = new Config();
            using (var ftp = new FtpServer())
            using (var db = new ZenmeBexDbContext())
            {
                var controller = new DestinationController(new DestinationRepository(db), new ScanFlowRepository(db), new GroupRepository(db));
                var name = "FTP " + Run;
                // The destination's server is host:port of the FtpServer started above, so the
                // connection tests log in to it.
                var server = "127.0.0.1:" + ftp.Port;
                Admin(controller, "Destination/Create", new NameValueCollection { { "Name", name }, { "Type", "Ftp" }, { "confServer", server }, { "confLogin", "u" }, { "confPassword", "p" }, { "confPath", "" } });
                // The model carries only name, type and processing, and the conf fields come from
                // the form Admin attached. Data is an anonymous object whose ToString gives
                // exactly "{ success = True }".
                Assert.Equal("{ success = True }", ((JsonResult)controller.Create(new Destination { Name = name, Type = DestinationTypes.Ftp, Processing = ProcessingType.PrintSource }, null)).Data.ToString());
                var id = db.Destinations.Single(e => e.Name == name).Id;

                // The test takes the posted fields: without a server it fails, with one it logs in.
                Admin(controller, "Destination/TestConnection", new NameValueCollection { { "confPath", "scans" } });
                // The model holds only the type, so every connection field has to come from the
                // form; this form has a path but no server.
                Assert.Contains("success = False", controller.TestConnection(id, new Destination { Type = DestinationTypes.Ftp }).Data.ToString());
                // The form shows no saved password: left empty, the saved one is taken.
                Admin(controller, "Destination/TestConnection", new NameValueCollection { { "confServer", server }, { "confLogin", "u" } });
                Assert.Contains("success = True", controller.TestConnection(id, new Destination { Type = DestinationTypes.Ftp }).Data.ToString());

                Admin(controller, "Destination/Edit", new NameValueCollection { { "Name", name }, { "confServer", server }, { "confLogin", "u" }, { "confPath", "scans" } });
                // This form has no confPassword, and the check below still finds "p", so an edit
                // without a password keeps the saved one; the path goes from empty to "scans".
                controller.Edit(id, new Destination(), null);
            }
            using (var db = new ZenmeBexDbContext())
            {
                // A fresh context reads the saved row; ConnectionString holds the FTP settings as
                // JSON.
                var configuration = JsonConvert.DeserializeObject<FtpConfiguration>(db.Destinations.Single(e => e.Name == "FTP " + Run).ConnectionString);
                Assert.Equal("u", configuration.Login);
                Assert.Equal("p", configuration.Password);
                Assert.Equal("scans", configuration.Path);
            }
        }

        [Fact]
        public void EachPageListsItsOwnDestinationsAndADropboxConnectorsAuthorizationGoesToTheService()
        {
            using (var db = new ZenmeBexDbContext())
            {
                // Admin returns the controller it was given, so the form is attached and the
                // controller is kept in one step.
                var controller = Admin(new StorageController(new DestinationRepository(db), new ScanFlowRepository(db), new GroupRepository(db)), "Storage/Create", new NameValueCollection { { "confPath", "/scans" } });
                controller.Create(new Destination { Name = "Dropbox " + Run, Type = DestinationTypes.DropBox, Processing = ProcessingType.DAV }, null);
                var mobile = Admin(new MobileOcrController(new DestinationRepository(db), new ScanFlowRepository(db), new GroupRepository(db)), "MobileOcr/Create", new NameValueCollection { { "confPath", "/tmp/mobile" } });
                mobile.Create(new Destination { Name = "Mobile " + Run, Type = DestinationTypes.Folder, Processing = ProcessingType.MobileOcr }, null);

                // Each Index lists only destinations of its own processing type: DAV for storage
                // connectors and MobileOcr for mobile OCR. Assert.All checks that no other type
                // shows up in either list.
                var connectors = (IList<Destination>)((ViewResult)controller.Index()).Model;
                var listed = (IList<Destination>)((ViewResult)mobile.Index()).Model;
                var connector = Assert.Single(connectors, e => e.Name == "Dropbox " + Run);
                Assert.All(connectors, e => Assert.Equal(ProcessingType.DAV, e.Processing));
                Assert.Contains(listed, e => e.Name == "Mobile " + Run);
                Assert.All(listed, e => Assert.Equal(ProcessingType.MobileOcr, e.Processing));
                // StartAuthorization redirects to Dropbox's OAuth authorize URL. Its state query
                // parameter, decoded with OAuthState.Decode, carries the entity name "Storage" and
                // the connector's id.
                var authorization = Assert.IsType<RedirectResult>(controller.StartAuthorization(connector.Id)).Url;
                Assert.StartsWith("https://www.dropbox.com/oauth2/authorize?", authorization);
                var state = OAuthState.Decode(HttpUtility.ParseQueryString(new Uri(authorization).Query)["state"]);
                Assert.Equal("Storage", state.Entity);
                Assert.Equal(connector.Id, state.Id);
            }
        }

        [Fact]
        public void AListParameterIsCreatedWithItsItemsAndEdited()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var controller = new ScanParameterController(new ScanParameterRepository(db));
                // Configuration is a JSON object that maps item keys to the texts shown for them,
                // here "hr" to "HR".
                controller.Edit(new ScanParameterViewModel { Type = ScanParameterType.List, Key = "dep" + Run, Title = "Department", Configuration = "{\"hr\": \"HR\"}" });
                var id = db.ScanParameters.Single(e => e.Key == "dep" + Run).Id;
                var model = (ScanParameterViewModel)((ViewResult)controller.Edit(id)).Model;
                // The first Select entry is skipped; the others show the item texts, not their
                // keys.
                Assert.Equal(new[] { "HR" }, model.Select.Skip(1).Select(e => e.Text));

                model.Configuration = "{\"hr\": \"HR\", \"it\": \"IT\"}";
                controller.Edit(model);
            }
            using (var db = new ZenmeBexDbContext())
            {
                // The edited configuration is saved exactly as posted, spacing included.
                Assert.Equal("{\"hr\": \"HR\", \"it\": \"IT\"}", db.ScanParameters.Single(e => e.Key == "dep" + Run).Configuration);
            }
        }

        [Fact]
        public void AFlowWithTwoParametersAndADestinationIsEditedCopiedExportedAndImported()
        {
            var name = "Flow " + Run;
            // These are declared outside the usings so that each later context can reach the same
            // rows by id.
            long flowId, first, second, destination;
            using (var db = new ZenmeBexDbContext())
            {
                first = NewParameter(db, "a").Id;
                second = NewParameter(db, "b").Id;
                destination = NewDestination(db, "Flow target ").Id;
                var controller = NewFlowController(db);
                Admin(controller, "ScanFlow/Edit", new NameValueCollection { { "ScanFlow.Name", name }, { "ScanFlow.Enabled", "true" }, { "Output.Format", "Pdf" } });
                // With id 0 the call creates the flow, as the lookup by name shows. The form sets
                // its name, enabled state and Pdf output, and both parameter ids come back as its
                // parameters.
                controller.Edit(0, destination, null, new[] { first, second }, null, true);
                var created = db.ScanFlows.Single(e => e.Name == name);
                Assert.Equal(new[] { first, second }, created.Parameters.Select(e => e.Parameter.Id).OrderBy(e => e));
                flowId = created.Id;
            }
            // Each request has a context of its own.
            using (var db = new ZenmeBexDbContext())
            {
                var controller = NewFlowController(db);
                Admin(controller, "ScanFlow/Edit", new NameValueCollection { { "ScanFlow.Name", name }, { "ScanFlow.Description", "edited" } });
                // Only the second parameter is passed now, along with a setting for parameter id 1
                // with default "600". The check below finds "600" under the key
                // ScanFlow.Resolution, so it relies on id 1 being that parameter. This form omits
                // Output.Format, yet every flow must still be Pdf afterwards.
                controller.Edit(flowId, destination, new List<ScanSetting> { new ScanSetting { ParameterId = 1, DefaultValue = "600" } }, new[] { second }, null, true);
            }
            using (var db = new ZenmeBexDbContext())
            {
                var controller = NewFlowController(db);
                Admin(controller, "ScanFlow/Copy", new NameValueCollection());
                controller.Copy(flowId);
                var export = (FileContentResult)controller.Export(flowId);
                // Export gives the flow as file bytes, and Import reads them back as an uploaded
                // file, adding a flow that keeps the original's name.
                controller.Import(new PostedFile(export.FileContents));
            }
            using (var db = new ZenmeBexDbContext())
            {
                var flows = db.ScanFlows.Where(e => e.Name == name || e.Name == "Copy of " + name).ToList();
                // Three flows: the edited original, its "Copy of" copy and the imported one. The
                // checks below show that copy and import carry every edited setting.
                Assert.Equal(3, flows.Count);
                Assert.All(flows, flow =>
                {
                    Assert.Equal(new[] { second }, flow.Parameters.Select(e => e.Parameter.Id));
                    Assert.Equal("600", flow.ScanParameters.Single(e => e.Parameter.Key == ScanFlow.Resolution).DefaultValue);
                    Assert.Equal(destination, flow.Destination.Id);
                    Assert.Equal(Format.Pdf, JsonConvert.DeserializeObject<OutputSettings>(flow.OutputJson).Format);
                    Assert.Equal("edited", flow.Description);
                });
                // Only the original flow is checked for membership in group 1.
                Assert.Contains(db.ScanFlows.Find(flowId).Groups, e => e.Id == 1);
            }
        }

        [Fact]
        public void AHotFolderFlowIsTheOneTheScanProcessorRunsForItsFolder()
        {
            var folder = ScanSupport.NewDirectory("hot");
            var target = ScanSupport.NewDirectory("hot-target");
            using (var db = new ZenmeBexDbContext())
            {
                var controller = new HotFolderController(new ScanFlowRepository(db), new DestinationRepository(db), new ScanParameterConfigurationRepository(db));
                var destination = ScanSupport.Folder(target);
                new DestinationRepository(db).Update(destination);
                Admin(controller, "HotFolder/Edit", new NameValueCollection { { "ScanFlow.Name", "Hot " + Run }, { "ScanFlow.Enabled", "true" }, { "Output.Format", "Pdf" } });
                // The second entry has no name, only an order; the check below requires exactly
                // one stored parameter named project with order 1.
                var parameters = new List<HotFolderParameterViewModel> { new HotFolderParameterViewModel { Name = "project", Order = 1 }, new HotFolderParameterViewModel { Order = 2 } };
                // Id 0 creates a hot-folder flow that watches folder and delivers to the target
                // folder's destination.
                controller.Edit(0, folder, destination.Id, parameters);
            }
            var file = Path.Combine(folder, "scan.pdf");
            // The PDF is placed in the hot folder after the flow is saved and before the processor
            // runs on it.
            File.WriteAllBytes(file, ScanSupport.Pdf);

            using (var db = new ZenmeBexDbContext())
            {
                Assert.Single(db.ScanFlows.Single(e => e.Name == "Hot " + Run).ScanParameters, e => e.Name == "project" && e.Order == 1);
                var config = ScanSupport.Config();
                // The processor gets its own store directory and one active node. RunForHotFolder
                // is given the folder and the file, and has to find the flow saved for that folder
                // to deliver the scan.
                new ScanProcessor(config, ScanSupport.NewDirectory("store"), new AuthenticationService(new UserRepository(db), new CredentialRepository(db), config), new ScanFlowRepository(db),
                    new ScanParameterRepository(db), new DeviceRepository(db), new Scan2ZenmeBexRepository(db), new ClusterNode { Hostname = "node", Ip = "127.0.0.1", LastAction = DateTime.Now, Active = true })
                    .RunForHotFolder(folder, file);
            }
            // Exactly one file arriving in the target folder shows that the flow was found and
            // run.
            Assert.Single(ScanSupport.Names(target));
        }

        [Fact]
        public void TheZonalOcrEditorReturnsToTheEditorOfTheFlowsType()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var mailbox = new MailboxController(new ScanFlowRepository(db), new ScanParameterRepository(db), new ScanParameterConfigurationRepository(db),
                    new DestinationRepository(db), new DepartmentRepository(db), new GroupRepository(db));
                Admin(mailbox, "Mailbox/Edit", new NameValueCollection { { "ScanFlow.Name", "Mailbox " + Run } });
                // Id 0 creates a mailbox flow named by the form; the null arguments leave its
                // other parts unset.
                mailbox.Edit(0, null, null, null, null);
                var id = db.ScanFlows.Single(e => e.Name == "Mailbox " + Run).Id;
                var zonal = new ZonalOcrController(new ScanFlowRepository(db));
                // The application's folder, where the background image goes.
                var app = PanelPagesTests.App;
                // home points the controller at the application folder, where Save writes the
                // background image under Content/zones.
                ControllerContextFactory.Attach(zonal, "http://localhost/ZonalOcr/Save", "ZonalOcr", "Save", Administrator, home: app);
                var image = new MemoryStream();
                // A blank 40 by 60 PNG is posted, and Save stores it as a .jpg named after the
                // flow id, e.g. Content/zones/12.jpg for flow 12.
                new System.Drawing.Bitmap(40, 60).Save(image, System.Drawing.Imaging.ImageFormat.Png);

                // Save redirects to the editor of the flow's type, Mailbox/Edit here, rather than
                // to one fixed page.
                var back = Assert.IsType<RedirectToRouteResult>(zonal.Save(new ZonalOcrViewModel { Flow = id, ZoneDefinition = "[{\"Name\":\"Total\"}]", BackgroundImage = new PostedFile(image.ToArray()) }));
                var background = Path.Combine(app, "Content", "zones", id + ".jpg");
                Assert.True(File.Exists(background));
                File.Delete(background);
                Assert.Equal("Mailbox", back.RouteValues["controller"]);
                Assert.Equal("Edit", back.RouteValues["action"]);
                var editor = Assert.IsType<ViewResult>(mailbox.Edit(id));
                Assert.Equal(FlowType.Mailbox, ((ScanFlowEditorViewModel)editor.Model).ScanFlow.Type);
                // The zone definition saved by Save comes back as exactly one zone named Total.
                Assert.Equal("Total", ((ScanFlowEditorViewModel)editor.Model).ZonesDefinition.Zones.Single().Name);
            }
        }

        [Fact]
        public void TheMailboxesOfMailboxFlowsAndOfMobilePrintAreServedACopyHasItsOwnAndADeletedFlowsGoes()
        {
            using (var db = new ZenmeBexDbContext())
            {
                var mailbox = new MailboxController(new ScanFlowRepository(db), new ScanParameterRepository(db), new ScanParameterConfigurationRepository(db),
                    new DestinationRepository(db), new DepartmentRepository(db), new GroupRepository(db));
                // The mailbox settings are posted as MailboxDestConf fields of the flow's form.
                Admin(mailbox, "Mailbox/Edit", new NameValueCollection { { "ScanFlow.Name", "Mail " + Run }, { "MailboxDestConf.Server", "pop." + Run }, { "MailboxDestConf.Port", "995" },
                    { "MailboxDestConf.UseSsl", "true" }, { "MailboxDestConf.Username", "scan" }, { "MailboxDestConf.Password", "secret" } });
                mailbox.Edit(0, null, null, null, null);
                var flow = db.ScanFlows.Single(e => e.Name == "Mail " + Run).Id;
                Admin(mailbox, "Mailbox/Copy");
                mailbox.Copy(flow);
                var copy = db.ScanFlows.Single(e => e.Name == "Copy of Mail " + Run).Id;
                var mobile = Admin(new MobileOcrController(new DestinationRepository(db), new ScanFlowRepository(db), new GroupRepository(db)), "MobileOcr/Create",
                    new NameValueCollection { { "confServer", "print." + Run }, { "confPort", "110" }, { "confUsername", "print" } });
                mobile.Create(new Destination { Name = "Mobile print " + Run, Type = DestinationTypes.WebDAV, Processing = ProcessingType.MobileOcr }, null);
                // A Func builds a new MailboxesController on each call, so the list served after
                // the delete is read again.
                Func<List<MailboxConfiguration>> served = () => new ZenmeBex.Web.Api.MailboxesController(new DestinationRepository(db), new ScanFlowRepository(db)).Get().ToList();

                var mailboxes = served();
                Assert.Equal(995, mailboxes.Single(e => e.FlowId == flow).Port);
                // The copy is served with its own entry, under its own flow id, repeating the
                // original's server.
                Assert.Equal("pop." + Run, mailboxes.Single(e => e.FlowId == copy).Server);
                // The mobile print connector's mailbox is served too, with FlowId 0, since it
                // belongs to a destination and not to a flow.
                Assert.Equal(0, mailboxes.Single(e => e.Server == "print." + Run).FlowId);

                Admin(mailbox, "Mailbox/Delete");
                Assert.Contains("success = True", mailbox.Delete(copy).Data.ToString());
                // Single proves that after the copy is deleted only one entry still names the pop
                // server, and it is the original flow's.
                Assert.Equal(flow, served().Single(e => e.Server == "pop." + Run).FlowId);
                Assert.Null(db.ScanFlows.Find(copy));
            }
        }

        private static ScanFlowController NewFlowController(ZenmeBexDbContext db)
        {
            // The repositories share the caller's context, so the controller's writes and the
            // test's lookups see the same data.
            return new ScanFlowController(new ScanFlowRepository(db), new ScanParameterRepository(db), new ScanParameterConfigurationRepository(db),
                new DestinationRepository(db), new DepartmentRepository(db), new GroupRepository(db));
        }

        private static ScanParameter NewParameter(ZenmeBexDbContext db, string key)
        {
            // The Run suffix keeps the key unique across runs; String is the parameter type used
            // for these plain parameters.
            var parameter = new ScanParameter { Key = key + Run, Title = key, Type = ScanParameterType.String };
            new ScanParameterRepository(db).Update(parameter);
            return parameter;
        }

        private static Destination NewDestination(ZenmeBexDbContext db, string name)
        {
            // A folder destination with PrintSource processing, used as the flow's target.
            var destination = new Destination { Name = name + Run, Type = DestinationTypes.Folder, Processing = ProcessingType.PrintSource };
            new DestinationRepository(db).Update(destination);
            return destination;
        }
    }
}

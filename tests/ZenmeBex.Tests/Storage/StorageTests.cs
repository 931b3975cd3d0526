/*
 * Checks the storage backends that StorageFactory.CreateStorage builds from a Destination, and the
 * e-mail scan delivery that ScanDeliveryFactory builds. In both, the ConnectionString is a
 * serialized configuration object. Each storage test writes ScanSupport.Pdf into a fresh source
 * directory and creates the storage. It asserts CanConnect before any transfer, then uploads,
 * lists or downloads and compares what ends up on disk. The FTP and SMTP tests talk to local
 * servers held in using blocks, so each server stops when its test ends. The Dropbox test sets a
 * process-wide environment variable, which is why its class joins the Database collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.ScanBackend;
using ZenmeBex.ScanBackend.Deliveries;
using ZenmeBex.Storage;
using ZenmeBex.Tests.ScanBackend;

namespace ZenmeBex.Tests.Storage
{
    /// <summary>
    /// The folder storage as the scan delivery and 016's connectors use it.
    /// </summary>
    public class FolderStorageTests
    {
        /// <summary>
        /// With overwrite off, three uploads under one name leave scan.pdf, scan_001.pdf and
        /// scan_002.pdf, and each UploadFile returns the name it actually wrote. With overwrite on,
        /// one scan.pdf remains and every call returns scan.pdf.
        /// </summary>
        [Theory]
        [InlineData(false, new[] { "scan.pdf", "scan_001.pdf", "scan_002.pdf" })]
        [InlineData(true, new[] { "scan.pdf" })]
        public void AFileOfTheSameNameGetsANumberUnlessOverwriteIsSet(bool overwrite, string[] expected)
        {
            var target = ScanSupport.NewDirectory("folder");
            var source = Path.Combine(ScanSupport.NewDirectory("source"), "a.pdf");
            File.WriteAllBytes(source, ScanSupport.Pdf);
            // The folder path and the Overwrite flag reach the storage only through this
            // serialized FolderConfiguration.
            var destination = new Destination { Type = DestinationTypes.Folder, ConnectionString = JsonConvert.SerializeObject(new FolderConfiguration { Path = target, Overwrite = overwrite }) };
            // User.Empty is enough here because the configuration already names the target folder,
            // so no credential of the user is consulted.
            var storage = StorageFactory.CreateStorage(destination, User.Empty, false);

            Assert.True(storage.CanConnect());
            // ToArray forces the lazy Select, so all three uploads happen before the folder is
            // inspected.
            var names = Enumerable.Range(0, 3).Select(e => storage.UploadFile(source, "scan.pdf")).ToArray();

            Assert.Equal(expected, ScanSupport.Names(target));
            // The returned names match the folder listing only when nothing is overwritten; with
            // overwrite on, the three calls report the same name.
            Assert.Equal(overwrite ? new[] { "scan.pdf", "scan.pdf", "scan.pdf" } : expected, names);
        }

        /// <summary>
        /// The configuration "{}" sets no path. Without a HomeFolder credential CanConnect is
        /// false; once the credential is added, a newly created storage writes into that folder.
        /// </summary>
        [Fact]
        public void WithoutAFolderTheUsersHomeFolderIsTheTarget()
        {
            var home = ScanSupport.NewDirectory("home");
            var source = Path.Combine(ScanSupport.NewDirectory("source"), "a.pdf");
            File.WriteAllBytes(source, ScanSupport.Pdf);
            var user = new User { Name = "Hana" };
            var destination = new Destination { Type = DestinationTypes.Folder, ConnectionString = "{}" };

            Assert.False(StorageFactory.CreateStorage(destination, user, false).CanConnect());

            // A new storage is created after the credential is added, rather than reusing the one
            // checked above.
            user.Credentials.Add(new Credential(CredentialType.HomeFolder, home));
            var storage = StorageFactory.CreateStorage(destination, user, false);
            Assert.True(storage.CanConnect());
            storage.UploadFile(source, "scan.pdf");
            Assert.Equal(new[] { "scan.pdf" }, ScanSupport.Names(home));
        }

        /// <summary>
        /// A listed item is not a copy of the file: once the file is deleted, DownloadItem throws
        /// FileNotFoundException instead of returning a path.
        /// </summary>
        [Fact]
        public void AFileRemovedAfterItWasListedFailsItsDownload()
        {
            var target = ScanSupport.NewDirectory("folder");
            File.WriteAllBytes(Path.Combine(target, "gone.pdf"), ScanSupport.Pdf);
            var destination = new Destination { Type = DestinationTypes.Folder, ConnectionString = JsonConvert.SerializeObject(new FolderConfiguration { Path = target }) };
            var storage = StorageFactory.CreateStorage(destination, User.Empty, false);
            // The (string)null cast selects the Ls overload whose second parameter is a string;
            // Assert.Single also proves the folder held exactly one file.
            var item = Assert.Single(storage.Ls(null, (string)null));

            File.Delete(Path.Combine(target, "gone.pdf"));

            Assert.Throws<FileNotFoundException>(() => storage.DownloadItem(item));
        }
    }

    /// <summary>
    /// The FTP storage against Debian's FTP server (python3-pyftpdlib).
    /// </summary>
    public class FtpStorageTests
    {
        /// <summary>
        /// notes.xyz sits in the target folder before the upload, yet the later listing yields only
        /// report.pdf, so Ls does not return that file.
        /// </summary>
        [Fact]
        public void UploadedFilesAreListedAndDownloadedAgain()
        {
            // Disposing the FtpServer at the end of the using block stops it even when an
            // assertion fails.
            using (var ftp = new FtpServer())
            {
                Directory.CreateDirectory(Path.Combine(ftp.Root, "scans"));
                File.WriteAllText(Path.Combine(ftp.Root, "scans", "notes.xyz"), "not listed");
                var source = Path.Combine(ScanSupport.NewDirectory("source"), "a.pdf");
                File.WriteAllBytes(source, ScanSupport.Pdf);
                // The server address is the loopback IP plus the port the local server chose;
                // "scans" is the directory created under its root above.
                var destination = new Destination { Type = DestinationTypes.Ftp, ConnectionString = JsonConvert.SerializeObject(new FtpConfiguration { Server = "127.0.0.1:" + ftp.Port, Login = "u", Password = "p", Path = "scans" }) };
                var storage = StorageFactory.CreateStorage(destination, User.Empty, false);

                Assert.True(storage.CanConnect());
                // The call order is CanConnect, PrepareConnection, the transfers, and then
                // Disconnect after the download.
                Assert.True(storage.PrepareConnection());
                Assert.Equal("report.pdf", storage.UploadFile(source, "report.pdf"));
                var item = Assert.Single(storage.Ls(null, (string)null));
                Assert.Equal("report.pdf", item.Name);
                var copy = storage.DownloadItem(item);
                storage.Disconnect();

                // The bytes are compared after Disconnect, so the downloaded copy is a local file
                // that outlives the connection.
                Assert.Equal(ScanSupport.Pdf, File.ReadAllBytes(copy));
            }
        }
    }

    /// <summary>
    /// Dropbox (stand-in folder): the destination's token, or else the user's own. In the
    /// database collection so that it sets DROPBOX_STUB_DIR apart from the scan jobs that do too.
    /// </summary>
    [Collection("Database")]
    public class DropBoxStorageTests
    {
        /// <summary>
        /// The destination's DropBoxConfiguration carries only a Path and no Token, so CanConnect
        /// is false until the user gains a DropBoxToken credential. That credential is itself a
        /// serialized DropBoxConfiguration holding the token.
        /// </summary>
        [Fact]
        public void WithoutATokenOfItsOwnTheDestinationUsesTheUsersDropbox()
        {
            var dropbox = ScanSupport.NewDirectory("dropbox");
            // DROPBOX_STUB_DIR is process-wide and is set before any storage is created, so this
            // storage reads the directory made on the line above.
            Environment.SetEnvironmentVariable("DROPBOX_STUB_DIR", dropbox);
            var source = Path.Combine(ScanSupport.NewDirectory("source"), "a.pdf");
            File.WriteAllBytes(source, ScanSupport.Pdf);
            var user = new User { Name = "Dan" };
            var destination = new Destination { Type = DestinationTypes.DropBox, ConnectionString = JsonConvert.SerializeObject(new DropBoxConfiguration { Path = "In" }) };

            Assert.False(StorageFactory.CreateStorage(destination, user, false).CanConnect());

            user.Credentials.Add(new Credential(CredentialType.DropBoxToken, JsonConvert.SerializeObject(new DropBoxConfiguration { Token = "user-token" })));
            var storage = StorageFactory.CreateStorage(destination, user, false);
            Assert.True(storage.CanConnect());
            Assert.True(storage.PrepareConnection());
            storage.UploadFile(source, "scan.pdf");

            // The upload lands in the configured "In" subfolder of that directory, not at its top
            // level.
            Assert.Equal(new[] { "scan.pdf" }, ScanSupport.Names(Path.Combine(dropbox, "In")));
            var item = storage.Ls(null, (string)null).Single();
            Assert.Equal("scan.pdf", item.Name);
            // A listed item carries its whole path, so the download finds it.
            Assert.Equal(ScanSupport.Pdf, File.ReadAllBytes(storage.DownloadItem(item)));
        }
    }

    /// <summary>
    /// Who the e-mail delivery sends to.
    /// </summary>
    public class EmailDeliveryTests
    {
        /// <summary>
        /// Builds the delivery the way a scan job would, with a descriptor carrying the user, a
        /// flow whose destination holds the SMTP settings, a device and empty parameters. After
        /// creation, ConnectionString is set from the same serialized settings.
        /// </summary>
        private static BaseDelivery Create(User user, SmtpConfiguration smtp)
        {
            var destination = new Destination { Type = DestinationTypes.Email, ConnectionString = JsonConvert.SerializeObject(smtp) };
            var descriptor = new Descriptor { User = user, Flow = new ScanFlow { Name = "Flow", Destination = destination }, Device = new Device { Name = "MFP" }, Parameters = new Dictionary<string, string>() };
            var delivery = ScanDeliveryFactory.Create(descriptor, ScanSupport.NewDirectory("store"), null, new ClusterNode { Ip = "127.0.0.1" }, new Config());
            delivery.ConnectionString = destination.ConnectionString;
            return delivery;
        }

        /// <summary>
        /// The To header starts with the two configured recipients in their given order, joined by
        /// a comma and a space. From is the SMTP Login, and the subject is fixed.
        /// </summary>
        [Fact]
        public void AFixedRecipientGoesBeforeTheUsersAddress()
        {
            using (var smtp = new SmtpSink())
            {
                var user = new User { Name = "Ema" };
                user.Credentials.Add(new Credential(CredentialType.Email, "ema@example.test"));
                var file = Path.Combine(ScanSupport.NewDirectory("scan"), "tmp.pdf");
                File.WriteAllBytes(file, ScanSupport.Pdf);
                var delivery = Create(user, new SmtpConfiguration { Server = "127.0.0.1", Port = smtp.Port, Login = "scanner@example.test", Recipient = "archive@example.test,office@example.test", Body = "Scan" });

                Assert.True(delivery.CanDeliver());
                Assert.True(delivery.CreateDelivery());
                // The delivery runs CanDeliver, CreateDelivery, DoDelivery and FinishDelivery in
                // that order. It gets one ScanBlock that pairs the temporary file with the name it
                // is sent under, and Assert.Single confirms exactly one message was sent.
                delivery.DoDelivery(new List<ScanBlock> { new ScanBlock(file, "scan.pdf") });
                delivery.FinishDelivery();

                var mail = Assert.Single(smtp.Messages);
                Assert.Contains("To: archive@example.test, office@example.test", mail);
                Assert.Contains("From: scanner@example.test", mail);
                Assert.Contains("Subject: Scan from ZenmeBex", mail);
            }
        }

        /// <summary>
        /// The three cases are: no fixed recipient and an invalid user address; a recipient list
        /// whose second entry is invalid, which refuses delivery even though its first entry is
        /// valid; and no address at all. CanDeliver is false in each.
        /// </summary>
        [Theory]
        [InlineData(null, "not-an-address")]
        [InlineData("ok@example.test,broken", null)]
        [InlineData(null, null)]
        public void WithoutAValidAddressThereIsNoDelivery(string recipient, string userAddress)
        {
            var user = new User { Name = "Ota" };
            if (userAddress != null)
            {
                user.Credentials.Add(new Credential(CredentialType.Email, userAddress));
            }

            Assert.False(Create(user, new SmtpConfiguration { Server = "127.0.0.1", Recipient = recipient }).CanDeliver());
        }
    }
}

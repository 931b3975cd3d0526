/*
 * Checks that CertInstall's entry point imports a PFX into the local machine's personal store. The
 * test makes a short-lived self-signed certificate with the openssl command line, packs it into a
 * password-protected PFX and reads its thumbprint. It then calls the non-public static Main by
 * reflection with the PFX path, and looks the thumbprint up in LocalMachine\My. The finally block
 * removes every certificate with that thumbprint and deletes the temporary folder, so a failing
 * run leaves nothing behind.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace ZenmeBex.Tests.CertInstall
{
    public class CertInstallTests
    {
        // The password CertInstall's Program.cs opens every PFX with.
        private const string Password = "<certificate-password>";

        [Fact]
        public void MainImportsThePfxIntoLocalMachineMy()
        {
            // A random folder name under the temp path keeps repeated or parallel runs from
            // sharing key and PFX files.
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var pfx = Path.Combine(dir, "cert.pfx");
            // This stays null until the PFX has been read, so the cleanup only touches the store
            // once there is a thumbprint to remove by.
            string thumbprint = null;
            try
            {
                // -nodes leaves key.pem unencrypted so the export can read it without a
                // passphrase. The relative file names resolve inside dir because OpenSsl sets it
                // as the working directory.
                OpenSsl(dir, "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=ZenmeBexCertInstallTest -keyout key.pem -out cert.pem");
                // Mono 6.8 cannot decode OpenSSL 3's default PFX encryption (AES, PBKDF2), so use 3DES and SHA-1.
                OpenSsl(dir, "pkcs12 -export -in cert.pem -inkey key.pem -out cert.pfx -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -passout \"pass:" + Password + "\"");
                thumbprint = new X509Certificate2(pfx, Password).Thumbprint;

                // Main is private and static, hence NonPublic | Static. The path array is wrapped
                // in an object[] so reflection passes it as Main's single string[] argument.
                var main = Assembly.Load("CertInstall").GetType("CertInstall.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                main.Invoke(null, new object[] { new[] { pfx } });

                var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);
                try
                {
                    // Single also fails when a certificate with the same thumbprint is there
                    // twice.
                    Assert.Single(store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false));
                }
                finally
                {
                    store.Close();
                }
            }
            finally
            {
                if (thumbprint != null)
                {
                    var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                    store.Open(OpenFlags.ReadWrite);
                    // If Main never imported the certificate, Find returns an empty collection and
                    // nothing is removed.
                    store.RemoveRange(store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false));
                    store.Close();
                }
                // The recursive delete also removes key.pem, cert.pem and cert.pfx.
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Runs openssl in dir. A nonzero exit fails the test, and the message carries the command
        /// and what openssl wrote to standard error.
        /// </summary>
        private static void OpenSsl(string dir, string arguments)
        {
            var info = new ProcessStartInfo("openssl", arguments)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardError = true
            };
            using (var process = Process.Start(info))
            {
                // Standard error is read to the end before WaitForExit, so openssl cannot block on
                // a full pipe while the test waits for it.
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, "openssl " + arguments + ": " + error);
            }
        }
    }
}

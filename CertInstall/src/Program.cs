/*
 * Loads the certificate file named by the first argument and adds it to the local machine's
 * personal store, unless the store already holds it.
 */
using System.Security.Cryptography.X509Certificates;

namespace CertInstall {
	class Program {
		static void Main(string[] args) {
			// MachineKeySet with PersistKeySet keeps the private key in the machine key store
			// after the process exits.
			var certificate = new X509Certificate2(args[0],
					"<certificate-password>",
					X509KeyStorageFlags.MachineKeySet |
					X509KeyStorageFlags.PersistKeySet
					);

			var certStore = new X509Store(StoreName.My,
					StoreLocation.LocalMachine);
			certStore.Open(OpenFlags.ReadWrite);
			if (!certStore.Certificates.Contains(certificate)) {
				certStore.Add(certificate);
			}
			certStore.Close();
		}
	}
}
